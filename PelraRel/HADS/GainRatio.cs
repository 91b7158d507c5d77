using System;
using System.Collections.Generic;
using PelraRel.SA.BackusDsp;

namespace HADS
{
    /// <summary>
    /// Class GainRatio.
    /// </summary>
    /// <seealso cref="HADS.LogicalMeasHW" />
    public class GainRatio : LogicalMeasHW
    {
        /// <summary>
        /// The settling latch
        /// </summary>
        public Latch SettlingLatch;

        /// <summary>
        /// The value latch
        /// </summary>
        public Latch ValueLatch;

        /// <summary>
        /// The m_ value map
        /// </summary>
        private Dictionary<double, int> m_ValueMap;

        /// <summary>
        /// The m_ current value
        /// </summary>
        private double m_CurrentValue;
        /// <summary>
        /// The m_ minimum value
        /// </summary>
        private double m_MinValue;
        /// <summary>
        /// The m_ maximum value
        /// </summary>
        private double m_MaxValue;
        /// <summary>
        /// The m_ multiplier
        /// </summary>
        private double m_Multiplier;

        /// <summary>
        /// The m_ current latch setting
        /// </summary>
        private int m_CurrentLatchSetting;
        /// <summary>
        /// The m_ minimum latch setting
        /// </summary>
        private int m_MinLatchSetting;
        /// <summary>
        /// The m_ maximum latch setting
        /// </summary>
        private int m_MaxLatchSetting;

        /// <summary>
        /// The m_ settling in milli secs
        /// </summary>
        private double m_SettlingInMilliSecs;
        /// <summary>
        /// The m_ settling period duration in secs
        /// </summary>
        private double m_SettlingPeriodDurationInSecs;

