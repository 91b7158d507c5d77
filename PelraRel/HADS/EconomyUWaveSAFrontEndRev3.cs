/*
 * Drives a front end's band selection by writing and reading sets of hardware latches, and sets
 * preamp gain, electronic attenuation and a calibration signal selector to match. Bind must run
 * first: it connects the latches and fetches the gain and diagnostics devices, which Init, the
 * band property and the calibrator methods then use without null checks. The band setter compares
 * its request with a hardware readback from the getter, writes the full latch set for that band,
 * then reapplies the stored preamp route against the cached band. Calibrator enable methods save
 * the RF preamp latch in one shared field, which the disable methods restore.
 */
namespace HADS
{
    using System.Collections;
	using System.IO;
    using PelraRel.SAPhysics.AlignData.CalFiles;
	using System.Numerics;

	/// <summary>
	/// Specifies the Economy USB front end signal routing
	/// </summary>
	public class EconomyUWaveSAFrontEndRev3: EconomyUWaveSAFrontEndRev2
	{
        /// <summary>
        /// Each of these latch fields is read by the band getter, written by the band setter and
        /// connected in Bind. Bind calls a method on every one of them without a null check, so all
        /// of them must be assigned before Bind runs.
        /// </summary>
        public Latch R1BandSwitch1To0Latch;
        public Latch R1BandSwitch5To4Latch;
        public Latch R1BandSwitch8Latch;
        public Latch R2BandSwitch0Latch;
        public Latch R2BandSwitch8Latch;
        public Latch R2BandSwitch15To13Latch;
        public Latch R3BandSwitch1Latch;
        public Latch R3BandSwitch8To4Latch;
        public Latch R3BandSwitch11Latch;
        public Latch R3BandSwitch15To13Latch;
        /// <summary>
        /// SecondLOSwitch7To5Latch and SecondLOSwitch10To9Latch are always written and compared as
        /// a pair. Their three allowed value pairs are listed in SecondLOSelectValue.
        /// </summary>
        public Latch SecondLOSwitch7To5Latch;
        public Latch SecondLOSwitch10To9Latch;
        public Latch FirstLOPower1Latch;
        public Latch FirstLOSwitch2Latch;
        public Latch FirstLOSwitch10tO9Latch;
        public Latch FirstLOSwitch12Latch;
        /// <summary>
        /// This is an EconomyRFPreampGainRev1 view of the RFPreampGain device. In this class only
        /// the calibrator methods use it, to read and write the raw latch value. Bind fills it with
        /// an 'as' cast, so it is null when that device is of another type.
        /// </summary>
        protected EconomyRFPreampGainRev1 m_RFPreampGain1;
        /// <summary>
        /// This diagnostics device holds CalSignalSelect50MHz_22P5MHz. Init and both disable
        /// methods set it to 1, the fast align enable sets it to 3 and the AIF flatness enable sets
        /// it to 0.
        /// </summary>
        protected SAFecDiagnosticsEconUWRev1 m_PSSel50MHzOr22P5MHz;

