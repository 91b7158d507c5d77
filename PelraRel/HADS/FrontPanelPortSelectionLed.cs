using System;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// The front panel LEDs that show which RF input port carries the signal: the port 1 LED is
    /// lit while the main RF input is selected, the port 2 LED while the second RF input is
    /// selected, and both are dark for the internal sources.
    /// </summary>
    public class FrontPanelPortSelectionLed : LogicalMeasHW
    {
        public Latch Port1LedLatch;
        public Latch Port2LedLatch;

        private SignalInput m_CurrentSignalInput = SignalInput.FpMainRf;

        public override void Bind(HardwareManager hardwareManager)
        {
            Port1LedLatch.Bind(hardwareManager);
            Port2LedLatch.Bind(hardwareManager);
        }

        public override void Init()
        {
            WriteLeds(true);
        }

        /// <summary>
        /// The signal input in use; setting it relights the LEDs when it changes.
        /// </summary>
        public SignalInput CurrentSignalInput
        {
            get { return m_CurrentSignalInput; }
            set
            {
                if (value != m_CurrentSignalInput)
                {
                    m_CurrentSignalInput = value;
                    WriteLeds(false);
                }
            }
        }

        private void WriteLeds(bool force)
        {
            bool port1 = m_CurrentSignalInput == SignalInput.FpMainRf || m_CurrentSignalInput == SignalInput.RfInput1;
            bool port2 = m_CurrentSignalInput == SignalInput.FpMainRfPort2 || m_CurrentSignalInput == SignalInput.FpSecondaryRf;
            Port1LedLatch.Set(port1 ? 1 : 0, force);
            Port2LedLatch.Set(port2 ? 1 : 0, force);
        }
    }
}
