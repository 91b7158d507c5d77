/*
 * Drives a front end's switching hardware. It turns a selected mixing band into latch values,
 * decodes the band back from those latches, and sets the attenuator and preamp gains to match the
 * chosen routes. Bind connects the eight latches to the hardware manager and looks up three Gain
 * objects by name. Init then selects RFBand0 and turns the calibrator path off, so Bind has to run
 * first. The cached band field links the band getter, the band setter and the preamp setter: the
 * preamp setter reads it instead of hardware, and the getter uses it to tell apart bands whose
 * latch patterns match.
 */
namespace HADS
{


    using PelraRel.SAPhysics.AlignData.CalFiles;
    


    /// <summary>
    /// The route and value fields used here, such as m_ElecAttenRoute, m_PreampRoute,
    /// m_MixFreqBandRoute and m_PreampEnabledBandList, come from the base class; this class decides
    /// which hardware writes each route implies.
    /// </summary>
    public class EconomyUWaveSAFrontEndRev1 : FrontEnd
    {
        /// <summary>
        /// Each band-switch latch carries one bit group of the band code, and a band is identified
        /// only by all four together, so the setter writes all four and the getter compares all
        /// four.
        /// </summary>
        public Latch                BandSwitch2To0Latch;
        public Latch                BandSwitch6To3Latch;
        public Latch                BandSwitch8To7Latch;
        public Latch                BandSwitch11To9Latch;
        /// <summary>
        /// The second LO output and second IF select are written alongside the band switches, and
        /// each band pairs one LO choice with one IF choice.
        /// </summary>
        public Latch                SecondLOOutputControlLatch;
        public Latch                SecondIfSelectLatch;
        /// <summary>
        /// These two latches are written together with the same value: 1 by
        /// EnableCalibratorForFastAlign and 0 by DisableCalibratorForFastAlign.
        /// </summary>
        public Latch                RfAndInternalCalSelectLatch;
        public Latch                FpgaOutputCalibratorCtrlLatch;
        //--------------------------------------------------------------------------------------------
        
        protected double            m_settlingTimeInMilliSecs = 0;
        
        /// <summary>
        /// Filled by name lookup in Bind, which is their only assignment, so they stay null until
        /// Bind runs; the 'as' cast also leaves a field null when the named hardware is not a Gain.
        /// </summary>
        protected Gain              m_ElecAtten;
        protected Gain              m_RFPreampGain;
        protected Gain              m_UWPreampGain;
        

        /// <summary>
        /// base() runs first, then the preamp-enabled band list is built from the path model
        /// options; because SetPreampEnabledBandList is virtual, a derived override runs here
        /// before the derived constructor body.
        /// </summary>
        public EconomyUWaveSAFrontEndRev1() : base()
        {
            SetPreampEnabledBandList();
        }

