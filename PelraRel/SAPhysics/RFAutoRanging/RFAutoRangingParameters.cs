/*
 * Holds RF auto ranging settings: a ranging mode, an acquisition count, and two double arrays for
 * peak power and center frequency. It gives these settings value equality, a hash, a text form,
 * cloning and binary serialization. Equality, hashing and cloning work on the arrays element by
 * element, not by reference. ToString writes Name=value lines, with arrays as invariant-culture
 * comma lists, and ParsePropertyFromString reads them back one pair at a time. The serialization
 * constructor must read the same keys GetObjectData writes, and each constructor points
 * RFAutoRangingParams back at the instance itself.
 */
using System;
using System.Text;
using System.Globalization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RFAutoRanging
{
    /// <summary>
    /// Data for RF auto ranging
    /// </summary>
    [Serializable]
    public class RFAutoRangingParameters : PhysicsParameters, IRFAutoRangingParams, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Interface view of this object; both constructors and Clone set it to the instance that
        /// owns it.
        /// </summary>
        protected IRFAutoRangingParams m_RFAutoRangingParams; public IRFAutoRangingParams RFAutoRangingParams { get { return m_RFAutoRangingParams; } }

        #region Instance Data Members
        protected AutoRangingMode m_RFRangingMode; public virtual AutoRangingMode RFRangingMode { get { return m_RFRangingMode; } set { m_RFRangingMode = value; } }
        protected int m_NumAcquisitions; public virtual int NumAcquisitions { get { return m_NumAcquisitions; } set { m_NumAcquisitions = value; } }
        /// <summary>
        /// PeakPower and CenterFrequency may be null, and each member below checks for that before
        /// reading them.
        /// </summary>
        protected double[] m_PeakPower; public virtual double[] PeakPower { get { return m_PeakPower; } set { m_PeakPower = value; } }
        protected double[] m_CenterFrequency; public virtual double[] CenterFrequency { get { return m_CenterFrequency; } set { m_CenterFrequency = value; } }
        #endregion

        #region Class overrides

        /// <summary>
        /// Implements == for the class
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        static public bool operator == (RFAutoRangingParameters obj1, RFAutoRangingParameters obj2)
        {
            // Goes to the static Equals(object, object), where the null checks are made on
            // object-typed values, so this operator does not call itself again.
            return RFAutoRangingParameters.Equals(obj1, obj2);
        }

        /// <summary>
        /// Implements != for the class
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        static public bool operator != (RFAutoRangingParameters obj1, RFAutoRangingParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Implements a static Equals method for any object
        /// </summary>
        /// <param name="o"></param>
        /// <param name="o2"></param>
        /// <returns></returns>
        static public new bool Equals(object o, object o2)
        {
            // Here o is typed object, so == null is a reference check. Two nulls are equal, and a
            // null with an instance is not. Two RFAutoRangingParameters use the field comparison,
            // and any other pair falls back to o's own Equals.
            if (o == null)
                return o2 == null;
            else if ((o is RFAutoRangingParameters) && o2 is RFAutoRangingParameters)
                return ((RFAutoRangingParameters) o).Equals((RFAutoRangingParameters) o2);
            else
                return o.Equals(o2);
        }

        /// <summary>
        /// Calculate and return equals for the class
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // objOther is null when obj is not this type, but the two checks below return before
            // it is used.
            RFAutoRangingParameters objOther = obj as RFAutoRangingParameters;
            if (obj == null)
                return false;
            else if (!(obj is RFAutoRangingParameters))
                return false;
            else
            {
                // PhysicsParams has no Equals
                bool isEqual = true;

                // items compared
                isEqual &= (RFRangingMode == objOther.RFRangingMode);
                isEqual &= (NumAcquisitions == objOther.NumAcquisitions);

                // A null array only equals a null array. Once both arrays are non-null, differing
                // lengths return false at once, before any element is checked.
                if ((PeakPower == null && objOther.PeakPower != null) || (PeakPower != null && objOther.PeakPower == null))
                {
                    return false;
                }
                else if (PeakPower != null && PeakPower.Length != objOther.PeakPower.Length)
                    return false;
                else 
                {
                    if (PeakPower != null)
                    {
                        for (int i = 0; i < PeakPower.Length; i++)
                        {
                            // Elements are compared with == in order, so {1.0, 2.0} and {2.0, 1.0}
                            // differ, and a NaN element never compares equal, even against a copy.
                            isEqual &= (PeakPower[i] == objOther.PeakPower[i]);
                        }
                    }
                }

                if ((CenterFrequency == null && objOther.CenterFrequency != null) || (CenterFrequency != null && objOther.CenterFrequency == null))
                {
                    return false;
                }
                else if (CenterFrequency != null && CenterFrequency.Length != objOther.CenterFrequency.Length)
                    return false;
                else
                {
                    if (CenterFrequency != null)
                    {
                        for (int i = 0; i < CenterFrequency.Length; i++)
                        {
                            isEqual &= (CenterFrequency[i] == objOther.CenterFrequency[i]);
                        }
                    }
                    // This is reached only after both array checks pass; isEqual then holds the
                    // mode, count and element results together.
                    return isEqual;
                }
            }
        }

        /// <summary>
        /// Calculate and return a hash code for the class
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Combines every field that Equals compares with XOR, so equal objects get equal
            // hashes. XOR ignores order and cancels pairs: PeakPower {3.0, 3.0} adds the same hash
            // twice and contributes 0, and {1.0, 2.0} hashes like {2.0, 1.0}.
            int hashCode = 0;
            
            // compare items that are RF
            hashCode ^= RFRangingMode.GetHashCode();
            hashCode ^= NumAcquisitions.GetHashCode();
            // A null array adds nothing to the hash, the same as an empty one.
            if (PeakPower != null)
            {
                for (int i = 0; i < PeakPower.Length; i++)
                {
                    hashCode ^= PeakPower[i].GetHashCode();
                }
            }
            if (CenterFrequency != null)
            {
                for (int i = 0; i < CenterFrequency.Length; i++)
                {
                    hashCode ^= CenterFrequency[i].GetHashCode();
                }
            }

            return hashCode;
        }

        #endregion // class overrides

        #region SerializeableObject Overrides

        /// <summary>
        /// Parses a name-value pair to set the instance value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="val"></param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // parse with force
            if (String.Compare(name, "RFRangingMode")== 0)
            {
                // Names are matched case-sensitively, and a name matching none of the four is
                // ignored. Enum.Parse takes the member name as ToString writes it, or a number,
                // and throws on an unknown name.
                RFRangingMode = (AutoRangingMode) Enum.Parse(typeof(AutoRangingMode), val);
            }
            else if (String.Compare(name, "NumAcquisitions")== 0)
            {
                // int.Parse uses the current culture, while the arrays below use the invariant
                // one.
                NumAcquisitions = int.Parse(val);
            }
            else if (String.Compare(name, "PeakPower")== 0)
            {
                // An empty or blank value sets the array to null; ToString writes such a value for
                // a null or empty array.
                if (val.Trim() == String.Empty)
                {
                    PeakPower = null;
                } else {
	                string[] convVals = val.Split(',');
	
	                // An existing array of the same length is overwritten in place, so any other
	                // holder of that array sees the new values; otherwise a new array is made. For
	                // "1.5,-20", two entries are parsed, giving {1.5, -20.0}.
	                if (PeakPower == null || PeakPower.Length != convVals.Length)
	                {
	                    PeakPower = new double[convVals.Length];
	                }
	
	                for (int i = 0; i < PeakPower.Length; i++)
	                {
	                    // With the invariant culture, '.' is the decimal point, so a value like
	                    // "1,5" splits into two entries rather than one number.
	                    PeakPower[i] = double.Parse(convVals[i], CultureInfo.InvariantCulture);
	                }
                }
            }
            else if (String.Compare(name, "CenterFrequency")== 0)
            {
                if (val.Trim() == String.Empty)
                {
                    CenterFrequency = null;
                } else {
	                string[] convVals = val.Split(',');
	
	                if (CenterFrequency == null || CenterFrequency.Length != convVals.Length)
	                {
	                    CenterFrequency = new double[convVals.Length];
	                }

	                for (int i = 0; i < CenterFrequency.Length; i++)
	                {
	                    CenterFrequency[i] = double.Parse(convVals[i], CultureInfo.InvariantCulture);
	                }
                }
            }
        }

        /// <summary>
        /// Converts instance data to strings
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Each property goes on its own line as Name=value, in the form
            // ParsePropertyFromString accepts back.
            StringBuilder builder = new StringBuilder();

            builder.AppendLine("RFRangingMode=" + RFRangingMode.ToString());
            builder.AppendLine("NumAcquisitions=" + NumAcquisitions.ToString());
            // A null array writes an empty value, which parses back to null.
            if (PeakPower == null)
            {
                builder.AppendLine("PeakPower=");
            }
            else
            {
                string allPeakPower = "";
                for (int i = 0; i < PeakPower.Length; i++)
                {
                    // Values are joined with ',' and written in the invariant culture, so the
                    // decimal point never clashes with the separator; {1.5, 2} writes "1.5,2".
                    allPeakPower += ((i > 0) ? "," : "") + PeakPower[i].ToString(CultureInfo.InvariantCulture);
                }
                builder.AppendLine("PeakPower=" + allPeakPower);
            }
            if (CenterFrequency == null)
            {
                builder.AppendLine("CenterFrequency=");
            }
            else
            {
                string allCenterFrequency = "";
                for (int i = 0; i < CenterFrequency.Length; i++)
                {
                    allCenterFrequency += ((i > 0) ? "," : "") + CenterFrequency[i].ToString(CultureInfo.InvariantCulture);
                }
                builder.AppendLine("CenterFrequency=" + allCenterFrequency);
            }

            return builder.ToString();
        }
        #endregion // SerializeableObject Overrides

        #region ICloneable Overrides
        public override object Clone()
        {
            // MemberwiseClone copies fields shallowly, so at this point the self-reference still
            // points at the original and both arrays are shared.
            RFAutoRangingParameters obj = base.MemberwiseClone() as RFAutoRangingParameters;
            // Points the clone's interface view at the clone rather than at the original.
            obj.m_RFAutoRangingParams = obj;

            // Each non-null array gets a fresh copy, so changing elements on the clone leaves this
            // instance untouched; a null array stays null.
            if (PeakPower != null)
            {
                obj.PeakPower = new double[PeakPower.Length];
                Array.Copy(PeakPower, obj.PeakPower, PeakPower.Length);
            }

            if (CenterFrequency != null)
            {
                obj.CenterFrequency = new double[CenterFrequency.Length];
                Array.Copy(CenterFrequency, obj.CenterFrequency, CenterFrequency.Length);
            }
            
            return obj;
        }
        #endregion // ICloneable Overrides

        #region Construction / Serialization
        /// <summary>
        /// Create an instance
        /// </summary>
        public RFAutoRangingParameters() : base()
        {
            // Makes RFAutoRangingParams return this instance.
            m_RFAutoRangingParams = this;
        }

        /// <summary>
        /// Required to serialize this object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public RFAutoRangingParameters(System.Runtime.Serialization.SerializationInfo info,
                                  System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            m_RFAutoRangingParams = this;

            // Keys carry the class name as a prefix and must match those written in GetObjectData;
            // SerializationInfo.GetValue throws if a key is missing.
            m_RFRangingMode = (AutoRangingMode)info.GetValue("RFAutoRangingParameters+m_RFRangingMode", typeof(AutoRangingMode));
            m_NumAcquisitions = (int)info.GetValue("RFAutoRangingParameters+m_NumAcquisitions", typeof(int));
            m_PeakPower = (double[])info.GetValue("RFAutoRangingParameters+m_PeakPower", typeof(double[]));
            m_CenterFrequency = (double[])info.GetValue("RFAutoRangingParameters+m_CenterFrequency", typeof(double[]));
        }

        /// <summary>
        /// Required to serialize this object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                      System.Runtime.Serialization.StreamingContext context)
        {
            // Base fields are written first, and base(info, context) in the other constructor
            // reads them. Because the class lists ISerializable again, the interface maps to this
            // new method rather than the base one.
            base.GetObjectData(info, context);

            info.AddValue("RFAutoRangingParameters+m_RFRangingMode", m_RFRangingMode);
            info.AddValue("RFAutoRangingParameters+m_NumAcquisitions", m_NumAcquisitions);
            info.AddValue("RFAutoRangingParameters+m_PeakPower", m_PeakPower);
            info.AddValue("RFAutoRangingParameters+m_CenterFrequency", m_CenterFrequency);
        }
        #endregion // Construction / Serialization
    }
}
