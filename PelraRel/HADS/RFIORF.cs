/*
 * Exposes the RF switch, serial-line and hop RAM registers of the RFIO hardware as uint
 * properties, each backed by one Latch that Bind attaches to the hardware manager. RFIOControl
 * routes its switch and serial-line properties here when it finds this object, and uses the hop
 * RAM properties to load sequenced switch patterns. The hop RAM properties tolerate latches that
 * are not bound: getters return 0 and setters drop the value, so a missing register reads as
 * disabled. Bind must run before Init or any switch or serial-line access, since those properties
 * go straight to the latch without that check.
 */
using HwMgr;
using HwMgr.Latches;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HADS
{
    public class RFIORF : LogicalMeasHW
    {
        /// <summary>
        /// Switch and serial-line latches; the properties below use them with no null or Bound
        /// check.
        /// </summary>
        public Latch m_RfioRfSwitchCtrlLatch;
        public Latch m_RfioRfSdaOutLatch;
        public Latch m_RfioRfSclOutLatch;
        public Latch m_RfioRfSdaInLatch;
        public Latch m_RfioRfSclInLatch;
        public Latch m_RfioRfCdcRdyLatch;

        /// <summary>
        /// Hop RAM latches; their properties check Bound before use, and the start, stop, strobe,
        /// address and write-all properties also check for null.
        /// </summary>
        public Latch m_RfioHopRamEnableMaskLatch;
        public Latch m_RfioHopRamSlopeLatch;
        public Latch m_RfioHopRamTriggerSignalLatch;
        public Latch m_RfioHopRamStartAddressLatch;
        public Latch m_RfioHopRamStopAddressLatch;
        public Latch m_RfioHopRamResetStrobeLatch;
        public Latch m_RfioHopRamAddressLatch;
        public Latch m_RfioHopRamWriteSwitchControlAllLatch;

        // Constructor
        public RFIORF()
        {
            // Log
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing RFIORF object");
        }

        /// <summary>
        /// RFIOControl packs source routing into bits 0 and 1 and receiver routing into bits 2 and
        /// 3, so a value of 13 selects receiver code 3 and source code 1.
        /// </summary>
        public uint RfioRfSwitchCtrl
        {
            get
            { 
                // The latch value is cast to uint so callers can mask and shift it directly.
                return (uint) m_RfioRfSwitchCtrlLatch.Value;
            }
            set
            {
                m_RfioRfSwitchCtrlLatch.Set(value);
            }
        }

        public uint RfioRfSdaOut
        {
            get 
            {
                return (uint)m_RfioRfSdaOutLatch.Value;
            }
            set
            {
                m_RfioRfSdaOutLatch.Set(value);
            }
        }
 
        public uint RfioRfSclOut
        {
            get 
            {
                return (uint)m_RfioRfSclOutLatch.Value;
            }
            set
            {
                m_RfioRfSclOutLatch.Set(value);
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so callers can only sample this register.
        /// </summary>
        public uint RfioRfSdaIn
        {
            get 
            {
                return (uint)m_RfioRfSdaInLatch.Value;
            }
        }

        public uint RfioRfSclIn
        {
            get 
            {
                return (uint)m_RfioRfSclInLatch.Value;
            }
        }

        public uint RfioRfCdcRdy
        {
            get 
            {
                return (uint)m_RfioRfCdcRdyLatch.Value;
            }
        }
    
        /// <summary>
        /// Bit mask of which switch groups follow the hop RAM; RFIOControl writes 0 to turn
        /// sequencing off and tests for nonzero before strobing a reset.
        /// </summary>
        public uint RfioHopRamEnableMask
        {
            get
            {
                if (m_RfioHopRamEnableMaskLatch.Bound)
                {
                    return (uint)m_RfioHopRamEnableMaskLatch.Value;
                }
                else
                {
                    // An unbound latch reads as 0, so callers see sequencing as disabled.
                    return 0;
                }
            }
            set
            {
                // Writes to an unbound latch are dropped without an error.
                if (m_RfioHopRamEnableMaskLatch.Bound)
                {
                    m_RfioHopRamEnableMaskLatch.Set(value);
                }
            }
        }

        /// <summary>
        /// Edge setting cleared by Init; behaves like the enable mask when the latch is unbound.
        /// </summary>
        public uint RfioHopRamSlope
        {
            get
            {
                if (m_RfioHopRamSlopeLatch.Bound)
                {
                    return (uint)m_RfioHopRamSlopeLatch.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_RfioHopRamSlopeLatch.Bound)
                {
                    m_RfioHopRamSlopeLatch.Set(value);
                }
            }
        }

        /// <summary>
        /// Trigger selection cleared by Init; same unbound behaviour as the enable mask.
        /// </summary>
        public uint RfioHopRamTriggerSignal
        {
            get
            {
                if (m_RfioHopRamTriggerSignalLatch.Bound)
                {
                    return (uint)m_RfioHopRamTriggerSignalLatch.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_RfioHopRamTriggerSignalLatch.Bound)
                {
                    m_RfioHopRamTriggerSignalLatch.Set(value);
                }
            }
        }
        
        /// <summary>
        /// Address of the first hop RAM entry; RFIOControl.SetupRfioSequence writes patterns
        /// starting here, and DisableSequencing sets it back to 0.
        /// </summary>
        public uint RfioHopRamStartAddress
        {
            get
            {
                // Both null and Bound are checked, so a latch that was never assigned also reads
                // as 0.
                if ((m_RfioHopRamStartAddressLatch != null) && m_RfioHopRamStartAddressLatch.Bound)
                {
                    return (uint)m_RfioHopRamStartAddressLatch.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((m_RfioHopRamStartAddressLatch != null) && m_RfioHopRamStartAddressLatch.Bound)
                {
                    m_RfioHopRamStartAddressLatch.Set(value);
                }
            }
        }
        
        /// <summary>
        /// One past the last loaded entry: with start 4 and three patterns, RFIOControl writes
        /// entries 4, 5 and 6 and sets stop to 7.
        /// </summary>
        public uint RfioHopRamStopAddress
        {
            get
            {
                if ((m_RfioHopRamStopAddressLatch != null) && m_RfioHopRamStopAddressLatch.Bound)
                {
                    return (uint)m_RfioHopRamStopAddressLatch.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((m_RfioHopRamStopAddressLatch != null) && m_RfioHopRamStopAddressLatch.Bound)
                {
                    m_RfioHopRamStopAddressLatch.Set(value);
                }
            }
        }

        /// <summary>
        /// Writing 1 here is how RFIOControl.Reset restarts the hop RAM when the enable mask is
        /// nonzero.
        /// </summary>
        public uint RfioHopRamResetStrobe
        {
            get
            {
                if ((m_RfioHopRamResetStrobeLatch != null) && m_RfioHopRamResetStrobeLatch.Bound)
                {
                    return (uint)m_RfioHopRamResetStrobeLatch.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((m_RfioHopRamResetStrobeLatch != null) && m_RfioHopRamResetStrobeLatch.Bound)
                {
                    m_RfioHopRamResetStrobeLatch.Set(value);
                }
            }
        }

        /// <summary>
        /// Selects the entry that the next RfioHopRamWriteSwitchControlAll write lands in, so it
        /// must be set first.
        /// </summary>
        public uint RfioHopRamAddress
        {
            get
            {
                if ((m_RfioHopRamAddressLatch != null) && m_RfioHopRamAddressLatch.Bound)
                {
                    return (uint)m_RfioHopRamAddressLatch.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((m_RfioHopRamAddressLatch != null) && m_RfioHopRamAddressLatch.Bound)
                {
                    m_RfioHopRamAddressLatch.Set(value);
                }
            }
        }

        /// <summary>
        /// Writing a pattern stores it at the entry chosen by RfioHopRamAddress.
        /// </summary>
        public uint RfioHopRamWriteSwitchControlAll
        {
            get
            {
                if ((m_RfioHopRamWriteSwitchControlAllLatch != null) && m_RfioHopRamWriteSwitchControlAllLatch.Bound)
                {
                    return (uint)m_RfioHopRamWriteSwitchControlAllLatch.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((m_RfioHopRamWriteSwitchControlAllLatch != null) && m_RfioHopRamWriteSwitchControlAllLatch.Bound)
                {
                    m_RfioHopRamWriteSwitchControlAllLatch.Set(value);
                }
            }
        }

        /// <summary>
        /// Binds all fourteen latches in turn; a latch field left null throws here, before any
        /// property can reach it.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            m_RfioRfSwitchCtrlLatch.Bind(hwMgr);
            m_RfioRfSdaOutLatch.Bind(hwMgr);
            m_RfioRfSclOutLatch.Bind(hwMgr);
            m_RfioRfSdaInLatch.Bind(hwMgr);
            m_RfioRfSclInLatch.Bind(hwMgr);
            m_RfioRfCdcRdyLatch.Bind(hwMgr);

            m_RfioHopRamEnableMaskLatch.Bind(hwMgr);
            m_RfioHopRamSlopeLatch.Bind(hwMgr);
            m_RfioHopRamTriggerSignalLatch.Bind(hwMgr);
            m_RfioHopRamStartAddressLatch.Bind(hwMgr);
            m_RfioHopRamStopAddressLatch.Bind(hwMgr);
            m_RfioHopRamResetStrobeLatch.Bind(hwMgr);
            m_RfioHopRamAddressLatch.Bind(hwMgr);
            m_RfioHopRamWriteSwitchControlAllLatch.Bind(hwMgr);
        }

        /// <summary>
        /// Clears trigger, slope and start address; because these setters skip unbound latches,
        /// calling Init before Bind leaves the hardware unchanged.
        /// </summary>
        public override void Init()
        {
            RfioHopRamTriggerSignal = 0x0;                  // give hop rams to pin drivers
            RfioHopRamSlope = 0x00;		                    // set hop ram edge sensitivity to rising edge
            RfioHopRamStartAddress = 0x0;				    // give hop rams to pin drivers
        }

    }
}
