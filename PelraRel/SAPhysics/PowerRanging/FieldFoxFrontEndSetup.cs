/*
 * Holds one set of front-end settings (frequencies, input and nominal power, mixer level offsets,
 * RF and IF attenuation, preamp state and power ranging mode) as plain value fields. Values come
 * in through the Set methods, through ParsePropertyFromString from name/value text pairs, or from
 * a serialization stream. ToString writes the same names back out as "Name=value" lines. The
 * serialization constructor and GetObjectData must use matching keys so a stored setup reads back
 * into the same fields. Equals and GetHashCode compare every field, so two setups built from the
 * same values count as equal.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace PelraRel.SAPhysics.PowerRanging
{
    /// <summary>
    /// The properties marked override are inherited from the base type; MixerLevelOffset, RfAtten,
    /// IFAtten and PreampOn are declared only here.
    /// </summary>
    [Serializable()]
    public class FieldFoxFrontEndSetup : IFrontEndSetup, ISerializable, ICloneable
    {
        #region Instance Variables -------------------------------------------

        /// <summary>
        /// The class has no validation, so the fields hold whatever the setters, the parser or the
        /// stream supply, including a MinFrequency above MaxFrequency.
        /// </summary>
        private double m_Frequency;
        private double m_InputPower;
        private double m_MaxFrequency;
        private double m_MinFrequency;
        private double m_MixerLevelOffset;
        private double m_NominalMixerLevelOffset;
        private double m_NominalPower;
        private double m_RfAtten;

        private bool m_PreampOn;

        private int m_IFAtten;

        /// <summary>
        /// In a default-constructed setup this is the enum member whose value is 0.
        /// </summary>
        private PowerRangingMode m_RangingMode;
        #endregion

        #region Constructors -------------------------------------------------
        /// <summary>
        /// Leaves every field at its default (0, false, enum value 0) until the Set methods or
        /// ParsePropertyFromString fill it in.
        /// </summary>
        public FieldFoxFrontEndSetup()
        {
        }

        // Deserialization constructor.
        public FieldFoxFrontEndSetup(SerializationInfo info, StreamingContext context)
        {
            // Each key here must match the one written in GetObjectData; a key missing from the
            // stream makes the SerializationInfo getter throw, so renaming a key stops older
            // stored data from loading.
            m_Frequency = info.GetDouble("ManualFrontEndSetup+Frequency");
            m_InputPower = info.GetDouble("ManualFrontEndSetup+InputPower");
            m_MaxFrequency = info.GetDouble("ManualFrontEndSetup+MaxFrequency");
            m_MinFrequency = info.GetDouble("ManualFrontEndSetup+MinFrequency");
            m_MixerLevelOffset = info.GetDouble("ManualFrontEndSetup+MixerLevelOffset");
            m_NominalMixerLevelOffset = info.GetDouble("ManualFrontEndSetup+NominalMixerLevelOffset");
            m_NominalPower = info.GetDouble("ManualFrontEndSetup+NominalPower");
            m_RfAtten = info.GetDouble("ManualFrontEndSetup+RfAtten");

            m_IFAtten = info.GetInt32("ManualFrontEndSetup+IFAtten");

            m_PreampOn = info.GetBoolean("ManualFrontEndSetup+PreampOn");

            // GetValue returns an object, so the value is cast back to the enum type.
            m_RangingMode = (PowerRangingMode)info.GetValue("ManualFrontEndSetup+RangingMode", typeof(PowerRangingMode));
        }

        #endregion
        #region Properties ---------------------------------------------------
        public override double Frequency
        {
            get { return m_Frequency; }
        }

        public override double InputPower
        {
            get { return m_InputPower; }
        }

        public override double MaxFrequency
        {
            get { return m_MaxFrequency; }
        }

        public override double MinFrequency
        {
            get { return m_MinFrequency; }
        }

        public double MixerLevelOffset
        {
            get { return m_MixerLevelOffset; }
        }

        public override double NominalMixerLevelOffset
        {
            get { return m_NominalMixerLevelOffset; }
        }

        public override double NominalPower
        {
            get { return m_NominalPower; }
        }

        public double RfAtten
        {
            get { return m_RfAtten; }
        }

        public int IFAtten
        {
            get { return m_IFAtten; }
        }

        public bool PreampOn
        {
            get { return m_PreampOn; }
        }

        public override PowerRangingMode RangingMode
        {
            get
            {
                return m_RangingMode;
            }
        }
        #endregion
        #region Methods ------------------------------------------------------
        #region IClonable Members
        /// <summary>
        /// All fields are value types, so the shallow MemberwiseClone copy shares no state with the
        /// original and can be changed on its own.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
        public override bool Equals(object obj)
        {
            // The as cast gives null for any object that is not this type or derived from it, and
            // null makes the result false.
            FieldFoxFrontEndSetup other = obj as FieldFoxFrontEndSetup;

            return other != null &&
                this.Frequency == other.Frequency &&
                this.InputPower == other.InputPower &&
                this.MaxFrequency == other.MaxFrequency &&
                this.MinFrequency == other.MinFrequency &&
                this.MixerLevelOffset == other.MixerLevelOffset &&
                this.NominalMixerLevelOffset == other.NominalMixerLevelOffset &&
                this.NominalPower == other.NominalPower &&
                this.RfAtten == other.RfAtten &&
                this.IFAtten == other.IFAtten &&
                this.PreampOn == other.PreampOn &&
                this.RangingMode == other.RangingMode;
        }

        public override int GetHashCode()
        {
            // Combines the field hashes with XOR, so equal setups always hash the same. Values
            // swapped between two fields also give the same hash, for example Frequency 1 and
            // InputPower 2 against Frequency 2 and InputPower 1. Because the Set methods change
            // fields, a setup's hash changes if it is modified after being used as a dictionary
            // key.
            return
                this.Frequency.GetHashCode() ^
                this.InputPower.GetHashCode() ^
                this.MaxFrequency.GetHashCode() ^
                this.MinFrequency.GetHashCode() ^
                this.MixerLevelOffset.GetHashCode() ^
                this.NominalMixerLevelOffset.GetHashCode() ^
                this.NominalPower.GetHashCode() ^
                this.RfAtten.GetHashCode() ^
                this.IFAtten.GetHashCode() ^
                this.PreampOn.GetHashCode() ^
                this.RangingMode.GetHashCode();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Values are read through the properties, which return the fields unchanged, so this
            // writes exactly what the deserialization constructor reads back.
            info.AddValue("ManualFrontEndSetup+Frequency", Frequency);
            info.AddValue("ManualFrontEndSetup+InputPower", InputPower);
            info.AddValue("ManualFrontEndSetup+MaxFrequency", MaxFrequency);
            info.AddValue("ManualFrontEndSetup+MinFrequency", MinFrequency);
            info.AddValue("ManualFrontEndSetup+MixerLevelOffset", MixerLevelOffset);
            info.AddValue("ManualFrontEndSetup+NominalMixerLevelOffset", NominalMixerLevelOffset);
            info.AddValue("ManualFrontEndSetup+NominalPower", NominalPower);
            info.AddValue("ManualFrontEndSetup+RfAtten", RfAtten);

            info.AddValue("ManualFrontEndSetup+IFAtten", IFAtten);

            info.AddValue("ManualFrontEndSetup+PreampOn", PreampOn);

            info.AddValue("ManualFrontEndSetup+RangingMode", RangingMode);
        }

        public override void ParsePropertyFromString(string name, string value)
        {            
            // Names are matched by exact, case-sensitive comparison, and an unknown name is
            // silently ignored. A value that does not parse makes the Parse call throw, and the
            // field keeps its old value.
            if (name == "Frequency")
            {
                // double.Parse uses the current culture, like the ToString calls below, so text
                // written under one decimal-separator culture may not parse under another.
                m_Frequency = double.Parse(value);
            }
            else if (name == "InputPower")
            {
                m_InputPower = double.Parse(value);
            }
            else if (name == "MaxFrequency")
            {
                m_MaxFrequency = double.Parse(value);
            }
            else if (name == "MinFrequency")
            {
                m_MinFrequency = double.Parse(value);
            }
            else if (name == "MixerLevelOffset")
            {
                m_MixerLevelOffset = double.Parse(value);
            }
            else if (name == "NominalMixerLevelOffset")
            {
                m_NominalMixerLevelOffset = double.Parse(value);
            }
            else if (name == "NominalPower")
            {
                m_NominalPower = double.Parse(value);
            }
            else if (name == "RfAtten")
            {
                m_RfAtten = double.Parse(value);
            }
            else if (name == "PreampOn")
            {
                // bool.Parse accepts "True" or "False" in any letter case, which covers the text
                // that ToString writes.
                m_PreampOn = bool.Parse(value);
            }
            else if (name == "IFAtten")
            {
                m_IFAtten = int.Parse(value);
            }
            else if (name == "RangingMode")
            {
                // Enum.Parse is case-sensitive here and also accepts a numeric string, so "0" maps
                // to the enum member with value 0.
                m_RangingMode = (PowerRangingMode)Enum.Parse(typeof(PowerRangingMode), value);
            }           
        }

        /// <summary>
        /// The Set methods assign without checks and are the only public way to change a setup
        /// after construction, other than ParsePropertyFromString.
        /// </summary>
        public void SetFrequency(double value)
        {
            m_Frequency = value;
        }

        public void SetInputPower(double value)
        {
            m_InputPower = value;
        }

        public void SetMaxFrequency(double value)
        {
            m_MaxFrequency = value;
        }

        public void SetMinFrequency(double value)
        {
            m_MinFrequency = value;
        }

        public void SetMixerLevelOffset(double value)
        {
            m_MixerLevelOffset = value;
        }

        public void SetNominalMixerLevelOffset(double value)
        {
            m_NominalMixerLevelOffset = value;
        }

        public void SetNominalPower(double value)
        {
            m_NominalPower = value;
        }

        public void SetRfAtten(double value)
        {
            m_RfAtten = value;
        }

        public void SetIFAtten(int value)
        {
            m_IFAtten = value;
        }

        public void SetPreampOn(bool value)
        {
            m_PreampOn = value;
        }

        public void SetRangingMode(PowerRangingMode value)
        {
            m_RangingMode = value;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Type comes from the base type. Apart from this line, each line uses a name that
            // ParsePropertyFromString accepts, so the output can be split on "=" and fed back in
            // line by line.
            sb.AppendLine("Type=" + this.Type);
            sb.AppendLine("Frequency=" + this.Frequency.ToString());
            sb.AppendLine("InputPower=" + this.InputPower.ToString());
            sb.AppendLine("MaxFrequency=" + this.MaxFrequency.ToString());
            sb.AppendLine("MinFrequency=" + this.MinFrequency.ToString());
            sb.AppendLine("MixerLevelOffset=" + this.MixerLevelOffset.ToString());
            sb.AppendLine("NominalMixerLevelOffset=" + this.NominalMixerLevelOffset.ToString());
            sb.AppendLine("NominalPower=" + this.NominalPower.ToString());
            sb.AppendLine("RfAtten=" + this.RfAtten.ToString());

            sb.AppendLine("IFAtten=" + this.IFAtten.ToString());

            sb.AppendLine("PreampOn=" + this.PreampOn.ToString());

            sb.AppendLine("RangingMode=" + this.RangingMode.ToString());

            // Each AppendLine ends with Environment.NewLine, so the text ends with a line break.
            return sb.ToString();
        }
        #endregion


    }
}