		/// <summary>
		/// Latch values that select each band, one constant per latch field. A suffix such as
		/// Band0_2And6_9 lists the bands that share the value. Several bands reuse the same number,
		/// so a band is identified only by the whole set of latches together, never by a single
		/// latch.
		/// </summary>
		private static class BandLatchValue
		{
			/// <summary>
			/// The band numbers in these suffixes are not the MixFreqBandRouteSelectEnum numbers.
			/// The setter writes the band 4 values for both UWBand4 and UWBand5. For n from 5 to 9
			/// it writes the band n values for UWBand(n+1). So Band6_9 here covers UWBand7 to
			/// UWBand10, and Band0_2And6_9 covers RFBand0, UWBand1, UWBand2 and UWBand7 to
			/// UWBand10.
			/// </summary>
			public const int R1Bit1To0_Band0_2And6_9 = 0;
			/// <summary>
			/// The values are not in band order. Suffix band 3 writes 2 into this field and suffix
			/// band 4 writes 1, so only the table, not arithmetic on the band number, gives the
			/// right value.
			/// </summary>
			public const int R1Bit1To0_Band3 = 2;
			public const int R1Bit1To0_Band4 = 1;
			/// <summary>
			/// Only UWBand6 (suffix band 5) writes 3 here. Together with R3Bit8To4_Band5, this
			/// separates it from UWBand4 and UWBand5, which write 1 and 0 in those two fields.
			/// </summary>
			public const int R1Bit1To0_Band5 = 3;
			public const int R1Bit5To4_Band0_1 = 0;
			/// <summary>
			/// The R1Bit5To4 field splits the routes into three groups. RFBand0 and UWBand1 write
			/// 0, UWBand2 to UWBand6 write 3, and UWBand7 to UWBand10 write 2.
			/// </summary>
			public const int R1Bit5To4_Band2_5 = 3;
			public const int R1Bit5To4_Band6_9 = 2;
			/// <summary>
			/// RFBand0 is the only route that writes 1 here. R1Bit8 is the only R1 field in which
			/// RFBand0 differs from UWBand1.
			/// </summary>
			public const int R1Bit8_Band0 = 1;
			public const int R1Bit8_Band1_9 = 0;
			/// <summary>
			/// R2Bit0 is 0 for RFBand0, UWBand1, UWBand8 and UWBand10, and 1 for UWBand2 to UWBand7
			/// and UWBand9.
			/// </summary>
			public const int R2Bit0_Band0_1And7And9 = 0;
			public const int R2Bit0_Band2_6And8 = 1;
			/// <summary>
			/// R2Bit8 is 1 only for UWBand8 and UWBand10. Every other route writes 0.
			/// </summary>
			public const int R2Bit8_Band0_6And8 = 0;
			public const int R2Bit8_Band7And9 = 1;
			/// <summary>
			/// Band0 and Band1_6And8 both hold 3, so this three-bit field alone cannot tell band 0
			/// from bands 1 to 6 and 8.
			/// </summary>
			public const int R2Bit15To13_Band0 = 3;
			public const int R2Bit15To13_Band1_6And8 = 3;
			/// <summary>
			/// Value 7 is written only for UWBand8 and UWBand10. Every other route writes 3,
			/// whichever of the two constants holding 3 its case uses.
			/// </summary>
			public const int R2Bit15To13_Band7And9 = 7;
			/// <summary>
			/// R3Bit1 is 1 only for UWBand1. It is one of the fields that separate that route from
			/// RFBand0.
			/// </summary>
			public const int R3Bit1_Band0And2_9 = 0;
			public const int R3Bit1_Band1 = 1;
			public const int R3Bit8To4_Band0_2And4 = 0;
			public const int R3Bit8To4_Band3 = 2;
			public const int R3Bit8To4_Band5 = 4;
			/// <summary>
			/// R3Bit8To4 takes five different values, the largest being 17, so the field needs at
			/// least five bits. UWBand7 and UWBand8 share 17, and UWBand9 and UWBand10 share 9.
			/// That field alone separates UWBand8 from UWBand10 and UWBand7 from UWBand9.
			/// </summary>
			public const int R3Bit8To4_Band6_7 = 17;
			public const int R3Bit8To4_Band8_9 = 9;
			/// <summary>
			/// R3Bit11 is 1 for UWBand4, UWBand5 and UWBand6 only.
			/// </summary>
			public const int R3Bit11_Band0_3And6_9 = 0;
			public const int R3Bit11_Band4_5 = 1;
			/// <summary>
			/// The R3Bit15To13 values pair the routes up. RFBand0 and UWBand1 write 0, UWBand2 and
			/// UWBand3 write 2, UWBand4 to UWBand6 write 4, and UWBand7 to UWBand10 write 1.
			/// </summary>
			public const int R3Bit15To13_Band0_1 = 0;
			public const int R3Bit15To13_Band2_3 = 2;
			public const int R3Bit15To13_Band4_5 = 4;
			public const int R3Bit15To13_Band6_9 = 1;
		}

		/// <summary>
		/// First LO latch values per band. In the getter, FirstLOPower1Latch is read but only the
		/// Bit2, Bit10To9 and Bit12 values take part in the band comparison.
		/// </summary>
		private static class FirstLOSelectValue
		{
			/// <summary>
			/// The FirstLO_Bit1 values go to FirstLOPower1Latch. RFBand0 writes 1 and every other
			/// route writes 0. The getter does not compare this latch, so its value never changes
			/// the band that is reported.
			/// </summary>
			public const int FirstLO_Bit1_Band0 = 1;
			public const int FirstLO_Bit1_Band1_9 = 0;
			/// <summary>
			/// Both Bit2 constants hold 1, so FirstLOSwitch2Latch is written as 1 for every band.
			/// It cannot separate one band from another.
			/// </summary>
			public const int FirstLO_Bit2_Band0And2_9 = 1;
			public const int FirstLO_Bit2_Band1 = 1;
			/// <summary>
			/// FirstLOSwitch10tO9Latch gets 1 for RFBand0, 0 for UWBand1 and 2 for UWBand2 to
			/// UWBand10. It therefore separates the first two routes from each other and from all
			/// the rest.
			/// </summary>
			public const int FirstLO_Bit10To9_Band0 = 1;
			public const int FirstLO_Bit10To9_Band1 = 0;
			public const int FirstLO_Bit10To9_Band2_9 = 2;
			/// <summary>
			/// Both Bit12 constants hold 1, so every band the getter recognises expects
			/// FirstLOSwitch12Latch to read 1.
			/// </summary>
			public const int FirstLO_Bit12_Band0_1 = 1;
			public const int FirstLO_Bit12_Band2_9 = 1;
		}

		/// <summary>
		/// These are the values for SecondIfSelectLatch. RFBand0, UWBand8 and UWBand10 use 0,
		/// UWBand1 uses 1, and UWBand2 to UWBand7 and UWBand9 use 2. This is the same grouping the
		/// second LO pairs below follow.
		/// </summary>
		private static class SecondIFSelectValue
		{
			public const int SecondIF_Select_Band1 = 1;
			public const int SecondIF_Select_Band0And7And9 = 0;
			public const int SecondIF_Select_Band2_6And8 = 2;
		}

		/// <summary>
		/// Second LO values per band. Bands 0, 7 and 9 in these names share one setting, and bands
		/// 2 to 6 and 8 share another.
		/// </summary>
		private static class SecondLOSelectValue
		{
			/// <summary>
			/// Each second LO setting is a pair written to the Bit7To5 and Bit10To9 latches. For
			/// example, UWBand1 writes 2 and 1, and the getter needs both reads to match before it
			/// reports band 1.
			/// </summary>
			public const int SecondLO_Bit7To5_Band0And7And9 = 4;
			public const int SecondLO_Bit7To5_Band1 = 2;
			public const int SecondLO_Bit7To5_Band2_6And8 = 1;
			public const int SecondLO_Bit10To9_Band0And7And9 = 2;
			public const int SecondLO_Bit10To9_Band1 = 1;
			public const int SecondLO_Bit10To9_Band2_6And8 = 0;
		}

