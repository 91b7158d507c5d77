/*
 * Stores three doubles and bases equality on the invariant-culture text from ToString, so Equals,
 * GetHashCode and both operators agree. Subclasses that override ToString, as AttenuatorRange and
 * IFAttenuatorRange do, change what equal means for them.
 */
using System;
using System.Globalization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CombCalibration
{
    /// <summary>
    /// The class IRangeInterface describes: a ranging from StartVal to EndVal in steps of
    /// StepSize. Two ranges are equal when their type and values are (the event client does not
    /// count).
    /// </summary>
    [Serializable()]
    public class Range : IRangeInterface, ICloneable
    {
        private double m_StartVal;
        private double m_EndVal;
        private double m_StepSize;
        [NonSerialized]
        private ClientEventSupport m_EventClient;

        public Range()
        {
        }

        public Range(double startVal, double endVal, double stepSize)
        {
            m_StartVal = startVal;
            m_EndVal = endVal;
            m_StepSize = stepSize;
        }

        public double StartVal
        {
            get { return m_StartVal; }
            set { m_StartVal = value; }
        }

        public double EndVal
        {
            get { return m_EndVal; }
            set { m_EndVal = value; }
        }

        public double StepSize
        {
            get { return m_StepSize; }
            set { m_StepSize = value; }
        }

        public ClientEventSupport EventClient
        {
            get { return m_EventClient; }
        }

        public void SetEventClient(ClientEventSupport clientEvent)
        {
            m_EventClient = clientEvent;
        }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            Range other = obj as Range;
            // The GetType check keeps a Range from equalling an AttenuatorRange with the same
            // values. Because text is compared, two ranges holding NaN are equal, though NaN ==
            // NaN is false for doubles.
            return other != null && other.GetType() == GetType() && other.ToString() == ToString();
        }

        public override int GetHashCode()
        {
            // The hash follows the setters, so a range must not change while it is a key in a hash
            // collection.
            return ToString().GetHashCode();
        }

        public static bool operator ==(Range left, Range right)
        {
            // ReferenceEquals makes null == null true without recursing into this operator; a null
            // right side reaches Equals and gives false.
            return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
        }

        public static bool operator !=(Range left, Range right)
        {
            return !(left == right);
        }

        /// <summary>
        /// For example "1E+09 to 2E+09 step 1E+08".
        /// </summary>
        public override string ToString()
        {
            // Invariant culture keeps the decimal point fixed, so equality does not depend on the
            // thread's culture.
            return string.Format(CultureInfo.InvariantCulture, "{0} to {1} step {2}", m_StartVal, m_EndVal, m_StepSize);
        }
    }
}
