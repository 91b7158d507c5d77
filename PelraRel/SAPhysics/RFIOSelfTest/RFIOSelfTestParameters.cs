using System;
using System.Text;
using PelraRel.Physics;
using System.Runtime.Serialization;
using System.Globalization;

namespace PelraRel.SAPhysics.RFIOSelfTest
{
    /// <summary>
    /// Parameters for RFIOSelfTest
    /// </summary>
    [Serializable]
    public class RFIOSelfTestParameters : PhysicsParameters, IRFIOSelfTestParams, ISerializable
    {
        #region Members
        /// <summary>
        /// Interface needed by RFIOSelfTest
        /// </summary>
        protected IRFIOSelfTestParams m_RFIOSelfTestParams;

        /// <summary>
        /// Type of the selftest tunning on
        /// </summary>
        protected RFIOSelfTestType m_TestType;

        /// <summary>
        /// Holds the test's numeric values. Null and an empty array both print as "Parameters=" in
        /// ToString, and ParsePropertyFromString reads that text back as null.
        /// </summary>
        protected double[] m_Parameters;


        #endregion

        #region Properties
        /// <summary>
        /// Get corresponding the interface parameters
        /// </summary>
        public IRFIOSelfTestParams RFIOSelfTestParams
        {
            get { return m_RFIOSelfTestParams; }
        }

        /// <summary>
        /// Type of the self test
        /// </summary>
        public virtual RFIOSelfTestType TestType
        {
            get { return m_TestType; }
            set
            {
                m_TestType = value;
            }
        }

        public virtual double[] Parameters
        {
            get { return m_Parameters; }
            set
            {
                m_Parameters = value;
            }
        }
        #endregion

        #region Operators
        #endregion

        #region Methods
        /// <summary>
        /// Equal operator
        /// </summary>
        public static bool operator == (RFIOSelfTestParameters obj1, RFIOSelfTestParameters obj2)
        {
            // This resolves to the static Equals below, so two nulls compare equal and a null
            // operand throws nothing.
            return Equals(obj1, obj2);
        }

        /// <summary>
        /// Not equal operator
        /// </summary>
        public static bool operator != (RFIOSelfTestParameters obj1, RFIOSelfTestParameters obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Compares two objects by value, also when either of them is null
        /// </summary>
        public static new bool Equals(object o, object o2)
        {
            // The operands are typed as object here, so this check compares references and does
            // not call the overloaded operator again.
            if (o == null)
                return o2 == null;
            else if ((o is RFIOSelfTestParameters) && (o2 is RFIOSelfTestParameters))
                return ((RFIOSelfTestParameters)o).Equals((RFIOSelfTestParameters)o2);
            else
            return o.Equals(o2);
        }

        /// <summary>
        /// Compare 2 objects
        /// </summary>
        public override bool Equals(object obj)
        {
            RFIOSelfTestParameters parameters = obj as RFIOSelfTestParameters;
            if (obj == null)
                return false;
            if (!(obj is RFIOSelfTestParameters))
                return false;
            // Two instances are equal only when TestType matches and the Parameters are either
            // both null or the same length with equal values at each index.
            bool equal = true;
            equal &= (this.TestType == parameters.TestType);

            if (((this.Parameters == null) && (parameters.Parameters != null)) ||
                ((this.Parameters != null) && (parameters.Parameters == null)))
            {
                return false;
            } 
            else if ((this.Parameters != null) && (this.Parameters.Length != parameters.Parameters.Length))
                return false;

            if (this.Parameters != null)
            {
                for (int i=0; i<this.Parameters.Length;i++)
                {
                    equal &= this.Parameters[i] == parameters.Parameters[i];
                }
            }
            return equal;
        }

        /// <summary>
        /// Gets hash code of array
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            // XOR makes the hash ignore element order, and equal pairs cancel out: {4, 4} hashes
            // the same as null. Equal objects still get equal hashes.
            hashCode ^= this.TestType.GetHashCode();
            if (this.Parameters != null)
            {
                for (int i=0;i<this.Parameters.Length;i++)
                {
                    hashCode ^= this.Parameters[i].GetHashCode();
                }
            }
            return hashCode;
        }

