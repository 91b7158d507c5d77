/*
 * Carries the results of a list-sequence run as event data: the acquisition results array, plus
 * the IF type, pre-filter bandwidth, aux trigger delay and hardware flags that were actually used.
 * Producers fill it through the SetX methods and consumers read the matching get-only properties.
 * GetObjectData writes every field under a "CompleteEventArgs+" key after the base class's values,
 * and the deserializing constructor reads them back in two groups. CompleteEventArgs01 and
 * CompleteEventArgs2 return this object when their group was loaded and null otherwise, so a
 * reader can test which interface's data is present.
 */
using System;
using System.Runtime.Serialization;

//Public event class handler for the ListSequencePhysicsBase class Complete event.

namespace PelraRel.SAPhysics.ListSequence
{
    /// <summary>
    /// Summary description for ListSequenceEventArgs.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PelraRel.Physics.PhysicsResultEventArgs, ICompleteEventArgs, ICompleteEventArgs2, ISerializable
    {
        /// <summary>
        /// Points to this object, or is null after deserialization if any value in the first group
        /// could not be read. It is exposed read-only through CompleteEventArgs01.
        /// </summary>
        private ICompleteEventArgs m_CompleteEventArgs01;
        /// <summary>
        /// Same pattern as m_CompleteEventArgs01, but it covers only m_ExternalSwitchBoxUsed, which
        /// is read in its own try block.
        /// </summary>
        private ICompleteEventArgs2 m_CompleteEventArgs2;
        private AcquisitionResults[] m_Acquisitions;
        private PelraRel.Physics.IFTypes m_ActualIFType;
        private double m_ActualPreFilterBW;
        private bool m_ADCOverRange = false;
        private double m_AuxTriggerDelay;
        private bool m_MechanicalAttenuatorBypassUsed = false;
        private bool m_ExternalSwitchBoxUsed = false;

        public  ICompleteEventArgs CompleteEventArgs01
        {
            get
            {
                return m_CompleteEventArgs01;
            }
        }
        public  ICompleteEventArgs2 CompleteEventArgs2
        {
            get
            {
                return m_CompleteEventArgs2;
            }
        }
        public  AcquisitionResults[] Acquisitions
        {
            get
            {
                return m_Acquisitions;
            }
        }
        public  void SetAcquisitions(AcquisitionResults[] arg)
        {
            m_Acquisitions = arg;
        }
        public  PelraRel.Physics.IFTypes ActualIFType
        {
            get
            {
                return m_ActualIFType;
            }
        }
        public  void SetActualIFType(PelraRel.Physics.IFTypes arg)
        {
            m_ActualIFType = arg;
        }
        public  double ActualPreFilterBW
        {
            get
            {
                return m_ActualPreFilterBW;
            }
        }
        public  void SetActualPreFilterBW(double arg)
        {
            m_ActualPreFilterBW = arg;
        }
        public  bool ADCOverRange
        {
            get
            {
                return m_ADCOverRange;
            }
        }
        public  void SetADCOverRange(bool arg)
        {
            m_ADCOverRange = arg;
        }
        public  double AuxTriggerDelay
        {
            get
            {
                return m_AuxTriggerDelay;
            }
        }
        public  void SetAuxTriggerDelay(double arg)
        {
            m_AuxTriggerDelay = arg;
        }
        public  bool MechanicalAttenuatorBypassUsed
        {
            get
            {
                return m_MechanicalAttenuatorBypassUsed;
            }
        }
        public  void SetMechanicalAttenuatorBypassUsed(bool arg)
        {
            m_MechanicalAttenuatorBypassUsed = arg;
        }
        public  bool ExternalSwitchBoxUsed
        {
            get
            {
                return m_ExternalSwitchBoxUsed;
            }
        }
        public  void SetExternalSwitchBoxUsed(bool arg)
        {
            m_ExternalSwitchBoxUsed = arg;
        }
        public  CompleteEventArgs()
        {
            // An object built directly rather than deserialized has no missing values, so both
            // interface views point to itself.
            m_CompleteEventArgs01 = this;
            m_CompleteEventArgs2 = this;
        }
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // SerializationInfo.GetValue throws when a key is absent or cannot be converted, and
            // the catch turns that into a null CompleteEventArgs01. Fields read before the failing
            // key keep their loaded values, and the rest keep their defaults.
            try
            {
                m_CompleteEventArgs01 = this;
                m_Acquisitions = (PelraRel.SAPhysics.ListSequence.AcquisitionResults[])info.GetValue("CompleteEventArgs+m_Acquisitions",
                    typeof(PelraRel.SAPhysics.ListSequence.AcquisitionResults[]));
                m_ActualIFType = (PelraRel.Physics.IFTypes)info.GetValue("CompleteEventArgs+m_ActualIFType",
                    typeof(PelraRel.Physics.IFTypes));
                m_ActualPreFilterBW = (System.Double)info.GetValue("CompleteEventArgs+m_ActualPreFilterBW",
                    typeof(System.Double));
                m_ADCOverRange = (System.Boolean)info.GetValue("CompleteEventArgs+m_ADCOverRange",
                    typeof(System.Boolean));
                m_AuxTriggerDelay = (System.Double)info.GetValue("CompleteEventArgs+m_AuxTriggerDelay",
                    typeof(System.Double));
                m_MechanicalAttenuatorBypassUsed = (System.Boolean)info.GetValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed",
                    typeof(System.Boolean));
            }
            catch
            {
                m_CompleteEventArgs01 = null;
            }
            // This try is separate so that a stream holding the first six values but no
            // m_ExternalSwitchBoxUsed still gives CompleteEventArgs01 = this, with only
            // CompleteEventArgs2 set to null.
            try
            {
                m_CompleteEventArgs2 = this;
                m_ExternalSwitchBoxUsed = (System.Boolean)info.GetValue("CompleteEventArgs+m_ExternalSwitchBoxUsed",
                    typeof(System.Boolean));
            }
            catch
            {
                m_CompleteEventArgs2 = null;
            }
        }
        /// <summary>
        /// Declared new, so it hides the base method. Because the class lists ISerializable again,
        /// the formatter's interface call reaches this method, while a call through a
        /// PhysicsResultEventArgs reference reaches the base version. Each key string must match
        /// the one read in the deserializing constructor exactly.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base values are written first, and the deserializing constructor hands the same
            // info to base(info, context).
            base.GetObjectData (info, context);
            info.AddValue("CompleteEventArgs+m_Acquisitions", m_Acquisitions);
            info.AddValue("CompleteEventArgs+m_ActualIFType", m_ActualIFType);
            info.AddValue("CompleteEventArgs+m_ActualPreFilterBW", m_ActualPreFilterBW);
            info.AddValue("CompleteEventArgs+m_ADCOverRange", m_ADCOverRange);
            info.AddValue("CompleteEventArgs+m_AuxTriggerDelay", m_AuxTriggerDelay);
            info.AddValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", m_MechanicalAttenuatorBypassUsed);
            info.AddValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", m_ExternalSwitchBoxUsed);
        }
    }
}
