/*
 * Holds the result of a fast burst count: one integer burst count on top of the base result data,
 * with custom serialization. CompleteEventArgs01 points at the object itself and becomes null when
 * deserialization cannot read the count.
 */
using System;
using System.Runtime.Serialization;
namespace PelraRel.SAPhysics.FastBurstCount
{
    [Serializable()]
    public class CompleteEventArgs :
        PelraRel.Physics.PhysicsResultEventArgs,
        ICompleteEventArgs,
        ISerializable
    {
        private ICompleteEventArgs m_CompleteEventArgs01;
        private int m_BurstCount;
        public ICompleteEventArgs CompleteEventArgs01 { get {return m_CompleteEventArgs01;} }
        public int BurstCount { get {return m_BurstCount;} }
        public void SetBurstCount(int arg) {m_BurstCount = arg;}
        public CompleteEventArgs() :base()
        {
            m_CompleteEventArgs01 = this;
        }
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // If the count is missing, m_BurstCount stays 0 and CompleteEventArgs01 is null.
            // Callers should check that property before trusting a 0 count.
            try {m_CompleteEventArgs01 = this; m_BurstCount = (int) info.GetValue("CompleteEventArgs+m_BurstCount", typeof(int));} catch {m_CompleteEventArgs01 = null;}
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key must match the one the deserializing constructor reads.
            info.AddValue("CompleteEventArgs+m_BurstCount", m_BurstCount);
        }
    }
}
