using System;
using System.Runtime.Serialization;
using System.Text;
using System.ComponentModel;

namespace PelraRel.SAPhysics.SourceControl
{
    #region Setup_ListSweep
    /// <summary>
    /// Serializable list-sweep settings: frequency and amplitude lists plus trigger options, saved
    /// to a config file and restored on a later connect.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SetupListSweepData : ISetupListSweepData, ISerializable, ICloneable
    {
        #region Private members
        /// <summary>
        /// Points back at this instance so callers can reach it through ISetupListSweepData. Every
        /// constructor must set it.
        /// </summary>
        private ISetupListSweepData m_SetupListSweepData1;

        #endregion Private members

        public SetupListSweepData()
        {
            m_SetupListSweepData1 = this;
        }

        #region query properties
        public ISetupListSweepData SetupListSweepData1
        {
            get
            {
                return m_SetupListSweepData1;
            }
        }
        #endregion query properties

        #region class properties
        #region Source
        #region private members
        /// <summary>
        /// The private member holds the value of the source RfOn property
        /// </summary>
        protected bool m_RfOutputOn = false;

        /// <summary>
        /// The private member holds the value of the Presset property
        /// </summary>
        protected bool m_Preset = true;

        /// <summary>
        /// The private member holds the value of the Frequency property
        /// </summary>
        protected double[] m_Frequency;

        /// <summary>
        /// The private member holds the value of the Amplitude property
        /// </summary>
        protected double[] m_Amplitude;

        /// <summary>
        /// The private member holds the value of the TriggerSource property
        /// </summary>
        protected PelraRel.Physics.SourceTriggerSource m_TriggerSource;

        /// <summary>
        /// The private member holds the value of the TriggerSlope property
        /// </summary>
        PelraRel.Physics.TriggerSlope m_TriggerSlope;

        /// <summary>
        /// The private member holds the value of the TriggerOutPolarity property
        /// </summary>
        protected PelraRel.Physics.TriggerOutPolarity m_TriggerOutPolarity;
        #endregion private member
        /// <summary>
        /// The property sets and returns the source RfOn flag
        /// </summary>
        public bool RfOutputOn
        {
            get { return m_RfOutputOn; }
            set { m_RfOutputOn = value; }
        }

        /// <summary>
        /// The property sets and returns the source Preset flag
        /// </summary>
        public bool Preset
        {
            get { return m_Preset; }
            set { m_Preset = value; }
        }

        /// <summary>
        /// The property sets and returns the source Frequency value
        /// </summary>
        public double[] Frequency
        {
            // Returns the stored array itself, so a caller that changes its elements changes this
            // object.
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        /// <summary>
        /// The property sets and returns the source Amplitude value
        /// </summary>
        public double[] Amplitude
        {
            get { return m_Amplitude; }
            set { m_Amplitude = value; }
        }

        /// <summary>
        /// The property sets and returns the Trigger source
        /// </summary>
        public PelraRel.Physics.SourceTriggerSource TriggerSource
        {
            get { return m_TriggerSource; }
            set { m_TriggerSource = value; }
        }

        /// <summary>
        /// The property sets and returns the trigger mode , Positive (LOW->High) or Negative (High->Low)
        /// </summary>
        public PelraRel.Physics.TriggerSlope TriggerSlope
        {
            get { return m_TriggerSlope; }
            set { m_TriggerSlope = value; }
        }

        /// <summary>
        /// The property sets and return the ECL out polarity for the trigger
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity TriggerOutPolarity
        {
            get { return m_TriggerOutPolarity; }
            set { m_TriggerOutPolarity = value; }
        }

        #endregion Source
        #endregion class properties

        #region Serialization
        public SetupListSweepData(SerializationInfo info, StreamingContext context)
        {
            // The formatter calls this constructor instead of the default one, so the
            // back-reference is set here too.
            m_SetupListSweepData1 = this;
            m_RfOutputOn = info.GetBoolean("SetupListSweepData+m_RfOutputOn");
            m_Preset = info.GetBoolean("SetupListSweepData+m_Preset");
            // An array saved as null comes back null, which is why Equals and GetHashCode check
            // these two for null.
            m_Frequency = (double[])info.GetValue("SetupListSweepData+m_Frequency", typeof(double[]));
            m_Amplitude = (double[])info.GetValue("SetupListSweepData+m_Amplitude", typeof(double[]));
            // Trigger settings are read back as Int32 and cast to their enums, so the enums'
            // numeric values must stay the same for saved files to restore the same settings.
            m_TriggerSource = (PelraRel.Physics.SourceTriggerSource)info.GetInt32("SetupListSweepData+m_TriggerSource");
            m_TriggerSlope = (PelraRel.Physics.TriggerSlope)info.GetInt32("SetupListSweepData+m_TriggerSlope");
            m_TriggerOutPolarity = (PelraRel.Physics.TriggerOutPolarity)info.GetInt32("SetupListSweepData+m_TriggerOutPolarity");

        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SetupListSweepData+m_RfOutputOn", m_RfOutputOn);
            info.AddValue("SetupListSweepData+m_Preset", m_Preset);
            // Key names here must match the constructor's reads exactly. Renaming one stops
            // existing config files from loading.
            info.AddValue("SetupListSweepData+m_Frequency", m_Frequency);
            info.AddValue("SetupListSweepData+m_Amplitude", m_Amplitude);
            info.AddValue("SetupListSweepData+m_TriggerSource", m_TriggerSource);
            info.AddValue("SetupListSweepData+m_TriggerSlope", m_TriggerSlope);
            info.AddValue("SetupListSweepData+m_TriggerOutPolarity", m_TriggerOutPolarity);
        }
        #endregion Serialization
        #region Object's Equals, Hashcode and ToStrings method overrides
        #region Equals
        /// <summary>
        /// Used to compare objects of this type
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(SetupListSweepData obj1, SetupListSweepData obj2)
        {
            // Object.Equals checks identity and nulls before calling the Equals override, so ==
            // never throws when either side is null.
            return Object.Equals(obj1, obj2);
        }

        /// <summary>
        /// Used to compare objects of this type
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(SetupListSweepData obj1, SetupListSweepData obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Used to compare objects of this type
        /// </summary>
        /// <param name="o"></param>
        /// <param name="o2"></param>
        /// <returns></returns>
        public static new bool Equals(object o, object o2)
        {
            // A non-null o with a null o2 falls through to o.Equals(null), which returns false.
            if (o == null)
                return o2 == null;
            else if (o is SetupListSweepData && o2 is SetupListSweepData)
                return ((SetupListSweepData)o).Equals((SetupListSweepData)o2);
            else
                return o.Equals(o2);
        }

        /// <summary>
        /// Used for value comparison.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // We can compare with a value
            SetupListSweepData rhs = obj as SetupListSweepData;

            if (obj == null)
                return false;

            if (!(obj is SetupListSweepData))
                return false;

            bool bEquals = true;
            bEquals &= (this.RfOutputOn == rhs.RfOutputOn);
            bEquals &= (this.Preset == rhs.Preset);
            // Arrays are compared element by element. A null array matches only another null
            // array.
            bEquals &= ArraysEqual(this.Frequency, rhs.Frequency);
            bEquals &= ArraysEqual(this.Amplitude, rhs.Amplitude);
            bEquals &= (this.TriggerSource == rhs.TriggerSource);
            bEquals &= (this.TriggerSlope == rhs.TriggerSlope);
            bEquals &= (this.TriggerOutPolarity == rhs.TriggerOutPolarity);
            return bEquals;
        }
        #endregion Equals
        #region hashcode
        /// <summary>
        /// Returns the hashcode of this object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Values and reference, use xor 
            int hashCode = 0;

            // Compare value based properties.
            hashCode ^= (this.RfOutputOn.GetHashCode());
            hashCode ^= (this.Preset.GetHashCode());
            // Arrays hash by their element values and a null array adds nothing, which matches
            // how Equals compares arrays.
            hashCode ^= ArrayHashCode(this.Frequency);
            hashCode ^= ArrayHashCode(this.Amplitude);
            hashCode ^= (this.TriggerSource.GetHashCode());
            hashCode ^= (this.TriggerSlope.GetHashCode());
            hashCode ^= (this.TriggerOutPolarity.GetHashCode());

            return hashCode;
        }

        private static bool ArraysEqual(double[] a, double[] b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (!a[i].Equals(b[i]))
                    return false;
            return true;
        }

        private static int ArrayHashCode(double[] a)
        {
            int hash = 0;
            if (a != null)
                foreach (double d in a)
                    hash = unchecked(hash * 31 + d.GetHashCode());
            return hash;
        }
        #endregion  hashcode

        #region tostring
        /// <summary>
        /// Overriden ToString method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            String strDelimiter = "=";
            StringBuilder builder = new StringBuilder();
            builder.Append("RfOutputOn" + strDelimiter + this.RfOutputOn.ToString() + System.Environment.NewLine);
            builder.Append("Preset" + strDelimiter + this.Preset.ToString() + System.Environment.NewLine);
            // Convert.ToString on an array gives the array's type name, not its element values.
            builder.Append("Frequency" + strDelimiter + Convert.ToString(this.Frequency) + System.Environment.NewLine);
            builder.Append("Amplitude" + strDelimiter + Convert.ToString(this.Amplitude) + System.Environment.NewLine);
            builder.Append("TriggerSource" + strDelimiter + this.TriggerSource.ToString() + System.Environment.NewLine);
            builder.Append("TriggerSlope" + strDelimiter + this.TriggerSlope.ToString() + System.Environment.NewLine);
            builder.Append("TriggerOutPolarity" + strDelimiter + this.TriggerOutPolarity.ToString() + System.Environment.NewLine);
            return builder.ToString();
        }
        #endregion tostring
        #endregion Object's Equals, Hashcode and ToStrings method overrides

        #region ICloneable Members

        public object Clone()
        {
            // Shallow copy: the clone shares the Frequency and Amplitude arrays with this object,
            // so an element changed through either shows in both.
            SetupListSweepData clone = (SetupListSweepData)MemberwiseClone();
            clone.m_SetupListSweepData1 = clone;
            return clone;
        }

        #endregion

    }
    #endregion Setup_ListSweep

}
