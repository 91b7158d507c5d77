/*
 * Abstract base for gains and attenuators. It maps dB values to latch codes through m_ValueMap and
 * holds software and hardware limits, a reference value, a step and optional settling. The usual
 * order is that a subclass fills the map with InitValueMap and then sets MinValueInDB and
 * MaxValueInDB, whose setters cache the latch codes for the limits. SetCurrentValueInDB clamps the
 * value, maps it, writes only when the code changes and then settles. GetCurrentValueInDB reads
 * the latch, masks it and maps it back to dB. Subclasses override GetLatchValue, SetLatch and
 * MaskOutDontCareBits for other register layouts.
 */
namespace HADS
{
    using System;
    using System.Collections.Generic;
    using PelraRel.Physics;
    using PelraRel.Physics.Timing;

    public abstract class Gain : LogicalMeasHW
    {
        /// <summary>
        /// Optional latch. When it is bound, the settling time is written into it as a count of
        /// periods, and a value change only flushes I/O instead of waiting or queuing.
        /// </summary>
        public Latch SettlingLatch;
        /// <summary>
        /// Must be present, because BindBaseLatches and the default get and set use it without a
        /// null check.
        /// </summary>
        public Latch ValueLatch;

        //Dictionary for attenuator value (the one that appears on eeprom) vs attenuation value in db.
        protected SerializableDictionary<double, int> m_ValueMap;
        protected double m_MinValueInDB;
        protected double m_MaxValueInDB;

        //HW capabilties of an atten min/max attenuation.
        protected double m_HwMinValueInDB;
        protected double m_HwMaxValueInDB;
        protected double m_RefValueInDB;
       
        protected double m_StepValueInDB;
        protected int m_NumberOfAttenuatorSteps;

        /// <summary>
        /// Latch codes for the two limits. The limit setters fill them, and a limit that is not a
        /// map key leaves 0.
        /// </summary>
        protected int m_MinLatchSetting;
        protected int m_MaxLatchSetting;

        protected double m_SettlingInMilliSecs;
        /// <summary>
        /// Length of one SettlingLatch count, used to turn milliseconds into counts.
        /// </summary>
        protected double m_SettlingPeriodDurationInSecs;

        public Gain()
            : base()
        {
            m_ValueMap = new SerializableDictionary<double, int>();
            // Extreme sentinels, so the first real limit always differs and is stored. Until then
            // clamping never triggers.
            m_MinValueInDB = Double.MinValue;
            m_MaxValueInDB = Double.MaxValue;
            m_HwMinValueInDB = Double.MinValue;
            m_HwMaxValueInDB = Double.MaxValue;
            m_RefValueInDB = Double.MinValue;
            
            m_StepValueInDB = 0;
            m_NumberOfAttenuatorSteps = 0;

            m_SettlingPeriodDurationInSecs = 1.6e-6;
        }

        public virtual double CurrentValueInDB
        {
            get
            {
                return GetCurrentValueInDB();
            }
            set
            {
                // Through this property a value change never waits: settling is queued or handed
                // to the settling latch.
                SetCurrentValueInDB(value, false);

            }


        }

        public virtual double MinValueInDB
        {
            get
            {
                return m_MinValueInDB;
            }
            set
            {
                // An unchanged value is skipped unless Sync is set. After the map changes,
                // reassigning the same limit refreshes its cached code only under Sync.
                if (value != m_MinValueInDB || Sync)
                {
                    m_MinValueInDB = value;
                    // The lookup needs an exact double match, so 10.0 finds key 10 but 10.0000001
                    // does not and leaves the code at 0.
                    m_ValueMap.TryGetValue(value, out m_MinLatchSetting);
                }
            }
        }

        public virtual double MaxValueInDB
        {
            get
            {
                return m_MaxValueInDB;
            }
            set
            {
                if (value != m_MaxValueInDB || Sync)
                {
                    m_MaxValueInDB = value;
                    m_ValueMap.TryGetValue(value, out m_MaxLatchSetting);
                }
            }
        }

        public virtual double HwMinValueInDB
        {
            get
            {
                return m_HwMinValueInDB;
            }
            set
            {
                if (value != m_HwMinValueInDB || Sync)
                {
                    m_HwMinValueInDB = value;
                }
            }
        }

        public virtual double HwMaxValueInDB
        {
            get
            {
                return m_HwMaxValueInDB;
            }
            set
            {
                if (value != m_HwMaxValueInDB || Sync)
                {
                    m_HwMaxValueInDB = value;
                }
            }
        }

        public virtual double RefValueInDB
        {
            get
            {
                return m_RefValueInDB;
            }
            set
            {
                if (value != m_RefValueInDB || Sync)
                {
                    m_RefValueInDB = value;
                }
            }
        }

