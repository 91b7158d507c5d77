/*
 * Reads eight diagnostic ADC ports, each through its own latch, and reports each reading as a
 * voltage. Each public property passes a fixed selector from 0 to 7 to ReadDiagADC. ReadDiagADC
 * picks the matching latch, reads its raw count and scales it by 2.5 V over 4096 counts. The
 * temperature port is additionally multiplied by 100. Bind must attach all eight latches to the
 * hardware manager before any property is read. Init and both calibration-file methods do nothing,
 * so this class keeps no calibration state.
 */
using System;
using System.Diagnostics;
using PH = PelraRel.Physics;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics;

namespace HADS
{
    /// <summary>
    /// Lite version of SAFecDiagnostics.
    /// </summary>
    public class SAFecDiagnosticsLite : SAFecDiagnostics
    {
        /// <summary>
        /// Only ADCCountRange is defined, and ReadDiagADC uses it as the divisor. It is cast to
        /// double there so the division is done in floating point.
        /// </summary>
        protected enum ADCValues
        {
            /// <summary>
            /// A 12-bit ADC has 4096 counts.
            /// </summary>
            ADCCountRange = 4096
        }
        /// <summary>
        /// Primary 3225-Meg Input Amplitude Detector.
        /// </summary>
        public Latch DiagAdcPort1ReadIF3225AmplitudeLatch;

        /// <summary>
        /// Primary 225-Meg Input Amplitude Detector. 
        /// </summary>
        public Latch DiagAdcPort2ReadIF225AmplitudeLatch;

        /// <summary>
        /// Read only by ReadDiagADC selector 2, which backs Read300MHzLOPowerDet.
        /// </summary>
        public Latch DiagAdcPort3ReadLOPowerLatch;

        public Latch DiagAdcPort4ReadVRETLatch;

        public Latch DiagAdcPort5Read10VREFLatch;

        public Latch DiagAdcPort6Read10VRETLatch;

        /// <summary>
        /// Read by selector 6, which backs Read2OPowerDetDet.
        /// </summary>
        public Latch DiagAdcPort7Read2LOPowerLatch;
        
        /// <summary>
        /// Read by selector 7. It is the only port whose result is scaled by 100 instead of being
        /// left in volts.
        /// </summary>
        public Latch DiagAdcPort8ReadTemperatureLatch;

        /// <summary>
        /// This is the full-scale voltage for the 4096 counts, so one count is 2.5 / 4096, about
        /// 0.00061 V.
        /// </summary>
        protected const double ADCRefVoltage = 2.5;

        /// <summary>
        /// Constructor: Call the base constructor then construct the local data.  
        /// </summary>
        public SAFecDiagnosticsLite() 
        {  
            PH.Logging.PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Constructing SAFecDiagnosticsLite object");
        }

        #region  ADC Properties

        [AnalogDebugTestpoint("3225MHzIFAmpDet")]
        public virtual double Read3225MHzIFAmpDet
        {            
            get
            {
               // Selectors are zero-based while the port latches are numbered from 1, so selector
               // 0 reads the port 1 latch.
               return ReadDiagADC(0 , 1);
            }
        }

        [AnalogDebugTestpoint("225MHzIFAmpDet")]
        public virtual double Read225MHzIFAmpDet
        {
            get
            {
                return ReadDiagADC(1 , 1);
            }
        }

        [AnalogDebugTestpoint("300MHzLOPowerDet")]
        public virtual double Read300MHzLOPowerDet
        {
            get
            {
                return ReadDiagADC(2 , 1);
            }
        }

        [AnalogDebugTestpoint("VRETVoltageDet")]
        public virtual double VRETVoltageDet
        {
            get
            {
               return ReadDiagADC(3 , 1);
            }
        }

        [AnalogDebugTestpoint("10VREFVoltageDet")]
        public virtual double Read10VREFVoltageDet
        {
            get
            {
                return ReadDiagADC(4 , 1);
            }
        }

        [AnalogDebugTestpoint("10VRETVoltageDet")]
        public virtual double Read10VRETVoltageDet
        {
            get
            {
                return ReadDiagADC(5 , 1);
            }
        }

        [AnalogDebugTestpoint("2LOPowerDetDet")]
        public virtual double Read2OPowerDetDet
        {   
            get
            {
                return ReadDiagADC(6 , 1);
            }
        }

        /// <summary>
        /// Unlike the other properties, this one returns volts times 100 rather than volts.
        /// </summary>
        [AnalogDebugTestpoint("RFTemperature")]
        public virtual double RFTemperature
        {
            get
            {
                return ReadDiagADC(7 , 1);
            }
        }
        #endregion  ADC Properties

        #region Bind & init

        /// <summary>
        /// base.Bind is not called, so only these eight latches are bound. Every latch field must
        /// already be assigned, or the Bind call on it throws a NullReferenceException.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            this.DiagAdcPort1ReadIF3225AmplitudeLatch.Bind(hwMgr);

