/*
 * Drives a 0 to 70 dB attenuator in 10 dB steps through three one-bit latches, one each for the
 * 10, 20 and 40 dB sections. The latches are packed into a three-bit code with the 20 dB bit at 0,
 * the 10 dB bit at 1 and the 40 dB bit at 2. A write goes from CurrentValueInDB through
 * GetLatchMapping to SetAttValueInDBToHw, which reads back the old code, writes the latches,
 * queues the largest settling time among the changed sections and counts each switched section. A
 * read rebuilds the code from the latches and looks it up in the value map. Bind must run before
 * Init or any set.
 */
using System.Collections.Generic;
using System;



namespace HADS
{
    public class EconomyMechanicalAttenuatorRev1 : Gain
    {

        #region Variables
        /// <summary>
        /// Each latch holds one bit of the code; Bind attaches them, and every read and write of
        /// the attenuation goes through them.
        /// </summary>
        public Latch MechAtt10Latch;
        public Latch MechAtt20Latch;
        public Latch MechAtt40Latch;


        /// <summary>
        /// Per-section settling times in milliseconds. Left at 0 they add no settling, because a
        /// section raises the maximum only when its bit changes and its time is larger.
        /// </summary>
        protected double m_SettlingInMilliSecsFixedAtt10dB = 0.0;
        protected double m_SettlingInMilliSecsFixedAtt20dB = 0.0;
        protected double m_SettlingInMilliSecsFixedAtt40dB = 0.0;

        /// <summary>
        /// Fetched in Bind. Any set that changes a bit calls its counters, so Bind must run first.
        /// </summary>
        private HardwareStatistics m_hardwareStatistics = null;

        // Latch setting 0 gives 70 dB of attenuation
        // Latch setting 7 gives 0 dB of attenuation
        private const UInt32 m_maxLatchSetting = 0;
        /// <summary>
        /// GetLatchMapping returns these directly for requests at or beyond MaxValueInDB and
        /// MinValueInDB, without a map lookup.
        /// </summary>
        private const UInt32 m_minLatchSetting = 7;

        /// <summary>
        /// Gives the mask and position of each section within the code; the methods below use the
        /// same values as the literals 0x01, 0x02, 0x04 and the shifts 1 and 2.
        /// </summary>
        private enum AttenLatchBitsValue { EnableMatt10Bits = 0x02, EnableMatt20Bits = 0x01, EnableMatt40Bits = 0x04, EnableMattAllBits = 0x07, Matt10Shift = 1, Matt20Shift = 0, Matt40Shift = 2 };

        /// <summary>
        /// Marks an unmapped request; SetAttValueInDBToHw returns false when it sees this value.
        /// </summary>
        private const UInt32 InvalidLatchValue = 0x0f;
        #endregion

        /// <summary>
        /// Stays true until the end of Init, so the toggle sequence in SetAttValueInDBToHw can run
        /// only on sets made up to and including the one Init makes.
        /// </summary>
        private Boolean initMattFlag = true;
        
        #region Constructor
        public EconomyMechanicalAttenuatorRev1()
        {

            m_sync = true;

            // In this map a set bit removes that section from 70 dB. For example, 60 dB is code 2
            // (only the 10 dB bit), and 10 dB is code 5 (the 20 and 40 dB bits), which leaves 70 -
            // 60 = 10.
            InitValueMap(70.0d, 0, true);
            InitValueMap(60.0d, 2, true);
            InitValueMap(50.0d, 1, true);
            InitValueMap(40.0d, 3, true);
            InitValueMap(30.0d, 4, true);
            InitValueMap(20.0d, 6, true);
            InitValueMap(10.0d, 5, true);
            InitValueMap(0.0d, 7, true);

            MaxValueInDB = 70.0d;
            MinValueInDB = 0.0d;
            StepValueInDB = 10.0d;
            m_hardwareStatistics = null;

            m_sync = false;
        }
        #endregion