        public virtual double StepValueInDB
        {
            get
            {
                return m_StepValueInDB;
            }
            set
            {
                if (value != m_StepValueInDB || Sync)
                {
                    m_StepValueInDB = value;
                }
            }
        }

        public virtual int NumberOfAttenuatorSteps
        {
            get
            {
                // Computed from the current limits, not from m_NumberOfAttenuatorSteps. With min
                // 0, max 31.5 and step 0.5 this gives 63 + 1 = 64.
                int attenuatorSteps = (int)((m_MaxValueInDB - m_MinValueInDB) / m_StepValueInDB)+1;
                return (attenuatorSteps);
            }
        }
        public virtual double SettlingInMilliSecs
        {
            get
            {
                return m_SettlingInMilliSecs;
            }
            set
            {
                // The field is stored even when no settling latch is bound. A bound latch also
                // gets the converted count.
                m_SettlingInMilliSecs = value;
                if (SettlingLatch != null && SettlingLatch.Bound)
                {
                    // For example, 3 ms is 0.003 s / 1.6e-6 s = 1875 periods. Any fraction is
                    // truncated by the ulong cast.
                    ulong settlingValue = (ulong)((value / 1000.0) / m_SettlingPeriodDurationInSecs); 
                    SettlingLatch.Set(settlingValue,false);
                }
            }
        }

        public virtual Boolean Locked
        {
            // Reads false when ValueLatch is missing or unbound, and the setter is then ignored.
            get
            {
                Boolean lA = false;

                if (ValueLatch != null && ValueLatch.Bound)
                {
                    lA = ValueLatch.Lock;
                }

                return lA;
            }
            set
            {
                if (ValueLatch != null && ValueLatch.Bound)
                {
                    ValueLatch.Lock = value;
                }
            }
        }


        public Double SettlingPeriodDurationInSecs
        {
            get
            {
                return m_SettlingPeriodDurationInSecs;
            }
            set
            {
                m_SettlingPeriodDurationInSecs = value;
            }
        }

        /// <summary>
        /// Replacing the map does not refresh the cached limit codes. Set the limits again
        /// afterwards, under Sync if they are unchanged.
        /// </summary>
        public SerializableDictionary<double, int> ValueMap
        {
            get 
            {
                return m_ValueMap;
            }
            set
            {
                m_ValueMap = value;
            }
        }
       
        public override void Bind(HardwareManager hardwareManager)
        {
           BindBaseLatches(hardwareManager);
        }

        /// <summary>
        /// A code that matches no map entry comes back as 0 dB.
        /// </summary>
        public virtual double GetCurrentValueInDB()
        {
            double retValueInDB = 0.0;
            int currentLatchValue = 0;

            currentLatchValue = GetLatchValue();
            currentLatchValue = MaskOutDontCareBits(currentLatchValue);
            retValueInDB = GetValueMapping(currentLatchValue);

            return (retValueInDB);
        }

        public virtual void SetCurrentValueInDB(double valueInDB, bool settleNow = false)
        {
            // A locked gain silently ignores the request.
            if (Locked)
            {
                return;
            }

            // The value is clamped to the software limits. Hitting a limit exactly also selects
            // its cached code in GetLatchMapping.
            if (valueInDB >= m_MaxValueInDB)
            {
                valueInDB = m_MaxValueInDB;
            }
            else if (valueInDB <= m_MinValueInDB)
            {
                valueInDB = m_MinValueInDB;
            }

            int oldLatchValue = GetLatchValue();
            int newLatchValue = GetLatchMapping(valueInDB);

            // An equal code means no write and no settling.
            if (oldLatchValue != newLatchValue)
            {
                SetLatch(newLatchValue);

                if (SettlingInMilliSecs > 0.0)
                {
                    if (SettlingLatch == null)
                    {
                        // settleNow blocks the caller for milliseconds/1000 seconds after
                        // flushing. Otherwise the time is queued in microseconds, so 2 ms is
                        // queued as 2000.
                        if (settleNow)
                        {
                            FlushIoBuffers();
                            SystemTimer.Tarry(m_SettlingInMilliSecs / 1000.0);
                        }
                        else
                        {
                            m_HadsHardwareSettling.QueueSettlingTimeuSec((UInt32)(m_SettlingInMilliSecs * 1000.0));
                            
                        }

                    }
                    else
                    {
                        // when there is a settling latch, FlushIoBuffers inconditionally.
                        FlushIoBuffers();
                    }
                }
            }
        }

        public virtual int GetLatchValue()
        {

            int currentLatchValue = 0;
            ValueLatch.Get(ref currentLatchValue);
            return (currentLatchValue);
        }

