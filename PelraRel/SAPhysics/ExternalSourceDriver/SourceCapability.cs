/*
 * Holds the capability limits of one signal source: frequency and amplitude ranges with their
 * resolutions, step and list sweep support with point limits, reverse and log sweep flags, trigger
 * modes and an options string. SourceInfoUtility.GetSourceCapability fills an instance from a
 * matching approved-source entry through the setters and leaves SourceOptions unset. Binary
 * serialization through ISerializable stores and restores only the minimum frequency, so every
 * other field comes back at its default after a round trip.
 */
namespace PelraRel.SAPhysics.ExternalSourceDriver
{
    using System;
    using System.Runtime.Serialization;


    [Serializable]
    public class SourceCapability : ISerializable
    {
        /// <summary>
        /// Reference to the source these limits describe; GetSourceCapability assigns the object it
        /// was passed.
        /// </summary>
        protected CompatibleSource m_compatibleSource;

        /// <summary>
        /// Frequency limits and step, copied from the approved entry's FreqMin, FreqMax and
        /// FreqRes; nothing here keeps the minimum below the maximum.
        /// </summary>
        protected double m_FrequencyMinimum;
        protected double m_FrequencyMaximum;
        protected double m_FrequencyResolution;

        /// <summary>
        /// Amplitude limits and step, copied from AmplMin, AmplMax and AmplRes with no range check.
        /// </summary>
        protected double m_AmplitudeMinimum;
        protected double m_AmplitudeMaximum;
        protected double m_AmplitudeResolution;

        protected bool m_StepSweepCapable;
        /// <summary>
        /// Point limit for step sweeps; GetSourceCapability copies it independently of
        /// StepSweepCapable.
        /// </summary>
        protected int m_StepSweepPointsMaximum;

        protected bool m_SweepReverseCapable;
        protected bool m_StepSweepLogCapable;

        protected bool m_ListSweepCapable;
        /// <summary>
        /// Point limit for list sweeps, likewise copied independently of ListSweepCapable.
        /// </summary>
        protected int m_ListSweepPointsMaximum;

        protected bool m_BusTriggerCapable;
        protected bool m_ExtTriggerCapable;

        /// <summary>
        /// GetSourceCapability never fills this field, so it stays null unless a caller sets it.
        /// </summary>
        protected string m_SourceOptions;

        /// <summary>
        /// Leaves every number at zero, every flag false and both references null until the setters
        /// run.
        /// </summary>
        public SourceCapability()
        {
        }
        public CompatibleSource CompatibleSource
        {
            get
            {
                return m_compatibleSource;
            }
            set
            {
                m_compatibleSource = value;
            }
        }
        public double FrequencyMinimum
        {
            get
            {
                return m_FrequencyMinimum;
            }
            set
            {
                m_FrequencyMinimum = value;
            }
        }

        public double FrequencyMaximum
        {
            get
            {
                return m_FrequencyMaximum;
            }
            set
            {
                m_FrequencyMaximum = value;
            }
        }

        public double FrequencyResolution
        {
            get
            {
                return m_FrequencyResolution;
            }
            set
            {
                m_FrequencyResolution = value;
            }
        }

        public double AmplitudeMinimum
        {
            get
            {
                return m_AmplitudeMinimum;
            }
            set
            {
                m_AmplitudeMinimum = value;
            }
        }

        public double AmplitudeMaximum
        {
            get
            {
                return m_AmplitudeMaximum;
            }
            set
            {
                m_AmplitudeMaximum = value;
            }
        }

        public double AmplitudeResolution
        {
            get
            {
                return m_AmplitudeResolution;
            }
            set
            {
                m_AmplitudeResolution = value;
            }
        }

        public bool StepSweepCapable
        {
            get
            {
                return m_StepSweepCapable;
            }
            set
            {
                m_StepSweepCapable = value;
            }
        }

        public int StepSweepPointsMaximum
        {
            get
            {
                return m_StepSweepPointsMaximum;
            }
            set
            {
                m_StepSweepPointsMaximum = value;
            }
        }

        public bool SweepReverseCapable
        {
            get
            {
                return m_SweepReverseCapable;
            }
            set
            {
                m_SweepReverseCapable = value;
            }
        }

        public bool StepSweepLogCapable
        {
            get
            {
                return m_StepSweepLogCapable;
            }
            set
            {
                m_StepSweepLogCapable = value;
            }
        }

        public bool ListSweepCapable
        {
            get
            {
                return m_ListSweepCapable;
            }
            set
            {
                m_ListSweepCapable = value;
            }
        }

        public int ListSweepPointsMaximum
        {
            get
            {
                return m_ListSweepPointsMaximum;
            }
            set
            {
                m_ListSweepPointsMaximum = value;
            }
        }

        public bool BusTriggerCapable
        {
            get
            {
                return m_BusTriggerCapable;
            }
            set
            {
                m_BusTriggerCapable = value;
            }
        }

        public bool ExtTriggerCapable
        {
            get
            {
                return m_ExtTriggerCapable;
            }
            set
            {
                m_ExtTriggerCapable = value;
            }
        }

        public string SourceOptions
        {
            get
            {
                return m_SourceOptions;
            }
            set
            {
                m_SourceOptions = value;
            }
        }

        /// <summary>
        /// The formatter calls this constructor on deserialization. It reads back only the minimum
        /// frequency, and GetDouble throws if the key is absent. The key must match the one written
        /// in GetObjectData character for character.
        /// </summary>
        public SourceCapability(SerializationInfo info, StreamingContext context)
        {
            m_FrequencyMinimum = info.GetDouble("SourceCapability+m_FrequencyMinimum");
        }

        /// <summary>
        /// Writes the single value the constructor above reads back; persisting another field means
        /// adding it in both places under the same key.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SourceCapability+m_FrequencyMinimum", m_FrequencyMinimum);
        }
    }
}
