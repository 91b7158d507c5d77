/*
 * Computes the 10-bit overload DAC setting for the RF preselector. It picks either a per-port
 * alternate DAC value or an interpolated value, then scales it by a temperature correction. Bind
 * attaches handlers to two calibration files, so that row changes refresh the alternate values.
 * Init reads the stop frequencies that bound the 150 kHz and 30 MHz windows. Until Init succeeds
 * those frequencies stay 0, so neither window can match. The correction uses base-class state:
 * calibration-time temperatures, slope tables, the current temperature and the RF2 validity flag.
 */
using System;
using System.Linq;
using System.Resources;
using Microsoft.Win32;
using System.Numerics;

using PelraRel.SA.BackusDsp;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{
    /// <summary>
    /// Class for accessing RFPreselOverload LogicalHardware functionality
    /// </summary>
    public class RFPreselOverloadRev1 : RFPreselOverload
    {        
        /// <summary>
        /// Alternate DAC values per input port and band. They change only through the cal file
        /// handlers, where row 1 feeds the 150 kHz value and row 2 the 30 MHz value.
        /// </summary>
        double m_Rf1AlternateOverloadDac150kHz;
        double m_Rf1AlternateOverloadDac30MHz;
        double m_Rf2AlternateOverloadDac150kHz;
        double m_Rf2AlternateOverloadDac30MHz;

        /// <summary>
        /// Upper edges of the two windows, filled by Init from the PLL band-break cal file.
        /// </summary>
        double m_BandStopFreq150kHz;
        double m_BandStopFreq30MHz;

        public RFPreselOverloadRev1()
        {
            // Starts at full scale, so a missing cal file or a row that never arrives leaves the
            // alternate value at 1023.
            m_Rf1AlternateOverloadDac150kHz = 1023; // max value for 10bit DAC
            m_Rf1AlternateOverloadDac30MHz = 1023;  // max value for 10bit DAC
            m_Rf2AlternateOverloadDac150kHz = 1023; // max value for 10bit DAC
            m_Rf2AlternateOverloadDac30MHz = 1023;  // max value for 10bit DAC
        }

        /// <summary>
        /// Bind class to hardware manager
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // The `as` cast gives null when the file is absent or is not a BasicCalFile; then no
            // handler is attached and the RF1 defaults remain.
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile objRF1AlternateOverloadDAC = 
                AlignDataFactory.Instance.GetCalFile("RFPreselRf1AlternateOverloadDAC") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (objRF1AlternateOverloadDAC != null)
            {
                objRF1AlternateOverloadDAC.ItemChanged += RFPreselRf1AlternateOverloadDACRowChanged;
            }

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile objRF2AlternateOverloadDAC =
                AlignDataFactory.Instance.GetCalFile("RFPreselRf2AlternateOverloadDAC") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (objRF2AlternateOverloadDAC != null)
            {
                objRF2AlternateOverloadDAC.ItemChanged += RFPreselRf2AlternateOverloadDACRowChanged;
            }
        }

        public override void Init()
        {
            // Get information about the bandstop frequency for 150kHz and 30MHz
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile PllCalInfo =
                AlignDataFactory.Instance.GetCalFile("LO_DLoopNarrowIFBandBreaksWithPS") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (PllCalInfo != null)
            {
                m_BandStopFreq150kHz = PllCalInfo[4];       // [4] = LO_BandBreakStopFrequencyIn150kZone_PS_In, Ideal
                m_BandStopFreq30MHz = PllCalInfo[25];       // [25] = LO_BandBreakStopFrequencyIn30MZone_PS_In, Ideal
            }
            else
            {
                // Throws here rather than leaving both stop frequencies at 0, which would silently
                // disable the alternate-value windows.
                throw new Exception("RFPreselOverloadRev1::Init(): Failed to load StopFreq from LO_DLoopNarrowIFBandBreaksWithPS");
            }
        }

        /// <summary>
        /// Returns a DAC code in 0..1023. Equal start and stop frequencies mean a single-frequency
        /// setting; otherwise the span path interpolates without a frequency.
        /// </summary>
        public override int CalculatedOverloadDacValueWithTempCoeff(RFPreselectorBand band, double startFrequency, double stopFrequency, RFPreselOverload.InputPortSelectEnum rfPort, double rbw, RFPreselectorBand bandlock)
        {            
            double offsetDacOverload = 0.0;

            double alternateOverloadDacValue = 1023.0;
            double TemperatureSlope = 0.0;

            // Overload DAC bias interpolation from OverloadDC
            if (startFrequency == stopFrequency)
            {
                // CenterMode with a start/stop frequency falling into the 150kHz band and a RBW > 2kHz: Take the alternate overload DAC value for 150kHz band
                if (startFrequency >= 150000 && startFrequency <= m_BandStopFreq150kHz && rbw > 2000 && band == RFPresel_BandLockEnum.MWB)
                {
                    // Only RFInput2 selects the RF2 value; every other port value falls back to
                    // the RF1 value.
                    alternateOverloadDacValue = (rfPort == RFPreselOverload.InputPortSelectEnum.RFInput2) ? m_Rf2AlternateOverloadDac150kHz : m_Rf1AlternateOverloadDac150kHz;
                }
                // CenterMode with a start/stop frequency falling into the 30MHz band and a RBW > 20kHz: Take the alternate overload DAC value for the 30MHz band
                else if (startFrequency >= 30e6 && startFrequency <= m_BandStopFreq30MHz && rbw > 20e3 && band == RFPresel_BandLockEnum.MHzB)
                {
                    alternateOverloadDacValue = (rfPort == RFPreselOverload.InputPortSelectEnum.RFInput2) ? m_Rf2AlternateOverloadDac30MHz : m_Rf1AlternateOverloadDac30MHz;
                }
                else
                {
                    // Outside both windows, or with a narrower RBW or another band, the value
                    // comes from interpolation at the start frequency with 1023 as default.
                    alternateOverloadDacValue = GetInterpolatedOverloadDAC(band, startFrequency, true, rfPort, 1023.0);
                }
            }
            else
            {
                // Get interpolated overload dac value                                
                alternateOverloadDacValue = GetInterpolatedOverloadDAC(band, 0.0, false, rfPort, 1023.0);
            }

            // RF2 uses its own calibration-time temperature only when m_Rf2OverloadDataValid is
            // set; otherwise it borrows the RF1 temperature for the same band kind.
            double TempAtCalTime = 0.0;
            if (band.IsRadiatedBand && (rfPort == RFPreselOverload.InputPortSelectEnum.RFInput1))
            {
                TempAtCalTime = m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsRadiatedBand && (rfPort == RFPreselOverload.InputPortSelectEnum.RFInput2) && m_Rf2OverloadDataValid)
            {
                TempAtCalTime = m_Rf2RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsRadiatedBand && (rfPort == RFPreselOverload.InputPortSelectEnum.RFInput2) && !m_Rf2OverloadDataValid)
            {
                TempAtCalTime = m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && (rfPort == RFPreselOverload.InputPortSelectEnum.RFInput1))
            {
                TempAtCalTime = m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && (rfPort == RFPreselOverload.InputPortSelectEnum.RFInput2) && m_Rf2OverloadDataValid)
            {
                TempAtCalTime = m_Rf2ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && (rfPort == RFPreselOverload.InputPortSelectEnum.RFInput2) && !m_Rf2OverloadDataValid)
            {
                TempAtCalTime = m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else
            {
                // A band that is neither radiated nor conducted, or a port other than RFInput1 or
                // RFInput2, returns full scale and discards the value chosen above.
                return 1023;
            }

            if ((rfPort == RFPreselOverload.InputPortSelectEnum.RFInput2) && m_Rf2OverloadDataValid)
            {
                // The slope table follows the same RF2 validity rule as the temperature.
                // TryGetValue leaves the slope at 0 for a missing band, which makes the factor
                // below 1 and so applies no correction.
                m_Rf2RFPreselOverloadTempSlope.TryGetValue(band, out TemperatureSlope);
            }
            else
            {
                m_Rf1RFPreselOverloadTempSlope.TryGetValue(band, out TemperatureSlope);
            }

            // This is the temperature dependence from the overload dac
            offsetDacOverload = (m_currentTemperature - TempAtCalTime) * TemperatureSlope;
            // The offset acts as a power of ten. For example, a value of 500 at 35 °C with a
            // calibration temperature of 25 °C and a slope of 0.01 gives 500 × 10^0.1 ≈ 629.4,
            // which rounds to 629.
            int DAC = (int)System.Math.Round(alternateOverloadDacValue * System.Math.Pow(10.0, offsetDacOverload));

            // Apply clipping
            if (DAC > 1023)
            {
                // Clamps to the 10-bit DAC range, since large offsets can push the scaled value
                // past 1023.
                DAC = 1023;
            }
            else if (DAC < 0)
            {
                DAC = 0;
            }

            return DAC;
        }

        /// <summary>
        /// Row indices other than 1 and 2 are ignored. The new value takes effect on the next DAC
        /// calculation.
        /// </summary>
        private void RFPreselRf1AlternateOverloadDACRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            if (e.Index == 1)
            {
                m_Rf1AlternateOverloadDac150kHz = e.Value;
            }
            else if (e.Index == 2)
            {
                m_Rf1AlternateOverloadDac30MHz = e.Value;
            }
        }

        /// <summary>
        /// Same row mapping as the RF1 handler, but it updates the RF2 alternate values.
        /// </summary>
        private void RFPreselRf2AlternateOverloadDACRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            if (e.Index == 1)
            {
                m_Rf2AlternateOverloadDac150kHz = e.Value;
            }
            else if (e.Index == 2)
            {
                m_Rf2AlternateOverloadDac30MHz = e.Value;
            }
        }
    }
}
