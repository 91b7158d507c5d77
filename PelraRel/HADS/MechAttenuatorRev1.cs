/*
 * Sets a mechanical attenuator from a raw latch code, accepting only codes present in the value
 * map, then waits out or queues its settling time.
 */
using System;
using PelraRel.Physics.Timing;

namespace HADS
{
    public class MechAttenuatorRev1 : MechAttenuator
    {
        public override void SetLatchValue(int latchValue, bool settleNow)
        {
            //If the latch is currently Locked then don't allow a set
            if (Locked)
                return;

            // If the attenuator is Locked, or the code is not in the map, the call returns without
            // writing or settling.
            if (m_ValueMap.ContainsValue(latchValue))
            {
                SetLatch(latchValue);

                if (this.SettlingInMilliSecs > 0)
                {
                    // The flag is true when no settling latch is assigned. Only that case combined
                    // with settleNow flushes the I/O buffers and waits in place; every other path
                    // with a positive time queues it in microseconds.
                    bool settlingLatchExists = (null == SettlingLatch);
                    if (settlingLatchExists)
                    {
                        if (settleNow)
                        {
                            FlushIoBuffers();
                            SystemTimer.Tarry(m_SettlingInMilliSecs / 1000);
                        }
                        else
                        {
                            m_HadsHardwareSettling.QueueSettlingTimeuSec((UInt32)(m_SettlingInMilliSecs * 1000.0)); //msec to us conversion
                        }
                    }
                    else
                    {
                        m_HadsHardwareSettling.QueueSettlingTimeuSec((UInt32)(m_SettlingInMilliSecs * 1000.0)); //msec to us conversion
                    }

                }
            }
            return;
        }

    }
}
