/*
 * Holds one power-ranging front-end configuration: frequency limits, input and nominal power,
 * mixer level offsets, a ranging mode and three attenuation values. In this class the base values
 * are written only by ParsePropertyFromString or the serialization constructor, while the
 * attenuation values have public setters. GetObjectData and the serialization constructor share
 * the same prefixed key strings, so a key changed in one must change in the other. Equals and
 * GetHashCode work on the same seven values and leave out the mixer level offset and all
 * attenuation values.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace PelraRel.SAPhysics.PowerRanging
{
  [Serializable]
  public class AttenuationFrontEndSetup : IFrontEndSetup, ISerializable, ICloneable
  {
    private PowerRangingMode m_RangingMode;
    private double m_Frequency;
    private double m_InputPower;
    private double m_MaxFrequency;
    private double m_MinFrequency;
    /// <summary>
    /// Has no property here; it is only parsed, serialized and restored, and it plays no part in
    /// equality.
    /// </summary>
    private double m_MixerLevelOffset;
    private double m_NominalMixerLevelOffset;
    private double m_NominalPower;
    private double m_ElecAttenuationValue;
    private double m_MechaAttenuationValue;
    private double m_SecondInputAttenuationValue;

    public override PowerRangingMode RangingMode
    {
      get
      {
        return this.m_RangingMode;
      }
    }

    public override double Frequency
    {
      get
      {
        return this.m_Frequency;
      }
    }

    public override double InputPower
    {
      get
      {
        return this.m_InputPower;
      }
    }

    public override double MinFrequency
    {
      get
      {
        return this.m_MinFrequency;
      }
    }

    public override double MaxFrequency
    {
      get
      {
        return this.m_MaxFrequency;
      }
    }

    public override double NominalPower
    {
      get
      {
        return this.m_NominalPower;
      }
    }

    public override double NominalMixerLevelOffset
    {
      get
      {
        return this.m_NominalMixerLevelOffset;
      }
    }

    public double ElecAttenuationValue
    {
      get
      {
        return this.m_ElecAttenuationValue;
      }
      set
      {
        this.m_ElecAttenuationValue = value;
      }
    }

    public double MechaAttenuationValue
    {
      get
      {
        return this.m_MechaAttenuationValue;
      }
      set
      {
        this.m_MechaAttenuationValue = value;
      }
    }

    public double SecondInputAttenuationValue
    {
      get
      {
        return this.m_SecondInputAttenuationValue;
      }
      set
      {
        this.m_SecondInputAttenuationValue = value;
      }
    }

    /// <summary>
    /// Only the attenuation fields are set; the other doubles stay 0 and the ranging mode takes the
    /// enum's zero value.
    /// </summary>
    public AttenuationFrontEndSetup()
    {
      this.m_ElecAttenuationValue = 0.0;
      this.m_MechaAttenuationValue = 0.0;
      this.m_SecondInputAttenuationValue = 20.0;
    }

    /// <summary>
    /// Reads every key written by GetObjectData. SerializationInfo.GetValue throws when a key is
    /// absent, so each of the first ten keys must be present.
    /// </summary>
    public AttenuationFrontEndSetup(SerializationInfo info, StreamingContext context)
    {
      this.m_Frequency = (double) info.GetValue("AttenuationFrontEndSetup+m_Frequency", typeof (double));
      this.m_InputPower = (double) info.GetValue("AttenuationFrontEndSetup+m_InputPower", typeof (double));
      this.m_MaxFrequency = (double) info.GetValue("AttenuationFrontEndSetup+m_MaxFrequency", typeof (double));
      this.m_MinFrequency = (double) info.GetValue("AttenuationFrontEndSetup+m_MinFrequency", typeof (double));
      this.m_MixerLevelOffset = (double) info.GetValue("AttenuationFrontEndSetup+m_MixerLevelOffset", typeof (double));
      this.m_NominalMixerLevelOffset = (double) info.GetValue("AttenuationFrontEndSetup+m_NominalMixerLevelOffset", typeof (double));
      this.m_NominalPower = (double) info.GetValue("AttenuationFrontEndSetup+m_NominalPower", typeof (double));
      this.m_ElecAttenuationValue = (double) info.GetValue("AttenuationFrontEndSetup+m_ElecAttenuationValue", typeof (double));
      this.m_MechaAttenuationValue = (double) info.GetValue("AttenuationFrontEndSetup+m_MechaAttenuationValue", typeof (double));
      this.m_RangingMode = (PowerRangingMode) info.GetValue("AttenuationFrontEndSetup+m_RangingMode", typeof (PowerRangingMode));
      // The second-input value is read inside a try, so a stream without this key still loads and
      // falls back to 20.0, the same value the default constructor uses.
      try
      {
        // This key uses the property name without the m_ prefix, unlike the others, and must match
        // the one written in GetObjectData.
        this.m_SecondInputAttenuationValue = (double) info.GetValue("AttenuationFrontEndSetup+SecondInputAttenuationValue", typeof (double));
      }
      catch
      {
        this.m_SecondInputAttenuationValue = 20.0;
      }
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("AttenuationFrontEndSetup+m_Frequency", this.m_Frequency);
      info.AddValue("AttenuationFrontEndSetup+m_InputPower", this.m_InputPower);
      info.AddValue("AttenuationFrontEndSetup+m_MaxFrequency", this.m_MaxFrequency);
      info.AddValue("AttenuationFrontEndSetup+m_MinFrequency", this.m_MinFrequency);
      info.AddValue("AttenuationFrontEndSetup+m_MixerLevelOffset", this.m_MixerLevelOffset);
      info.AddValue("AttenuationFrontEndSetup+m_NominalMixerLevelOffset", this.m_NominalMixerLevelOffset);
      info.AddValue("AttenuationFrontEndSetup+m_NominalPower", this.m_NominalPower);
      info.AddValue("AttenuationFrontEndSetup+m_ElecAttenuationValue", this.m_ElecAttenuationValue);
      info.AddValue("AttenuationFrontEndSetup+m_MechaAttenuationValue", this.m_MechaAttenuationValue);
      info.AddValue("AttenuationFrontEndSetup+m_RangingMode", m_RangingMode);
      info.AddValue("AttenuationFrontEndSetup+SecondInputAttenuationValue", this.m_SecondInputAttenuationValue);
    }

    /// <summary>
    /// Every field is a double or an enum value, so the shallow copy shares nothing with the
    /// original.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }

    /// <summary>
    /// Outputs a single line, the inherited Type value, ending in a newline from AppendLine; no
    /// field values are included.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.AppendLine("Type=" + this.Type);
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Exact == on doubles: a NaN field makes an object unequal even to itself. Two setups that
    /// differ only in attenuation or in MixerLevelOffset compare equal. A derived instance passes
    /// the as cast.
    /// </summary>
    public override bool Equals(object obj)
    {
      AttenuationFrontEndSetup frontEndSetup = obj as AttenuationFrontEndSetup;
      if (frontEndSetup != null && this.Frequency == frontEndSetup.Frequency && (this.InputPower == frontEndSetup.InputPower && this.MaxFrequency == frontEndSetup.MaxFrequency) && (this.MinFrequency == frontEndSetup.MinFrequency && this.NominalMixerLevelOffset == frontEndSetup.NominalMixerLevelOffset && (this.NominalPower == frontEndSetup.NominalPower && this.RangingMode == frontEndSetup.RangingMode)))
        return true;
      else
        return false;
    }

    /// <summary>
    /// Hashes exactly the values Equals compares, so equal objects hash alike. XOR cancels matching
    /// hashes: with Frequency and InputPower both 1.0, those two terms drop out.
    /// </summary>
    public override int GetHashCode()
    {
      return this.Frequency.GetHashCode() ^ this.InputPower.GetHashCode() ^ this.MaxFrequency.GetHashCode() ^ this.MinFrequency.GetHashCode() ^ this.NominalMixerLevelOffset.GetHashCode() ^ this.NominalPower.GetHashCode() ^ this.RangingMode.GetHashCode();
    }

    /// <summary>
    /// Unknown names are ignored, and the attenuation values cannot be set here. double.Parse uses
    /// the current culture, so whether "1.5" or "1,5" is accepted depends on it; bad text throws.
    /// For example, ("NominalPower", "-10") sets the nominal power to -10. Enum.Parse is
    /// case-sensitive and also accepts numeric strings.
    /// </summary>
    public override void ParsePropertyFromString(string name, string value)
    {
      if (name == "Frequency")
        this.m_Frequency = double.Parse(value);
      else if (name == "InputPower")
        this.m_InputPower = double.Parse(value);
      else if (name == "MaxFrequency")
        this.m_MaxFrequency = double.Parse(value);
      else if (name == "MinFrequency")
        this.m_MinFrequency = double.Parse(value);
      else if (name == "MixerLevelOffset")
        this.m_MixerLevelOffset = double.Parse(value);
      else if (name == "NominalMixerLevelOffset")
        this.m_NominalMixerLevelOffset = double.Parse(value);
      else if (name == "NominalPower")
        this.m_NominalPower = double.Parse(value);
      else if (name == "RangingMode")
        this.m_RangingMode = (PowerRangingMode) Enum.Parse(typeof (PowerRangingMode), value);
    }
  }
}