	    /// <summary>
	    /// Holds the RF preamp latch value saved when a calibrator mode is enabled, so the matching
	    /// disable call can restore it. Fast align and AIF flatness share this one field, so only
	    /// one of the two modes can be active at a time. Enabling twice without disabling in
	    /// between overwrites the saved value with the calibrator setting.
	    /// </summary>
	    protected int EATT_PA_CAL_ChannelValue;
        #region Constructor...
        /// <summary>
        /// Constructor
        /// </summary>
        public EconomyUWaveSAFrontEndRev3()
        {
            // This virtual call runs in the base constructor, so an override in a derived class
            // executes before that class's own constructor body.
            SetPreampEnabledBandList();
        }
        #endregion

        #region EconomyUWaveSAFrontEndRev3 specific Properties...
        /// <summary>
        /// Sets/Gets the route
        /// </summary>
        public override FESignalRoute.ElecAttenRouteSelectEnum ElecAttenRoute
        {
            // Changing the route after PreampRoute has run does not touch the attenuator. The
            // change takes effect only when PreampRoute or MixFreqBandRoute is set again, since
            // the band setter also reapplies PreampRoute.
            set
            {
                // Only the selection is stored here; no latch is written. The route takes effect
                // in the PreampRoute setter, which skips the attenuator write when the route is
                // ElecAttenBypass.
                m_ElecAttenRoute = value;
                if (value == FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass)
                {
                }
            }

            get
            {
                return m_ElecAttenRoute;
            }
        }
        /// <summary>
        /// Sets/Gets the route
        /// </summary>
        public override FESignalRoute.ECalRouteSelectEnum ECalRoute
        {
            // This stores the selection only. Nothing in this class reads m_ECalRoute except the
            // getter below, so setting it changes no latch.
            set
            {
                m_ECalRoute = value;
            }
            get
            {
                return m_ECalRoute;
            }
        }
        /// <summary>
        /// Sets/Gets Electronic attenuator value in dB
        /// </summary>
        public override double ElecAttenValueInDB
        {
            set
            {
                // If Bind found no attenuator, the value is dropped and the cached value stays as
                // it was.
                if (m_ElecAtten != null)
                {
                    m_ElecAtten.CurrentValueInDB = value;
                    // Caches the value the attenuator reports back rather than the requested
                    // value, so the getter returns what the hardware object accepted.
                    m_ElecAttenValueInDB = m_ElecAtten.CurrentValueInDB;
                }
            }
            // Returns the value the setter cached from the attenuator. PreampRoute writes this
            // same value back to the attenuator after each preamp change.
            get
            {
                return m_ElecAttenValueInDB;
            }
        }

