/*
 * Drives a DAC through one latch. Every requested code is clamped to the min/max range and written
 * at the byte width that m_Size selects. The CurrentDacValue setter goes through
 * SetCurrentDacValue, which skips locked latches and unchanged codes and then either waits out the
 * settling time or queues it. ForceCurrentDacValue writes the clamped code even when the latch is
 * locked or already holds it, and it never settles. Subclasses change the bit depth only by
 * setting MaxDacValue and m_Size in their constructors.
 */
namespace HADS
{
    using System;

    using PelraRel.Physics.Timing;

    public class Dac8Bit: LogicalMeasHW
    {
        public Latch DacLatch;
        /// <summary>
        /// Byte width of the write cast: 1 here and 2 in the 12- and 16-bit subclasses. Any value
        /// other than 1, 2, 4 or 8 writes the plain int.
        /// </summary>
        protected int m_Size;
        
        // Derived DAC minimum and maximum values for a specific WDAC bit depth:
        // Six bits... 0 to 63
        // Eight bits... 0 to 255
        // Twelve bits... 0 to 4095
        // Sixteen bits ... 0 to 65535
        int m_MinDacValue;
        
        int m_MaxDacValue;
        
        /// <summary>
        /// Settling time in milliseconds. It stays 0 unless set, and at 0 a write neither waits nor
        /// queues anything.
        /// </summary>
        double m_SettlingInMilliSecs;
        
        public Dac8Bit()
        {
            m_Size = 1;
            
            m_MinDacValue = 0;
            m_MaxDacValue = 255;
        }
        
        /// <summary>
        /// Reads back whatever the latch holds. The setter always queues settling instead of
        /// waiting.
        /// </summary>
        public int CurrentDacValue
        {
            get
            {
                int value = 0;
                DacLatch.Get(ref value);
                return value;
            }

            set
            {
                SetCurrentDacValue(value, false);
            }
        }
        
        /// <summary>
        /// Write-only. It has no lock check, no comparison with the current code and no settling
        /// step.
        /// </summary>
        public int ForceCurrentDacValue
        {
            set
            {
                if (value > m_MaxDacValue)
                {
                    value = m_MaxDacValue;
                }

                if (value < m_MinDacValue)
                {
                    value = m_MinDacValue;
                }

                // Clamping happens before the cast, so for the 8-bit case 300 becomes 255 rather
                // than wrapping to 44 in the byte cast.
                switch (m_Size)
                {
                    case 1:
                        DacLatch.Set((byte)value, false);
                        break;
                    case 2:
                        DacLatch.Set((UInt16)value, false);
                        break;
                    case 4:
                        DacLatch.Set((uint)value, false);
                        break;
                    case 8:
                        DacLatch.Set((UInt64)value, false);
                        break;
                    default:
                        DacLatch.Set(value, false);
                        break;

                }

            }
        }
        
        public int MinDacValue
        {
            get
            {
                return m_MinDacValue;
            }
            set
            {
                if (value != m_MinDacValue || Sync)
                {
                    m_MinDacValue = value;
                }
            }
        }
        
        public int MaxDacValue
        {
            get
            {
                return m_MaxDacValue;
            }
            set
            {
                if (value != m_MaxDacValue || Sync)
                {
                    m_MaxDacValue = value;
                }
            }
        }
        
        public double SettlingInMilliSecs
        {
            get
            {
                return m_SettlingInMilliSecs;
            }
            set
            {
                if (value != m_SettlingInMilliSecs || m_sync)
                {
                    m_SettlingInMilliSecs = value;
                }
            }
        }
        
        public override void Bind(HardwareManager hardwareManager)
        {
            DacLatch.Bind(hardwareManager);
        }
        
        /// <summary>
        /// Returns without any effect when the latch is locked.
        /// </summary>
        public void SetCurrentDacValue(int value, bool settleNow)
        {
            int setValue = 0;

            if (DacLatch.Lock == true)
            {
                return;
            }

            // The maximum is applied first and the minimum second. If the minimum were above the
            // maximum, the minimum would win: with min 10 and max 5, a request of 7 becomes 5 and
            // then 10.
            if (value > m_MaxDacValue)
            {
                value = m_MaxDacValue;
            }

            if (value < m_MinDacValue)
            {
                value = m_MinDacValue;
            }

            // The current code is read so that a write that changes nothing also costs no settling
            // time.
            DacLatch.Get(ref setValue);

            if (setValue != value)
            {
                switch (m_Size)
                {
                    case 1:
                        DacLatch.Set((byte) value, false);
                        break;
                    case 2:
                        DacLatch.Set((UInt16)value, false);
                        break;
                    case 4:
                        DacLatch.Set((uint)value, false);
                        break;
                    case 8:
                        DacLatch.Set((UInt64)value, false);
                        break;
                    default:
                        DacLatch.Set(value, false);
                        break;

                }

                if( SettlingInMilliSecs > 0)
                {
                    // With settleNow, buffered I/O is flushed and the caller blocks for
                    // milliseconds/1000 seconds. Otherwise the time is queued in microseconds, so
                    // 2.5 ms is queued as 2500.
                    if (settleNow)
                    {
                        FlushIoBuffers();
                        SystemTimer.Tarry(SettlingInMilliSecs / 1000);

                    }
                    else
                    {
                        m_HadsHardwareSettling.QueueSettlingTimeuSec((UInt32) (SettlingInMilliSecs * 1000.0));
                    }
                }
            }
        }
    }
}