        /// <summary>
        /// Initializes a new instance of the <see cref="GainRatio"/> class.
        /// </summary>
        public GainRatio()
            : base()
        {
            // Keys are exact doubles, so lookups only hit values entered bit-for-bit.
            m_ValueMap = new Dictionary<double, int>();
            // These start wide so clamping does nothing until a subclass sets its range.
            m_MinValue = double.MinValue;
            m_MaxValue = double.MaxValue;
            m_Multiplier = 1;
            // One settling-latch count is 1.6 µs. Example: 30 ms / 1.6 µs gives 18750 counts.
            m_SettlingPeriodDurationInSecs = 0.0000016;
        }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        /// <value>The current value.</value>
        public virtual double CurrentValue
        {
            get
            {
                return GetCurrentValue();
            }

            set
            {
                SetCurrentValue(value, false);
            }
        }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>The minimum value.</value>
        public virtual double MinValue
        {
            get
            {
                return m_MinValue;
            }

            set
            {
                // Min and max should be set after InitValueMap; an unmapped bound leaves its latch
                // setting at 0.
                if (value != m_MinValue || Sync == true)
                {
                    m_MinValue = value;
                    m_ValueMap.TryGetValue(value, out m_MinLatchSetting);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public virtual double MaxValue
        {
            get
            {
                return m_MaxValue;
            }

            set
            {
                if (value != m_MaxValue || Sync == true)
                {
                    m_MaxValue = value;
                    m_ValueMap.TryGetValue(value, out m_MaxLatchSetting);
                }
            }
        }

        /// <summary>
        /// Gets or sets the multiplier.
        /// </summary>
        /// <value>The multiplier.</value>
        public double Multiplier
        {
            get
            {
                return m_Multiplier;
            }

            set
            {
                m_Multiplier = value;
            }
        }

        /// <summary>
        /// Gets or sets the settling in milli secs.
        /// </summary>
        /// <value>The settling in milli secs.</value>
        public virtual double SettlingInMilliSecs
        {
            get
            {
                return m_SettlingInMilliSecs;
            }

            set
            {
                m_SettlingInMilliSecs = value;
                if (SettlingLatch != null && SettlingLatch.Bound)
                {
                    // The cast truncates toward zero; a negative time gives an undefined ulong.
                    ulong latchValue = (ulong)((value / 1000) / m_SettlingPeriodDurationInSecs); // settling latch needs a time in seconds (value is in ms).
                    SettlingLatch.Set(latchValue, false);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="GainRatio"/> is locked.
        /// </summary>
        /// <value><c>true</c> if locked; otherwise, <c>false</c>.</value>
        public virtual bool Locked
        {
            get
            {
                // default
                bool isLocked = false;

                // An unbound or missing latch always reports unlocked and ignores writes to Lock.
                if (this.ValueLatch != null && this.ValueLatch.Bound)
                {
                    isLocked = this.ValueLatch.Lock;
                }

                return isLocked;
            }

            set
            {
                if (this.ValueLatch != null && this.ValueLatch.Bound)
                {
                    this.ValueLatch.Lock = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the settling period duration in secs.
        /// </summary>
        /// <value>The settling period duration in secs.</value>
        public double SettlingPeriodDurationInSecs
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
        /// Binds to HardwareManager.
        /// </summary>
        /// <param name="hardwareManager">hardwareManager.</param>
        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);
        }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        /// <returns>System.Double.</returns>
        public virtual double GetCurrentValue()
        {
            // This first value is replaced; the result comes from the latch, read back when
            // ReadLatchValue is set.
            double value = m_CurrentValue;
            int latchValue = 0;

            // fetch the value from the latch
            latchValue = GetLatchValue();

            // get the corresponding value
            value = GetValueMapping(latchValue);

            return value;
        }

        /// <summary>
        /// Sets the current value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="settleNow">if set to <c>true</c> [settle now].</param>
        public virtual void SetCurrentValue(double value, bool settleNow)
        {
            // A locked latch drops the request silently, and the cache stays as it was.
            if (Locked)
               return;

            if (value >= m_MaxValue)
            {
                value = m_MaxValue;
            }
            else if (value <= m_MinValue)
            {
                value = m_MinValue;
            }

            // Sync lets an unchanged value be rewritten, which the Init methods rely on.
            if (m_CurrentValue != value || Sync == true)
            {
                // find the actual latch value for this value
                m_CurrentLatchSetting = GetLatchMapping(value);
                // A value between map entries keeps the previous latch word, but m_CurrentValue
                // still becomes the requested value.
                SetLatch(m_CurrentLatchSetting);

                m_CurrentValue = value; // no need to update the value, but I am doing it anyway for now

                // With a settling latch the hardware times the settling itself; only the IO flush
                // happens here.
                if (SettlingInMilliSecs > 0)
                {
                    if (SettlingLatch == null)
                    {
                        // settleNow flushes and then blocks for the full settling time; otherwise
                        // the time is queued in µs (ms × 1000) for the settling handler.
                        if (settleNow)
                        {
                            this.FlushIoBuffers();
                            PelraRel.Physics.Timing.SystemTimer.Tarry(m_SettlingInMilliSecs / 1000.0);
                        }
                        else
                        {
                            this.m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)(m_SettlingInMilliSecs * 1000));
                        }
                    }
                    else
                    {
                        this.FlushIoBuffers();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the latch value.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public virtual int GetLatchValue()
        {
            // ValueLatch must be bound when ReadLatchValue is set.
            if (ReadLatchValue)
            {
                int latchValue = 0;
                ValueLatch.Get(ref latchValue);

                m_CurrentLatchSetting = latchValue;
            }

            return m_CurrentLatchSetting;
        }

        /// <summary>
        /// Sets the latch value.
        /// </summary>
        /// <param name="latchValue">latchValue.</param>
        public virtual void SetLatchValue(int latchValue)
        {
            SetLatchValue(latchValue, false);
        }

        /// <summary>
        /// Sets the latch value.
        /// </summary>
        /// <param name="latchValue">latchValue.</param>
        /// <param name="settleNow">if set to <c>true</c> [settle now].</param>
        public virtual void SetLatchValue(int latchValue, bool settleNow)
        {
            if (Locked)
               return;

            // Latch words missing from the map are ignored without error.
            if (m_ValueMap.ContainsValue(latchValue))
            {
                if (m_CurrentLatchSetting != latchValue)
                {
                    SetLatch(latchValue);

                    if (SettlingInMilliSecs > 0)
                    {
                        if (SettlingLatch == null)
                        {
                            if (settleNow)
                            {
                                this.FlushIoBuffers();
                                PelraRel.Physics.Timing.SystemTimer.Tarry(m_SettlingInMilliSecs / 1000.0);
                            }
                            else
                            {
                                this.m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)(m_SettlingInMilliSecs * 1000));
                            }
                        }
                        else
                        {
                            this.FlushIoBuffers();
                        }                                
                    }

                    // The cache is updated after settling, and the value comes from a reverse
                    // lookup.
                    m_CurrentLatchSetting = latchValue;
                    m_CurrentValue = GetValueMapping(m_CurrentLatchSetting);
                }
            }
        }

        /// <summary>
        /// Gets the latch mapping.
        /// </summary>
        /// <param name="value">value.</param>
        /// <returns>System.Int32.</returns>
        public virtual int GetLatchMapping(double value)
        {
            // Values out of range snap to the bound's latch; values between entries keep the
            // current latch.
            int latchValue = m_CurrentLatchSetting;
            if (value >= m_MaxValue)
            {
                latchValue = m_MaxLatchSetting;
            }
            else if (value <= m_MinValue)
            {
                latchValue = m_MinLatchSetting;
            }
            else if (m_ValueMap.ContainsKey(value))
            {
                latchValue = m_ValueMap[value];
            }

            return latchValue;
        }

        /// <summary>
        /// Gets the value mapping.
        /// </summary>
        /// <param name="latchValue">latchValue.</param>
        /// <returns>System.Double.</returns>
        public virtual double GetValueMapping(int latchValue)
        {
            double value = m_CurrentValue;
            // This assumes latch words grow with value; in the non-monotonic attenuator maps, a
            // word at or beyond the bound setting returns the bound value.
            if (latchValue >= m_MaxLatchSetting)
            {
                value = m_MaxValue;
            }
            else if (latchValue <= m_MinLatchSetting)
            {
                value = m_MinValue;
            }
            else
            {
                // A linear search returns the first key found with this latch word; which key wins
                // among duplicates follows dictionary order.
                foreach (KeyValuePair<double, int> kvp in m_ValueMap)
                {
                    if (kvp.Value == latchValue)
                    {
                        value = kvp.Key;
                        break;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Sets the latch.
        /// </summary>
        /// <param name="latchValue">latchValue.</param>
        protected virtual void SetLatch(int latchValue)
        {
            ValueLatch.Set(latchValue, false);
        }

        /// <summary>
        /// Binds the base latches.
        /// </summary>
        /// <param name="hardwareManager">hardwareManager.</param>
        protected void BindBaseLatches(HardwareManager hardwareManager)
        {
            // ValueLatch must be assigned before Bind, or this throws; the settling latch is
            // optional.
            ValueLatch.Bind(hardwareManager);
            if (SettlingLatch != null)
            {
                SettlingLatch.Bind(hardwareManager);
            }
        }

        /// <summary>
        /// Initializes the value map.
        /// </summary>
        /// <param name="value">value.</param>
        /// <param name="latchValue">latchValue.</param>
        protected void InitValueMap(double value, int latchValue)
        {
            // A duplicate key replaces the earlier latch word.
            m_ValueMap[value] = latchValue;
        }
    }
}
