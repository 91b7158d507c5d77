/*
 * Computes the overload-detection DAC code for an RF preselector band, frequency and RF input,
 * corrected for temperature drift since the overload adjustment. Bind subscribes this class's and
 * the base class's handlers to the ItemChanged events of the calibration files, so fields fill in
 * as rows change. Init separately reads two bypass band stop frequencies and throws if their file
 * is missing. CalculatedOverloadDacValueWithTempCoeff takes an interpolated DAC code from the base
 * class, adds (current temperature − adjustment temperature) × per-band slope, and clamps the
 * result to the DAC range. RF input 2 falls back to input 1 data whenever m_Rf2OverloadDataValid
 * is false.
 */
using System;
using System.Linq;

using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Revision 3 of the preselector overload logic: it maps physics band indices 0–62 to filter
    /// bands and adds per-input alternate DACs and wideband radiated adjustment temperatures to
    /// what the base class keeps.
    /// </summary>
    public class RFPreselOverloadRev3 : RFPreselOverload
    {
        /// <summary>
        /// Highest physics band index accepted by MapPhysicsEnumToFilterBand; indices 0 through 62
        /// are cast straight to the band enum.
        /// </summary>
        private const int LastPhysicsBandIndex = 62;
        /// <summary>
        /// Used for any index outside 0..62, so the caller still gets a band object instead of an
        /// exception.
        /// </summary>
        private const int InvalidBandIndex = -1;
        // Full scale of the 10-bit overload DAC: a threshold no signal reaches, so overload detection
        // is off (the 1023 the other overload revisions use).
        private const int RF_PRESEL_OL_DAC_DISABLE_OL = 1023;

        // Alternate overload DAC for 150kHz&30MHz for ByPass
        private double m_Rf1AlternateOverloadDac150kHz;
        /// <summary>
        /// Each alternate DAC is written only by entries 1 (150 kHz) and 2 (30 MHz) of its input's
        /// alternate-DAC calibration file.
        /// </summary>
        private double m_Rf1AlternateOverloadDac30MHz;
        private double m_Rf2AlternateOverloadDac150kHz;
        private double m_Rf2AlternateOverloadDac30MHz;
        /// <summary>
        /// Written only by Init; both stay 0 until Init has run.
        /// </summary>
        private double m_BandStopFreq150kHz;
        private double m_BandStopFreq30MHz;
        
        /// <summary>
        /// Adjustment temperatures for wideband radiated bands, one per RF input, taken from entry
        /// 1 of their files. When IsWidebandFreqBand is set they replace the ordinary radiated
        /// adjustment temperature.
        /// </summary>
        private double m_Rf1RadiatedWidebandTempAtTimeOfOverloadAdjustmentInDegC;
        private double m_Rf2RadiatedWidebandTempAtTimeOfOverloadAdjustmentInDegC;

        public RFPreselOverloadRev3() : base()
        {
            // Starting at the disable code means that, until their calibration rows arrive, the
            // alternate DACs hold a threshold that switches overload detection off.
            m_Rf1AlternateOverloadDac150kHz = RF_PRESEL_OL_DAC_DISABLE_OL;
            m_Rf1AlternateOverloadDac30MHz = RF_PRESEL_OL_DAC_DISABLE_OL;
            m_Rf2AlternateOverloadDac150kHz = RF_PRESEL_OL_DAC_DISABLE_OL;
            m_Rf2AlternateOverloadDac30MHz = RF_PRESEL_OL_DAC_DISABLE_OL;
        }

        /// <summary>
        /// Attaches one handler per calibration file. A file the factory does not return as a
        /// BasicCalFile is skipped without error, so the fields it would set keep their defaults.
        /// Event handlers only see changes raised after they are subscribed. The RF input 2 files
        /// have their own handlers so input 2 data is stored apart from input 1.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            BasicCalFile srcFile;

            // adjustments

            srcFile = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as BasicCalFile;
            if (srcFile != null)
            {
                // Keeps the current system temperature up to date;
                // CalculatedOverloadDacValueWithTempCoeff reads it as m_currentTemperature.
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(SystemTemperatureRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadFilterPathRev3") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselOverloadFilterPathRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadFrequencyRev3") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselOverloadFrequencyRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadDACRev3") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselOverloadDACRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselConductedOverloadTempSlope") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselConductedOverloadTempSlopeRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedOverloadTempSlope") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRadiatedOverloadTempSlopeRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselConductedTempAtTimeOfOverload") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselConductedTempAtTimeOfOverloadRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedTempAtTimeOfOverload") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRadiatedTempAtTimeOfOverloadRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedWidebandTempAtTimeOfOverload") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRadiatedWidebandTempAtTimeOfOverloadRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadFilterPathRev3") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadFilterPathRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadFrequencyRev3") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadFrequencyRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadDACRev3") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadDACRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2ConductedOverloadTempSlope") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2ConductedOverloadTempSlopeRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2RadiatedOverloadTempSlope") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2RadiatedOverloadTempSlopeRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2ConductedTempAtTimeOfOverload") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2ConductedTempAtTimeOfOverloadRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2RadiatedTempAtTimeOfOverload") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2RadiatedTempAtTimeOfOverloadRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2RadiatedWidebandTempAtTimeOfOverload") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf2RadiatedWidebandTempAtTimeOfOverloadRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1AlternateOverloadDAC") as BasicCalFile;
            if (srcFile != null)
            {
                srcFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselRf1AlternateOverloadDACRowChanged);
            }

            // Bind the variables of the OL DAC cal file
            srcFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2AlternateOverloadDAC") as BasicCalFile;
            if (srcFile != null)
            {
                // The last subscription, for the RF input 2 alternate DACs, whose rows 1 and 2 go
                // to the 150 kHz and 30 MHz fields below.
                srcFile.ItemChanged += 
                    new BasicCalFile.ItemChangedEventHandler(RFPreselRf2AlternateOverloadDACRowChanged);
            }
        }

        /// <summary>
        /// Reads the band-break calibration file once. Unlike Bind, a missing file here is fatal.
        /// </summary>
        public override void Init()
        {
            // get the StopFreq

            BasicCalFile srcFile;
            srcFile = AlignDataFactory.Instance.
                        GetCalFile("VCONarrowIFBandBreaksWithPSRev3") as BasicCalFile;

            if (srcFile != null)
            {
                //StopFreqOfHPBand1 (HP bypass path filter)
                m_BandStopFreq150kHz = srcFile[1];

                //StopFreqOfLPBand4 (LP bypass path filter)
                m_BandStopFreq30MHz = srcFile[4];
            }
            else
            {
                // Thrown when the band-break file cannot be had as a BasicCalFile; the stop
                // frequencies would otherwise stay at 0.
                throw new Exception("RFPreselOverloadRev3::Init(): Failed to load StopFreq" +
                    " from VCONarrowIFBandBreaksWithPSRev3");
            }
        }

        /// <summary>
        /// Turns a physics band index into an RFPreselectorBand. For example, 5 becomes band enum
        /// value 5, while 63 or −2 become enum value −1.
        /// </summary>
        public override RFPreselectorBand MapPhysicsEnumToFilterBand(int enumIdx)
        {
            RFPresel_BandLockEnum rfFilterBand;

            // Both bounds are inclusive, so 0 and 62 are valid.
            if (enumIdx >= 0 && enumIdx <= LastPhysicsBandIndex)
            {
                // physics band indices map one to one onto the filter bands
                rfFilterBand = (RFPresel_BandLockEnum)enumIdx;
            }
            else
            {
                // unknown filter bandsSelection
                rfFilterBand = (RFPresel_BandLockEnum)InvalidBandIndex;
            }

            return new RFPreselectorBand(rfFilterBand);
        }


        /// <summary>
        /// Gets a DAC code for the band from calibration data, then adds a linear temperature
        /// correction. The result is always between 0 and 1023. When the band/port pair is neither
        /// radiated nor conducted on input 1 or 2, the result is the disable code.
        /// </summary>
        public override int CalculatedOverloadDacValueWithTempCoeff(RFPreselectorBand band,
                                                                    double startFrequency, double stopFrequency,
                                                                    InputPortSelectEnum rfPort,
                                                                    double rbw,
                                                                    RFPreselectorBand bandlock)
        {
            double tempOffset = 0.0;
            double tempAtTimeOfOLAdjustment = 0.0;
            double tempSlope = 0.0;
            // Seeded with the disable code and handed to GetInterpolatedOverloadDAC as its last
            // argument.
            double startDAC = RF_PRESEL_OL_DAC_DISABLE_OL;

            // Find DAC code for the band and frequency
            if (startFrequency == stopFrequency)
            {
                // fixed measurement at specified start frequency
                startDAC = GetInterpolatedOverloadDAC(band, startFrequency, true, rfPort, startDAC);
            }
            else
            {
                // swept measurement, ignore start frequency, anchor sweep to adjustment frequency
                startDAC = GetInterpolatedOverloadDAC(band, 0, false, rfPort, startDAC);
            }

            // determine whether the path is RF input 1 or 2; if RF input 2 selected but no data is present
            // for path 2, fall back to RF input 1 calibration data
            if (band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput1)
            {
                // Radiated band on input 1. Wideband radiated bands use their own adjustment
                // temperature; the others use the ordinary radiated one.
                tempAtTimeOfOLAdjustment = band.IsWidebandFreqBand ?
                                                m_Rf1RadiatedWidebandTempAtTimeOfOverloadAdjustmentInDegC :
                                                m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if ((band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput2) &&
                     m_Rf2OverloadDataValid)
            {
                // Radiated band on input 2 whose calibration data is flagged valid, so input 2's
                // own temperatures are used.
                tempAtTimeOfOLAdjustment = band.IsWidebandFreqBand ?
                                                m_Rf2RadiatedWidebandTempAtTimeOfOverloadAdjustmentInDegC :
                                                m_Rf2RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if ((band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput2) &&
                     !m_Rf2OverloadDataValid)
            {
                // Input 2 is selected but its data is flagged invalid. The input 1 temperature is
                // used here, which matches the slope choice below, since that also switches to
                // input 1.
                tempAtTimeOfOLAdjustment = band.IsWidebandFreqBand ?
                                                m_Rf1RadiatedWidebandTempAtTimeOfOverloadAdjustmentInDegC :
                                                m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput1)
            {
                // Conducted bands have a single adjustment temperature per input, with no wideband
                // split.
                tempAtTimeOfOLAdjustment = m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput2 &&
                     m_Rf2OverloadDataValid)
            {
                // Conducted band on input 2 with valid input 2 data.
                tempAtTimeOfOLAdjustment = m_Rf2ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput2 &&
                     !m_Rf2OverloadDataValid)
            {
                // Conducted band on input 2 without valid data; input 1's temperature is used
                // instead.
                tempAtTimeOfOLAdjustment = m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else
            {
                // The DAC already interpolated above is discarded, and overload detection is
                // disabled for this band and port.
                return RF_PRESEL_OL_DAC_DISABLE_OL;
            }

            // tempSlope is in DAC codes per °C
            if (rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid)
            {
                // A null table, or a band missing from it, leaves tempSlope at 0. The interpolated
                // DAC is then used with no temperature correction.
                if (m_Rf2RFPreselOverloadTempSlope != null &&
                   m_Rf2RFPreselOverloadTempSlope.ContainsKey(band))
                {
                    tempSlope = m_Rf2RFPreselOverloadTempSlope[band];
                }
            }
            else
            {
                // Covers input 1, and also input 2 when its data is invalid, the same fallback the
                // temperature selection uses.
                if (m_Rf1RFPreselOverloadTempSlope != null &&
                    m_Rf1RFPreselOverloadTempSlope.ContainsKey(band))
                {
                    tempSlope = m_Rf1RFPreselOverloadTempSlope[band];
                }
            }

            // Worked example: current 35 °C, adjustment at 25 °C, slope −1.5 codes/°C gives an
            // offset of (35 − 25) × −1.5 = −15 codes.
            tempOffset = (m_currentTemperature - tempAtTimeOfOLAdjustment) *
                            tempSlope;

            // Math.Round uses round-half-to-even by default. With startDAC 499.5 and offset −15
            // the sum is 484.5, which rounds to 484.
            int calculatedDAC = (int)Math.Round(startDAC + tempOffset);

            // Clamps to the DAC's range. For example, startDAC 1020 plus an offset of 10 would
            // give 1030, which is limited to 1023.
            if (calculatedDAC > RF_PRESEL_OL_DAC_DISABLE_OL)
            {
                calculatedDAC = RF_PRESEL_OL_DAC_DISABLE_OL;
            }
            else if (calculatedDAC < 0)
            {
                // A large negative offset, such as startDAC 5 with an offset of −15, would give
                // −10; the code is floored at 0.
                calculatedDAC = 0;
            }

            // The returned value always lies in the range 0 through 1023.
            return calculatedDAC;
        }

        /// <summary>
        /// Maps the RF input 1 alternate-DAC file: entry 1 sets the 150 kHz DAC and entry 2 the 30
        /// MHz DAC. Other indices are ignored, and the value is stored without range checking.
        /// </summary>
        private void RFPreselRf1AlternateOverloadDACRowChanged(object source, CalFileChangedEventArgs args)
        {
            if (args.Index == 1)
            {
                m_Rf1AlternateOverloadDac150kHz = args.Value;
            }
            else if (args.Index == 2)
            {
                m_Rf1AlternateOverloadDac30MHz = args.Value;
            }
        }

        /// <summary>
        /// Same as the input 1 handler, but for RF input 2: entry 1 goes to the 150 kHz field,
        /// entry 2 to the 30 MHz field, and others are ignored.
        /// </summary>
        private void RFPreselRf2AlternateOverloadDACRowChanged(object source, CalFileChangedEventArgs args)
        {
            if (args.Index == 1)
            {
                m_Rf2AlternateOverloadDac150kHz = args.Value;
            }
            else if (args.Index == 2)
            {
                m_Rf2AlternateOverloadDac30MHz = args.Value;
            }
        }

        /// <summary>
        /// Only entry 1 of the input 1 wideband radiated temperature file is used; changes to any
        /// other entry leave the field as it was.
        /// </summary>
        protected void RFPreselRadiatedWidebandTempAtTimeOfOverloadRowChanged(object source, CalFileChangedEventArgs args)
        {
            if (args.Index == 1)
            {
                m_Rf1RadiatedWidebandTempAtTimeOfOverloadAdjustmentInDegC = args.Value;
            }
        }

        /// <summary>
        /// Input 2 counterpart of the previous handler. Entry 1 only; this value is read only when
        /// m_Rf2OverloadDataValid is true.
        /// </summary>
        protected void RFPreselRf2RadiatedWidebandTempAtTimeOfOverloadRowChanged(object source, CalFileChangedEventArgs args)
        {
            if (args.Index == 1)
            {
                m_Rf2RadiatedWidebandTempAtTimeOfOverloadAdjustmentInDegC = args.Value;
            }
        }
    }
}
