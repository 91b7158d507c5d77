/*
 * Tracks the Toronado digital IF's assembly status interrupts and whether the SNS add-on is
 * connected. Bind binds the latches and hooks StatusInterrupt to the ILB controller's SRQ event.
 * Init polls the status until exactly one of bits 1 and 2 is set, records the connection and
 * enables the matching mask together with bit 0. Later interrupts pass through StatusInterrupt to
 * HandleSRQ, which debounces before deciding again and re-enabling; Shutdown disables interrupts
 * and unhooks the handler. Calibration file 501 maps to fault-detective EEPROM data.
 */
using System;
using PelraRel.Physics;
using System.Diagnostics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.Logging;
using Cypress_USB_LIB;

namespace HADS.SigAcq
{
    public class ToronadoAdcSystem : AdcSystem
    {
        protected enum ProgSupport
        {
            FirstProgramableVersion = 0x3313,
            FirstJTAGcapableCpld = 0x0002,
        }

        // remote calibration file numbers
        enum CalFileNumbers
        {
            FaultDetectiveFileNum = 501
        }

        public Latch InterruptsStatusLatch;
        public Latch InterruptsEnableLatch;
        public Latch InterruptsClearLatch;
        public Latch ml_ILBctrlVersion;
        public EepromLatch ml_FaultDetLatch;

        // IdaLa2 LiteAddOn specific
        public EepromLatch ml_JTAGioPort;

        private ILBControl m_BusCtrl = null;
        private EventHandler m_EventHandler = null;
        private ToronadoDigitalIf m_ToronadoDigitalIf = null;

        const double m_CrossBw = 1.0e6;

        public ToronadoAdcSystem()
        {
            m_BusCtrl = null;
            m_EventHandler = null;
            m_ToronadoDigitalIf = null;
        }

        public override UInt16 ControlCodeVersion
        {
            get
            {
                UInt16 ver = 0;
                // Returns 0 while the version latch is unbound.
                if (ml_ILBctrlVersion.Bound)
                    ml_ILBctrlVersion.Get(ref ver);
                return ver;
            }
        }

        public override UInt16 ProgramableControlCode
        {
            get
            {
                UInt16 ver = 0;
                if (m_ToronadoDigitalIf != null)
                    ver = m_ToronadoDigitalIf.ControlCodeVersion;
                return ver;
            }
        }

        //***********************************
        //****          METHODS          ****
        //***********************************
        public override void Bind(HardwareManager hwMgr)
        {
            InterruptsStatusLatch.Bind(hwMgr);
            InterruptsEnableLatch.Bind(hwMgr);
            InterruptsClearLatch.Bind(hwMgr);
            ml_ILBctrlVersion.Bind(hwMgr);
            ml_FaultDetLatch.Bind(hwMgr);
            ml_JTAGioPort.Bind(hwMgr);       // bind pointers to the latches

            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;
            if (null != m_BusCtrl)
            {
                // The delegate is kept so that Shutdown can remove the same one.
                m_BusCtrl.SRQnInterrupt += m_EventHandler = new EventHandler(StatusInterrupt);
            }

            // The digital IF is looked up under the bus controller's suffix, so an ILB controller
            // must exist for Suffix by this point.
            this.m_ToronadoDigitalIf = (ToronadoDigitalIf)hwMgr.GetHardware("ToronadoDigitalIf", m_BusCtrl.Suffix);
        }

        public override void Init()
        {
            UInt16 SRQstatus = 0;

            // check assembly status; attempt again if card file chose wrong assembly status
            DelayTimer timer = new DelayTimer(0.5);
            // Loops while bits 1 and 2 are both clear or both set. Each pass reads, masks
            // interrupts, clears the bits read and reads again; after 0.5 s the status is forced
            // to 0, which makes the check below throw.
            while ((SRQstatus & 6) == 0 || (SRQstatus & 6) == 6)
            {
                if (timer.DelayDone())
                {
                    SRQstatus = 0;
                    break;
                }

                InterruptsStatusLatch.Get(ref SRQstatus);
                InterruptsEnableLatch.Set(0, false);
                InterruptsClearLatch.Set(SRQstatus, false);
                InterruptsStatusLatch.Get(ref SRQstatus);
            }

            // determine if DCC connected or full
            if ((SRQstatus & 2) != 0)
            {
                m_SNSConnected = true;
                m_SRQnMask = 4;
                m_StatusReporter.SetSNSConnected();
            }
            else if ((SRQstatus & 4) != 0)
            {
                m_SNSConnected = false;
                m_SRQnMask = 2;
                m_StatusReporter.ClearSNSConnected();
            }
            else
            {
                m_SRQnMask = 0;
                throw new Exception("ToronadoAdcSystem::Init(), Digital IF assembly status error");
            }

            // enable assembly status interrupts
            InterruptsEnableLatch.Set((UInt16)(m_SRQnMask | 1), false);
        }

