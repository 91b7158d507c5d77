using System;


using PelraRel.Physics.Timing;
using PelraRel.SAPhysics;

using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Defines the path from Econ diagnostic mux through the Fec to the Diagnostic ADC
    /// This is the Rev 3 review of the FEC.
    /// </summary>
    public class SAFecDiagnosticsRev3 : SAFecDiagnosticsRev2
    {
        #region Latches
        /// <summary>
        ///  a.k.a. DiagADCChan7Latch
        /// </summary>
        public Latch DiagADCChan7Latch;
        /// <summary>
        /// This is held at 1 from PreInit until Initialize clears it, so the box does not reset
        /// partway through programming.
        /// </summary>
        public Latch FecHoldReset;        
        #endregion Latches

        #region Constructor

        public SAFecDiagnosticsRev3() 
        { }
        #endregion Constructor

        #region ADCTestPoints
        [AnalogDebugTestpoint("FecPeakDetectVolts")]
        public virtual double FecPeakDetectVolts { get { return ReadDiagADC(56, 1.0); } }

        [AnalogDebugTestpoint("FecPeakDetectAdc")]
        public virtual UInt32 FecPeakDetectAdc { get { return ReadDiagADC(56); } }

        [AnalogDebugTestpoint("FecLogVideoVolts")]
        public override double FecLogVideoVolts { get { return ReadDiagADC(57, 1.0); } }

        [AnalogDebugTestpoint("SafeIEE1Amps")]
        public virtual double SafeIEE1Amps { get { return ReadDiagADC(58, 0.1); } }

        [AnalogDebugTestpoint("SafeIEE2Amps")]
        public virtual double SafeIEE2Amps { get { return ReadDiagADC(59, 0.1); } }

        [AnalogDebugTestpoint("SafeTWAD6Volts")]
        public virtual double SafeTWAD6Volts { get { return ReadDiagADC(60, 5.0); } }
        [AnalogDebugTestpoint("InputSwitchTWAD3Volts")]
        public virtual double InputSwitchTWAD3Volts { get { return ReadDiagADC(61, 5.0); } }
        [AnalogDebugTestpoint("InputSwitchTWAD4Volts")]
        public virtual double InputSwitchTWAD4Volts { get { return ReadDiagADC(62, 5.0); } }

        /// <summary>
        /// A negative scale reports these channels as negative voltages.
        /// </summary>
        [AnalogDebugTestpoint("SafeTWAG6Volts")]
        public virtual double SafeTWAG6Volts { get { return ReadDiagADC(64, -2.0); } }
        [AnalogDebugTestpoint("InputSwitchTWAG3Volts")]
        public virtual double InputSwitchTWAG3Volts { get { return ReadDiagADC(65, -2.0); } }
        [AnalogDebugTestpoint("InputSwitchTWAG4Volts")]
        public virtual double InputSwitchTWAG4Volts { get { return ReadDiagADC(66, -2.0); } }

        [AnalogDebugTestpoint("SafeVLO1VoltageVolts")]
        public override double SafeVLO1VoltageVolts
        {
            get
            {
                double pos = ReadDiagADC(53, 3.0);
                double neg = ReadDiagADC(67, -2.0);
                // Each LO level is sensed on two channels, one positive and one negative. The
                // larger magnitude wins, and the negative channel's reading keeps its sign. Each
                // call performs two mux selections and reads.
                return (Math.Abs(neg) > Math.Abs(pos)) ? neg : pos;
            }
        }

        [AnalogDebugTestpoint("SafeVLO2VoltageVolts")]
        public override double SafeVLO2VoltageVolts
        {
            get
            {
                double pos = ReadDiagADC(54, 3.0);
                double neg = ReadDiagADC(68, -2.0);
                return (Math.Abs(neg) > Math.Abs(pos)) ? neg : pos;
            }
        }

        #endregion ADCTestPoints

        #region Control

        public override void Bind(HardwareManager hardwareManager)
        {
            base.Bind(hardwareManager);
            FecHoldReset.Bind(hardwareManager);
            DiagADCChan7Latch.Bind(hardwareManager);
        }

        /// <summary>
        /// This must run before programming starts. If the latch is absent or unbound, it does
        /// nothing.
        /// </summary>
        public override void PreInit()
        {
            //When programming, HoldReset needs to be set to 1 
            //during programming to keep the box from resetting mid-prog.
            if (this.FecHoldReset != null && FecHoldReset.Bound == true)
            {
                FecHoldReset.Set(1, false);
            }
        }

        /// <summary>
        /// This function is only called on power up  
        /// </summary>
        public void Initialize()
        {
            //This needs to be reset to 0 after programming 
            //to keep the box from resetting mid-prog.
            if (this.FecHoldReset != null && FecHoldReset.Bound == true)
            {
                FecHoldReset.Set(0, false);
            }
        }

        /// <summary>
        /// Reads the diagnostics ADC channel 7 latch.
        /// </summary>
        public void DiagADCChannel7Read()
        {
            // The count is read and then discarded. The call only triggers a read on the latch.
            if (DiagADCChan7Latch != null && DiagADCChan7Latch.Bound == true)
            {
                UInt32 count = 0;
                DiagADCChan7Latch.Get(ref count);
            }
        }
        #endregion Control

        #region DiagMux ADC Value Read
        /// <summary>
        /// Reads the diagnostics ADC and returns a converted voltage back to the user.
        /// </summary>
        /// <param name="diagMuxSelection"></param>
        /// <param name="scalingValue"></param>
        /// <returns></returns>
        protected virtual double ReadDiagADC(UInt32 diagMuxSelection, double scalingValue)
        {
            double adcValue = 0.0;
            UInt32 count = 0;

            // If the mux latch is missing or unbound, no selection happens and 0.0 is returned.
            if (this.DiagMuxLatch != null && this.DiagMuxLatch.Bound == true)
            {
                this.DiagMuxLatch.Set(diagMuxSelection, false);
                // Waits 10 ms after switching the mux so the input can settle before conversion.
                PelraRel.Physics.Timing.SystemTimer.Tarry(0.01);

                try
                {
                    // Selections 56 to 71 are read through the channel 7 latch and scaled with
                    // m_diagADCCountToVoltScaling. All other selections go through the base ADC
                    // path.
                    if (diagMuxSelection < 56 || diagMuxSelection > 71)
                        adcValue = this.BaseReadDiagADC(diagMuxSelection, scalingValue);
                    else
                    {
                        // If the channel 7 latch is unbound, a selection in 56 to 71 returns 0.0.
                        if (DiagADCChan7Latch != null && DiagADCChan7Latch.Bound == true)
                        {
                            DiagADCChan7Latch.Get(ref count);
                            adcValue = count * m_diagADCCountToVoltScaling;
                            adcValue *= scalingValue;
                        }
                    }

                }
                catch
                {
                    throw new Exception("SAFecDiagnosticsRev3.ReadDiagADC() - Requested DiagAdc mux selection does not exist");
                }
            }
            return adcValue;
        }

        /// <summary>
        /// Reads the diagnostics ADC and returns an unit32 int
        /// </summary>
        /// <param name="diagMuxSelection"></param>
        /// <returns></returns>
        protected UInt32 ReadDiagADC(UInt32 diagMuxSelection)
        {
            UInt32 count = 0;

            if (this.DiagMuxLatch != null && this.DiagMuxLatch.Bound == true)
            {
                this.DiagMuxLatch.Set(diagMuxSelection, false);
                PelraRel.Physics.Timing.SystemTimer.Tarry(0.01);

                try
                {
                    if (diagMuxSelection < 56 || diagMuxSelection > 71)
                        count = this.BaseReadDiagADC(diagMuxSelection);
                    else
                    {
                        if (DiagADCChan7Latch != null && DiagADCChan7Latch.Bound == true)
                        {
                            DiagADCChan7Latch.Get(ref count);                            
                        }
                    }

                }
                catch
                {
                    throw new Exception("SAFecDiagnosticsRev3.ReadDiagADC() - Requested DiagAdc mux selection does not exist");
                }
            }
            return count;
        }
        #endregion DiagMux ADC Value Read
    }
}