            this.DiagAdcPort2ReadIF225AmplitudeLatch.Bind(hwMgr);

            this.DiagAdcPort3ReadLOPowerLatch.Bind(hwMgr);

            this.DiagAdcPort4ReadVRETLatch.Bind(hwMgr);

            this.DiagAdcPort5Read10VREFLatch.Bind(hwMgr);

            this.DiagAdcPort6Read10VRETLatch.Bind(hwMgr);

            this.DiagAdcPort7Read2LOPowerLatch.Bind(hwMgr);

            this.DiagAdcPort8ReadTemperatureLatch.Bind(hwMgr);
        }

        /// <summary>
        /// Init has nothing to prepare, because the scaling comes from a constant and an enum
        /// value.
        /// </summary>
        public override void Init() 
        { 
        }
        #endregion Bind& init
        
        #region Calibration variables

        /// <summary>
        /// WriteCalFile and ReadCalFile both ignore fileN and file, so any file number is accepted
        /// and nothing is stored or loaded.
        /// </summary>
        public override void WriteCalFile(Int32 fileN, BasicCalFile file)
        {
        }

        public override void ReadCalFile(Int32 fileN, BasicCalFile file)
        {
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Each mux selection reads its own port latch directly, with no mux settling. The
        /// scalingValue argument is ignored. Unknown selections return 0.
        /// </summary>
        protected double ReadDiagADC(uint diagMuxSelection, double scalingValue)
        {
            double val = 0;
            // Get fills this count through the ref parameter. It stays 0 if the selector matches
            // no case.
            UInt32 cnts = 0;

            switch(diagMuxSelection)
            {
                case 0:
                    DiagAdcPort1ReadIF3225AmplitudeLatch.Get(ref cnts); //read value
                    // Multiplying by the double 1 turns the UInt32 count into a double before the
                    // division, so the result is not truncated to whole volts.
                    val  = cnts * (double)1;      //scale  value
                    // Counts are converted to volts with 2.5 V / 4096. For example, 2048 counts
                    // gives 1.25 V.
                    val = val * SAFecDiagnosticsLite.ADCRefVoltage / (double)SAFecDiagnosticsLite.ADCValues.ADCCountRange;   //covert to voltage    
                break;
                case 1:
                    DiagAdcPort2ReadIF225AmplitudeLatch.Get(ref cnts);
                    val = cnts * (double)1;    
                    val = val * SAFecDiagnosticsLite.ADCRefVoltage / (double)SAFecDiagnosticsLite.ADCValues.ADCCountRange;       
                break;
                case 2:
                    DiagAdcPort3ReadLOPowerLatch.Get(ref cnts);
                    val = cnts * (double)1;
                    val = val * SAFecDiagnosticsLite.ADCRefVoltage / (double)SAFecDiagnosticsLite.ADCValues.ADCCountRange;
                break;
                case 3:
                    DiagAdcPort4ReadVRETLatch.Get(ref cnts);
                    val = cnts * (double)1;
                    val = val * SAFecDiagnosticsLite.ADCRefVoltage / (double)SAFecDiagnosticsLite.ADCValues.ADCCountRange;
                break;
                case 4:
                    DiagAdcPort5Read10VREFLatch.Get(ref cnts);
                    val = cnts * (double)1;
                    val = val * SAFecDiagnosticsLite.ADCRefVoltage / (double)SAFecDiagnosticsLite.ADCValues.ADCCountRange;
                break;
                case 5:
                    DiagAdcPort6Read10VRETLatch.Get(ref cnts);
                    val = cnts * (double)1;
                    val = val * SAFecDiagnosticsLite.ADCRefVoltage / (double)SAFecDiagnosticsLite.ADCValues.ADCCountRange;
                break;
                case 6:
                    DiagAdcPort7Read2LOPowerLatch.Get(ref cnts);
                    val = cnts * (double)1;
                    val = val * SAFecDiagnosticsLite.ADCRefVoltage / (double)SAFecDiagnosticsLite.ADCValues.ADCCountRange;
                break;
                case 7:
                    DiagAdcPort8ReadTemperatureLatch.Get(ref cnts);
                    // The count is still converted to a double here, as on the other ports, before
                    // the temperature-specific scaling.
                    val = cnts * (double)1;
                    // For the temperature port the voltage is multiplied by 100. For example, 2048
                    // counts gives 1.25 V, which gives 125.
                    val = val * SAFecDiagnosticsLite.ADCRefVoltage * 100 / (double)SAFecDiagnosticsLite.ADCValues.ADCCountRange;
                break;                   
            }

            // The value is volts for selectors 0 to 6, volts times 100 for selector 7, and 0 for
            // any other selector.
            return val;
        }

        #endregion
    }       // class SAFecDiagnosticsLite

} // namespace HADS
