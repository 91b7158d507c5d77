/*
 * Drives the second hardware revision of the front end. A band request becomes writes to four
 * band-switch latches plus the second LO and second IF latches. The current band is recovered by
 * reading those four latches back and matching them against a per-band table. Preamp routing,
 * calibrator switching and the Init sequence come from the first revision, and only what the new
 * latch layout changes is overridden. Bind must run before Init or any band change, because both
 * write through the latches. The electrical attenuator is always reported as bypassed at 0 dB, and
 * the preamp-enabled band list covers ten microwave bands.
 */
namespace HADS
{


    using PelraRel.SAPhysics.AlignData.CalFiles;
    



    /// <summary>
    /// Second hardware revision. It reuses the base latches for bits 2 to 0, the second LO, the
    /// second IF and the calibrator, and it replaces the other band latches with the three declared
    /// here.
    /// </summary>
    public class EconomyUWaveSAFrontEndRev2 : EconomyUWaveSAFrontEndRev1
    {
        /// <summary>
        /// Together with the inherited bits 2 to 0 latch, these three latches form the four-part
        /// band code. Only MixFreqBandRoute writes and reads them, and this class's Bind binds
        /// them.
        /// </summary>
        public Latch                BandSwitch4To3Latch;
        public Latch                BandSwitch12To5Latch;
        public Latch                BandSwitch15To13Latch;
        /// <summary>
        /// The base constructor calls SetPreampEnabledBandList through virtual dispatch, so this
        /// revision's ten-band list is already built by the time this empty body runs.
        /// </summary>
        public EconomyUWaveSAFrontEndRev2() : base()
        {
            
        }

        /// <summary>
        /// On this revision the route is always stored as bypass, whatever value is requested.
        /// Unlike the base class, it does not touch any attenuator Gain.
        /// </summary>
        public override FESignalRoute.ElecAttenRouteSelectEnum ElecAttenRoute
        {
            // The requested value is discarded. The base setter is not called, because it writes
            // through m_ElecAtten when bypass is chosen, and this revision's Bind never assigns
            // that field.
            set
            {
                m_ElecAttenRoute = FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass;
            }
            // Until the setter has run once, this returns whatever value the field already held in
            // the base class.
            get
            { return m_ElecAttenRoute; }
        }
        /// <summary>
        /// Writes are ignored and the reported attenuation is always 0 dB, consistent with the
        /// forced bypass route above.
        /// </summary>
        public override double ElecAttenValueInDB
        {
            // Because nothing is stored, the inherited m_ElecAttenValueInDB field keeps its
            // previous value, but the getter below never reads it.
            set
            {
            }
            // This is a constant, so callers get 0 dB even if a value was assigned through the
            // setter.
            get 
            { 
                // Elec Attenuator Is Bypass
                return 0.0;
            }
        }

