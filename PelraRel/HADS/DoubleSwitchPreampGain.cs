using System.Collections.Generic;
using System.Numerics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;

namespace HADS
{
    /// <summary>
    /// Preamp whose map value is a 2-bit code: bit 0 drives the low switch and bit 1 drives the
    /// high switch.
    /// </summary>
    public class DoubleSwitchPreampGain : Gain
    {
        // Required to support XA Gain in Spur Browse.
        // Access Methods to implement device object abstract properties
        public override double CurrentValueInDB
        {
            get
            {
                int LowLatchValue = 0;
                int HighLatchValue = 0;
                int SwitchValue = 0;
                double RetVal = 0;
                // read the current state of both switches.
                LowSwitchLatch.Get(ref LowLatchValue);
                HighSwitchLatch.Get(ref HighLatchValue);
                // Gives 0 to 3, for example high = 1 and low = 0 gives 2. Each latch is assumed to
                // read back as 0 or 1.
                SwitchValue = (HighLatchValue << (int)LatchBits.HighLatchShift) |  LowLatchValue;

                // Returns the first key that maps to the code, or 0 dB if none does.
                foreach (KeyValuePair<double, int> Keys in m_ValueMap)
                {
                    if (Keys.Value == SwitchValue)
                    {
                        RetVal = Keys.Key;
                        break;
                    }
                }
                return RetVal;
            }
            set
            {
                SetCurrentValueInDB(value, false); // by default don't settle now 
            }
        }

        private enum LatchBits : int
        {
            EnableLowLatchBits = 0x01,
            EnableHighLatchBits = 0x02,

            LowLatchShift = 0,
            HighLatchShift = 1
        }

        public Latch LowSwitchLatch;
        public Latch HighSwitchLatch;

        /*********************************************************************/
        // <summary>
        /// Binds latches with hardwaremanager.  Overrides
        /// deviceobject class
        /// </summary>
        /// <param name="hardwareManager">

        public override void Bind(HardwareManager hwMgr)
        {
            // bind state latches
            LowSwitchLatch.Bind(hwMgr);
            HighSwitchLatch.Bind(hwMgr);
        }

        public override void SetCurrentValueInDB(double arg, bool settleNow)
        {
            // If either latch is locked, both are left unchanged.
            if (LowSwitchLatch.Lock || HighSwitchLatch.Lock)
            {
                // If switch is locked, do not allow the value to be changed.
                return;
            }
            else
            {
                // Clip to the set hardware limits
                if (arg >= m_MaxValueInDB)
                {
                    arg = m_MaxValueInDB;
                }
                else if (arg <= m_MinValueInDB)
                {
                    arg = m_MinValueInDB;
                }

                // get the data we want to write based on the requested attenuation value.
                int LatchData = GetLatchMapping(arg);

                int TmpValue = 0;
                // if they are equal we don't have to change them.
                LowSwitchLatch.Get(ref TmpValue);
                int LowLatchValue = TmpValue;

                HighSwitchLatch.Get(ref TmpValue);
                int HighLatchValue = TmpValue;
                // Writes happen only when the combined code differs, which avoids needless
                // settling delays.
                if (LatchData != ((HighLatchValue << (int)LatchBits.HighLatchShift) | LowLatchValue))
                {
                    // handle low switch
                    int b = LatchData & (int)(LatchBits.EnableLowLatchBits);
                    LowSwitchLatch.Set(b, false); // don't flush it
                    // handle high switch
                    b = (LatchData & (int)(LatchBits.EnableHighLatchBits)) >> (int)LatchBits.HighLatchShift; // need 1 or 0
                    // Both latches are queued without flushing, so they reach the hardware
                    // together.
                    HighSwitchLatch.Set(b, false); // don't flush it

                    // determine if we need to call the hardware settling handler as well as
                    // delays.
                    if (SettlingInMilliSecs > 0)
                    {
                        if (SettlingLatch == null)
                        {
                            if (settleNow)
                            {
                                // let's flush the buffer now
                                FlushIoBuffers();
                                // and then delay so that the attenuation has time to settle
                                SystemTimer.Tarry(m_SettlingInMilliSecs / 1000);
                            }
                            else
                            {
                                // this will either pend on the latch before the next IO,
                                // and/or tack on a delay onto the timeout of the current queue
                                // of IOs to be flushed.
                                m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)(m_SettlingInMilliSecs * 1000));
                            }
                        }
                        else // settle latch not null
                        {
                            // Let's just flush the IO buffers.
                            FlushIoBuffers();
                        }
                    }// end if settling
                }// end if latch values are not equal
            }
        }

        /// <summary>
        /// This member function is overridden because both the high and low latches are 
        /// used for a single value.
        /// </summary>
        /// <returns>
        /// Bit 0 set if the low latch was on, and bit 1 set if the high
        /// latch was on
        /// </returns>
        public override int GetLatchValue()
        {
            int LowLatchValue = 0;
            int HighLatchValue = 0;

            LowSwitchLatch.Get(ref LowLatchValue);
            HighSwitchLatch.Get(ref HighLatchValue);
            
            return (HighLatchValue << (int)LatchBits.HighLatchShift) | LowLatchValue;
        }

        /// <summary>
        /// This member function is overridden because both the high and low latches
        /// are used.
        /// </summary>
        /// <param name="arg">
        /// A value of 0 turns off both (high and low) latches
        /// A value of 1 turns on low latch, but high latch is off
        /// A value of 2 turns on high latch, but low latch is off
        /// A value of 3 turns on both latches. 
        /// </param>
        public override void SetLatchValue(int arg, bool settleNow)
        {
            if (LowSwitchLatch.Lock || HighSwitchLatch.Lock)
            {
                // If switch is locked, do not allow the value to be changed.
                return;
            }
            else
            {
                // Codes not present in the value map are ignored silently. This path has no
                // equality check, so a matching code is rewritten and settles again.
                foreach (KeyValuePair<double, int> Keys in m_ValueMap)
                {
                    if (Keys.Value == arg)
                    {
                        // handle low switch
                        int b = arg & (int)(LatchBits.EnableLowLatchBits);
                        LowSwitchLatch.Set(b, false);	// don't flush it
                        // handle high switch
                        b = (arg & (int)(LatchBits.EnableHighLatchBits)) >> (int)LatchBits.HighLatchShift; // need 1 or 0
                        HighSwitchLatch.Set(b, false); // don't flush it

                        // determine if the settling time is to be taken care of by the
                        // hardware settling, of a causal delay.
                        if (SettlingInMilliSecs > 0)
                        {
                            if (SettlingLatch == null)
                            {
                                if (settleNow)
                                {
                                    // let's flush the buffer now
                                    FlushIoBuffers();
                                    // and then delay so that the attenuation has time to settle
                                    SystemTimer.Tarry(m_SettlingInMilliSecs / 1000);
                                }
                                else
                                {
                                    // this will either pend on the latch before the next IO,
                                    // and/or tack on a delay onto the timeout of the current queue
                                    // of IOs to be flushed.
                                    m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)(m_SettlingInMilliSecs * 1000));
                                }
                            }
                            else // settle latch is not null
                            {
                                // Let's just flush the IO buffers.
                                FlushIoBuffers();
                            }
                        }// end if settling
                        break;	// break out of the foreach loop
                    }
                }
            }
        }	// end SetLatchValue
    }
}
