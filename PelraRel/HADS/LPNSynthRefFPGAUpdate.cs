/*
 * Programs the PROM of an FPGA assembly. The RTCM mux is switched through SafeState into
 * ProgramPROM, the work is handed to the base update, and in the finally block the mux is returned
 * through SafeState to RealTimeControl, even when the update throws.
 */
using PelraRel.Physics;

namespace HADS
{
    public class LPNSynthRefFPGAUpdate : FPGAUpdate
    {
        private enum RTCMuxValues
        {
            RealTimeControl = 1,
            ProgramPROM = 2,
            SafeState = 3,
        }

        public Latch m_RTCMSelect;

        public override void Bind(HardwareManager hwMgr)
        {
            // The base latches are bound first, then the mux latch this class adds.
            base.Bind(hwMgr);

            m_RTCMSelect.Bind(hwMgr);
        }
        public override void UpdateAssembly(string srcFile)
        {
            try
            {
                m_RTCMSelect.Set((ushort)RTCMuxValues.SafeState, false);
                m_RTCMSelect.Set((ushort)RTCMuxValues.ProgramPROM, false);
                base.UpdateAssembly(srcFile);
            }
            finally
            {
                m_RTCMSelect.Set((ushort)RTCMuxValues.SafeState, false);
                m_RTCMSelect.Set((ushort)RTCMuxValues.RealTimeControl, false);
            }
        }
    }
}