        public override void Shutdown()
        {
            // disable assembly status interrupts, release interrupt service
            InterruptsEnableLatch.Set(0, false);
            // Clearing the stored delegate afterwards stops a second Shutdown from removing it
            // again.
            if (m_BusCtrl != null && m_EventHandler != null)
                m_BusCtrl.SRQnInterrupt -= m_EventHandler;
            m_EventHandler = null;
        }

        public override bool IsProgramable()
        {
            return true;
        }

        public override void UpdateAssembly(string srcFile)
        {
            if (IsProgramable())
            {
                // IsProgramable returns true here, so updates go to the endpoint manager and the
                // base path is not reached.
                EndPointManager.GetInstance().UpdateAssembly(srcFile);
            }
            else
            {
                base.UpdateAssembly(srcFile);
            }
        }

        public bool IsSNSConnected()
        {
            return m_SNSConnected;
        }


        public override void StatusInterrupt(object obj, EventArgs ev)
        {
            // After a failed status the mask is 0 and later interrupts are ignored.
            if (m_SRQnMask != 0)
            {
                UInt16 srqs = 0;
                InterruptsStatusLatch.Get(ref srqs);
                // Only bit 0 triggers handling; interrupts are disabled first so none arrive while
                // HandleSRQ debounces.
                if ((srqs & 0x0001) != 0)
                {
                    InterruptsEnableLatch.Set(0, false);
                    HandleSRQ(srqs);
                }
            }
        }

        public virtual void HandleSRQ(UInt16 SRQstatus)
        {
            // reduced delay timer delay from 3s to 0.5s since now debouncing
            DelayTimer timer = new DelayTimer(0.5);
            // Each pass clears the bits last seen, rereads them and restarts the 0.5 s delay
            // whenever the connected reading (status exactly 0x02) changes, so the loop ends only
            // once that reading has held for 0.5 s.
            do
            {
                InterruptsClearLatch.Set(SRQstatus, false);
                InterruptsStatusLatch.Get(ref SRQstatus);

                // this is a workaround for the SNS disconnect glitch where Add-On pulls xxxn_SRQ_n low for a few ms after SNS is disconnected.
                //          The software debounce delays for 0.5 s after the SNS connection status changes in order to ignore the temporarily false disconnected condition.
                bool connected = (SRQstatus == 0x02);       // only true if XXXN_SRQ_N.0 high, and XXXX_SRQ_N.1 low
                if (m_PrevConnState != connected)
                {
                    m_PrevConnState = connected;
                    timer.SetDelay(0.5);
                }
            }
            while (!timer.DelayDone());

            // The settled status decides the state as in Init; with neither bit set the mask drops
            // to 0 and the exception leaves interrupts disabled.
            if ((SRQstatus & 0x0002) != 0)
            {
                m_SNSConnected = true;
                m_SRQnMask = 4;
                m_StatusReporter.SetSNSConnected();
            }
            else if ((SRQstatus & 0x0004) != 0)
            {
                m_SNSConnected = false;
                m_SRQnMask = 2;
                m_StatusReporter.ClearSNSConnected();
            }
            else
            {
                m_SRQnMask = 0;
                throw new Exception("ToronadoAdcSystem::StatusInterrupt(), Digital IF assembly status error");
            }
            // enable interrupts from new assembly status
            InterruptsEnableLatch.Set(m_SRQnMask | 1, false);
        }

        public override string UpdateFormat()
        {
            return "bin";
        }

        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            // Only file 501 is read or written, through the fault-detective EEPROM latch; any
            // other number is only traced.
            if ((int)CalFileNumbers.FaultDetectiveFileNum == fileN)
            {
                base.WriteFaultDetectiveData(file, ml_FaultDetLatch);
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Information, String.Format("ToronadoAdcSystem::WriteCalFile: File number {0} not supported", fileN));
            }
        }

        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            if ((int)CalFileNumbers.FaultDetectiveFileNum == fileN)
            {
                base.ReadFaultDetectiveData(file, ml_FaultDetLatch);
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Information, String.Format("ToronadoAdcSystem::ReadCalFile: File number {0} not supported", fileN));
            }
        }
    }
}
