/*
 * Reads sixteen Econ diagnostic voltages, currents and temperatures through one shared 8-bit ADC
 * latch, and sets two Econ control values. Each test-point property calls ReadDiagADC with a
 * channel index from 0 to 15. That method sets the channel's own selection latch to 1, reads the
 * shared ADC latch twice, keeps the low 8 bits and scales them by a per-channel factor times
 * ADCRefVoltage / ADCCountRange. Bind must run before any property is used, because every latch is
 * bound to the hardware only there.
 */
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Defines the path from Econ diagnostic mux through the Fec to the Diagnostic ADC
    /// This class only applies to Revision 1 of the Econ and earlier, uses 'StackLatch'
    /// since the readback for these older Econs only maps the digaosticLatch and not
    /// the FECDiagnosticLatch.
    /// </summary>
    public class SAFecDiagnosticsEconUWRev1 : SAFecDiagnostics
    {
        #region Latches

        /// <summary>
        /// Shared readback for all sixteen channels; ReadDiagADC uses only its low 8 bits.
        /// </summary>
        public Latch Diag8BitAdcLatch;
        /// <summary>
        /// The sixteen latches from here through DiagPSTemperatureLatch are the channel selectors
        /// for ReadDiagADC indices 0 to 15, in declaration order; each is selected by setting it to
        /// 1.
        /// </summary>
        public Latch DiagCS_PS_FEP3d3vLatch;
        public Latch DiagFEP3d8vLatch;
        public Latch DiagCSN3d3vLatch;
        public Latch DiagFETemperatureLatch;
        public Latch DiagFETemperature1Latch;
        public Latch DiagRearP12vCurrentLatch;
        public Latch DiagFEN5d8vLatch;
        public Latch DiagFE_CSN10vLatch;
        public Latch DiagCSTemperatureLatch;
        public Latch DiagFEP5d8vLatch;
        public Latch DiagCS_PSP5d2vLatch;
        public Latch DiagCSP20vLatch;
        public Latch DiagRearP3d3vCurrentLatch;
        public Latch DiagCS_PSP10vLatch;
        public Latch DiagFECalCombLatch;
        public Latch DiagPSTemperatureLatch;
        /// <summary>
        /// Read and written only by PSControl and SetPsVoltDAC, not by ReadDiagADC.
        /// </summary>
        public Latch DiagCalSignalComb_50MLatch;
        /// <summary>
        /// Written only by CalSignalSelect50MHz_22P5MHz.
        /// </summary>
        public Latch DiagPsControlLatch;

        #endregion Latches

        /// <summary>
        /// Every conversion is count * factor * ADCRefVoltage / ADCCountRange. Nothing here assigns
        /// these two fields, so they keep whatever value the owner sets. If ADCCountRange is 0, the
        /// double division gives infinity or NaN instead of throwing.
        /// </summary>
        public double ADCRefVoltage;
        public int ADCCountRange;

        /// <summary>
        /// This value is used to convert voltage readings to temperature
        /// on Temperature diagnostic.
        /// </summary>
        public double VoltToTempScaleFactor;

        #region ADCTestPoints
        /// <summary>
        /// Each get does a new hardware selection and two ADC reads; nothing is cached, so repeated
        /// gets can return different values.
        /// </summary>
        public virtual double CS_PS_FEP3d3v { get { return ReadDiagADC(0, 1); } }
        public virtual double FEP3d8v { get { return ReadDiagADC(1, 1); } }
        public virtual double CSN3d3v { get { return ReadDiagADC(2, 1); } }
        public virtual double FETemperature { get { return ReadDiagADC(3, 1); } }
        public virtual double FETemperature1 { get { return ReadDiagADC(4, 1); } }
        public virtual double RearP12vCurrent { get { return ReadDiagADC(5, 1); } }
        /// <summary>
        /// Unlike most test points, this one and FE_CSN10v, FEP5d8v and CS_PSP5d2v are not virtual,
        /// so derived classes cannot override them.
        /// </summary>
        public double FEN5d8v { get { return ReadDiagADC(6, 1); } }
        public double FE_CSN10v { get { return ReadDiagADC(7, 1); } }
        public virtual double CSTemperature { get { return ReadDiagADC(8, 1); } }
        public double FEP5d8v { get { return ReadDiagADC(9, 1); } }
        public double CS_PSP5d2v { get { return ReadDiagADC(10, 1); } }
        public virtual double CSP20v { get { return ReadDiagADC(11, 1); } }
        public virtual double RearP3d3vCurrent { get { return ReadDiagADC(12, 1); } }
        public virtual double CS_PSP10v { get { return ReadDiagADC(13, 1); } }
        public virtual double FECalComb { get { return ReadDiagADC(14, 1); } }
        public virtual double PSTemperature { get { return ReadDiagADC(15, 1); } }
        #endregion ADCTestPoints

        #region Properties

        #region GETSET By other classes

        /// <summary>
        /// Use this field to switch the input calibration signal between
        /// 50 MHz (comb) and 22.5 MHz (pulse).
        /// </summary>
        public virtual int CalSignalSelect50MHz_22P5MHz
        {
            // Write-only; the value goes straight to the latch with no range check.
            set
            {
                DiagPsControlLatch.Set(value, false);
            }
        }

        /// <summary>
        /// Property of the Power Supply Control on the ECON.
        /// This setting  the diagnostics ADC 1F.
        /// </summary>
        public virtual short PSControl
        {
            // Reads the same latch that the setter writes through SetPsVoltDAC. The ushort read is
            // cast to short, so 0xFFFF comes back as -1 and 40000 comes back as -25536.
            get
            {
                ushort qVoltage = 0;
                DiagCalSignalComb_50MLatch.Get(ref qVoltage);
                return (short)qVoltage;
            }
            set
            {
                SetPsVoltDAC(value);
            }
        }

        #endregion GET

        #endregion Properties

        /// <summary>
        /// Binds only the latches declared here and does not call base.Bind.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            Diag8BitAdcLatch.Bind(hwMgr);
            DiagCS_PS_FEP3d3vLatch.Bind(hwMgr);
            DiagFEP3d8vLatch.Bind(hwMgr);
            DiagCSN3d3vLatch.Bind(hwMgr);
            DiagFETemperatureLatch.Bind(hwMgr);
            DiagFETemperature1Latch.Bind(hwMgr);
            DiagRearP12vCurrentLatch.Bind(hwMgr);
            DiagFEN5d8vLatch.Bind(hwMgr);
            DiagFE_CSN10vLatch.Bind(hwMgr);
            DiagCSTemperatureLatch.Bind(hwMgr);
            DiagFEP5d8vLatch.Bind(hwMgr);
            DiagCS_PSP5d2vLatch.Bind(hwMgr);
            DiagCSP20vLatch.Bind(hwMgr);
            DiagRearP3d3vCurrentLatch.Bind(hwMgr);
            DiagCS_PSP10vLatch.Bind(hwMgr);
            DiagFECalCombLatch.Bind(hwMgr);
            DiagPSTemperatureLatch.Bind(hwMgr);
            DiagCalSignalComb_50MLatch.Bind(hwMgr);
            DiagPsControlLatch.Bind(hwMgr);
        }

        /// <summary>
        /// Init and both calibration-file overrides do nothing, so this class has no calibration
        /// state to save or restore.
        /// </summary>
        public override void Init()
        {
            // nothing to do
        }

        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            // nothing to do
        }

        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            // nothing to do
        }

        /// <summary>
        /// The short is written unchanged; PSControl reads it back from the same latch.
        /// </summary>
        public void SetPsVoltDAC(short value)
        {
            DiagCalSignalComb_50MLatch.Set(value, false);
        }

        #region ProtoFunctions

        /// <summary>
        /// Indices outside 0 to 15 match no case and return 0 without touching the hardware.
        /// </summary>
        protected virtual double ReadDiagADC(uint diagMuxSelection, double scalingValue)
        {
            double returnValue = 0;
            ushort adcValue = 0;

            switch (diagMuxSelection)
            {
                case 0:
                    DiagCS_PS_FEP3d3vLatch.Set(1, false);
                    // The second Get overwrites the first, so only the second reading reaches the
                    // result.
                    Diag8BitAdcLatch.Get(ref adcValue);// First reading may not valid.
                    Diag8BitAdcLatch.Get(ref adcValue);
                    // Masking keeps the low 8 bits, so a raw 0x1A3 becomes 0xA3, which is 163. The
                    // count therefore ranges from 0 to 255.
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    // With ADCRefVoltage 2.5 and ADCCountRange 256, a count of 128 gives 2 * 128 *
                    // 2.5 / 256 = 2.5.
                    returnValue = 2 * returnValue * ADCRefVoltage / ADCCountRange;
                    break;

                case 1:
                    DiagFEP3d8vLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (10/4EA) = 2.5
                    returnValue = 2.5 * returnValue * ADCRefVoltage / ADCCountRange;
                    break;

                case 2:
                    DiagCSN3d3vLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** CSN's equation
                    returnValue = (0 - ((2 * returnValue * ADCRefVoltage) / ADCCountRange));
                    break;

                case 3:
                    DiagFETemperatureLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (10mV/C) = 0.01
                    returnValue = (returnValue / 0.01) * ADCRefVoltage / ADCCountRange;
                    break;

                case 4:
                    DiagFETemperature1Latch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (10mV/C) = 0.01
                    returnValue = (returnValue / 0.01) * ADCRefVoltage / ADCCountRange;
                    break;

                case 5:
                    DiagRearP12vCurrentLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    // Plain ADC volts with no factor, the same conversion used for channel 12.
                    returnValue = returnValue * ADCRefVoltage / ADCCountRange;
                    //*** no equation
                    break;

                case 6:
                    DiagFEN5d8vLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (33.33/9.67) = 3.439490445986
                    returnValue = 3.4394904458598727 * returnValue * ADCRefVoltage / ADCCountRange;
                    break;

                case 7:
                    DiagFE_CSN10vLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (100/15EA) = *** (1000/149.13)
                    //*** Inverting amplifier with CSN's equation
                    returnValue = (0 - ((6.707898658718332 * returnValue * ADCRefVoltage) / ADCCountRange));
                    break;

                case 8:
                    DiagCSTemperatureLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (10mV/C) = 0.01
                    returnValue = (returnValue / 0.01) * ADCRefVoltage / ADCCountRange;
                    break;

                case 9:
                    DiagFEP5d8vLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (34.9/10) = 3.49
                    returnValue = 3.49 * returnValue * ADCRefVoltage / ADCCountRange;
                    break;

                case 10:
                    DiagCS_PSP5d2vLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (15/4.62) = 3.245
                    returnValue = 3.245 * returnValue * ADCRefVoltage / ADCCountRange;
                    break;

                case 11:
                    DiagCSP20vLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    // With ref 2.5 and range 256, a count of 128 gives 11 * 1.25 = 13.75.
                    returnValue = 11 * returnValue * ADCRefVoltage / ADCCountRange;
                    break;

                case 12:
                    DiagRearP3d3vCurrentLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    returnValue = returnValue * ADCRefVoltage / ADCCountRange;
                    //*** no equation
                    break;

                case 13:
                    DiagCS_PSP10vLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (60/10EA) = 6
                    returnValue = 6 * returnValue * ADCRefVoltage / ADCCountRange;
                    break;

                case 14:
                    DiagFECalCombLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    returnValue = 2 * returnValue * ADCRefVoltage / ADCCountRange;
                    break;

                case 15:
                    DiagPSTemperatureLatch.Set(1, false);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    Diag8BitAdcLatch.Get(ref adcValue);
                    adcValue &= 0xFF;
                    returnValue = adcValue;
                    //*** (10mV/C) = 0.01
                    returnValue = (returnValue / 0.01) * ADCRefVoltage / ADCCountRange;
                    break;
            }
            return returnValue;
        }
        #endregion ProtoFunctions
    }
}
