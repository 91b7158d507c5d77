using System;
using PelraRel.Physics;
using PelraRel.Physics.Timing;

namespace HADS.SigAcq
{
    public class ToronadoAdcSystemRev1 : ToronadoAdcSystem
    {
        public Latch ml_SNScontrol;
        public Latch RealTimeStatusLatch;

        const UInt16 RtSNSconnected = 0x0001;

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            ml_SNScontrol.Bind(hwMgr);
            RealTimeStatusLatch.Bind(hwMgr);
        }
        public override void Init()
        {
            UInt16 SRQstatus = 0;

            // clear bad interrupt mask data
            m_SRQnMask = 0;
            // Interrupts stay masked until HandleSRQ decides which status bit to watch.
            InterruptsEnableLatch.Set(m_SRQnMask, false);

            // determine if SNS is connected
            InterruptsStatusLatch.Get(ref SRQstatus);

            // determine assembly status and setup interrupt behaviors accordingly
            HandleSRQ(SRQstatus);
        }

        public override void HandleSRQ(UInt16 SRQstatus)
        {
            // reduced delay timer delay from 3s to 0.5s since now debouncing
            DelayTimer timer = new DelayTimer(0.5);
            do
            {
                // Debounced on the real-time status latch rather than the SRQ bits, restarting the
                // 0.5 s window on each change.
                bool connected = SNSisConnected();

                if (m_PrevConnState != connected)
                {
                    m_PrevConnState = connected;
                    timer.SetDelay(0.5);
                }
            }
            while (!timer.DelayDone());

            // clear SRQ and determine assembly status
            InterruptsClearLatch.Set(SRQstatus, false);
            if (SNSisConnected())
            {
                m_SNSConnected = true;
                m_SRQnMask = 4;
                m_StatusReporter.SetSNSConnected();
            }
            else
            {
                m_SNSConnected = false;
                m_SRQnMask = 2;
                m_StatusReporter.ClearSNSConnected();
            }

            // enable interrupts from new assembly status
            if (m_SRQnMask != 0)
                InterruptsEnableLatch.Set(m_SRQnMask | 1, false);
        }

        // do not use server read.. was the cause of the intermittent SNS connection status UI display
        private bool SNSisConnected()
        {
            UInt16 status = 0;
            RealTimeStatusLatch.Get(ref status);
            return ((status & 0x1) != 0);
        }

    }
}
