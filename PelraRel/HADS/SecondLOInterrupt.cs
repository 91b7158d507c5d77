/*
 * Tracks second LO lock and unlock through a service-request interrupt from the bus controller.
 * Two status bits are used, 0x4000 for lock and 0x8000 for unlock. After each event the handler
 * arms only the opposite one, so the reported state flips between locked and unlocked.
 * LOInterruptEnableMask writes the per-event enable latches while the master SRQ enable is held
 * low, and InterruptClear clears status flags by writing them back. Bind subscribes
 * StatusInterrupt and Shutdown removes it, while Init clears stale flags and arms the event
 * opposite to the current state.
 */
namespace HADS
{
    using System;
    using System.Diagnostics.Contracts;
    using PelraRel.Physics;
    using PelraRel.Physics.Logging;
    public class SecondLOInterrupt : LogicalMeasHW
    {
        public ILBControl m_BusCtrl;
        protected ushort m_SRQnMask;


        /// <summary>
        /// Kept so that Shutdown can unsubscribe the same delegate instance that Bind added.
        /// </summary>
        private EventHandler m_EventHandler;

        public Latch InterruptsStatusLatch;
        public Latch SRQ_StatusLatch;
        public Latch InterruptsEnableLatch;
        public Latch SRQ_EnableLatch;
        public Latch SRQ_SencondLoLockEnLatch;
        public Latch SRQ_SencondLoUnLockEnLatch;
        public Latch InterruptsClearLatch;

        public SecondLOInterrupt()
        {
            m_SRQnMask = 0;
            m_BusCtrl = null;
        }

        protected ushort SRQStatus
        {
            get
            {
                ushort status = 0;
                SRQ_StatusLatch.Get(ref status);
                return status;
            }
        }

        protected ushort InterruptClear
        {
            set
            {
                // Bit 0 is never written to the clear latch.
                value &= unchecked(0xFFFE);

                if (value == 0) // Special case is writing 0 to clear all.
                {
                    // Reads the status latch and clears just the bits that are set, so a status of
                    // 0x4000 writes 0x4000. Nothing is written when no flag is set.
                    value = (ushort)(InterruptRegister & 0xFFFE);

                    if (value != 0)
                    {
                        InterruptsClearLatch.Set(value);
                    }
                }
                else
                {
                    InterruptsClearLatch.Set(value);
                }
            }
        }

        public ushort InterruptRegister
        {
            get
            {
                ushort status = 0;
                InterruptsStatusLatch.Get(ref status);
                return status;
            }
            set
            {
                InterruptClear = value;
            }
        }

        public ushort LOInterruptEnableMask
        {
            get
            {
                return m_SRQnMask;
            }
            set
            {
                SRQ_EnableLatch.Set((ushort)0);
                // Only bits 14 and 15 survive, and bit 0 is added when either remains. For
                // example, 0x8000 becomes 0x8001 and 0 stays 0.
                value &= StatusBits.MaskRefIntBits;
                m_SRQnMask = (ushort)(value & 0xFFFE);
                if (m_SRQnMask != 0)
                {
                    m_SRQnMask |= StatusBits.SRQEnable;
                }

                if ((m_SRQnMask & StatusBits.sencondLoLock) != 0)
                {
                    SRQ_SencondLoLockEnLatch.Set((ushort)1);
                }
                else
                {
                    SRQ_SencondLoLockEnLatch.Set((ushort)0);
                }

                if ((m_SRQnMask & StatusBits.sencondLoUnLock) != 0)
                {
                    SRQ_SencondLoUnLockEnLatch.Set((ushort)1);
                }
                else
                {
                    SRQ_SencondLoUnLockEnLatch.Set((ushort)0);
                }

                // The master enable is set to 1 in every case, so a zero mask works by clearing
                // both per-event enables rather than the master one.
                SRQ_EnableLatch.Set((ushort)1);
            }
        }

