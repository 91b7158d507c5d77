/*
 * Drives a DDS control board through latches: strobes, a power-up reset pulse, DAC reference
 * writes, ADC register setup and temperature-sensor limit programming. Most sequences first put
 * the RTCM mux into SafeState, then into the mode they need, and restore it through SafeState to
 * RealTimeControl when done. Init and Shutdown set and clear m_GriffinInit, and Bind also clears
 * it. DDSInitInfosRowChanged always caches new settings, but it only pushes them to hardware while
 * that flag is set. The temperature properties read the sensor latches directly, while
 * GetTemperatureSettings returns the cached values.
 */
using System;
using System.Diagnostics;
using System.Text;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics;
using PelraRel.Physics.Timing;
using PelraRel.Physics;

namespace HADS
{
    public class GriffinDDSControl : LogicalMeasHW
    {
        public Latch ml_Strobe;
        public Latch ml_CtrlPwrUpReset;
        public Latch ml_CtrlSkewTrainingEn;
        public Latch ml_CtrlGriffinFIFOClr;
        public Latch ml_CtrlBondingTrainingEn;

        public Latch ml_CtrlSwpRst;
        public Latch ml_CtrlSwpRun;
        public Latch ml_CtrlSSMEn;
        public Latch ml_CtrlRTCMSelect;  //RTCM Mux
        public Latch ml_CtrlIntSwpDc;
        public Latch ml_CtrlIntSwpOverride;

        public Latch ml_CtrlDebugSelect;

        public Latch ml_ADCRegisterWrite;  //DDS Synth ADC16 Control
        public Latch ml_DACVRefCtrl;       //DDS Synth Vref Control

        public Latch ml_TSConfig;
        public Latch ml_TSLocalHighLimit;
        public Latch ml_TSLocalThermLimit;
        public Latch ml_TSExtHighLimit;
        public Latch ml_TSExtThermLimit;
        public Latch ml_TSThermHyst;

        /// <summary>
        /// The strobe values are single-bit flags; ResetGriffin writes only the ResetGriffin bit.
        /// </summary>
        public enum StrobeValues
        {
            LoadFreqs = 0x1,
            LoadSegCnter = 0x2,
            DSCLtoSRAM = 0x4,
            SRAMtoDSCL = 0x8,
            FreqStepUp = 0x10,
            FreqStepDown = 0x20,
            ResetGriffin = 0x40
        };

        /// <summary>
        /// The numeric values match the raw writes in Init (0x03, 0x01) and Shutdown (0x03, 0x00).
        /// </summary>
        private enum RTCMuxValues  
        {
            EepromReadWrite = 0,
            RealTimeControl = 1,
            SafeState = 3,
            AdcRead = 4,
            DacWrite = 7
        }

        /// <summary>
        /// This reads the limit currently held in hardware, not the cached m_LocalHighTemp.
        /// </summary>
        [AnalogDebugTestpoint("DDSTempSenseLocalHigh")]
        public int TempSenseLocalHigh
        {
            get
            {
                byte temp = 0;
                ml_TSLocalHighLimit.Get(ref temp);
                return temp;
            }
        }

