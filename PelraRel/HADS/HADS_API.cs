/*
 * Unpacks 32-bit latch words into drift records, keeps the most recent records in a fixed-size
 * first-in-first-out history, and holds a mutable set of signal-acquisition trigger settings with
 * starting values. A DriftElement is built either from a raw word or from three values already in
 * engineering units. DriftQueue stores references to these records and discards the oldest one
 * when it is full. SigAcqTriggerParms shares no state with the other two types, and its users fill
 * it field by field.
 */
using PelraRel.Physics;
using System;
using System.Collections.Generic;

namespace HADS
{
    public class DriftElement
    {        
        private double m_ExpectedOffset_MHz;
        private double m_ExpectedTempDrift_C;
        private double m_ByfaTemp_C;
        private bool m_AlreadyRetrieved;

        /// <summary>
        /// Splits the word into three fields, each counted in sixteenths: bits 30 to 19 hold a
        /// signed 12-bit temperature, bits 18 to 12 an unsigned 7-bit drift (0 to 7.9375), and bits
        /// 11 to 0 a signed 12-bit offset (-128 to 127.9375).
        /// </summary>
        public DriftElement(uint latchValue)
        {
            // The flag is set when bit 31 is clear, so any word below 0x80000000 gives
            // AlreadyRetrieved true.
            m_AlreadyRetrieved = (latchValue >> 31) == 0 ? true : false;

            Int32 data = (Int32)((latchValue & 0x7FF80000) >> 19);
            // Bit 11 is the sign of the 12-bit field, and filling bits 12 to 31 with ones turns it
            // into a negative Int32; for example, field 0xFF0 becomes -16 and then -1.0.
            if (0 != (data & 0x800))
            {
                data |= unchecked((Int32)(0xFFFFF000));
            }
            // For example, a field of 0x190 is 400, which gives 25.0.
            m_ByfaTemp_C = (double)data / 16;

            UInt32 ushortData = ((latchValue & 0x0007F000) >> 12);
            m_ExpectedTempDrift_C = (double)ushortData / 16;

            // Reuses data for the low 12 bits and sign-extends them the same way as the
            // temperature field.
            data = (Int32)(latchValue & 0x00000FFF);
            if (0 != (data & 0x800))
            {
                data |= unchecked((Int32)(0xFFFFF000));
            }
            m_ExpectedOffset_MHz = (double)data / 16;
        }
        /// <summary>
        /// Takes the values as given, with no scaling or range check, and always starts with
        /// AlreadyRetrieved false.
        /// </summary>
        public DriftElement(double ExpectedOffset_MHz, double ExpectedTempDrift_C, double ByfaTemp_C)
        {
            m_ExpectedOffset_MHz = ExpectedOffset_MHz;
            m_ExpectedTempDrift_C = ExpectedTempDrift_C;
            m_ByfaTemp_C = ByfaTemp_C;
            m_AlreadyRetrieved = false;
        }

        public double ExpectedOffset_MHz { get { return m_ExpectedOffset_MHz; } }
        public double ExpectedTempDrift_C { get { return m_ExpectedTempDrift_C; } }
        public double ByfaTemp_C { get { return m_ByfaTemp_C; } }
        public bool AlreadyRetrieved { get { return m_AlreadyRetrieved; } }

    }


    public class DriftQueue
    {
        int m_MaxQueueSize;
        DriftElement m_LastItemAdded;
        Queue<DriftElement> m_Queue;

        /// <summary>
        /// queueSize is both the initial capacity and the eviction limit. A negative value makes
        /// the Queue constructor throw, and zero makes every Enqueue try to remove from an empty
        /// queue, which throws InvalidOperationException.
        /// </summary>
        public DriftQueue(int queueSize)
        {
            m_MaxQueueSize = queueSize;
            m_Queue = new Queue<DriftElement>(m_MaxQueueSize);
            m_LastItemAdded = null;
        }