        #region Property
        public override double CurrentValueInDB
        {
            get
            {
                double currValInDB = 0;
                UInt32 matt10Val = 0;
                MechAtt10Latch.Get(ref matt10Val);

                UInt32 matt20Val = 0;
                MechAtt20Latch.Get(ref matt20Val);

                UInt32 matt40Val = 0;
                MechAtt40Latch.Get(ref matt40Val);

                // Rebuilds the code in the write layout. For example, 10 dB latch 1, 20 dB latch 1
                // and 40 dB latch 0 give 3, which the map reads as 40 dB. If no entry matches, the
                // result stays 0.
                UInt32 latch_value = matt10Val << 1 | matt20Val | matt40Val << 2;

                foreach (KeyValuePair<double, int> item in m_ValueMap)
                {
                    if (item.Value == latch_value)
                    {
                        currValInDB = item.Key;
                        break;
                    }
                }

                return currValInDB;
            }
            set
            {
                // The bool result is dropped, so a set that is locked or unmapped changes nothing
                // and gives the caller no signal.
                SetAttValueInDBToHw(value);
            }
        }

        /// <summary>
        ///Setting attenuators with more than one attenuator changing states have
        ///a maximum settling time associated with the settling times of each
        ///individual attenuator bit. This maximum settling time needs to be queued
        ///to hadsHardwareSettling.
        /// </summary>
        public virtual double SettlingInMilliSecsFixedAtt10dB
        {
            get
            {
                return m_SettlingInMilliSecsFixedAtt10dB;
            }
            set
            {
                m_SettlingInMilliSecsFixedAtt10dB = value;
            }
        }
        public virtual double SettlingInMilliSecsFixedAtt20dB
        {
            get
            {
                return m_SettlingInMilliSecsFixedAtt20dB;
            }
            set
            {
                m_SettlingInMilliSecsFixedAtt20dB = value;
            }
        }
        public virtual double SettlingInMilliSecsFixedAtt40dB
        {
            get
            {
                return m_SettlingInMilliSecsFixedAtt40dB;
            }
            set
            {
                m_SettlingInMilliSecsFixedAtt40dB = value;
            }
        }
        #endregion

        #region Method
        public override void Bind(HardwareManager hwMgr)
        {
            MechAtt10Latch.Bind(hwMgr);
            MechAtt20Latch.Bind(hwMgr);
            MechAtt40Latch.Bind(hwMgr);
            // The statistics object is looked up by name and cast with as, so the field is null if
            // the entry is of another type.
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;
        }
        public override void Init()
        {
            m_sync = true;
            // Requests 10 dB (code 5) through the setter while initMattFlag is still true, so if
            // the latches read back code 0 they are toggled before the write.
            CurrentValueInDB = 10;
            initMattFlag = false;
            m_sync = false;
        }
        public override int GetLatchMapping(double arg)
        {
            int ret = (int)InvalidLatchValue;

            // Requests at or above the maximum give code 0, and requests at or below the minimum
            // give code 7.
            if (arg >= m_MaxValueInDB)
            {
                ret = (int)m_maxLatchSetting;
            }
            else if (arg <= m_MinValueInDB)
            {
                ret = (int)m_minLatchSetting;
            }
            else
            {
                // Between the limits the request rounds down to a multiple of the step. For
                // example, 35 dB gives floor(3.5) = 3, key 30 and code 4, while 69.9 dB gives key
                // 60 and code 2.
                int s = (int)Math.Floor(arg / m_StepValueInDB);
                ret = m_ValueMap[(m_StepValueInDB * s)];
            }
            return ret;
        }