        [AnalogDebugTestpoint("DDSTempSenseLocalTHERM")]
        public int TempSenseLocalTHERM
        {
            get
            {
                byte temp = 0;
                ml_TSLocalThermLimit.Get(ref temp);
                return temp;
            }
        }
        [AnalogDebugTestpoint("DDSTempSenseExtHigh")]
        public int TempSenseExtHigh
        {
            get
            {
                byte temp = 0;
                ml_TSExtHighLimit.Get(ref temp);
                return temp;
            }
        }
        [AnalogDebugTestpoint("DDSTempSenseExtTHERM")]
        public int TempSenseExtTHERM
        {
            get
            {
                byte temp = 0;
                ml_TSExtThermLimit.Get(ref temp);
                return temp;
            }
        }
        [AnalogDebugTestpoint("DDSTempSenseTHERMHysteresis")]
        public int TempSenseTHERMHysteresis
        {
            get
            {
                byte temp = 0;
                ml_TSThermHyst.Get(ref temp);
                return temp;
            }
        }
        public override void Bind(HardwareManager hwMgr)
        {
            ml_Strobe.Bind(hwMgr);
            ml_CtrlPwrUpReset.Bind(hwMgr);
            ml_CtrlSkewTrainingEn.Bind(hwMgr);
            ml_CtrlBondingTrainingEn.Bind(hwMgr);
            ml_CtrlGriffinFIFOClr.Bind(hwMgr);

            ml_CtrlSwpRst.Bind(hwMgr);
            ml_CtrlSwpRun.Bind(hwMgr);
            ml_CtrlSSMEn.Bind(hwMgr);
            ml_CtrlRTCMSelect.Bind(hwMgr);
            ml_CtrlIntSwpDc.Bind(hwMgr);
            ml_CtrlIntSwpOverride.Bind(hwMgr);

            ml_CtrlDebugSelect.Bind(hwMgr);

            ml_ADCRegisterWrite.Bind(hwMgr);
            ml_DACVRefCtrl.Bind(hwMgr);

            ml_TSConfig.Bind(hwMgr);
            ml_TSLocalHighLimit.Bind(hwMgr);
            ml_TSLocalThermLimit.Bind(hwMgr);
            ml_TSExtHighLimit.Bind(hwMgr);
            ml_TSExtThermLimit.Bind(hwMgr);
            ml_TSThermHyst.Bind(hwMgr);

            // Binding leaves the board uninitialized, so setting changes made before Init are only
            // cached.
            m_GriffinInit = false;
        }
        public override void Init()
        {
            // The mux always passes through SafeState before it enters real-time control. The flag
            // becomes true only after the mux has switched.
            ml_CtrlRTCMSelect.Set((ushort)0x03, false); //Safe State
            ml_CtrlRTCMSelect.Set((ushort)0x01, false);
            m_GriffinInit = true;
        }
        public override void Shutdown()
        {
            // The flag is cleared before the mux is moved, so later setting changes are only
            // cached and not written.
            m_GriffinInit = false;
            ml_CtrlRTCMSelect.Set((ushort)0x03, false); //Safe State
            ml_CtrlRTCMSelect.Set((ushort)0x00, false);
        }

        public void PowerUp()
        {
            // The reset line is held high for Tarry(0.5) and then released, followed by Tarry(2.0)
            // before control returns.
            ml_CtrlPwrUpReset.Set(0x1, false);
            SystemTimer.Tarry(0.5);
            ml_CtrlPwrUpReset.Set(0x0, false);
            SystemTimer.Tarry(2.0);
        }

        public void ResetGriffin()
        {
            ml_Strobe.Set((ushort)StrobeValues.ResetGriffin, false);
        }

        public void InitVRefAnB()
        {
            ml_CtrlRTCMSelect.Set((ushort)RTCMuxValues.SafeState, false);
            ml_CtrlRTCMSelect.Set((ushort)RTCMuxValues.DacWrite, false);

            // Adding 65536 or 131072 sets bit 16 or bit 17 above the 16-bit value; for example,
            // VrefA = 0x8000 becomes 0x18000, and this is what tells the two writes apart.
            int temp_vrefreg = 65536 + m_VrefA;
            ml_DACVRefCtrl.Set(temp_vrefreg, false);
            temp_vrefreg = 131072 + m_VrefB;
            ml_DACVRefCtrl.Set(temp_vrefreg, false);

            ml_CtrlRTCMSelect.Set((ushort)RTCMuxValues.SafeState, false);
            ml_CtrlRTCMSelect.Set((ushort)RTCMuxValues.RealTimeControl, false);
        }

        /// <summary>
        /// The five register words are written in this order while the mux is in AdcRead mode. The
        /// mux then goes back through SafeState to RealTimeControl.
        /// </summary>
        public void InitADCADS1258()
        {
            ml_CtrlRTCMSelect.Set((ushort)RTCMuxValues.SafeState, false);
            ml_CtrlRTCMSelect.Set((ushort)RTCMuxValues.AdcRead, false);
            ml_ADCRegisterWrite.Set(0x6042, false);
            ml_ADCRegisterWrite.Set(0x6100, false);
            ml_ADCRegisterWrite.Set(0x6400, false);
            ml_ADCRegisterWrite.Set(0x6500, false);
            ml_ADCRegisterWrite.Set(0x6601, false);
            ml_CtrlRTCMSelect.Set((ushort)RTCMuxValues.SafeState, false);
            ml_CtrlRTCMSelect.Set((ushort)RTCMuxValues.RealTimeControl, false);
        }

        /// <summary>
        /// Unlike the other init methods, this one does not switch the RTCM mux. The five limits
        /// are written before the config latch is set to 0x20.
        /// </summary>
        public void InitTempSensorADT7461()
        {
            TempDiagReadWrite(ml_TSLocalHighLimit, m_LocalHighTemp);
            TempDiagReadWrite(ml_TSLocalThermLimit, m_LocalHighTHERM);
            TempDiagReadWrite(ml_TSExtHighLimit, m_ExtHighTemp);
            TempDiagReadWrite(ml_TSExtThermLimit, m_ExtHighTHERM);
            TempDiagReadWrite(ml_TSThermHyst, m_THERMHysteresis);
            ml_TSConfig.Set(0x20, false);
        }