        public bool Enqueue(DriftElement newItem)
        {
            // Removing the oldest item before adding keeps Count at most m_MaxQueueSize; with a
            // limit of 3 and items A, B and C held, adding D leaves B, C and D.
            if (m_Queue.Count >= m_MaxQueueSize)
            {
                m_Queue.Dequeue();	// -- Remove one element from the top
            }

            m_Queue.Enqueue(newItem);	// -- Add the item to the bottom
            m_LastItemAdded = newItem;

            // Never reports failure, because a full queue is handled by eviction.
            return true;
        }

        /// <summary>
        /// Dequeue and Peak pass straight through to Queue&lt;T&gt;, which throws
        /// InvalidOperationException when the queue is empty.
        /// </summary>
        public DriftElement Dequeue()
        {
            return m_Queue.Dequeue(); // -- Remove one element from the top
        }

        public DriftElement Peak()
        {
            return m_Queue.Peek(); // -- Return the element at the top
        }

        public void Clear()
        {
            if (m_Queue != null)
            {
                m_Queue.Clear();
            }
        }

        /// <summary>
        /// The copy runs from oldest to newest, so element 0 is the item Dequeue would return next.
        /// </summary>
        public DriftElement[] ToArray()
        {
            return m_Queue.ToArray();
        }

        public int MaxSize()
        {
            return m_MaxQueueSize;
        }
    }

    /// <summary>
    /// Every field is public and set directly; the constructor only gives each one a starting
    /// value, such as a free-running trigger and a 1 ms frame period.
    /// </summary>
    public class SigAcqTriggerParms
    {
        public TriggerSource triggerType;
        public bool isSASweepCapture;
        public double frameTrigPeriod_sec;                      /* seconds (CW: after 1st frame)*/
        public PeriodTrigSyncSource frameTrigSyncMode;          /* NOT SET BY GUI  */
        public double trigHoldoff_sec;                          /* seconds			*/
        public double autoTrigTime_sec;                         /* seconds			*/
        public double trigLevAdc_volts;                         /* volts            */
        public double trigLevLogmag_dBm;                        /* dBm              */
        public double trigLevBurst_dB;                          /* dB over noise    */
        public double trigLevExt1_volts;                        /* volts			*/
        public double trigLevExt2_volts;                        /* volts			*/
        public double trigLevVideo_dBm;                         /* dBm				*/
        public int trigLevVideo_natraw;                         /* DAC units		*/
        public bool trigSlopeExt1;                              /* negative slope?	*/
        public bool trigSlopeExt2;                              /* negative slope?	*/
        public bool trigSlopeBurst;                             /* negative slope?	*/
        public bool trigSlopeLogmag;                            /* negative slope?	*/
        public bool trigSlopeGeneral;                           /* negative slope	*/
        public int trigDelayCompOn;
        public int trigInterpCompOn;
        public double sa_B_factor;								/* log/lin transition */
        public double totalSystemGain;
        public double adcFullScaleVolts; //full-scale reading for G25 to process mW data

        public SigAcqTriggerParms()
        {
            triggerType = TriggerSource.TRIGGER_SOURCE_FREE;
            isSASweepCapture = false;
            frameTrigPeriod_sec = 0.001;
            frameTrigSyncMode = PeriodTrigSyncSource.PERIOD_TRIG_SYNC_SOURCE_NONE;
            trigHoldoff_sec = 0.0;
            autoTrigTime_sec = 0.0;
            trigLevAdc_volts = 1.0;
            trigLevLogmag_dBm = -10.0;
            trigLevBurst_dB = -10.0;
            trigLevExt1_volts = 1.2;
            trigLevExt2_volts = 1.2;
            trigLevVideo_dBm = -10.0;
            trigLevVideo_natraw = 1000;
            trigSlopeExt1 = false;
            trigSlopeExt2 = false;
            trigSlopeBurst = false;
            trigSlopeLogmag = false;
            trigSlopeGeneral = false;
            trigDelayCompOn = 0;
            trigInterpCompOn = 0;
            sa_B_factor = 999.9;
            totalSystemGain = 11.1;
            adcFullScaleVolts = 1.0;
        }
    }
}