        /// <summary>
        /// Will parse known properties from config files and save them internally
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="val">Value of the property in string</param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are matched case-sensitively, and any other name is ignored. Enum.Parse throws
            // on a name that is not a test type.
            if (string.Compare(name, "TestType") == 0)
            {
                this.TestType = (RFIOSelfTestType)Enum.Parse(typeof(RFIOSelfTestType), val);
            }
            else if (string.Compare(name, "Parameters") == 0)
            {
                if (val.Trim() == string.Empty)
                {
                    this.Parameters = null;
                }
                else
                {
                    // "0.5, 7,9" gives three values. double.Parse accepts the surrounding spaces
                    // but throws on an empty item such as "1,,2".
                    string[] vals = val.Split(new char[] { ',' });
                    // An array of the same length is overwritten in place, so a reference taken
                    // from Parameters earlier sees the new values. If an item fails to parse, the
                    // items before it are already written.
                    if ((this.Parameters==null) || (this.Parameters.Length != vals.Length))
                    {
                        this.Parameters = new double[vals.Length];
                    }
                    for (int i = 0; i < Parameters.Length; i++)
                    {
                        this.Parameters[i] = double.Parse(vals[i], CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// Returns in a string all properties
        /// </summary>
        /// <returns>Textual representation of all properties</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("TestType=" + this.TestType.ToString());
            if (this.Parameters == null)
            {
                sb.AppendLine("Parameters=");
            }
            else
            {
                // Writes the same comma-separated form that ParsePropertyFromString reads.
                sb.Append("Parameters=");
                for (int i = 0; i < Parameters.Length; i++)
                {
                    sb.Append((i > 0 ? "," : "") + this.Parameters[i].ToString(CultureInfo.InvariantCulture));
                }
                sb.AppendLine("");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Clone function to create a real copy of the object
        /// </summary>
        /// <returns>New Copy of the object</returns>
        public override object Clone()
        {
            // MemberwiseClone shares the array with this instance. A fresh copy keeps edits to the
            // clone's values away from the original.
            RFIOSelfTestParameters copy = base.MemberwiseClone() as RFIOSelfTestParameters;
            copy.m_RFIOSelfTestParams = copy;

            if (this.Parameters != null)
            {
                copy.Parameters = new double[this.Parameters.Length];
                System.Array.Copy(this.Parameters, copy.Parameters, this.Parameters.Length);
            }
            return copy;
        }

        /// <summary>
        /// Constructor default
        /// </summary>
        public RFIOSelfTestParameters()
        {
            // The interface property returns this instance itself.
            this.m_RFIOSelfTestParams = this;
        }

        /// <summary>
        /// Constructor is required for serialization
        /// </summary>
        /// <param name="info">Serialization Info of object</param>
        /// <param name="context">Serialization Context</param>
        public RFIOSelfTestParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These key names must match the ones written in GetObjectData. A missing key makes
            // GetValue throw.
            this.m_RFIOSelfTestParams = this;
            this.m_TestType = (RFIOSelfTestType)info.GetValue("RFIOSelfTestParameters+m_TestType", typeof(RFIOSelfTestType));
            this.m_Parameters = (double[])info.GetValue("RFIOSelfTestParameters+m_Parameters", typeof(double[]));
        }

        /// <summary>
        /// Serialiation of the active object
        /// </summary>
        /// <param name="info">Serialization Info of the object</param>
        /// <param name="context">Serialization Context</param>
        new public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The class lists ISerializable itself, so the formatter calls this method even though
            // it hides the base one. The base fields are stored first, and the class-name prefix
            // ties each key to this class.
            base.GetObjectData(info, context);
            info.AddValue("RFIOSelfTestParameters+m_TestType", this.m_TestType);
            info.AddValue("RFIOSelfTestParameters+m_Parameters", this.m_Parameters);
        }
        #endregion

        #region Events
        #endregion
    }
}