        protected bool SetAttValueInDBToHw(double arg)
        {

            bool ret = false;
            //If any of the latches are currently locked then don't allow a set
            if (MechAtt10Latch.Lock || MechAtt20Latch.Lock || MechAtt40Latch.Lock)
            {
                // Returns false without touching hardware; a lock on any one section blocks the
                // change for all three.
                return ret;
            }

            UInt32 newLatchSetting = (UInt32)GetLatchMapping(arg);

            if (newLatchSetting == InvalidLatchValue)
            {
                return ret;
            }

            // before setting a new value, get the old value
            UInt32 value = 0;
            // The old code is rebuilt in the same layout as the getter, so it can be compared bit
            // by bit with the new one.
            UInt32 oldLatchSetting = 0;
            MechAtt10Latch.Get(ref value);
            oldLatchSetting = value << 1;


            UInt32 v3Value = 0;
            MechAtt20Latch.Get(ref v3Value);
            oldLatchSetting = oldLatchSetting | v3Value;

            UInt32 f3Value = 0;
            MechAtt40Latch.Get(ref f3Value);
            oldLatchSetting = oldLatchSetting | (f3Value << 2);

            if ((oldLatchSetting == 0) && (initMattFlag))
            {
                // Toggle latches if the default latch setting is 0x0. Without toggling the latches once, programming
                // the same latch value as the default latch will not change the attenuation.
                UInt32 latchValue = 1;
                // Each latch is driven to 1 and then to 0, ending back at code 0. The write below
                // is therefore skipped only when the request is itself 70 dB.
                MechAtt20Latch.Set(latchValue, false);
                latchValue = 0;
                MechAtt20Latch.Set(latchValue, false);
                latchValue = 1;
                MechAtt10Latch.Set(latchValue, false);
                latchValue = 0;
                MechAtt10Latch.Set(latchValue, false);
                latchValue = 1;
                MechAtt40Latch.Set(latchValue, false);
                latchValue = 0;
                MechAtt40Latch.Set(latchValue, false);

            }


            // When the code is unchanged, nothing is written, queued or counted, but the call
            // still returns true.
            if (newLatchSetting != oldLatchSetting)
            {
                // Computed from the old and new codes before any latch changes.
                Double maxSettlingTimeFixedAtts = GetSettlingTime(oldLatchSetting, newLatchSetting);

                // Each latch receives the code shifted down by its section's bit position: 0 for
                // the 20 dB latch, 1 for the 10 dB latch and 2 for the 40 dB latch.
                UInt32 latch3Value = newLatchSetting & 0x07;
                MechAtt20Latch.Set(latch3Value, false);

                latch3Value = ((newLatchSetting & 0x07) >> 1);
                MechAtt10Latch.Set(latch3Value, false);

                UInt32 f3Latch3Value = ((newLatchSetting & 0x07) >> 2);
                MechAtt40Latch.Set(f3Latch3Value, false);

                // Milliseconds are multiplied by 1000 to give microseconds for the queue. For
                // example, going from 40 dB (code 3) to 30 dB (code 4) flips all three bits, so
                // the largest of the three times is queued.
                if (maxSettlingTimeFixedAtts > 0)
                {
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec((UInt32)(maxSettlingTimeFixedAtts * 1000.0));
                }
                // Each section whose bit changed is counted once. Going from 70 dB (code 0) to 60
                // dB (code 2) increments only the 10 dB counter.
                if (CheckAttenCards(oldLatchSetting, newLatchSetting, 0x02))
                {
                    (m_hardwareStatistics).Increment10dBAtten();
                }
                if (CheckAttenCards(oldLatchSetting, newLatchSetting, 0x01))
                {
                    (m_hardwareStatistics).Increment20dBAtten();
                }
                if (CheckAttenCards(oldLatchSetting, newLatchSetting, 0x04))
                {
                    (m_hardwareStatistics).Increment40dBAtten();
                }   
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// Folds the three sections through CompareSettlingTime starting from 0. The result is the
        /// largest time among the changed sections, or 0 if none changed.
        /// </summary>
        protected double GetSettlingTime(UInt32 oldLatchSetting, UInt32 newLatchSetting)
        {
            Double maxSettlingTime = 0;

            // This method will pass three different attenuation bits, the change
            // in state of each will produce a settling time if there is a change in state. 
            // The maximum value of the three settling times will be passed back 
            // in maxSettlingTime

            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting,
                                                  0x02, maxSettlingTime, m_SettlingInMilliSecsFixedAtt10dB);

            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting,
                                                  0x01, maxSettlingTime, m_SettlingInMilliSecsFixedAtt20dB);


            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting,
                                                  0x04, maxSettlingTime, m_SettlingInMilliSecsFixedAtt40dB);
            return maxSettlingTime;
        }



        protected double CompareSettlingTime(UInt32 oldLatchSetting, UInt32 newLatchSetting,
                                             UInt32 enableLatchBits, double maxSettlingTime, double currAttBitSettlingTime)
        {
            // Only a changed bit can raise the running maximum; an unchanged section adds nothing
            // even if its time is larger.
            if ((oldLatchSetting & enableLatchBits) != (newLatchSetting & enableLatchBits))
            {
                if (maxSettlingTime < currAttBitSettlingTime)
                {
                    maxSettlingTime = currAttBitSettlingTime;
                }
            }
            return maxSettlingTime;
        }

        protected bool CheckAttenCards(UInt32 oldLatchSetting, UInt32 newLatchSetting,
                                       UInt32 enableLatchBits)
        {
            // Uses the same bit test as CompareSettlingTime and reports whether this section
            // switched.
            if ((oldLatchSetting & enableLatchBits) != (newLatchSetting & enableLatchBits))
            {
                return true;
            }
            return false;
        }
        #endregion

    }

    
}
