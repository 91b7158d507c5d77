/*
 * Holds a FECSelfTest request's settings, a test type and an array of doubles, and treats them as
 * a value. Equals, GetHashCode and ToString run over both fields, and a text setter fills only the
 * test type. Serialization stores both fields under class-prefixed keys, and the deserializing
 * constructor reads them back. The instance also serves as its own IFECSelfTestParams, a link set
 * by each constructor and by Clone.
 */
using System;
using System.Globalization;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.FECSelfTest
{
    /// <summary>
    /// Parameters of a FECSelfTest request: which front end self test to run and its numeric arguments.
    /// </summary>
    [Serializable]
    public class FECSelfTestParameters : PhysicsParameters, IFECSelfTestParams, ISerializable
    {
        /// <summary>
        /// Self link to this instance. GetObjectData does not write it, so the deserializing
        /// constructor restores it.
        /// </summary>
        protected IFECSelfTestParams m_FECSelfTestParams;
        public IFECSelfTestParams FECSelfTestParams { get { return m_FECSelfTestParams; } }

        #region Instance Data Members
        protected FECSelfTestType m_TestType; public virtual FECSelfTestType TestType { get { return m_TestType; } set { m_TestType = value; } }
        protected double[] m_Parameters; public virtual double[] Parameters { get { return m_Parameters; } set { m_Parameters = value; } }
        #endregion

        public static bool operator ==(FECSelfTestParameters obj1, FECSelfTestParameters obj2)
        {
            return FECSelfTestParameters.Equals(obj1, obj2);
        }

        public static bool operator !=(FECSelfTestParameters obj1, FECSelfTestParameters obj2)
        {
            return !(obj1 == obj2);
        }

        public static new bool Equals(object o, object o2)
        {
            // A null first argument equals only null. A non-null first argument with a null or
            // foreign second argument ends in an Equals call that returns false for a
            // non-parameters argument.
            if (o == null)
                return o2 == null;
            else if (o is FECSelfTestParameters && o2 is FECSelfTestParameters)
                return ((FECSelfTestParameters)o).Equals((FECSelfTestParameters)o2);
            else
                return o.Equals(o2);
        }

        public override bool Equals(object obj)
        {
            FECSelfTestParameters other = obj as FECSelfTestParameters;
            if (other == null)
                return false;
            return object.Equals(m_TestType, other.m_TestType)
                && object.Equals(m_Parameters, other.m_Parameters);
        }

        public override int GetHashCode()
        {
            int hashCode = 0;
            // An unset test type still adds a hash, that of the enum's default value. The array
            // adds to the hash only when it is present.
            hashCode ^= m_TestType.GetHashCode();
            if (m_Parameters != null)
                hashCode ^= m_Parameters.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("TestType=" + m_TestType.ToString() + Environment.NewLine);
            // An array's ToString gives its type name, for example "System.Double[]", not its
            // numbers. This line therefore shows whether Parameters is set but not what it holds.
            sb.Append("Parameters=" + (m_Parameters == null ? "null" : m_Parameters.ToString()) + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Sets a plain (number, flag, text or enum) setting from its ToString text; other names are ignored.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            switch (name)
            {
                // The array has no text form here, so only TestType can be set by name. Other
                // names, Parameters included, are ignored, and Enum.Parse throws on an undefined
                // name.
                case "TestType": m_TestType = (FECSelfTestType)Enum.Parse(typeof(FECSelfTestType), val); break;
            }
        }

        public override object Clone()
        {
            FECSelfTestParameters copy = base.Clone() as FECSelfTestParameters;
            // Nothing beyond the self link is changed after base.Clone. Resetting it makes
            // FECSelfTestParams on the copy return the copy.
            copy.m_FECSelfTestParams = copy;
            return copy;
        }

        public FECSelfTestParameters()
        {
            m_FECSelfTestParams = this;
        }

        public FECSelfTestParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_FECSelfTestParams = this;
            m_TestType = (FECSelfTestType)info.GetValue("FECSelfTestParameters+m_TestType", typeof(FECSelfTestType));
            // Uses the same key and type that GetObjectData writes below. If either side is
            // renamed alone, the read throws.
            m_Parameters = (double[])info.GetValue("FECSelfTestParameters+m_Parameters", typeof(double[]));
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("FECSelfTestParameters+m_TestType", m_TestType);
            info.AddValue("FECSelfTestParameters+m_Parameters", m_Parameters);
        }
    }
}