        // There is a RF preamp for these settings for Economy USB interface
        /// <summary>
        /// Sets/Gets preamp route
        /// </summary>
        public override FESignalRoute.PreampRouteSelectEnum PreampRoute
        {
            set
            {
                // The stored route is applied according to the band currently cached in
                // m_MixFreqBandRoute. Set the band first, or call this again after a band change,
                // as the MixFreqBandRoute setter does.
                m_PreampRoute = value;
                
                // Band 0 uses the RF preamp. Here RFPreampOnly gives full gain, the same as
                // Preamp.
                if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    // Select RFPreamp. 
                    switch (m_PreampRoute)
                    {
                        case FESignalRoute.PreampRouteSelectEnum.Preamp:   
                            // MaxValueInDB and MinValueInDB come from the bound gain object, so
                            // the actual dB levels depend on the device Bind found.
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB;
                            break;
                        // In band 0, RFPreampOnly means the RF preamp is on.
                        case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly:
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MinValueInDB;
                            break;
                        // A route value outside the three cases changes no gain. The attenuator
                        // rewrite after this if chain still runs.
                        default:
                            break;
                    }
                }
                else if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand1)
                {
                    // UWBand1 still drives the RF preamp gain object, not the UW one. Only the
                    // Preamp route turns it to maximum here.
                    switch (m_PreampRoute)
                    {
                        case FESignalRoute.PreampRouteSelectEnum.Preamp:
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MaxValueInDB;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly:
                            // RFPreampOnly does not switch on the RF preamp in band 1.
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MinValueInDB;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                            m_RFPreampGain.CurrentValueInDB = m_RFPreampGain.MinValueInDB;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Select UW Preamp. Can be done by the Wrapper methods
                    switch (m_PreampRoute)
                    {
                        // This branch is reached for UWBand2 to UWBand10, and also for InvalidBand
                        // or any other cached value. The RF preamp keeps whatever gain a band 0 or
                        // band 1 setting last gave it. Likewise, the UW preamp is untouched while
                        // the cached band is RFBand0 or UWBand1.
                        case FESignalRoute.PreampRouteSelectEnum.Preamp:
                            m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MaxValueInDB;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.RFPreampOnly:
                            m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                            m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB;
                            break;
                        default:
                            break;
                    }
                }

                // Rewrites the cached attenuation after every preamp change. m_ElecAtten is
                // dereferenced without a null check, so this path needs Bind to have found the
                // attenuator unless the route is ElecAttenBypass.
                if (m_ElecAttenRoute != FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass)
                {
                    m_ElecAtten.CurrentValueInDB = ElecAttenValueInDB;
                }
            }
            // Returns the stored request. Unlike the band getter, it does not read anything back
            // from hardware.
            get
            {
                return m_PreampRoute;
            }
        }
        /// <summary>
        /// Get or set the band route
        /// </summary>
        public override MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            // Every read queries all latches from hardware and does not trust the cached field,
            // because the instrument state can be reset or changed elsewhere.
            get
            {
				// Required to Set values if instrument state got reset. 
				// There is no way to identify who changed the instrument banding.
				// Read the latch values and then decide.
                uint r1Bit1To0Value = 0;
                uint r1Bit5To4Value = 0;
                uint r1Bit8Value = 0;

                // Each latch is read into a local that starts at zero, so a latch that leaves its
                // value untouched is compared as 0.
                R1BandSwitch1To0Latch.Get(ref r1Bit1To0Value);
                R1BandSwitch5To4Latch.Get(ref r1Bit5To4Value);
                R1BandSwitch8Latch.Get(ref r1Bit8Value);


                uint r2Bit0Value = 0;
                uint r2Bit8Value = 0;
                uint r2Bit15To13Value = 0;

                // The R2 fields are read between R1 and R3. The order of reads does not affect the
                // result, because every comparison happens after all the reads.
                R2BandSwitch0Latch.Get(ref r2Bit0Value);
                R2BandSwitch8Latch.Get(ref r2Bit8Value);
                R2BandSwitch15To13Latch.Get(ref r2Bit15To13Value);


                uint r3Bit1Value = 0;
                uint r3Bit8To4Value = 0;
                uint r3Bit11Value = 0;
                uint r3Bit15To13Value = 0;

                R3BandSwitch1Latch.Get(ref r3Bit1Value);
                R3BandSwitch8To4Latch.Get(ref r3Bit8To4Value);
                R3BandSwitch11Latch.Get(ref r3Bit11Value);
                R3BandSwitch15To13Latch.Get(ref r3Bit15To13Value);

                uint secondLOSwitch7To5Value = 0;
                uint secondLOSwitch10To9Value = 0;

                SecondLOSwitch7To5Latch.Get(ref secondLOSwitch7To5Value);
                SecondLOSwitch10To9Latch.Get(ref secondLOSwitch10To9Value);

                uint firstLOPower1Value = 0;
                uint firstLOSwitch2Value = 0;
                uint firstLOSwitch10tO9Value = 0;
                uint firstLOSwitch12Value = 0;

                FirstLOPower1Latch.Get(ref firstLOPower1Value);
                FirstLOSwitch2Latch.Get(ref firstLOSwitch2Value);
                FirstLOSwitch10tO9Latch.Get(ref firstLOSwitch10tO9Value);
                FirstLOSwitch12Latch.Get(ref firstLOSwitch12Value);

                // Like the other locals, this starts at 0. That is the value RFBand0, UWBand8 and
                // UWBand10 expect here.
                uint secondIfLatchValue = 0;
                // The second IF select latch takes part in the match too. Without it, bands that
                // share all band and LO latch values would be harder to tell apart.
                SecondIfSelectLatch.Get(ref secondIfLatchValue);


                #region Checking which Band is active now...
                // Band 0.
                if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band0_2And6_9 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band0_1 && r1Bit8Value == BandLatchValue.R1Bit8_Band0
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band0_1And7And9 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band0
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band0_2And4 && r3Bit11Value == BandLatchValue.R3Bit11_Band0_3And6_9 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band0_1
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band0And7And9 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band0And7And9
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band0 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band0_1
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band0And7And9)
                {
                    // Band 0 is the only set with R1Bit8 = 1 and FirstLOSwitch10tO9 = 1.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
                }
                // Band 1.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band0_2And6_9 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band0_1 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band0_1And7And9 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band0
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band1 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band0_2And4 && r3Bit11Value == BandLatchValue.R3Bit11_Band0_3And6_9 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band0_1
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band1 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band1
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band1 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band0_1
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band1)
                {
                    // Band 1 shares every R1 and R2 value with band 0 except R1Bit8. It also
                    // differs in R3Bit1, both second LO fields, FirstLOSwitch10tO9 and the second
                    // IF select.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand1;
                }
                // Band 2.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band0_2And6_9 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band2_5 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band2_6And8 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band1_6And8
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band0_2And4 && r3Bit11Value == BandLatchValue.R3Bit11_Band0_3And6_9 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band2_3
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band2_6And8)
                {
                    // UWBand2 and UWBand3 differ only in R1Bit1To0 (0 against 2) and R3Bit8To4 (0
                    // against 2). All their other fields match.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand2;
                }
                // Band 3.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band3 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band2_5 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band2_6And8 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band1_6And8
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band3 && r3Bit11Value == BandLatchValue.R3Bit11_Band0_3And6_9 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band2_3
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band2_6And8)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand3;
                }
                // Band 4.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band4 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band2_5 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                     && r2Bit0Value == BandLatchValue.R2Bit0_Band2_6And8 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band1_6And8
                     && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band0_2And4 && r3Bit11Value == BandLatchValue.R3Bit11_Band4_5 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band4_5
                     && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8
                     && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                     && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band2_6And8)
                {
                    // UWBand4 and UWBand5 write identical latch values, so the cached selection tells them apart.
                    m_MixFreqBandRoute = (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand5) ? MixFreqBandRouteSelectEnum.UWBand5 : MixFreqBandRouteSelectEnum.UWBand4;
                }
                // Band 5.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band4 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band2_5 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                     && r2Bit0Value == BandLatchValue.R2Bit0_Band2_6And8 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band1_6And8
                     && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band0_2And4 && r3Bit11Value == BandLatchValue.R3Bit11_Band4_5 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band4_5
                     && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8
                     && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                     && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band2_6And8)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand5;
                }
                // Band 6.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band5 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band2_5 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band2_6And8 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band1_6And8
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band5 && r3Bit11Value == BandLatchValue.R3Bit11_Band4_5 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band4_5
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band2_6And8)
                {
                    // UWBand6 is matched with the band 5 constants. R1Bit1To0 = 3 and R3Bit8To4 =
                    // 4 separate it from UWBand4 and UWBand5, which read 1 and 0 in those fields.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand6;
                }
                // Band 7.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band0_2And6_9 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band6_9 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band2_6And8 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band1_6And8
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band6_7 && r3Bit11Value == BandLatchValue.R3Bit11_Band0_3And6_9 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band6_9
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band2_6And8)
                {
                    // UWBand7 is the band 6 set. It differs from UWBand8 in R2Bit0, R2Bit8,
                    // R2Bit15To13, both second LO fields and the second IF select, but shares
                    // R3Bit8To4 = 17 with it.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand7;
                }
                // Band 8.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band0_2And6_9 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band6_9 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band0_1And7And9 && r2Bit8Value == BandLatchValue.R2Bit8_Band7And9 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band7And9
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band6_7 && r3Bit11Value == BandLatchValue.R3Bit11_Band0_3And6_9 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band6_9
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band0And7And9 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band0And7And9
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band0And7And9)
                {
                    // UWBand8 and UWBand10 match in every field except R3Bit8To4, which is 17 here
                    // and 9 there.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand8;
                }
                // Band 9.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band0_2And6_9 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band6_9 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band2_6And8 && r2Bit8Value == BandLatchValue.R2Bit8_Band0_6And8 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band0
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band8_9 && r3Bit11Value == BandLatchValue.R3Bit11_Band0_3And6_9 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band6_9
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band2_6And8)
                {
                    // UWBand9 checks R2Bit15To13 against the band 0 constant, whose value 3 is
                    // also held by the band 1 to 6 and 8 constant. UWBand9 differs from UWBand7
                    // only in R3Bit8To4, 9 against 17.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand9;
                }
                // Band 10.
                else if (r1Bit1To0Value == BandLatchValue.R1Bit1To0_Band0_2And6_9 && r1Bit5To4Value == BandLatchValue.R1Bit5To4_Band6_9 && r1Bit8Value == BandLatchValue.R1Bit8_Band1_9
                    && r2Bit0Value == BandLatchValue.R2Bit0_Band0_1And7And9 && r2Bit8Value == BandLatchValue.R2Bit8_Band7And9 && r2Bit15To13Value == BandLatchValue.R2Bit15To13_Band7And9
                    && r3Bit1Value == BandLatchValue.R3Bit1_Band0And2_9 && r3Bit8To4Value == BandLatchValue.R3Bit8To4_Band8_9 && r3Bit11Value == BandLatchValue.R3Bit11_Band0_3And6_9 && r3Bit15To13Value == BandLatchValue.R3Bit15To13_Band6_9
                    && secondLOSwitch7To5Value == SecondLOSelectValue.SecondLO_Bit7To5_Band0And7And9 && secondLOSwitch10To9Value == SecondLOSelectValue.SecondLO_Bit10To9_Band0And7And9
                    && firstLOSwitch2Value == FirstLOSelectValue.FirstLO_Bit2_Band0And2_9 && firstLOSwitch10tO9Value == FirstLOSelectValue.FirstLO_Bit10To9_Band2_9 && firstLOSwitch12Value == FirstLOSelectValue.FirstLO_Bit12_Band2_9
                    && secondIfLatchValue == SecondIFSelectValue.SecondIF_Select_Band0And7And9)
                {
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand10;
                }
                else
                {
                    // Any latch combination outside the table reports InvalidBand, for example a
                    // partially written set or a reset state. In that case PreampRoute treats the
                    // band as a UW band.
                    m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.InvalidBand;
                }
                #endregion Checking which Band is active now...

                // The result is also left in m_MixFreqBandRoute, so any read refreshes the cached
                // band that PreampRoute uses. A read that matches nothing replaces the cache with
                // InvalidBand.
                return m_MixFreqBandRoute;
            }
            // Example: hardware and cache hold UWBand4 and UWBand5 is requested. The getter
            // reports UWBand4, the values differ, the cache becomes UWBand5 and the identical
            // latches are rewritten. Later reads return UWBand5, because the getter keeps UWBand5
            // while the cache holds it. Requesting InvalidBand while hardware holds a valid band
            // caches InvalidBand, writes nothing and applies the UW preamp branch.
            set
            {
                // This comparison reads the hardware through the getter, so latches are written
                // only when the hardware state differs from the request, not merely when the cache
                // differs.
                if (MixFreqBandRoute != value)
                {
                    // This field is assigned before the switch, so an enum value without a case is
                    // cached but writes no latch.
                    m_MixFreqBandRoute = value;

                    // Within each case, the latches go out one at a time in the same order: R1,
                    // R2, R3, second IF select, second LO, then first LO.
                    switch (m_MixFreqBandRoute)
                    {
                        // Each case writes every band latch, the second IF select latch and all LO
                        // latches. Writing only the fields that differ from another band would
                        // leave the state depending on the previous band.
                        case MixFreqBandRouteSelectEnum.RFBand0:
                            // RFBand0 writes R1Bit8 = 1, FirstLOPower1 = 1 and FirstLOSwitch10tO9
                            // = 1. None of these values appears in any other case.
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band0_2And6_9, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band0_1, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band0, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band0_1And7And9, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band0, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band0_2And4, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band0_3And6_9, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band0_1, false);

                            // RFBand0 uses second IF select 0 and the second LO pair 4 and 2.
                            // UWBand8 and UWBand10 write the same values.
                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band0And7And9, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band0And7And9, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band0And7And9, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band0, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band0, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band0_1, false);
                            break;
                        // UWBand1 is the only case that writes R3Bit1 = 1, second IF select 1, the
                        // second LO pair 2 and 1, and FirstLOSwitch10tO9 = 0.
                        case MixFreqBandRouteSelectEnum.UWBand1:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band0_2And6_9, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band0_1, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band0_1And7And9, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band0, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band1, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band0_2And4, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band0_3And6_9, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band0_1, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band1, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band1, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band1, false);

                            // From UWBand1 onward, every case writes 0 to FirstLOPower1Latch.
                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band1, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band0_1, false);
                            break;
                        // UWBand2 starts a group that writes R1Bit5To4 = 3, R2Bit0 = 1, second IF
                        // select 2 and the second LO pair 1 and 0. UWBand3 to UWBand6 write the
                        // same four values.
                        case MixFreqBandRouteSelectEnum.UWBand2:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band0_2And6_9, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band2_5, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band2_6And8, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band1_6And8, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band0_2And4, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band0_3And6_9, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band2_3, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band2_6And8, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        case MixFreqBandRouteSelectEnum.UWBand3:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band3, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band2_5, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band2_6And8, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band1_6And8, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band3, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band0_3And6_9, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band2_3, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band2_6And8, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        case MixFreqBandRouteSelectEnum.UWBand4:
                            // UWBand4 and UWBand5 write identical latch values.
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band4, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band2_5, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band2_6And8, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band1_6And8, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band0_2And4, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band4_5, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band4_5, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band2_6And8, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        // Switching between UWBand4 and UWBand5 still passes the inequality check,
                        // since the getter returns whichever of the two is cached. These identical
                        // writes therefore run again, and the preamp route is reapplied.
                        case MixFreqBandRouteSelectEnum.UWBand5:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band4, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band2_5, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band2_6And8, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band1_6And8, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band0_2And4, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band4_5, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band4_5, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band2_6And8, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        // UWBand6 writes the band 5 constants for R1Bit1To0 and R3Bit8To4. Apart
                        // from those two fields it matches UWBand4, including R3Bit11 = 1 and
                        // R3Bit15To13 = 4.
                        case MixFreqBandRouteSelectEnum.UWBand6:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band5, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band2_5, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band2_6And8, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band1_6And8, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band5, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band4_5, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band4_5, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band2_6And8, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        // UWBand7 begins the routes that write R1Bit5To4 = 2 and R3Bit15To13 = 1.
                        // These values continue through UWBand10.
                        case MixFreqBandRouteSelectEnum.UWBand7:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band0_2And6_9, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band6_9, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band2_6And8, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band1_6And8, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band6_7, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band0_3And6_9, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band6_9, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band2_6And8, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        // UWBand8 switches the R2 fields to 0, 1 and 7. It uses the same second IF
                        // select and second LO values as RFBand0.
                        case MixFreqBandRouteSelectEnum.UWBand8:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band0_2And6_9, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band6_9, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band0_1And7And9, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band7And9, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band7And9, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band6_7, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band0_3And6_9, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band6_9, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band0And7And9, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band0And7And9, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band0And7And9, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        // UWBand9 keeps the R2, second IF and second LO values of UWBand2 to
                        // UWBand7, but writes R3Bit8To4 = 9.
                        case MixFreqBandRouteSelectEnum.UWBand9:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band0_2And6_9, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band6_9, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band2_6And8, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band0_6And8, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band0, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band8_9, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band0_3And6_9, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band6_9, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band2_6And8, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band2_6And8, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band2_6And8, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        // UWBand10 writes the same values as UWBand8, except R3Bit8To4 = 9.
                        case MixFreqBandRouteSelectEnum.UWBand10:
                            R1BandSwitch1To0Latch.Set(BandLatchValue.R1Bit1To0_Band0_2And6_9, false);
                            R1BandSwitch5To4Latch.Set(BandLatchValue.R1Bit5To4_Band6_9, false);
                            R1BandSwitch8Latch.Set(BandLatchValue.R1Bit8_Band1_9, false);
                            R2BandSwitch0Latch.Set(BandLatchValue.R2Bit0_Band0_1And7And9, false);
                            R2BandSwitch8Latch.Set(BandLatchValue.R2Bit8_Band7And9, false);
                            R2BandSwitch15To13Latch.Set(BandLatchValue.R2Bit15To13_Band7And9, false);
                            R3BandSwitch1Latch.Set(BandLatchValue.R3Bit1_Band0And2_9, false);
                            R3BandSwitch8To4Latch.Set(BandLatchValue.R3Bit8To4_Band8_9, false);
                            R3BandSwitch11Latch.Set(BandLatchValue.R3Bit11_Band0_3And6_9, false);
                            R3BandSwitch15To13Latch.Set(BandLatchValue.R3Bit15To13_Band6_9, false);

                            SecondIfSelectLatch.Set(SecondIFSelectValue.SecondIF_Select_Band0And7And9, false);

                            SecondLOSwitch7To5Latch.Set(SecondLOSelectValue.SecondLO_Bit7To5_Band0And7And9, false);
                            SecondLOSwitch10To9Latch.Set(SecondLOSelectValue.SecondLO_Bit10To9_Band0And7And9, false);

                            FirstLOPower1Latch.Set(FirstLOSelectValue.FirstLO_Bit1_Band1_9, false);
                            FirstLOSwitch2Latch.Set(FirstLOSelectValue.FirstLO_Bit2_Band0And2_9, false);
                            FirstLOSwitch10tO9Latch.Set(FirstLOSelectValue.FirstLO_Bit10To9_Band2_9, false);
                            FirstLOSwitch12Latch.Set(FirstLOSelectValue.FirstLO_Bit12_Band2_9, false);
                            break;
                        // Unhandled values, including InvalidBand, change no hardware.
                        default:
                            break;
                    }
                }
                // Runs on every set, even when the band is unchanged, so the preamp and attenuator
                // always follow the current band.
                PreampRoute = m_PreampRoute; // Takes care of Preamp
            }
        }
		/// <summary>
		/// Bind to hardware
		/// </summary>
		/// <param name="hwMgr"></param>
		public override void Bind(HardwareManager hwMgr)
		{
			// All latches must be bound before Init or any band read or write, since those access
			// every latch.
			SecondLOSwitch7To5Latch.Bind(hwMgr);
			SecondLOSwitch10To9Latch.Bind(hwMgr);
            FirstLOPower1Latch.Bind(hwMgr);
            FirstLOSwitch2Latch.Bind(hwMgr);
            FirstLOSwitch10tO9Latch.Bind(hwMgr);
            FirstLOSwitch12Latch.Bind(hwMgr);
            // These ten band switch latches are the R1, R2 and R3 fields that the getter compares
            // and the setter writes. If one Bind call throws, the latches after it in this method
            // stay unbound.
            R1BandSwitch1To0Latch.Bind(hwMgr);
            R1BandSwitch5To4Latch.Bind(hwMgr);
            R1BandSwitch8Latch.Bind(hwMgr);
            R2BandSwitch0Latch.Bind(hwMgr);
            R2BandSwitch8Latch.Bind(hwMgr);
            R2BandSwitch15To13Latch.Bind(hwMgr);
            R3BandSwitch1Latch.Bind(hwMgr);
            R3BandSwitch8To4Latch.Bind(hwMgr);
            R3BandSwitch11Latch.Bind(hwMgr);
            R3BandSwitch15To13Latch.Bind(hwMgr);
            // SecondIfSelectLatch is bound here and used by the band getter and setter, although
            // it is not declared in this class.
            SecondIfSelectLatch.Bind(hwMgr);

			// The 'as' casts give null when a device is missing or of another type. The code below
			// dereferences these fields without checks.
			m_ElecAtten     = hwMgr.GetHardware("ElecAttenuator") as Gain;
            // Both fields come from the same "RFPreampGain" entry. The Rev1 view gives access to
            // the latch used by the calibrator methods.
            m_RFPreampGain1 = hwMgr.GetHardware("RFPreampGain") as EconomyRFPreampGainRev1;
            // This Gain view of the same device is what PreampRoute drives when the cached band is
            // RFBand0 or UWBand1.
            m_RFPreampGain = hwMgr.GetHardware("RFPreampGain") as Gain;
			// This is driven by PreampRoute for every other cached band, InvalidBand included.
			// PreampRoute dereferences it without a check, so a null here fails on the first
			// preamp change in those bands.
			m_UWPreampGain  = hwMgr.GetHardware("UWPreampGain") as Gain;
			// Supplies the calibration signal selector that Init and the calibrator methods write.
			// Init throws if this lookup gave null.
			m_PSSel50MHzOr22P5MHz = hwMgr.GetHardware("SAFecDiagnostics") as SAFecDiagnosticsEconUWRev1;
        }

        /// <summary>
        /// Needs Bind to have run first. The band setter compares against a hardware readback, so
        /// Init rewrites the latches only when hardware is not already in band 0. It reapplies the
        /// preamp route either way.
        /// </summary>
        public override void Init()
        {
            // The band is set first, which also applies the preamp route. Then the calibration
            // source selector is set to 1, the value every disable method restores.
            MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
            m_PSSel50MHzOr22P5MHz.CalSignalSelect50MHz_22P5MHz = 1;
        }

        /// <summary>
        /// Setting 1 runs the fast align enable. Any other value, for example 0 or 2, runs the
        /// disable. Example: if the RF preamp latch held 5 before, setting 1 and then reading this
        /// property gives 5.
        /// </summary>
        public virtual int EnableEcal50MHz
        {
            // Returns the RF preamp latch value saved by the last enable call, not whether the
            // calibrator is on.
            get { return EATT_PA_CAL_ChannelValue; }
            set
            {
                // Only 1 enables the calibrator; any other value disables it.
                if (value == 1)
                    EnableCalibratorForFastAlign();
                else
                    DisableCalibratorForFastAlign();
            }
        }

         /// <summary>
         /// Example: with the latch at 5, this saves 5, sets the selector to 3 and writes 12. The
         /// matching disable writes 5 back and sets the selector to 1.
         /// </summary>
         public override void EnableCalibratorForFastAlign()
        {
            // The current latch value is saved before it is overwritten, so
            // DisableCalibratorForFastAlign can restore it.
            EATT_PA_CAL_ChannelValue = m_RFPreampGain1.GetLatchValue();
            // Selector value 3 is used for fast align, 0 for AIF flatness, and 1 for normal
            // operation.
            m_PSSel50MHzOr22P5MHz.CalSignalSelect50MHz_22P5MHz = 3;
            // This revision routes the calibrator through latch value 12. Rev4 uses 7.
            m_RFPreampGain1.SetLatchValueForEATT_CAL(12);
        }

        /// <summary>
        /// Writes the saved value through SetLatchValueForEATT_CAL, the same method the enable used
        /// to write 12. The restore therefore goes through the calibrator path rather than the gain
        /// setting.
        /// </summary>
        public override void DisableCalibratorForFastAlign()
        {
            // Restores whatever the last enable call saved. If no enable ran first, this writes
            // the field's initial value of 0.
            m_RFPreampGain1.SetLatchValueForEATT_CAL(EATT_PA_CAL_ChannelValue);
            m_PSSel50MHzOr22P5MHz.CalSignalSelect50MHz_22P5MHz = 1;
        }

        /// <summary>
        /// This mirrors the fast align enable, except that the selector goes to 0. Example: with
        /// the latch at 5, it saves 5, sets the selector to 0 and writes 12.
        /// </summary>
        public virtual void EnableCalibratorForAifFlatnessPhase()
        {
            // Shares the saved-latch field with fast align, so this overwrites any value saved by
            // EnableCalibratorForFastAlign.
            EATT_PA_CAL_ChannelValue = m_RFPreampGain1.GetLatchValue();
            m_PSSel50MHzOr22P5MHz.CalSignalSelect50MHz_22P5MHz = 0;
            m_RFPreampGain1.SetLatchValueForEATT_CAL(12);
        }

        /// <summary>
        /// Both disable methods restore the same saved field and leave the selector at 1. Either
        /// one therefore undoes whichever enable ran last; only the order of the two writes
        /// differs.
        /// </summary>
        public virtual void DisableCalibratorForAifFlatnessPhase()
        {
            // Selects source 1 before the latch is restored, which is the reverse of the fast
            // align disable order.
            m_PSSel50MHzOr22P5MHz.CalSignalSelect50MHz_22P5MHz = 1;
            m_RFPreampGain1.SetLatchValueForEATT_CAL(EATT_PA_CAL_ChannelValue);
        }

        /// <summary>
        /// This also runs from this class's constructor. Example: with only P13 installed, the list
        /// becomes UWBand4, UWBand3, UWBand2, UWBand1. With none of the three options, it ends up
        /// empty but not null.
        /// </summary>
        public override void SetPreampEnabledBandList()
        {
            // The shared list is reset on each call, so it reflects only the current options. It
            // is static on FrontEnd, so every front end instance sees the same list.
            if (FrontEnd.m_PreampEnabledBandList == null)
                FrontEnd.m_PreampEnabledBandList = new ArrayList();
            else
                FrontEnd.m_PreampEnabledBandList.Clear();

            // Options are looked up by name on the shared PathModelOptions instance every time
            // this method runs.
            PathModelOptions pathModelOptions = PathModelOptions.Instance;

            // Option checks are not exclusive. With several options installed, a band is added
            // more than once, for example UWBand1 three times with P26, P13 and P07 together.
            if (pathModelOptions.IsOption(@"P26"))
            {
                // RFBand0 is never added, so under any option only UW bands are listed.
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand10);
                // Bands are added from UWBand10 down to UWBand1, so with P26 alone the list is in
                // descending order.
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand9);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand8);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand7);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand6);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand5);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }

            if (pathModelOptions.IsOption(@"P13"))
            {
                // P13 adds UWBand4 to UWBand1 only. UWBand5, which shares latch values with
                // UWBand4, is not added.
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }

            if (pathModelOptions.IsOption(@"P07"))
            {
                // P07 adds UWBand1 alone. If P26 or P13 is also installed, this entry is a further
                // copy of UWBand1.
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }
        }
		#endregion

		#region CAL FILE methods...
		/// <summary>
		/// Writes the Front End calibration constant data
		/// </summary>
		/// <param name="calFile">Calibration File</param>
		public override void WriteCalFile(int calFileNumber, BasicCalFile calFile)
		{
		}

		/// <summary>
		/// Reads the Front End calibration constant data
		/// </summary>
		/// <param name="calFile">Calibration File</param>
		public override void ReadCalFile(int calFileNumber, BasicCalFile calFile)
		{
        }//ReadCalFile
	    #endregion
	} //HADS.EconomyUWaveSAFrontEndRev3
}
