/*
 * Computes the preselector overload DAC setting, capped to 0–1023, for a sweep on either RF input.
 * The setting is a base DAC value times a temperature factor. Bind subscribes handlers to overload
 * calibration files, so the stored values update whenever a row changes. Init must run before any
 * calculation: it loads the two band stop frequencies from a band-break file and throws if that
 * file is absent. CalculatedOverloadDacValueWithTempCoeff first picks the base DAC, either a
 * per-port alternate value or an interpolated one. It then selects a reference temperature and a
 * slope, and scales the base value by 10 raised to the slope times the temperature difference.
 */
using System;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics;



namespace HADS
{
    /// <summary>
    /// Presel overload calculator whose alternate DAC values are held per RF port for a 150 kHz
    /// region and a 30 MHz region.
    /// </summary>
    public class RFPreselOverloadRev2 : RFPreselOverload
    {
        /// <summary>
        /// Highest physics enum index that MapPhysicsEnumToFilterBand passes through unchanged; any
        /// index above it maps to the invalid band.
        /// </summary>
        private const int LastMappedBandIndex = 42;

        /// <summary>
        /// Alternate base DAC values, one per RF port and region, written by the
        /// AlternateOverloadDAC row handlers. They are used only for zero-span sweeps in bands 26
        /// and 28.
        /// </summary>
        private double m_Rf1AlternateOverloadDac150kHz;
        private double m_Rf1AlternateOverloadDac30MHz;
        private double m_Rf2AlternateOverloadDac150kHz;
        private double m_Rf2AlternateOverloadDac30MHz;
        /// <summary>
        /// Upper frequency limits of the 150 kHz and 30 MHz alternate regions, loaded by Init. They
        /// stay 0 until Init runs, so neither alternate branch can match before then.
        /// </summary>
        private double m_BandStopFreq150kHz;
        private double m_BandStopFreq30MHz;

        /// <summary>
        /// Starts every alternate DAC at the 1023 ceiling, so a zero-span sweep in an alternate
        /// region uses full scale until the calibration file supplies a row.
        /// </summary>
        public RFPreselOverloadRev2()
        {
            m_Rf1AlternateOverloadDac150kHz = 1023;
            m_Rf1AlternateOverloadDac30MHz = 1023;
            m_Rf2AlternateOverloadDac150kHz = 1023;
            m_Rf2AlternateOverloadDac30MHz = 1023;
        }

        #region IPreselOverload Members

        /// <summary>
        /// Attaches a row-changed handler to each overload calibration file found by name. A file
        /// the factory does not return as a BasicCalFile is skipped without error, and its values
        /// keep whatever they held before. Nothing is read here; values arrive only when rows
        /// change.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            BasicCalFile systemTempfile = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as BasicCalFile;
            if (systemTempfile != null)
                systemTempfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(SystemTemperatureRowChanged);

            BasicCalFile filterPathfile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadFilterPathRev2") as BasicCalFile;
            if (filterPathfile != null)
                filterPathfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselOverloadFilterPathRowChanged);

