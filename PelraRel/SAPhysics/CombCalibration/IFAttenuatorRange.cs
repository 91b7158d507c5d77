using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CombCalibration
{
    /// <summary>
    /// The class IIFAttenuatorRangeInterface describes: an IF attenuator ranging whose type tells
    /// whether the start, end and step values apply (Custom/Dynamic) or a fixed gain setting is
    /// meant (Default, HighGain, LowGain, All), and whether the IF gain may step.
    /// </summary>
    [Serializable()]
    public class IFAttenuatorRange : Range, IIFAttenuatorRangeInterface
    {
        private IFAttenRangeType m_IFAttenRangeType = IFAttenRangeType.Custom;
        private bool m_StepGain;

        public IFAttenuatorRange()
        {
        }

        /// <summary>
        /// A ranging over the given values (type Custom).
        /// </summary>
        public IFAttenuatorRange(double startVal, double endVal, double stepSize)
            : base(startVal, endVal, stepSize)
        {
        }

        private IFAttenuatorRange(IFAttenRangeType type)
        {
            m_IFAttenRangeType = type;
        }

        public IFAttenRangeType IFAttenRangeType
        {
            get { return m_IFAttenRangeType; }
        }

        public bool StepGain
        {
            get { return m_StepGain; }
            set { m_StepGain = value; }
        }

        public static IFAttenuatorRange All()
        {
            return new IFAttenuatorRange(IFAttenRangeType.All);
        }

        public static IFAttenuatorRange Default()
        {
            return new IFAttenuatorRange(IFAttenRangeType.Default);
        }

        public static IFAttenuatorRange HighGain()
        {
            return new IFAttenuatorRange(IFAttenRangeType.HighGain);
        }

        public static IFAttenuatorRange LowGain()
        {
            return new IFAttenuatorRange(IFAttenRangeType.LowGain);
        }

        public override string ToString()
        {
            string text = m_IFAttenRangeType == IFAttenRangeType.Custom ? base.ToString() : m_IFAttenRangeType.ToString();
            return m_StepGain ? text + " (step gain)" : text;
        }
    }
}
