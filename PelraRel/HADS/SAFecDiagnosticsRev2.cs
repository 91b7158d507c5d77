/*
 * Extends the base FEC diagnostics with extra ADC test points, bias-current readings corrected by
 * the mixer bias DAC setting, and a choice between JTAG and legacy assembly updates. Bind must run
 * first: it binds the base latches and the JTAG port and looks up the bus controller and mixer
 * bias DAC. Until both lookups succeed, the bias readings stay uncorrected and IsProgramable
 * returns false.
 */
using PelraRel.SAPhysics;

using PelraRel.SAPhysics.AlignData.CalFiles;


namespace HADS
{
    /// <summary>
    /// Defines the path from Econ diagnostic mux through the Fec to the Diagnostic ADC
    /// </summary>
    public class SAFecDiagnosticsRev2 : SAFecDiagnostics
    {
        /// <summary>
        /// Control codes below 3 never qualify for JTAG programming.
        /// </summary>
        protected const int FIRST_PROGRAMMABLE_VERSION = 3;

        #region Latches
        public EepromLatch FecJTAGioPort;
        #endregion Latches

        #region ADCTestPoints
        /// <summary>
        /// The scale value, negative here, is passed to BaseReadDiagADC, which applies it.
        /// </summary>
        [AnalogDebugTestpoint("FecMinus10VVoltageRegulatorVolts")]
        public virtual double FecMinus10VVoltageRegulatorVolts { get { return BaseReadDiagADC(31, -4.87); } }

        [AnalogDebugTestpoint("SafeVLO1VoltageVolts")]
        public virtual double SafeVLO1VoltageVolts { get { return BaseReadDiagADC(53, 3.0); } }
        [AnalogDebugTestpoint("SafeVLO2VoltageVolts")]
        public virtual double SafeVLO2VoltageVolts { get { return BaseReadDiagADC(54, 3.0); } }
        [AnalogDebugTestpoint("SweepRampOutputVolts")]
        public virtual double SweepRampOutputVolts { get { return BaseReadDiagADC(55, 5.0); } }

        #endregion ADCTestPoints

        /// <summary>
        /// Set only by Bind. The `as` cast leaves it null if the controller is missing or of
        /// another type.
        /// </summary>
        protected ILBControl m_BusCtrl = null;

        /// <summary>
        /// Null until Bind finds a Dac8Bit named "MixerBiasDac"; while it is null, both bias
        /// readings are returned uncorrected.
        /// </summary>
        private Dac8Bit m_MixerBiasDac;

        /// <summary>
        /// Calculate safe I-Bias amps value
        /// </summary> 
        public override double SafeIBIASPlusAmps
        {
            get
            {
                double result = BaseReadDiagADC(34, 1.0);
                // A reading of exactly 0 is returned as 0 without correction.
                if (result != 0)
                {
                    if (m_MixerBiasDac != null)
                    {
                        // With a reading of 1000: 2500 / 418611.2 ≈ 0.005972, plus 0.00102 gives
                        // 0.006992 at DAC 0, or 0.003692 at DAC 255.
                        double dacValue = m_MixerBiasDac.CurrentDacValue;
                        //Changed at revision 2.7 based on linear models from Z:\PelraRel\Documentation\Hardware\AnalogCarrierAssy\55-00218551005 (ALC2 52.1)\Calibration\I-Bias_calibration_v012.xls
                        result = ((result * 2.5) / (4096 * 102.2)) + 0.00102 - (0.0033 * dacValue / 255); 

                    }
                }
                return result;
            }
        }

        public override double SafeIBIASMinusAmps
        {
            get
            {
                double result = BaseReadDiagADC(35, 1.0);
                if (result != 0)
                {
                    if (m_MixerBiasDac != null)
                    {
                        // With a reading of 1000 and DAC 255: 0.005972 + 0.00051 - 0.00177 ≈
                        // 0.004712.
                        double dacValue = m_MixerBiasDac.CurrentDacValue;
                        //Changed at revision 2.7 based on linear models from Z:\PelraRel\Documentation\Hardware\AnalogCarrierAssy\55-00218551005 (ALC2 52.1)\Calibration\I-Bias_calibration_v012.xls
                        result = ((result * 2.5) / (4096 * 102.2)) + 0.00051 - (0.00177 * dacValue / 255);

                        
                    }
                }
                return result;
            }
        }

        public override double FecYtfCoilVoltageVolts { get { return BaseReadDiagADC(44, 15.0); } }

        /// <summary>
        /// The scale is the sum 21.05.
        /// </summary>
        public override double FecYtfSupplyVoltageVolts { get { return BaseReadDiagADC(45, 10.3 + 10.75); } }

        /// <summary>
        /// Constructor
        /// </summary>
        public SAFecDiagnosticsRev2() 
        { }


        /// <summary>
        /// base.Bind runs first, so the base latches are bound before the JTAG port and the
        /// lookups.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
            base.Bind(hardwareManager);
            FecJTAGioPort.Bind(hardwareManager);
            ///retrieve the FEC DSP Controller and check if it is JTAG capable
            m_BusCtrl = hardwareManager.GetIlbController(this.Suffix) as ILBControl;
            // Looked up by name; a missing device or one of another type leaves the field null.
            m_MixerBiasDac = hardwareManager.GetHardware("MixerBiasDac") as Dac8Bit;
        }

        public override bool IsProgramable()
        {
            bool isProgrammable = false;
            if (m_BusCtrl != null)
            {
                // The && operators short-circuit, so JTAGcapable is queried first, and the port
                // and control code are checked only if it returns true.
                isProgrammable = m_BusCtrl.JTAGcapable() && FecJTAGioPort.Bound && (ProgramableControlCode >= FIRST_PROGRAMMABLE_VERSION);
            }

            return isProgrammable;
        }

        public override void UpdateAssembly(string sourceFile)
        {
            // The JTAG path needs both the bus controller and the bound JTAG port, which
            // IsProgramable has just confirmed.
            if (this.IsProgramable() == true)
            {
                ///Use the JTAG method to update the FPGA
                m_BusCtrl.AssemblyUpdate(sourceFile, this.FecJTAGioPort);
            }
            else
            {
                ///Use the legacy method to update every other Econ
                base.UpdateAssembly(sourceFile);
            }
        }
    }
}