        public virtual void SetLatchValue(int latchValue)
        {
            SetLatchValue(latchValue, false);
        }

        /// <summary>
        /// Takes a raw latch code with no clamping and no check against the current code, so
        /// repeating a write still settles.
        /// </summary>
        public virtual void SetLatchValue(int latchValue, bool settleNow)
        {
            if (Locked)
            {
                return;
            }

            // Only codes that appear as map values are written. Any other code is ignored without
            // an error.
            if( m_ValueMap.ContainsValue( latchValue ) )
            {
                SetLatch(latchValue);

                if (SettlingInMilliSecs > 0.0)
                {
                    if (SettlingLatch == null)
                    {
                        if (settleNow)
                        {
                            FlushIoBuffers();
                            SystemTimer.Tarry(m_SettlingInMilliSecs / 1000.0);
                        }
                        else
                        {
                            m_HadsHardwareSettling.QueueSettlingTimeuSec((UInt32)(m_SettlingInMilliSecs * 1000.0));

                        }

                    }
                    else
                    {
                        // when there is a settling latch, FlushIoBuffers inconditionally.
                        FlushIoBuffers();
                    }
                }
            }
        }

        /// <summary>
        /// At or beyond a limit, the cached limit code is used. Between the limits an exact key is
        /// required: with a 2 dB grid, a request for 3 dB gives code 0.
        /// </summary>
        public virtual int GetLatchMapping(double valueInDB)
        {
            int latchValue = 0;

            
            // verify max and min values
            if (valueInDB >= m_MaxValueInDB)
            {
                latchValue = m_MaxLatchSetting;
            }
            else if (valueInDB <= m_MinValueInDB)
            {
                latchValue = m_MinLatchSetting;
            }
            else
            {
                m_ValueMap.TryGetValue(valueInDB, out latchValue);
            }

            return (latchValue);
        }

        public virtual double GetValueMapping(int latchValue)
        {
            double valueInDB = 0;
            // find value in db by searching for first occurence of 
            // latchValue in value map list

            //keeps us within range.
            if (latchValue > Math.Max(m_MinLatchSetting, m_MaxLatchSetting))
            {
                latchValue = Math.Max(m_MinLatchSetting, m_MaxLatchSetting);
            }
            else if (latchValue < Math.Min(m_MinLatchSetting, m_MaxLatchSetting))
            {
                latchValue = Math.Min(m_MinLatchSetting, m_MaxLatchSetting);
            }

            // The search returns the first entry in enumeration order whose value matches.
            // Duplicate codes resolve to that entry, and no match leaves 0 dB.
            foreach (KeyValuePair<double, int> item in m_ValueMap)
            {
                if (item.Value == latchValue)
                {
                    valueInDB = item.Key;
                    break;
                }
            }

            return (valueInDB);
        }

        /// <summary>
        /// Identity here. Subclasses override it to drop bits that do not encode the gain before
        /// the reverse lookup.
        /// </summary>
        protected virtual int MaskOutDontCareBits(int latchValue)
        {
            return (latchValue);
        }

        /// <summary>
        /// Always returns 0 in this class.
        /// </summary>
        public virtual double GetAttenuatorSettingFromIndex(int index)
        {
            double retAttenuatorSetting = 0;

            return (retAttenuatorSetting);
        }

        /// <summary>
        /// The default writes the int to ValueLatch with no settling. Callers above handle the
        /// settling.
        /// </summary>
        protected virtual void SetLatch(int latchValue)
        {
            ValueLatch.Set(latchValue, false);
        }

        protected void BindBaseLatches(HardwareManager hardwareManager)
        {

            ValueLatch.Bind(hardwareManager);

            // The settling latch is optional, so it is bound only when configured.
            if (SettlingLatch != null)
            {
                SettlingLatch.Bind(hardwareManager);
            }

        }

        /// <summary>
        /// This method allows to initalize or change the value pair at ValueMap.
        /// </summary>
        /// <param name="valueInDB">Amount or stage of gain. Value displayed to the user..</param>
        /// <param name="latchValue">Amount or stage of attenuation. Range limited by resolution or attenuator.</param>
        /// <param name="forceUpdate">Replace, or don't replace if already present. Used definition defaults.</param>
        protected void InitValueMap(double valueInDB, int latchValue, bool forceUpdate = true)
        {
            // forceUpdate replaces an existing entry. Without it, the first definition for that dB
            // value stays.
            if (forceUpdate)
            {
                m_ValueMap[valueInDB] = latchValue;
            }
            else
            {
                if (!m_ValueMap.ContainsKey(valueInDB))
                {
                    m_ValueMap[valueInDB] = latchValue;
                }
            }
        }

    }
}