            BasicCalFile freqfile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadFrequencyRev2") as BasicCalFile;
            if (freqfile != null)
                freqfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselOverloadFrequencyRowChanged);

            BasicCalFile dacfile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadDACRev2") as BasicCalFile;
            if (dacfile != null)
                dacfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselOverloadDACRowChanged);

            BasicCalFile conductedSlopefile = AlignDataFactory.Instance.GetCalFile("RFPreselConductedOverloadTempSlope") as BasicCalFile;
            if (conductedSlopefile != null)
                conductedSlopefile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselConductedOverloadTempSlopeRowChanged);

            BasicCalFile radiatedSlopefile = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedOverloadTempSlope") as BasicCalFile;
            if (radiatedSlopefile != null)
                radiatedSlopefile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRadiatedOverloadTempSlopeRowChanged);

            BasicCalFile conductedTempOverloadfile = AlignDataFactory.Instance.GetCalFile("RFPreselConductedTempAtTimeOfOverload") as BasicCalFile;
            if (conductedTempOverloadfile != null)
                conductedTempOverloadfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselConductedTempAtTimeOfOverloadRowChanged);

            BasicCalFile radiatedTempOverloadfile = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedTempAtTimeOfOverload") as BasicCalFile;
            if (radiatedTempOverloadfile != null)
                radiatedTempOverloadfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRadiatedTempAtTimeOfOverloadRowChanged);

            BasicCalFile filterPathfile2 = AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadFilterPathRev2") as BasicCalFile;
            if (filterPathfile2 != null)
                filterPathfile2.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadFilterPathRowChanged);

            BasicCalFile freqfile2 = AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadFrequencyRev2") as BasicCalFile;
            if (freqfile2 != null)
                freqfile2.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadFrequencyRowChanged);

            BasicCalFile dacfile2= AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadDACRev2") as BasicCalFile;
            if (dacfile2 != null)
                dacfile2.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadDACRowChanged);

            BasicCalFile conductedSlopefile2 = AlignDataFactory.Instance.GetCalFile("RFPreselRf2ConductedOverloadTempSlope") as BasicCalFile;
            if (conductedSlopefile2 != null)
                conductedSlopefile2.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2ConductedOverloadTempSlopeRowChanged);

            BasicCalFile radiatedSlopefile2 = AlignDataFactory.Instance.GetCalFile("RFPreselRf2RadiatedOverloadTempSlope") as BasicCalFile;
            if (radiatedSlopefile2 != null)
                radiatedSlopefile2.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2RadiatedOverloadTempSlopeRowChanged);

            BasicCalFile conductedTempOverloadfile2 = AlignDataFactory.Instance.GetCalFile("RFPreselRf2ConductedTempAtTimeOfOverload") as BasicCalFile;
            if (conductedTempOverloadfile2 != null)
                conductedTempOverloadfile2.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2ConductedTempAtTimeOfOverloadRowChanged);

            BasicCalFile radiatedTempOverloadfile2 = AlignDataFactory.Instance.GetCalFile("RFPreselRf2RadiatedTempAtTimeOfOverload") as BasicCalFile;
            if (radiatedTempOverloadfile2 != null)
                radiatedTempOverloadfile2.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2RadiatedTempAtTimeOfOverloadRowChanged);

            // The two alternate-DAC files feed the handlers in the Events region below, which fill
            // the four m_Rf*AlternateOverloadDac fields.
            BasicCalFile rf1Fixedfile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1AlternateOverloadDAC") as BasicCalFile;
            if (rf1Fixedfile != null)
                rf1Fixedfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf1AlternateOverloadDACRowChanged);

            BasicCalFile rf2Fixedfile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2AlternateOverloadDAC") as BasicCalFile;
            if (rf2Fixedfile != null)
                rf2Fixedfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2AlternateOverloadDACRowChanged);
        }

        /// <summary>
        /// Must run before CalculatedOverloadDacValueWithTempCoeff; otherwise both stop frequencies
        /// stay 0 and the alternate branches are never taken.
        /// </summary>
        public override void Init()
        {
            BasicCalFile bandaFile = AlignDataFactory.Instance.GetCalFile("VCONarrowIFBandBreaksWithPSRev2") as BasicCalFile;
            if (bandaFile != null)
            {
                 // Entry 1 of the band-break file is the top of the 150 kHz region, and entry 7 is
                 // the top of the 30 MHz region.
                 m_BandStopFreq150kHz = bandaFile[1];
                 m_BandStopFreq30MHz = bandaFile[7];
            }
            else
            {
                // A missing band-break file is fatal here, unlike in Bind, because the
                // alternate-region checks cannot work without these limits.
                throw new Exception("RFPreselOverloadRev2::Init(): Failed to load StopFreq from VCONarrowIFBandBreaksWithPSRev2");
            }
        }

        /// <summary>
        /// Indexes 0 through 42 are cast directly to a band enum. Any other index, for example 43
        /// or -5, yields a band built from the enum value -1.
        /// </summary>
        public override RFPreselectorBand MapPhysicsEnumToFilterBand(int enumIdx)
        {
            // unchecked is needed to cast the constant -1 into the enum, which serves as the
            // out-of-range marker.
            RFPresel_BandLockEnum bandIndex = unchecked((RFPresel_BandLockEnum)(-1));
            if (enumIdx >= 0 && enumIdx <= LastMappedBandIndex)
            {
                bandIndex = (RFPresel_BandLockEnum)enumIdx;
            }

            return new RFPreselectorBand(bandIndex);
        }

        #endregion


        /// <summary>
        /// Returns the overload DAC for a sweep. The result is round(base × 10^((current
        /// temperature − reference temperature) × slope)), clamped to 0..1023. Example: base 500,
        /// current 45 °C, reference 25 °C and slope 0.005 give an exponent of 0.1 and 500 × 1.2589
        /// ≈ 629.5, which rounds to 629. If the band is neither radiated nor conducted, 1023 is
        /// returned directly.
        /// </summary>
        public override int CalculatedOverloadDacValueWithTempCoeff(RFPreselectorBand band, double startFrequency, double stopFrequency, InputPortSelectEnum rfPort, double rbw, RFPreselectorBand bandlock)
        {
            // TempDegreeC ends up holding the exponent of 10, not a temperature, and Multiplier
            // holds the base DAC before scaling.
            double TempDegreeC = 0;
            double TempAtTimeOfOverload = 0;
            double Multiplier = 1023; 
            double preselOverloadTempSlope = 0;
            //starting the changes below according to the algorithm defined in RFS-XXXX Source Overload Protection
            //getting the rf overload dac according to start and stop frequency
            //otherwise the overload setting has to be interpolated
            if(startFrequency == stopFrequency)
            {
                // A zero-span sweep at 150 kHz or above, up to the 150 kHz stop frequency, with
                // RBW above 2 kHz in band 26, uses the port's 150 kHz alternate DAC. A sweep at
                // 100 kHz falls through to interpolation.
                if(startFrequency >= 0.15e6 && startFrequency <= m_BandStopFreq150kHz && rbw > 2e3 && band == (RFPresel_BandLockEnum)26)
                {
                    Multiplier = (rfPort == InputPortSelectEnum.RFInput2)? m_Rf2AlternateOverloadDac150kHz:m_Rf1AlternateOverloadDac150kHz;
                }
                else if (startFrequency >= 30e6 && startFrequency <= m_BandStopFreq30MHz && rbw > 20e3 && band == (RFPresel_BandLockEnum)28)
                {
                    // The same test applies to the 30 MHz region: band 28, RBW above 20 kHz, and a
                    // frequency from 30 MHz up to the 30 MHz stop frequency. RFInput2 takes the
                    // RF2 value and any other port takes the RF1 value.
                    Multiplier = (rfPort == InputPortSelectEnum.RFInput2)?m_Rf2AlternateOverloadDac30MHz:m_Rf1AlternateOverloadDac30MHz;
                } 
                else
                {
                    // Any other zero-span case interpolates at the single sweep frequency, with
                    // 1023 passed as the last argument.
                    Multiplier = GetInterpolatedOverloadDAC(band, startFrequency, true, rfPort, 1023); 
                }
            }
            else
            {
                // Swept spans do not pass their frequencies to the interpolation; they call it
                // with 0 and false instead.
                Multiplier = GetInterpolatedOverloadDAC(band, 0, false, rfPort, 1023);   
            }
            //getting the overload temp at time of overload according to the rf port and band (not the actual overload band i.e. not narrow if)
            if(band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput1)              
            {                
                // Radiated bands are tested before conducted ones. On RFInput2 the RF2 reference
                // temperature is used only when m_Rf2OverloadDataValid is set; otherwise the RF1
                // value is used.
                TempAtTimeOfOverload = m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if(band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid)
            {
                TempAtTimeOfOverload = m_Rf2RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if(band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput2 && !m_Rf2OverloadDataValid)
            {
                 TempAtTimeOfOverload = m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput1)
            {
                TempAtTimeOfOverload = m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid)
            {
                TempAtTimeOfOverload = m_Rf2ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput2 && !m_Rf2OverloadDataValid)
            {
                TempAtTimeOfOverload = m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else
            {
                 // A band that is neither radiated nor conducted, or a port other than RFInput1 or
                 // RFInput2, skips temperature scaling and returns full scale.
                 return 1023;
            }           
           
           
            //Now check if the RF ports require a different preselOverloadTempSlope
            if(rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid)
            {
                // RF2 slopes are used only when RF2 overload data is valid; every other case uses
                // the RF1 table. A band missing from the table leaves the slope at 0, so the
                // factor is 10^0 = 1 and the DAC equals the base value.
                m_Rf2RFPreselOverloadTempSlope.TryGetValue(band, out preselOverloadTempSlope);
            }
            else
            {
                m_Rf1RFPreselOverloadTempSlope.TryGetValue(band, out preselOverloadTempSlope);
            }
            // A positive slope with the current temperature above the reference temperature raises
            // the DAC; a negative product lowers it.
            TempDegreeC = (m_currentTemperature - TempAtTimeOfOverload) * preselOverloadTempSlope; 
            int CalcedDAC = (int)System.Math.Round(Multiplier * (Math.Pow(10, TempDegreeC)));
            // Clamping keeps the result within the 10-bit range even when the base is already 1023
            // and the factor is above 1.
            if ( CalcedDAC > 1023)
                CalcedDAC = 1023;
            else if (CalcedDAC < 0)
                CalcedDAC = 0;
            return CalcedDAC;
        }

        

        #region Events

#region RF 1 and RF2 overload events

/// <summary>
/// Row 1 of the RF1 alternate file is the 150 kHz value and row 2 is the 30 MHz value. Changes to
/// any other row are ignored.
/// </summary>
private void RFPreselRf1AlternateOverloadDACRowChanged(object sender, CalFileChangedEventArgs e)
{
    if( e.Index == 1)
    {
        m_Rf1AlternateOverloadDac150kHz = e.Value;
    }  
    else if( e.Index == 2)
    {
        m_Rf1AlternateOverloadDac30MHz = e.Value;
    }  
}

/// <summary>
/// The RF2 alternate file is handled the same way: row 1 sets the 150 kHz value, row 2 sets the 30
/// MHz value, and other rows are ignored.
/// </summary>
private void RFPreselRf2AlternateOverloadDACRowChanged(object sender, CalFileChangedEventArgs e)
{
    if( e.Index == 1)
    {
        m_Rf2AlternateOverloadDac150kHz = e.Value;
    }
    else if( e.Index == 2)
    {
        m_Rf2AlternateOverloadDac30MHz = e.Value;
    }
}
#endregion

        #endregion
    }
}
