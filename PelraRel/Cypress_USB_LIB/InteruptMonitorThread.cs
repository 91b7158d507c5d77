/*
 * Polls latch values through an EndPointControl and turns a nonzero reading into a callback or an
 * event. In its default mode, waitforInterupt loops while Running is true and calls
 * AgilentWbuIlbIsr on each nonzero read. In any other mode it sleeps 5 ms and calls the callback
 * once. waitforDspInterupt loops while RunningOnlineUpdate is true until a nonzero read, then
 * writes a clear value, sets EventUpdateOnline and returns. EndPointCtrl, and EventUpdateOnline
 * for the second loop, must be assigned first.
 */
using System.Threading;


namespace Cypress_USB_LIB
{
    public class InteruptMonitorThread
    {
        public delegate bool DpcFor_IrqDelegate();

        public void waitforInterupt(byte bWay = 0x1)
        {
            if (bWay == 0x1)
            {
                while(bRunning)
                {
                    int nRead = 0;
                    m_EndPointControl.getLatches(16, ref nRead, 4, 1);
                    if (nRead != 0)
                    {
                        // The callback is optional in this mode and its bool result is ignored;
                        // polling repeats with no delay until Running is false.
                        if (AgilentWbuIlbIsr != null)
                        {
                            AgilentWbuIlbIsr();
                        }
                    }
                    continue;
                }
            }
            else 
            { 
                Thread.Sleep(5);
                AgilentWbuIlbIsr();
            }
           
        }
        public DpcFor_IrqDelegate AgilentWbuIlbIsr;

        private bool bRunning;
        private bool bRunningOnlineUpdate;

        private object objInterruptLock;

        //在线更新配准
        private EventWaitHandle m_eventUpdateOnline;

        private EndPointControl m_EndPointControl;

        public object ObjInterruptLock
        {
            set { objInterruptLock = value; }
        }

        public System.Threading.EventWaitHandle EventUpdateOnline
        {
            set { m_eventUpdateOnline = value; }
            get { return m_eventUpdateOnline; }
        }

        public EndPointControl EndPointCtrl
        {
            set { m_EndPointControl = value; }
            get { return m_EndPointControl; }
        }

        public bool Running
        {
            set { bRunning = value; }
            get { return bRunning; }
        }

        public bool RunningOnlineUpdate
        {
            set { bRunningOnlineUpdate = value; }
            get { return bRunningOnlineUpdate; }
        }

        public InteruptMonitorThread()
        {
            bRunning = false;
            bRunningOnlineUpdate = false;
        }

        public void waitforDspInterupt()
        {
            //在线更新配准
            while (bRunningOnlineUpdate)
            {
                int nRead = 0;
                m_EndPointControl.getLatches(4, ref nRead, 0x8, 1);
                if (nRead != 0)
                {
                    uint nDmaClear = 0xFF;
                    // ~0xFF gives 0xFFFFFF00, the value written back before the event is set.
                    nDmaClear = (~nDmaClear);
                    m_EndPointControl.setLatches(12, 1, 0x8, 1, nDmaClear);
                    m_eventUpdateOnline.Set();
                    break;
                }
            }
        }
    }
}