        public override FESignalRoute.ElecAttenRouteSelectEnum ElecAttenRoute
        {
            // Only the bypass route causes a hardware write: the attenuator is forced to its
            // minimum, and the write is skipped when it already reads minimum. Any other route
            // just stores the value and leaves the attenuation where it was.
            set
            {
                m_ElecAttenRoute = value;
                if (value == FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass)
                {
                    // turn off the electrical attenuator
                    if (m_ElecAtten.CurrentValueInDB != m_ElecAtten.MinValueInDB) m_ElecAtten.CurrentValueInDB = m_ElecAtten.MinValueInDB;
                }
            }
            get
            { return m_ElecAttenRoute; }
        }
        public override double ElecAttenValueInDB
        {
            set
            {
                // When Bind found no attenuator, the set is ignored and the getter keeps returning
                // the old value.
                if (m_ElecAtten != null)
                {
                    m_ElecAtten.CurrentValueInDB = value;
                    // The cache is read back from the Gain after the write, so it holds what the
                    // Gain reports rather than the number that was requested.
                    m_ElecAttenValueInDB         = m_ElecAtten.CurrentValueInDB;
                }
            }
            get { return m_ElecAttenValueInDB; }
        }
        public override FESignalRoute.PreampRouteSelectEnum PreampRoute
        {
            // The gain to drive is chosen from the cached band field, not from a hardware read, so
            // the result depends on the last band stored by MixFreqBandRoute.
            set
            {
                m_PreampRoute = value;
                // RFBand0 and UWBand1 drive the RF preamp, and every other band value, including
                // InvalidBand, drives the UW preamp. Only the chosen branch's gain is written; the
                // other gain keeps its previous value, and a route value without a case is stored
                // but writes no gain.
                if (this.m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    switch (m_PreampRoute)
                    {
                        // In RFBand0 both Preamp and RFPreampOnly set the RF preamp to maximum;
                        // only PreampBypass sets it to minimum.
                        case FESignalRoute.PreampRouteSelectEnum.Preamp      : { m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB; } break;
                        case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly: { m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB; } break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass: { m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MinValueInDB; } break;
                    }
                }
                else if (this.m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand1)
                {
                    switch (m_PreampRoute)
                    {
                        // In UWBand1 only Preamp raises the RF preamp to maximum, so RFPreampOnly
                        // gives the same minimum as bypass.
                        case FESignalRoute.PreampRouteSelectEnum.Preamp      : { m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB; } break;
                        case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly: { m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MinValueInDB; } break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass: { m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MinValueInDB; } break;
                    }
                }
                else
                {
                    switch (m_PreampRoute)
                    {
                        // The UW preamp follows the same rule: maximum only for Preamp, minimum
                        // for both other routes.
                        case FESignalRoute.PreampRouteSelectEnum.Preamp      : { m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MaxValueInDB; } break;
                        case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly: { m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB; } break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass: { m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB; } break;
                    }
                }
            }
            get
            {
                return m_PreampRoute;
            }
        }
        public override MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            set
            {
                // The comparison goes through the getter, so it reads the latches from hardware
                // and refreshes the cache first; latches are rewritten only when the decoded band
                // differs. Example: hardware shows the shared Band4/Band5 pattern with UWBand4
                // cached and UWBand5 is requested; the getter returns UWBand4, the values differ,
                // the same latch values are written again and the cache becomes UWBand5.
                if (this.MixFreqBandRoute != value)
                {
                    m_MixFreqBandRoute = value;

                    // Each case writes the four band-switch groups for its band and then its LO
                    // and IF pair; a later band needs all six writes because any of them may
                    // differ.
                    switch (m_MixFreqBandRoute)
                    {
                        case MixFreqBandRouteSelectEnum.RFBand0: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band0, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band0, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band0, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band0, false);
                                
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_4G_4822M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_Mid_Band, false);
                            } break; 

