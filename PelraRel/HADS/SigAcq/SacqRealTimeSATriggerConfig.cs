namespace HADS.SigAcq
{
    using PelraRel.Physics;
    using System.ComponentModel;

    /// <summary>
    /// Derived version of SacqTriggerConfig that specializes on mask trigger
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SacqRealTimeSATriggerConfig : SacqTriggerConfig
    {
        /// <summary>
        /// how many updates should happen per trigger (default to approp)
        /// </summary>
        private uint m_UpdatesPerTrigger;

        /// <summary>
        /// user specified updates per trigger
        /// </summary>
        private uint m_UserUpdatesPerTrigger;

        /// <summary>
        /// For DSA specifc triggering
        /// </summary>
        private int m_TriggerDelaySlices;

        /// <summary>
        /// To handle pre-trigger synchronization for DSA work
        /// </summary>
        private uint m_PreTriggerSlicesOffset;

        /// <summary>
        /// For P vs T trigger overlay - allows us to skip the beginning of the generated data block that won't have valid
        /// traces present nicely. DSA only.
        /// </summary>
        private bool m_AlignPvTSpectrogramTrigger;

        /// <summary>
        /// Copy helper routine that copies baseclass params and then derived params
        /// </summary>
        /// <param name="source"></param>
        public override void copyFrom(SacqTriggerConfig source)
        {
            // The base trigger settings are copied first. The real-time fields follow only when
            // the source is also a real-time trigger config; otherwise this instance keeps its
            // current values.
            base.copyFrom(source);
            SacqRealTimeSATriggerConfig source2 = source as SacqRealTimeSATriggerConfig;
            if (null != source2)
            {
                this.m_UpdatesPerTrigger = source2.UpdatesPerTrigger;
                // The user value and the effective value are copied separately, so the user's
                // request survives even after the effective value has been adjusted for one
                // acquisition.
                this.m_UserUpdatesPerTrigger = source2.UserUpdatesPerTrigger;
                this.m_TriggerDelaySlices = source2.TriggerDelaySlices;
                this.m_PreTriggerSlicesOffset = source2.PreTriggerSlicesOffset;
                this.m_AlignPvTSpectrogramTrigger = source2.m_AlignPvTSpectrogramTrigger;
            }
        }

        /// <summary>
        /// monitor user setting of update rate, so we can reset it to approp values per acq
        /// </summary>
        public uint UserUpdatesPerTrigger
        {
            get
            {
                return this.m_UserUpdatesPerTrigger;
            }
            set
            {
                this.m_UserUpdatesPerTrigger = value;
            }
        }

        /// <summary>
        /// effective updates per trigger value used by code
        /// </summary>
        public uint UpdatesPerTrigger
        {
            get
            {
                return this.m_UpdatesPerTrigger;
            }
            set
            {
                this.m_UpdatesPerTrigger = value;
            }
        }

        /// <summary>
        /// slices to delay the hardware trigger signal
        /// </summary>
        public int TriggerDelaySlices
        {
            get
            {
                return this.m_TriggerDelaySlices;
            }
            set
            {
                this.m_TriggerDelaySlices = value;
            }
        }
        /// <summary>
        /// pre trigger samples trimmed off for sync purposes by dsa code
        /// </summary>
        public uint PreTriggerSlicesOffset
        {
            get
            {
                return this.m_PreTriggerSlicesOffset;
            }
            set
            {
                this.m_PreTriggerSlicesOffset = value;
            }
        }

        /// <summary>
        /// Used for synchronizing spectrogram/trigger data for DSA 
        /// </summary>
        public bool AlignPvTSpectrogramTrigger
        {
            get
            {
                return this.m_AlignPvTSpectrogramTrigger;
            }
            set
            {
                this.m_AlignPvTSpectrogramTrigger = value;
            }
        }
    }
}