        /// <summary>
        /// The value is truncated by the cast to byte or ushort, so 85.7 is stored as 85. An index
        /// outside 0 to 5 is ignored. Each change reprograms all five temperature limits or both
        /// references, but only while the board is initialized.
        /// </summary>
        public void DDSInitInfosRowChanged(int index, double val)
        {
            switch (index)
            {
                case 0:
                    // Index 0 sets the local high limit and the local THERM limit to the same
                    // value. It also acts when only the two cached limits differ from each other.
                    if (m_LocalHighTemp != m_LocalHighTHERM || (byte)val != m_LocalHighTemp)
                    {
                        m_LocalHighTemp = m_LocalHighTHERM = (byte)val;
                        if (m_GriffinInit)
                            InitTempSensorADT7461();
                    }
                    break;
                case 1:
                    if ((byte)val != m_ExtHighTemp)
                    {
                        m_ExtHighTemp = (byte)val;
                        if (m_GriffinInit)
                            InitTempSensorADT7461();
                    }

                    break;
                case 2:
                    if ((byte)val != m_ExtHighTHERM)
                    {
                        m_ExtHighTHERM = (byte)val;
                        if (m_GriffinInit)
                            InitTempSensorADT7461();
                    }
                    break;
                case 3:
                    if ((byte)val != m_THERMHysteresis)
                    {
                        m_THERMHysteresis = (byte)val;
                        if (m_GriffinInit)
                            InitTempSensorADT7461();
                    }
                    break;
                case 4:
                    if ((ushort)val != m_VrefA)
                    {
                        m_VrefA = (ushort)val;
                        if (m_GriffinInit)
                            InitVRefAnB();
                    }
                    break;
                case 5:
                    if ((ushort)val != m_VrefB)
                    {
                        m_VrefB = (ushort)val;
                        if (m_GriffinInit)
                            InitVRefAnB();
                    }
                    break;
            }
        }

        /// <summary>
        /// A new array is built on each call from the cached fields, in the order local high, local
        /// THERM, external high, external THERM, hysteresis. No hardware is read.
        /// </summary>
        public int[] GetTemperatureSettings()
        {
            int[] temps = new int[5];
            temps[0] = m_LocalHighTemp;
            temps[1] = m_LocalHighTHERM;
            temps[2] = m_ExtHighTemp;
            temps[3] = m_ExtHighTHERM;
            temps[4] = m_THERMHysteresis;
            return temps;

        }

 
        private bool m_GriffinInit;
        private byte m_LocalHighTemp;
        private byte m_LocalHighTHERM;
        private byte m_ExtHighTemp;
        private byte m_ExtHighTHERM;
        private byte m_THERMHysteresis;
        private ushort m_VrefA;
        private ushort m_VrefB;
       
        /// <summary>
        /// A limit is written only when the hardware value differs from the cached one. The value
        /// is then read back, and a mismatch is logged as an error. Any exception is traced as
        /// critical and swallowed, so InitTempSensorADT7461 goes on to the remaining limits.
        /// </summary>
        private void TempDiagReadWrite(Latch tempLatch, int tempValue)
        {
            byte prevVal = 0;
            byte diagCalByte;
            byte diagReadByte = 0;
            try
            {
                // The int argument always comes from a cached byte field, so this cast keeps the
                // value.
                diagCalByte = (byte)(tempValue);
                tempLatch.Get(ref prevVal);
                if (prevVal != diagCalByte)
                {
                    tempLatch.Set(diagCalByte, false);
                    tempLatch.Get(ref diagReadByte);
                    if (diagReadByte != diagCalByte)
                    {
                        StringBuilder outputFmt = new StringBuilder();
                        outputFmt.Append(tempLatch.Name);
                        outputFmt.Append("; Initial Value: ");
                        outputFmt.Append((int)prevVal);
                        outputFmt.Append(", Programmed Cal file value: ");
                        outputFmt.Append((int)diagCalByte);
                        outputFmt.Append(" write failed.  Readback value: ");
                        outputFmt.Append((int)diagReadByte);
                        PhysicsTrace.PostToLog(EventLogEntryType.Error, outputFmt.ToString());
                    }
                }
            }
            catch (Exception err)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, err.Message);
            }
        }

    }
}
