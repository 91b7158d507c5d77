using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CombCalibration
{
    /// <summary>
    /// The class IAttenuatorRangeInterface describes: an attenuator ranging whose type tells
    /// whether the start, end and step values apply (Custom/Dynamic) or a fixed setting is meant
    /// (Reference, All, Bypass).
    /// </summary>
    [Serializable()]
    public class AttenuatorRange : Range, IAttenuatorRangeInterface
    {
        private AttenRangeType m_AttenRangeType = AttenRangeType.Custom;

        public AttenuatorRange()
        {
        }

        /// <summary>
        /// A ranging over the given values (type Custom).
        /// </summary>
        public AttenuatorRange(double startVal, double endVal, double stepSize)
            : base(startVal, endVal, stepSize)
        {
        }

        private AttenuatorRange(AttenRangeType type)
        {
            m_AttenRangeType = type;
        }

        public AttenRangeType AttenRangeType
        {
            get { return m_AttenRangeType; }
        }

        public static AttenuatorRange All()
        {
            return new AttenuatorRange(AttenRangeType.All);
        }

        public static AttenuatorRange Reference()
        {
            return new AttenuatorRange(AttenRangeType.Reference);
        }

        public static AttenuatorRange Bypass()
        {
            return new AttenuatorRange(AttenRangeType.Bypass);
        }

        public override string ToString()
        {
            return m_AttenRangeType == AttenRangeType.Custom ? base.ToString() : m_AttenRangeType.ToString();
        }
    }
}
