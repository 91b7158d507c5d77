/*
 * Abstract base for digital bus outputs. It holds an enable flag, false after construction, and a
 * FIFO reset hook that does nothing unless a subclass overrides it.
 */
using HADS.SigAcq;

namespace HADS.SigAcq
{
    public abstract class DigitalBusOut : LogicalMeasHW
    {
        private bool m_Enabled;

        public DigitalBusOut()
        {
            m_Enabled = false;
        }

        public virtual bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public virtual void ResetMessengerFIFO()
        {
        }
    }
}