        /// <summary>
        /// This follows the same pattern as the base class. It only writes when the latch readback
        /// differs from the requested band, unknown values update only the cached field, and the
        /// preamp route is re-applied afterwards.
        /// </summary>
        public override MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            // Every assignment starts with four latch reads, because the comparison goes through
            // the getter. That getter also overwrites m_MixFreqBandRoute before the new value is
            // stored.
            set
            {
                // Example: the hardware holds the UWBand4 pattern and the cached value is UWBand4.
                // Assigning UWBand5 then compares UWBand4 with UWBand5, so the branch runs,
                // identical latch values are rewritten, and the field becomes UWBand5. The next
                // read then reports UWBand5.
                if (this.MixFreqBandRoute != value)
                {
                    // This assignment is what the getter's UWBand4 or UWBand5 tie-break later
                    // consults. For a value with no case below, the next getter call replaces it
                    // with whatever the latches decode to.
                    m_MixFreqBandRoute = value;

                    // The second LO and second IF values come from this revision's tables, because
                    // the LO encoding differs from the first revision.
                    switch (m_MixFreqBandRoute)
                    {
                        // RFBand0 is the only band whose bits 15 to 13 value is 0x4. It uses the
                        // 4822M LO code 0x1 with the mid-band IF.
                        case MixFreqBandRouteSelectEnum.RFBand0: 
                            {
                                // All four band-switch latches are written before the LO and IF
                                // latches in every case.
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band0, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band0, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band0, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band0, false);
                                
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_4822M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Mid_Band, false);
                            } break; 

                        // UWBand1 is the only band that selects the 8822M LO (0x2) and the
                        // high-band IF (0x3).
                        case MixFreqBandRouteSelectEnum.UWBand1: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band1, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band1, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band1, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band1, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_8G_8822M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_High_Band, false);
                            } break; 
                        // UWBand2 and UWBand3 write the same LO, IF and first, second and fourth
                        // band values, and differ only in bits 12 to 5: 0x80 and 0x8.
                        case MixFreqBandRouteSelectEnum.UWBand2: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band2, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band2, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band2, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band2, false);
                                // The 3177M LO code is 0x0 here and the low-band IF is 0x1. These
                                // two values are shared by bands 2 to 7 and by UWBand9.
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_3177M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                        case MixFreqBandRouteSelectEnum.UWBand3: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band3, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band3, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band3, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band3, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_3177M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                                                        
                        // UWBand4 and UWBand5 write exactly the same six values, so the hardware
                        // cannot tell them apart. Only the cached selection separates them on
                        // readback.
                        case MixFreqBandRouteSelectEnum.UWBand4: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band4, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band4, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band4, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band4, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_3177M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                        case MixFreqBandRouteSelectEnum.UWBand5: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band5, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band5, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band5, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band5, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_3177M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 

                        // UWBand6 matches UWBand4 and UWBand5 except in bits 12 to 5, where it has
                        // 0x29 against their 0x61.
                        case MixFreqBandRouteSelectEnum.UWBand6: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band6, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band6, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band6, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band6, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_3177M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                        // UWBand7 shares its first three latch values with UWBand8 but uses the
                        // low-band LO and IF, while UWBand8 uses the mid-band pair.
                        case MixFreqBandRouteSelectEnum.UWBand7: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band7, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band7, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band7, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band7, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_3177M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 

                        case MixFreqBandRouteSelectEnum.UWBand8: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band8, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band8, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band8, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band8, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_4822M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Mid_Band, false);
                            } break; 
                        
                        // UWBand9 and UWBand10 have no case in the first revision's setter, so
                        // they can be selected only on this revision. UWBand9 is the only band
                        // with 0x5 in bits 2 to 0.
                        case MixFreqBandRouteSelectEnum.UWBand9: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band9, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band9, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band9, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band9, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_3177M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Low_Band, false);
                            } break; 
                                
                        // UWBand10 writes the same LO and IF pair as RFBand0 and UWBand8.
                        case MixFreqBandRouteSelectEnum.UWBand10: 
                            {
                                BandSwitch2To0Latch   .Set(P2BandLatchValue.Bit2To0_Band10, false);
                                BandSwitch4To3Latch   .Set(P2BandLatchValue.Bit4To3_Band10, false);
                                BandSwitch12To5Latch  .Set(P2BandLatchValue.Bit12To5_Band10, false);
                                BandSwitch15To13Latch .Set(P2BandLatchValue.Bit15To13_Band10, false);
                                SecondLOOutputControlLatch.Set(P2SecondLOSelectValue.SecondLO_Output_4G_4822M, false);
                                SecondIfSelectLatch       .Set(P2SecondIFSelectValue.SecondIF_Select_Mid_Band, false);
                            } break; 

                        // Example: assigning InvalidBand writes no latch, and the PreampRoute call
                        // below then reads the field, sees neither RFBand0 nor UWBand1, and drives
                        // the UW preamp Gain.
                        default:
                            break;
                    } 
                }

                // This re-applies the preamp route through the base PreampRoute setter, because
                // the Gain it drives depends on the band just selected.
                this.PreampRoute = m_PreampRoute;
            }
            // The four latches here replace the base's bits 6 to 3, 8 to 7 and 11 to 9 latches.
            // UWBand4 and UWBand5 have identical latch values, so the cached selection tells them
            // apart.
            get
            {
                // These are initialised because C# requires ref arguments to be definitely
                // assigned before the call.
                uint value1 = 0;
                uint value2 = 0;
                uint value3 = 0;
                uint value4 = 0;

                // The four reads are independent. The result is a band only when all four values
                // match one row of P2BandLatchValue exactly. The int constants are all
                // non-negative, so each comparison against the uint readback is exact.
                BandSwitch2To0Latch .Get(ref value1);
                BandSwitch4To3Latch .Get(ref value2);
                BandSwitch12To5Latch.Get(ref value3);
                BandSwitch15To13Latch.Get(ref value4);
                
                // RFBand0 and UWBand1 differ only in the bits 15 to 13 latch, which is 0x4 for
                // RFBand0 and 0x0 for UWBand1.
                if (value1 == P2BandLatchValue.Bit2To0_Band0 && 
                    value2 == P2BandLatchValue.Bit4To3_Band0 &&
                    value3 == P2BandLatchValue.Bit12To5_Band0 &&
                    value4 == P2BandLatchValue.Bit15To13_Band0)
                {
                    // The chain is tested in band order, and the first row that matches wins. Rows
                    // that share a full pattern therefore resolve to the earlier band unless a
                    // tie-break is written into that branch.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band1 && 
                    value2 == P2BandLatchValue.Bit4To3_Band1 &&
                    value3 == P2BandLatchValue.Bit12To5_Band1 &&
                    value4 == P2BandLatchValue.Bit15To13_Band1)
                {
                    // A readback of zero in all four latches decodes as UWBand1, not RFBand0.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand1;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band2 &&
                    value2 == P2BandLatchValue.Bit4To3_Band2 &&
                    value3 == P2BandLatchValue.Bit12To5_Band2 &&
                    value4 == P2BandLatchValue.Bit15To13_Band2)
                {
                    // UWBand2 and UWBand3 are told apart only by the bits 12 to 5 value, 0x80 or
                    // 0x8.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand2;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band3 &&
                    value2 == P2BandLatchValue.Bit4To3_Band3 &&
                    value3 == P2BandLatchValue.Bit12To5_Band3 &&
                    value4 == P2BandLatchValue.Bit15To13_Band3)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand3;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band4 &&
                    value2 == P2BandLatchValue.Bit4To3_Band4 &&
                    value3 == P2BandLatchValue.Bit12To5_Band4 &&
                    value4 == P2BandLatchValue.Bit15To13_Band4)
                {
                    // UWBand5 is kept only when it is already cached. Any other cached value with
                    // this pattern gives UWBand4. For example, a cached UWBand9 with the UWBand4
                    // pattern in hardware reads back as UWBand4.
                    m_MixFreqBandRoute = (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand5) ? MixFreqBandRouteSelectEnum.UWBand5 : MixFreqBandRouteSelectEnum.UWBand4;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band5 &&
                    value2 == P2BandLatchValue.Bit4To3_Band5 &&
                    value3 == P2BandLatchValue.Bit12To5_Band5 &&
                    value4 == P2BandLatchValue.Bit15To13_Band5)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand5;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band6 &&
                    value2 == P2BandLatchValue.Bit4To3_Band6 &&
                    value3 == P2BandLatchValue.Bit12To5_Band6 &&
                    value4 == P2BandLatchValue.Bit15To13_Band6)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand6;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band7 &&
                    value2 == P2BandLatchValue.Bit4To3_Band7 &&
                    value3 == P2BandLatchValue.Bit12To5_Band7 &&
                    value4 == P2BandLatchValue.Bit15To13_Band7)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand7;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band8 &&
                    value2 == P2BandLatchValue.Bit4To3_Band8 &&
                    value3 == P2BandLatchValue.Bit12To5_Band8 &&
                    value4 == P2BandLatchValue.Bit15To13_Band8)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand8;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band9 &&
                    value2 == P2BandLatchValue.Bit4To3_Band9 &&
                    value3 == P2BandLatchValue.Bit12To5_Band9 &&
                    value4 == P2BandLatchValue.Bit15To13_Band9)
                {
                    // UWBand9 is the only row with 0x5 in bits 2 to 0, so the first latch alone
                    // identifies it.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand9;
                }
                else if (value1 == P2BandLatchValue.Bit2To0_Band10 &&
                    value2 == P2BandLatchValue.Bit4To3_Band10 &&
                    value3 == P2BandLatchValue.Bit12To5_Band10 &&
                    value4 == P2BandLatchValue.Bit15To13_Band10)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand10;
                }
                else
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.InvalidBand;

                // Besides returning the decoded band, the getter leaves it in m_MixFreqBandRoute.
                // The base PreampRoute setter reads that field directly.
                return m_MixFreqBandRoute;
            }
        }
        /// <summary>
        /// The base latches for bits 6 to 3, 8 to 7 and 11 to 9 are not bound here, and this
        /// class's band property never uses them.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // The inherited bits 2 to 0 latch is bound here together with this revision's three
            // band latches, because MixFreqBandRoute writes all four.
            BandSwitch2To0Latch      .Bind(hwMgr);
            BandSwitch4To3Latch      .Bind(hwMgr);
            BandSwitch12To5Latch     .Bind(hwMgr);
            BandSwitch15To13Latch    .Bind(hwMgr);
            // The LO and IF latches are inherited from the base class but are written with this
            // revision's encodings.
            SecondLOOutputControlLatch           .Bind(hwMgr);
            SecondIfSelectLatch                  .Bind(hwMgr);
            
            // The calibrator latches are bound so that Init can reach
            // DisableCalibratorForFastAlign, which writes 0 to both.
            RfAndInternalCalSelectLatch          .Bind(hwMgr);
            FpgaOutputCalibratorCtrlLatch        .Bind(hwMgr);

            // No attenuator is looked up, so the base attenuator field stays null and the base
            // attenuator setters never act on this revision.
            m_RFPreampGain          = hwMgr.GetHardware("RFPreampGain") as Gain;
            // The lookup names are the same as in the base Bind, so both revisions find the preamp
            // Gains under identical hardware entries.
            m_UWPreampGain          = hwMgr.GetHardware("UWPreampGain") as Gain;            
        }
        /// <summary>
        /// Through virtual dispatch, base.Init selects RFBand0 with this revision's band setter,
        /// then disables the calibrator.
        /// </summary>
        public override void Init()
        {
            // Trace: base Init assigns RFBand0, which runs this class's setter. That setter writes
            // 0x0, 0x0, 0x0 and 0x4 to the band latches, then LO 0x1 and IF 0x0, and re-applies
            // the preamp route to the RF preamp Gain. Base Init then sets both calibrator latches
            // to 0.
            base.Init();
        }
        #region PreampBand Information
        /// <summary>
        /// Each value must fit its latch width: bits 2 to 0 take 0 to 7, bits 4 to 3 take 0 to 3,
        /// bits 12 to 5 take 0 to 0xFF, and bits 15 to 13 take 0 to 7.
        /// </summary>
        private static class P2BandLatchValue
        {
            // Band Writing Value
            public const   int      Bit2To0_Band0               = 0x0;
            public const   int      Bit2To0_Band1               = 0x0;
            /// <summary>
            /// UWBand2 and UWBand3 share 0x2 here, and UWBand4, UWBand5 and UWBand6 share 0x4.
            /// </summary>
            public const   int      Bit2To0_Band2               = 0x2;
            public const   int      Bit2To0_Band3               = 0x2;
            public const   int      Bit2To0_Band4               = 0x4;
            public const   int      Bit2To0_Band5               = 0x4;
            public const   int      Bit2To0_Band6               = 0x4;
            /// <summary>
            /// UWBand7, UWBand8 and UWBand10 all use 0x1, so this latch cannot separate them.
            /// </summary>
            public const   int      Bit2To0_Band7               = 0x1;
            public const   int      Bit2To0_Band8               = 0x1;
            public const   int      Bit2To0_Band9               = 0x5;
            public const   int      Bit2To0_Band10              = 0x1;

            /// <summary>
            /// Bits 4 to 3 are 0x0 for RFBand0 and UWBand1, 0x3 for UWBand2 to UWBand6, and 0x1 for
            /// UWBand7 to UWBand10.
            /// </summary>
            public const   int      Bit4To3_Band0               = 0x0;
            public const   int      Bit4To3_Band1               = 0x0;
            public const   int      Bit4To3_Band2               = 0x3;
            public const   int      Bit4To3_Band3               = 0x3;
            public const   int      Bit4To3_Band4               = 0x3;
            public const   int      Bit4To3_Band5               = 0x3;
            public const   int      Bit4To3_Band6               = 0x3;
            public const   int      Bit4To3_Band7               = 0x1;
            public const   int      Bit4To3_Band8               = 0x1;
            public const   int      Bit4To3_Band9               = 0x1;
            public const   int      Bit4To3_Band10              = 0x1;

            /// <summary>
            /// This 8-bit field carries most of the distinctions among the microwave bands. RFBand0
            /// and UWBand1 both leave it at zero.
            /// </summary>
            public const   int      Bit12To5_Band0              = 0x0;
            public const   int      Bit12To5_Band1              = 0x0;
            public const   int      Bit12To5_Band2              = 0x80;
            public const   int      Bit12To5_Band3              = 0x8;
            /// <summary>
            /// UWBand4 and UWBand5 share 0x61, which gives them identical rows.
            /// </summary>
            public const   int      Bit12To5_Band4              = 0x61;
            public const   int      Bit12To5_Band5              = 0x61;
            public const   int      Bit12To5_Band6              = 0x29;
            /// <summary>
            /// UWBand7 and UWBand8 share the same values in the first three latches and differ only
            /// in bits 15 to 13, which are 0x0 and 0x3. UWBand8 and UWBand10 differ only in this
            /// latch, with 0x16 and 0x02.
            /// </summary>
            public const   int      Bit12To5_Band7              = 0x16;
            public const   int      Bit12To5_Band8              = 0x16;
            public const   int      Bit12To5_Band9              = 0x22;
            public const   int      Bit12To5_Band10             = 0x02;

            /// <summary>
            /// Only RFBand0 uses 0x4 here. It is the sole difference between its row and UWBand1's
            /// all-zero row.
            /// </summary>
            public const   int      Bit15To13_Band0             = 0x4;
            public const   int      Bit15To13_Band1             = 0x0;
            public const   int      Bit15To13_Band2             = 0x0;
            public const   int      Bit15To13_Band3             = 0x0;
            public const   int      Bit15To13_Band4             = 0x0;
            public const   int      Bit15To13_Band5             = 0x0;
            public const   int      Bit15To13_Band6             = 0x0;
            public const   int      Bit15To13_Band7             = 0x0;
            /// <summary>
            /// UWBand8 and UWBand10 are the only bands with 0x3 in bits 15 to 13.
            /// </summary>
            public const   int      Bit15To13_Band8             = 0x3;
            public const   int      Bit15To13_Band9             = 0x0;
            public const   int      Bit15To13_Band10            = 0x3;

        }
        /// <summary>
        /// These IF codes hold the same values as the first revision's SecondIFSelectValue table.
        /// </summary>
        private static class P2SecondIFSelectValue
        {
            public const   int      SecondIF_Select_High_Band   = 0x3;
            public const   int      SecondIF_Select_Mid_Band    = 0x0;
            public const   int      SecondIF_Select_Ext_Mixer   = 0x2;
            public const   int      SecondIF_Select_Low_Band    = 0x1;
        }
        /// <summary>
        /// This encoding differs from the first revision's table, where 4822M is 0x2 and 8822M is
        /// 0x1.
        /// </summary>
        private static class P2SecondLOSelectValue
        {
            /// <summary>
            /// Used by RFBand0, UWBand8 and UWBand10 in the band setter.
            /// </summary>
            public const   int      SecondLO_Output_4G_4822M    = 0x1;
            /// <summary>
            /// This code is 0x0 in both revisions' tables, so only the 4822M and 8822M codes are
            /// swapped between them.
            /// </summary>
            public const   int      SecondLO_Output_4G_3177M    = 0x0;
            public const   int      SecondLO_Output_8G_8822M    = 0x2;
        }
        #endregion

        /// <summary>
        /// This override is called from the base constructor, so it may use only base-class state.
        /// The list is cleared first, the option checks are cumulative, and several options produce
        /// duplicate entries. RFBand0 is never listed.
        /// </summary>
        public override void SetPreampEnabledBandList()
        {
            // The list is created on the first call, and every later call empties it, so only the
            // latest option check counts.
            if (m_PreampEnabledBandList ==  null)
            {
                // The entries are boxed enum values. Lookups such as Contains compare them by
                // value through Equals.
                m_PreampEnabledBandList = new System.Collections.ArrayList();
            }
            else
            {
                m_PreampEnabledBandList.Clear();
            }

            // The list reflects the options that the Instance reports at the moment of each call,
            // so later option changes take effect only when this method runs again.
            PathModelOptions options = PathModelOptions.Instance;


            if (options.IsOption("P26"))
            {
                // P26 lists all ten microwave bands from UWBand10 down to UWBand1. Example: P26
                // plus P13 gives 14 entries, with UWBand1 to UWBand4 each listed twice.
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand10);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand9);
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
                // P13 alone gives four entries, UWBand4 down to UWBand1.
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }
            if (options.IsOption("P07"))
            {
                // P07 alone gives a single UWBand1 entry. With all three options the list holds 15
                // entries, and UWBand1 appears three times.
                m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);

            }
        }
    }
}