        public override void Bind(HardwareManager hdMgr)
        {
            m_BusCtrl = hdMgr.GetHardware("ILBControl") as ILBControl;

            InterruptsStatusLatch.Bind(hdMgr);
            SRQ_StatusLatch.Bind(hdMgr);
            InterruptsEnableLatch.Bind(hdMgr);
            SRQ_EnableLatch.Bind(hdMgr);
            SRQ_SencondLoLockEnLatch.Bind(hdMgr);
            SRQ_SencondLoUnLockEnLatch.Bind(hdMgr);
            InterruptsClearLatch.Bind(hdMgr);
            if (m_BusCtrl != null)
            {
                // If no ILBControl is found, nothing is subscribed and the bus never calls
                // StatusInterrupt.
                m_BusCtrl.SRQnInterrupt += m_EventHandler = new EventHandler(StatusInterrupt);
            }
        }

        public override void Shutdown()
        {
            // disable interrupts
            if (SRQ_EnableLatch != null)
            {
                SRQ_EnableLatch.Set(0u);
            }

            if (m_BusCtrl != null && m_EventHandler != null)
            {
                m_BusCtrl.SRQnInterrupt -= m_EventHandler;
            }
            m_EventHandler = null;
        }

        public override void Init()
        {
            SetupInterruptRegister();

        }

        public virtual void StatusInterrupt(Object obj, EventArgs ev)
        {
            // Nothing is done while the mask is zero, which is the state SetupSecondLOFreq holds
            // during reprogramming.
            if (m_SRQnMask != 0)
            {
                if (SRQStatus != 0)
                {
                    ushort interruptReg = InterruptRegister;
                    if ((interruptReg & StatusBits.MaskRefIntBits) != 0)
                    {

                        //disable ext interrupt to LO
                        SRQ_EnableLatch.Set(0u);
                        // Flags are limited to the armed events. If both are armed and raised,
                        // lock is handled and unlock stays pending; a raised flag that is not
                        // armed takes neither branch.
                        interruptReg &= m_SRQnMask;
                        if ((interruptReg & StatusBits.sencondLoLock) != 0)
                        {
                            InterruptClear = StatusBits.sencondLoLock;
                            // Setting the mask raises the master enable itself, and the write
                            // after the branches repeats it.
                            LOInterruptEnableMask = StatusBits.sencondLoUnLock;
                            m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.SecondLOLocked);
                        }
                        else if ((interruptReg & StatusBits.sencondLoUnLock) != 0)
                        {
                            InterruptClear = StatusBits.sencondLoUnLock;
                            LOInterruptEnableMask = StatusBits.sencondLoLock;
                            m_StatusReporter.SetFreqRefLockStatus(FrequencyReferenceLockStatus.SecondLOUnLocked);
                        }


                        //enable external interrtpt for LO
                        SRQ_EnableLatch.Set(1u);
                    }
                }
            }
        }

        public virtual void SetupInterruptRegister()
        {
            // Worked example: after clearing, a status of 0x4000 (still locked) arms 0x8000. The
            // mask then becomes 0x8001 and the next interrupt reports unlock.
            ushort enableReg = 0;
            ushort regValIn = 0;
            InterruptClear = StatusBits.MaskRefIntBits;
            regValIn = InterruptRegister;

            if ((regValIn & StatusBits.sencondLoLock) != 0)
                enableReg |= StatusBits.sencondLoUnLock;
            if ((regValIn & StatusBits.sencondLoUnLock) != 0)
                enableReg |= StatusBits.sencondLoLock;
            // The current mask is merged in. If neither flag reads back set, the mask is rewritten
            // unchanged, which is 0 on a fresh object.
            LOInterruptEnableMask |= enableReg;
        }

        public class StatusBits
        {
            public const ushort SRQEnable = 0x0001;

            public const ushort sencondLoUnLock = 0x8000;
            public const ushort sencondLoLock = 0x4000;
            /// <summary>
            /// Both event bits together, used to filter masks and to clear both flags at once.
            /// </summary>
            public const ushort MaskRefIntBits = 0xC000;
        }
    }

}