                        case MixFreqBandRouteSelectEnum.UWBand1: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band1, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band1, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band1, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band1, false);
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_8G_8822M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_High_Band, false);
                            } break; 
                        case MixFreqBandRouteSelectEnum.UWBand2: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band2, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band2, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band2, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band2, false);
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_4G_3117M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                        case MixFreqBandRouteSelectEnum.UWBand3: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band3, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band3, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band3, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band3, false);
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_4G_3117M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                                                        
                        case MixFreqBandRouteSelectEnum.UWBand4: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band4, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band4, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band4, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band4, false);
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_4G_3117M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                        case MixFreqBandRouteSelectEnum.UWBand5: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band5, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band5, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band5, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band5, false);
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_4G_3117M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 

                        case MixFreqBandRouteSelectEnum.UWBand6: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band6, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band6, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band6, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band6, false);
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_4G_3117M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                        case MixFreqBandRouteSelectEnum.UWBand7: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band7, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band7, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band7, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band7, false);
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_4G_4822M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_Mid_Band, false);
                            } break; 

                        case MixFreqBandRouteSelectEnum.UWBand8: 
                            {
                                BandSwitch2To0Latch   .Set(BandLatchValue.Bit2To0_Band8, false);
                                BandSwitch6To3Latch   .Set(BandLatchValue.Bit6To3_Band8, false);
                                BandSwitch8To7Latch   .Set(BandLatchValue.Bit8To7_Band8, false);
                                BandSwitch11To9Latch  .Set(BandLatchValue.Bit11To9_Band8, false);
                                SecondLOOutputControlLatch.Set(SecondLOSelectValue.SecondLO_Output_4G_4822M, false);
                                SecondIfSelectLatch       .Set(SecondIFSelectValue.SecondIF_Select_Mid_Band, false);
                            } break; 
                        // A value without a case, such as InvalidBand, is only stored in the cache
                        // with no latch write, which then steers the PreampRoute setter to its UW
                        // preamp branch.
                        default:
                            break;
                    } 
                }

                // Runs on every set, even when the band did not change, so the preamp gain always
                // follows the cached band. Example: with RFPreampOnly stored, moving from RFBand0
                // to UWBand1 drops the RF preamp from maximum to minimum.
                this.PreampRoute = m_PreampRoute;
            }
            // The band is decoded from hardware on every read, and the result also refreshes the
            // cached field. UWBand4 and UWBand5 have identical latch patterns, so the cached
            // selection tells them apart: selecting UWBand5 reads back as UWBand5.
            get
            {
                uint value1 = 0;
                uint value2 = 0;
                uint value3 = 0;
                uint value4 = 0;

                // Each Get reads one band-switch bit group back from hardware; the LO and IF
                // latches are not read, so readback depends on these four groups alone.
                BandSwitch2To0Latch.Get(ref value1);
                BandSwitch6To3Latch.Get(ref value2);
                BandSwitch8To7Latch.Get(ref value3);
                BandSwitch11To9Latch.Get(ref value4);
                
                // Rows are tried in band order and the first full four-group match wins; no match
                // yields InvalidBand. Example: reads of 0, 0xC, 3 and 2 match only the Band6 row,
                // so UWBand6 is cached and returned.
                if (value1 == BandLatchValue.Bit2To0_Band0 && 
                    value2 == BandLatchValue.Bit6To3_Band0 &&
                    value3 == BandLatchValue.Bit8To7_Band0 &&
                    value4 == BandLatchValue.Bit11To9_Band0)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
                }
                else if (value1 == BandLatchValue.Bit2To0_Band1 && 
                    value2 == BandLatchValue.Bit6To3_Band1 &&
                    value3 == BandLatchValue.Bit8To7_Band1 &&
                    value4 == BandLatchValue.Bit11To9_Band1)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand1;
                }
                else if (value1 == BandLatchValue.Bit2To0_Band2 &&
                    value2 == BandLatchValue.Bit6To3_Band2 &&
                    value3 == BandLatchValue.Bit8To7_Band2 &&
                    value4 == BandLatchValue.Bit11To9_Band2)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand2;
                }
                else if (value1 == BandLatchValue.Bit2To0_Band3 &&
                    value2 == BandLatchValue.Bit6To3_Band3 &&
                    value3 == BandLatchValue.Bit8To7_Band3 &&
                    value4 == BandLatchValue.Bit11To9_Band3)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand3;
                }
                else if (value1 == BandLatchValue.Bit2To0_Band4 &&
                    value2 == BandLatchValue.Bit6To3_Band4 &&
                    value3 == BandLatchValue.Bit8To7_Band4 &&
                    value4 == BandLatchValue.Bit11To9_Band4)
                {
                    // Any cached value other than UWBand5 resolves to UWBand4 here, including one
                    // left over from an unrelated band.
                    m_MixFreqBandRoute = (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand5) ? MixFreqBandRouteSelectEnum.UWBand5 : MixFreqBandRouteSelectEnum.UWBand4;
                }
                else if (value1 == BandLatchValue.Bit2To0_Band5 &&
                    value2 == BandLatchValue.Bit6To3_Band5 &&
                    value3 == BandLatchValue.Bit8To7_Band5 &&
                    value4 == BandLatchValue.Bit11To9_Band5)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand5;
                }
                else if (value1 == BandLatchValue.Bit2To0_Band6 &&
                    value2 == BandLatchValue.Bit6To3_Band6 &&
                    value3 == BandLatchValue.Bit8To7_Band6 &&
                    value4 == BandLatchValue.Bit11To9_Band6)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand6;
                }
                else if (value1 == BandLatchValue.Bit2To0_Band7 &&
                    value2 == BandLatchValue.Bit6To3_Band7 &&
                    value3 == BandLatchValue.Bit8To7_Band7 &&
                    value4 == BandLatchValue.Bit11To9_Band7)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand7;
                }
                else if (value1 == BandLatchValue.Bit2To0_Band8 &&
                    value2 == BandLatchValue.Bit6To3_Band8 &&
                    value3 == BandLatchValue.Bit8To7_Band8 &&
                    value4 == BandLatchValue.Bit11To9_Band8)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand8;
                }
                else
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.InvalidBand;

                return m_MixFreqBandRoute;
            }
        }

        /// <summary>
        /// All eight latches are bound before the gains are fetched, and every later latch Get or
        /// Set relies on this binding.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            BandSwitch2To0Latch              .Bind(hwMgr);
            BandSwitch6To3Latch              .Bind(hwMgr);
            BandSwitch8To7Latch              .Bind(hwMgr);
            BandSwitch11To9Latch             .Bind(hwMgr);
            SecondLOOutputControlLatch       .Bind(hwMgr);
            SecondIfSelectLatch              .Bind(hwMgr);
            
            RfAndInternalCalSelectLatch      .Bind(hwMgr);
            FpgaOutputCalibratorCtrlLatch    .Bind(hwMgr);

            // The names given here select the hardware objects; if a name yields nothing that is a
            // Gain, the matching field is null.
            m_ElecAtten                      = hwMgr.GetHardware("ElecAttenuator"  ) as Gain;
            m_RFPreampGain                   = hwMgr.GetHardware("RFPreampGain"     ) as Gain;
            m_UWPreampGain                   = hwMgr.GetHardware("UWPreampGain"     ) as Gain;            
        }

        /// <summary>
        /// Selecting RFBand0 goes through the property setter. That setter reads the latches first
        /// and skips the writes if hardware already shows Band0. It then re-applies the preamp
        /// route to the RF preamp Gain, so Bind must already have run.
        /// </summary>
        public override void Init()
        {
            MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
            // Leaves both calibrator latches at 0 once initialisation finishes.
            DisableCalibratorForFastAlign();
        }
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {

        }
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {

        }
        /// <summary>
        /// Writes 1 to both calibrator latches in a fixed order, select latch first;
        /// DisableCalibratorForFastAlign writes 0 to the same two in the same order.
        /// </summary>
        public virtual void EnableCalibratorForFastAlign()
        {
            RfAndInternalCalSelectLatch  .Set(1, false);
            FpgaOutputCalibratorCtrlLatch.Set(1, false);
        }
        public virtual void DisableCalibratorForFastAlign()
        {
            RfAndInternalCalSelectLatch  .Set(0, false);
            FpgaOutputCalibratorCtrlLatch.Set(0, false);
        }

        #region PreampBand Information
        /// <summary>
        /// A band's code is the combination of its four bit-group values, and no single group
        /// identifies a band. For example, Bit2To0 is 0 for Band0 through Band6, which is why the
        /// getter compares all four groups.
        /// </summary>
        private  static class BandLatchValue
        {
            // Band Writing Value
            public const   int      Bit2To0_Band0               = 0x0;
            public const   int      Bit2To0_Band1               = 0x0;
            public const   int      Bit2To0_Band2               = 0x0;
            public const   int      Bit2To0_Band3               = 0x0;
            public const   int      Bit2To0_Band4               = 0x0;
            public const   int      Bit2To0_Band5               = 0x0;
            public const   int      Bit2To0_Band6               = 0x0;
            /// <summary>
            /// Band7 and Band8 differ only in this group, 5 against 6; their other three groups
            /// match.
            /// </summary>
            public const   int      Bit2To0_Band7               = 0x5;
            public const   int      Bit2To0_Band8               = 0x6;

            public const   int      Bit6To3_Band0               = 0x0;
            public const   int      Bit6To3_Band1               = 0x0;
            public const   int      Bit6To3_Band2               = 0x3;
            public const   int      Bit6To3_Band3               = 0xA;
            public const   int      Bit6To3_Band4               = 0x5;
            public const   int      Bit6To3_Band5               = 0x5;
            public const   int      Bit6To3_Band6               = 0xC;
            public const   int      Bit6To3_Band7               = 0x0;
            public const   int      Bit6To3_Band8               = 0x0;

            public const   int      Bit8To7_Band0               = 0x0;
            public const   int      Bit8To7_Band1               = 0x0;
            public const   int      Bit8To7_Band2               = 0x3;
            public const   int      Bit8To7_Band3               = 0x3;
            public const   int      Bit8To7_Band4               = 0x3;
            public const   int      Bit8To7_Band5               = 0x3;
            public const   int      Bit8To7_Band6               = 0x3;
            public const   int      Bit8To7_Band7               = 0x2;
            public const   int      Bit8To7_Band8               = 0x2;

            public const   int      Bit11To9_Band0              = 0x1;
            public const   int      Bit11To9_Band1              = 0x0;
            public const   int      Bit11To9_Band2              = 0x2;
            public const   int      Bit11To9_Band3              = 0x2;
            public const   int      Bit11To9_Band4              = 0x2;
            public const   int      Bit11To9_Band5              = 0x2;
            public const   int      Bit11To9_Band6              = 0x2;
            public const   int      Bit11To9_Band7              = 0x6;
            public const   int      Bit11To9_Band8              = 0x6;

        }
        /// <summary>
        /// These values are only written by the band setter and never decoded, so a wrong IF or LO
        /// value would not show in MixFreqBandRoute readback.
        /// </summary>
        private static class SecondIFSelectValue
        {
            public const   int      SecondIF_Select_High_Band   = 0x3;
            public const   int      SecondIF_Select_Mid_Band    = 0x0;
            public const   int      SecondIF_Select_Ext_Mixer   = 0x2;
            public const   int      SecondIF_Select_Low_Band    = 0x1;
        }
        /// <summary>
        /// The band setter pairs 8822M with the high-band IF for UWBand1 only, 4822M with the
        /// mid-band IF for RFBand0, UWBand7 and UWBand8, and 3117M with the low-band IF for UWBand2
        /// through UWBand6.
        /// </summary>
        private static class SecondLOSelectValue
        {
            public const   int      SecondLO_Output_4G_4822M    = 0x2;
            public const   int      SecondLO_Output_4G_3117M    = 0x0;
            public const   int      SecondLO_Output_8G_8822M    = 0x1;
        }
        #endregion

        /// <summary>
        /// Rebuilds the list in place: an existing list is cleared so repeated calls do not pile up
        /// entries, and a new ArrayList is made only when none exists. RFBand0 is never added, and
        /// with none of the three options present the list stays empty.
        /// </summary>
        public override void SetPreampEnabledBandList()
        {
            if (m_PreampEnabledBandList ==  null)
            {
                m_PreampEnabledBandList = new System.Collections.ArrayList();
            }
            else
            {
                m_PreampEnabledBandList.Clear();
            }

            // The list reflects the options held by PathModelOptions.Instance at the time of the
            // call; the constructor runs this once.
            PathModelOptions options = PathModelOptions.Instance;


            // The three option checks are independent, not exclusive, so each option that is
            // present adds its bands. With P26 and P13 both present, UWBand4 down to UWBand1
            // appear twice, in descending band order.
            if (options.IsOption("P26"))
            {
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand8);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand7);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand6);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand5);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }
            if (options.IsOption("P13"))
            {
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }
            if (options.IsOption("P07"))
            {
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);

            }
        }
    }
}
