/*
 * Holds the acquisition settings of a radio-test audio analyzer as a serializable, cloneable value
 * object: sample count, data format, sample rate, input channel, type, impedance, range, coupling,
 * trigger, loopback, a resource Guid and a data source. Values arrive through the property
 * setters, through the serialization constructor, or through ParsePropertyFromString, which
 * accepts the same names that ToString writes as "Name=value" lines. GetObjectData and the
 * serialization constructor must use the same prefixed keys, and both handle base state first.
 * Equality and hashing cover every field declared here. Clone returns a copy whose self-reference
 * points at the copy.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace PelraRel.SAPhysics.RadioTestAudioAnalyzer
{
  [Serializable]
  public class RadioTestAudioAnalyzerParameters : Physics.PhysicsParameters, IRadioTestAudioAnalyzerParams, ISerializable
  {
    #region Members

    /// <summary>
    /// Always refers to this instance, because both constructors and Clone set it, so the interface
    /// view never points at another object.
    /// </summary>
    protected IRadioTestAudioAnalyzerParams m_RadioTestAudioAnalyzerParams;

    protected int m_AcquisitionPoints;
    protected DataFormat m_DataFormat;
    protected double m_SampleRate;
    protected InputChannel m_InputChannel;
    protected InputType m_InputType;
    protected InputImpedance m_InputImpedance;
    protected double m_InputRange;
    protected bool m_DCCoupled;
    protected TriggerType m_TriggerSource;
    protected bool m_LoopbackEnable;
    protected LoolbackSourceChannel m_LoopbackSourceChannel;
    /// <summary>
    /// Read from text by the Guid constructor in ParsePropertyFromString and compared with == in
    /// Equals.
    /// </summary>
    protected System.Guid m_ResourceHandle;

    /// <summary>
    /// May be null; ParsePropertyFromString stores null or empty text as null, and GetHashCode
    /// skips it when null.
    /// </summary>
    protected string m_DataSourceLocation;
    protected Physics.DataSource.LocationType m_DataSourceLocationType;
    protected Physics.DataSource.SimulationType m_DataSourceSimulationType;

    #endregion

    #region Properties

    /// <summary>
    /// Returns m_RadioTestAudioAnalyzerParams, which is this same instance exposed through its
    /// interface.
    /// </summary>
    public IRadioTestAudioAnalyzerParams RadioTestAudioAnalyzerParams { get { return m_RadioTestAudioAnalyzerParams; } }

    public virtual int AcquisitionPoints
    {
      get { return m_AcquisitionPoints; }
      set { m_AcquisitionPoints = value; }
    }

    public virtual DataFormat DataFormat
    {
      get { return m_DataFormat; }
      set { m_DataFormat = value; }
    }

    public virtual double SampleRate
    {
      get { return (m_SampleRate); }
      set { m_SampleRate = value; }
    }

    public virtual InputChannel InputChannel
    {
      get { return m_InputChannel; }
      set { m_InputChannel = value; }
    }

    public virtual InputType InputType
    {
      get { return m_InputType; }
      set { m_InputType = value; }
    }

    public virtual InputImpedance InputImpedance
    {
      get { return m_InputImpedance; }
      set { m_InputImpedance = value; }
    }

    public virtual double InputRange
    {
      get { return (m_InputRange); }
      set { m_InputRange = value; }
    }

    public virtual bool DCCoupled
    {
      get { return m_DCCoupled; }
      set { m_DCCoupled = value; }
    }

    public virtual TriggerType TriggerSource
    {
      get { return m_TriggerSource; }
      set { m_TriggerSource = value; }
    }

    public virtual bool LoopbackEnable
    {
      get { return m_LoopbackEnable; }
      set { m_LoopbackEnable = value; }
    }

    public virtual LoolbackSourceChannel LoopbackSourceChannel
    {
      get { return m_LoopbackSourceChannel; }
      set { m_LoopbackSourceChannel = value; }
    }

    public virtual Guid ResourceHandle
    {
      get { return m_ResourceHandle; }
      set { m_ResourceHandle = value; }
    }

    /// <summary>
    /// CategoryAttribute groups the three data source properties under "DataSource" when shown in a
    /// property grid.
    /// </summary>
    [Category("DataSource")]
    public virtual string DataSourceLocation
    {
      get { return (m_DataSourceLocation); }
      set { m_DataSourceLocation = value; }
    }

    [Category("DataSource")]
    public virtual Physics.DataSource.LocationType DataSourceLocationType
    {
      get { return (m_DataSourceLocationType); }
      set { m_DataSourceLocationType = value; }
    }

    [Category("DataSource")]
    public virtual Physics.DataSource.SimulationType DataSourceSimulationType
    {
      get { return (m_DataSourceSimulationType); }
      set { m_DataSourceSimulationType = value; }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// All other fields keep their type defaults until set: zero, false, enum value 0, Guid.Empty
    /// and a null location.
    /// </summary>
    public RadioTestAudioAnalyzerParameters()
    {
      m_RadioTestAudioAnalyzerParams = this;
    }

    /// <summary>
    /// The formatter calls this to restore an object; base state is read first, then each field by
    /// the key GetObjectData wrote. SerializationInfo.GetValue throws SerializationException when a
    /// key is absent, so a renamed key can no longer read streams that used the old name.
    /// </summary>
    public RadioTestAudioAnalyzerParameters(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // The self-reference is not stored in the stream, so it is set here rather than read from
      // info.
      m_RadioTestAudioAnalyzerParams = this;

      m_AcquisitionPoints = (int)info.GetValue("RadioTestAudioAnalyzerParameters+m_AcquisitionPoints", typeof(int));
      m_DataFormat = (DataFormat)info.GetValue("RadioTestAudioAnalyzerParameters+m_DataFormat", typeof(DataFormat));
      m_SampleRate = (double)info.GetValue("RadioTestAudioAnalyzerParameters+m_SampleRate", typeof(double));
      m_InputChannel = (InputChannel)info.GetValue("RadioTestAudioAnalyzerParameters+m_InputChannel", typeof(InputChannel));
      m_InputType = (InputType)info.GetValue("RadioTestAudioAnalyzerParameters+m_InputType", typeof(InputType));
      m_InputImpedance = (InputImpedance)info.GetValue("RadioTestAudioAnalyzerParameters+m_InputImpedance", typeof(InputImpedance));
      m_InputRange = (double)info.GetValue("RadioTestAudioAnalyzerParameters+m_InputRange", typeof(double));
      m_DCCoupled = (bool)info.GetValue("RadioTestAudioAnalyzerParameters+m_DCCoupled", typeof(bool));
      m_TriggerSource = (TriggerType)info.GetValue("RadioTestAudioAnalyzerParameters+m_TriggerSource", typeof(TriggerType));
      m_LoopbackEnable = (bool)info.GetValue("RadioTestAudioAnalyzerParameters+m_LoopbackEnable", typeof(bool));
      m_LoopbackSourceChannel = (LoolbackSourceChannel)info.GetValue("RadioTestAudioAnalyzerParameters+m_LoopbackSourceChannel", typeof(LoolbackSourceChannel));
      m_ResourceHandle = (Guid)info.GetValue("RadioTestAudioAnalyzerParameters+m_ResourceHandle", typeof(Guid));
      // A null location written by GetObjectData comes back as null through the string cast.
      m_DataSourceLocation = (string)info.GetValue("RadioTestAudioAnalyzerParameters+m_DataSourceLocation", typeof(string));
      m_DataSourceLocationType = (Physics.DataSource.LocationType)info.GetValue("RadioTestAudioAnalyzerParameters+m_DataSourceLocationType", typeof(Physics.DataSource.LocationType));
      m_DataSourceSimulationType = (Physics.DataSource.SimulationType)info.GetValue("RadioTestAudioAnalyzerParameters+m_DataSourceSimulationType", typeof(Physics.DataSource.SimulationType));
    }

    #endregion

    #region Methods

    /// <summary>
    /// Delegates to the static Equals below, so two null references compare equal and null against
    /// an instance does not.
    /// </summary>
    public static bool operator ==(RadioTestAudioAnalyzerParameters obj1, RadioTestAudioAnalyzerParameters obj2)
    {
      return Equals(obj1, obj2);
    }

    public static bool operator !=(RadioTestAudioAnalyzerParameters obj1, RadioTestAudioAnalyzerParameters obj2)
    {
      // Defined as the negation of == so the two operators always agree.
      return (!(obj1 == obj2));

    }

    /// <summary>
    /// Hides object.Equals(object, object) inside this class. Because o and o2 are typed object,
    /// the == null test is a reference check and does not re-enter the operator. When both
    /// arguments are this type it uses the field-by-field instance Equals; otherwise it falls back
    /// to o.Equals(o2).
    /// </summary>
    public static new bool Equals(object o, object o2)
    {
      if (o == null)
        return(o2 == null);

      if (o is RadioTestAudioAnalyzerParameters && o2 is RadioTestAudioAnalyzerParameters)
        return (((RadioTestAudioAnalyzerParameters)o).Equals((RadioTestAudioAnalyzerParameters)o2));

      return (o.Equals(o2));
    }

	public override bool Equals(object obj)
	{
		// The cast comes first, but the null and type checks below make sure obj2 is non-null
		// before any of its fields are read.
		RadioTestAudioAnalyzerParameters obj2 = obj as RadioTestAudioAnalyzerParameters;
		if (obj == null)
			return(false);
		if((!(obj is RadioTestAudioAnalyzerParameters)))
			return(false);

		// Every field declared in this class must match for the result to stay true; base-class
		// state is not compared.
		bool ret = true;
		ret &= (this.AcquisitionPoints == obj2.AcquisitionPoints);
		ret &= (this.DataFormat == obj2.DataFormat);
		ret &= (this.SampleRate == obj2.SampleRate);
		ret &= (this.InputChannel == obj2.InputChannel);
		ret &= (this.InputType == obj2.InputType);
		ret &= (this.InputImpedance == obj2.InputImpedance);
		ret &= (this.InputRange == obj2.InputRange);
		ret &= (this.DCCoupled == obj2.DCCoupled);
		ret &= (this.TriggerSource == obj2.TriggerSource);
		ret &= (this.LoopbackEnable == obj2.LoopbackEnable);
		ret &= (this.LoopbackSourceChannel == obj2.LoopbackSourceChannel);
		ret &= (this.ResourceHandle == obj2.ResourceHandle);

		// String == compares contents, so two separately built equal paths match, and two nulls
		// also match.
		ret &= (DataSourceLocation == obj2.DataSourceLocation);
		ret &= (DataSourceLocationType == obj2.DataSourceLocationType);
		ret &= (DataSourceSimulationType == obj2.DataSourceSimulationType);

		return(ret);
	}

	public override int GetHashCode()
	{
		// XORs the hash of each field Equals compares, so equal objects get equal hashes. Equal
		// hashes cancel under XOR: with DCCoupled and LoopbackEnable both true, each bool
		// contributes 1 and the pair adds 0, the same as when both are false.
		int hashCode = 0;
        hashCode ^= AcquisitionPoints.GetHashCode();
        hashCode ^= DataFormat.GetHashCode();
        hashCode ^= SampleRate.GetHashCode();
        hashCode ^= InputChannel.GetHashCode();
        hashCode ^= InputType.GetHashCode();
        hashCode ^= InputImpedance.GetHashCode();
        hashCode ^= InputRange.GetHashCode();
        hashCode ^= DCCoupled.GetHashCode();
        hashCode ^= TriggerSource.GetHashCode();
        hashCode ^= LoopbackEnable.GetHashCode();
        hashCode ^= LoopbackSourceChannel.GetHashCode();
        hashCode ^= ResourceHandle.GetHashCode();

		// A null location contributes nothing, which matches Equals treating two nulls as equal.
		if(DataSourceLocation!=null)
        {
            hashCode ^= DataSourceLocation.GetHashCode();
        }
        hashCode ^= DataSourceLocationType.GetHashCode();
        hashCode ^= DataSourceSimulationType.GetHashCode();

        return(hashCode);
	}

	/// <summary>
	/// Sets one property from text, keyed by the exact, case-sensitive name that ToString writes;
	/// an unknown name is ignored without error. Int32.Parse, Double.Parse, Boolean.Parse,
	/// Enum.Parse and the Guid constructor throw on text they cannot read, and the property is then
	/// left unchanged. Number parsing uses the current culture, as does ToString's formatting.
	/// </summary>
	public override void ParsePropertyFromString(String name, String val)
	{
		if (String.Compare(name, "AcquisitionPoints") == 0)
		{
			AcquisitionPoints = Int32.Parse(val);
		}
		else if(String.Compare(name, "DataFormat") == 0)
		{
			// Enum.Parse accepts a case-sensitive member name or a numeric string such as "3", and
			// it converts a number even when no named member has that value.
			DataFormat = (DataFormat) Enum.Parse(typeof(DataFormat), val);
		}
		else if(String.Compare(name, "SampleRate") == 0)
		{
			SampleRate = Double.Parse(val);
		}
		else if(String.Compare(name, "InputChannel") == 0)
		{
			InputChannel = (InputChannel) Enum.Parse(typeof(InputChannel), val);
		}
		else if(String.Compare(name, "InputType") == 0)
		{
			InputType = (InputType) Enum.Parse(typeof(InputType), val);
		}
		else if(String.Compare(name, "InputImpedance") == 0)
		{
			InputImpedance = (InputImpedance) Enum.Parse(typeof(InputImpedance), val);
		}
		else if(String.Compare(name, "InputRange") == 0)
		{
			InputRange = Double.Parse(val);
		}
		else if(String.Compare(name, "DCCoupled") == 0)
		{
			DCCoupled = Boolean.Parse(val);
		}
		else if(String.Compare(name, "TriggerSource") == 0)
		{
			TriggerSource = (TriggerType) Enum.Parse(typeof(TriggerType), val);
		}
		else if(String.Compare(name, "LoopbackEnable") == 0)
		{
			LoopbackEnable = Boolean.Parse(val);
		}
		else if(String.Compare(name, "LoopbackSourceChannel") == 0)
		{
			LoopbackSourceChannel = (LoolbackSourceChannel) Enum.Parse(typeof(LoolbackSourceChannel), val);
		}
		else if(String.Compare(name, "ResourceHandle") == 0)
		{
			// Accepts the hyphenated form that ToString writes, among the other standard Guid
			// formats.
			ResourceHandle = new System.Guid(val);
		}
		else if (String.Compare(name, "DataSourceLocation") == 0)
		{
			// Empty text maps to null, so the "DataSourceLocation=" line that ToString writes for
			// a null location reads back as null.
			if (val == null || val.Length == 0)
			{
				DataSourceLocation = null;
			}
			else
			{
				DataSourceLocation = val;
			}
		}
		else if (String.Compare(name, "DataSourceLocationType") == 0)
		{
			DataSourceLocationType = (Physics.DataSource.LocationType) Enum.Parse(typeof(Physics.DataSource.LocationType), val);
		}
		else if(String.Compare(name, "DataSourceSimulationType") == 0)
		{
			DataSourceSimulationType = (Physics.DataSource.SimulationType) Enum.Parse(typeof(Physics.DataSource.SimulationType), val);
		}
	}

	/// <summary>
	/// Writes one "Name=value" line per property in declaration order, using the names
	/// ParsePropertyFromString accepts, each ended by AppendLine's Environment.NewLine. Base-class
	/// properties are not included.
	/// </summary>
	public override String ToString()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		sb.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
		sb.AppendLine("DataFormat=" + DataFormat.ToString());
		sb.AppendLine("SampleRate=" + SampleRate.ToString());
		sb.AppendLine("InputChannel=" + InputChannel.ToString());
		sb.AppendLine("InputType=" + InputType.ToString());
		sb.AppendLine("InputImpedance=" + InputImpedance.ToString());
		sb.AppendLine("InputRange=" + InputRange.ToString());
		sb.AppendLine("DCCoupled=" + DCCoupled.ToString());
		sb.AppendLine("TriggerSource=" + TriggerSource.ToString());
		sb.AppendLine("LoopbackEnable=" + LoopbackEnable.ToString());
		sb.AppendLine("LoopbackSourceChannel=" + LoopbackSourceChannel.ToString());
		sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
		// A null location is written as nothing after "=", and ParsePropertyFromString turns that
		// back into null.
		if (DataSourceLocation == null)
		{
			sb.AppendLine("DataSourceLocation=");
		}
		else
		{
			sb.AppendLine("DataSourceLocation=" + DataSourceLocation);
		}

		sb.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
		sb.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());

		return(sb.ToString());
	}

	/// <summary>
	/// MemberwiseClone copies every field, so value-type fields need no further work.
	/// </summary>
	public override object Clone()
	{
		RadioTestAudioAnalyzerParameters ret = base.MemberwiseClone() as RadioTestAudioAnalyzerParameters;
		// Without this line, the copy's self-reference would still point at the original, and
		// RadioTestAudioAnalyzerParams on the clone would return the source object.
		ret.m_RadioTestAudioAnalyzerParams = ret;
		if (DataSourceLocation != null)
			ret.DataSourceLocation = DataSourceLocation.Clone() as string;

		return(ret);
	}

    /// <summary>
    /// Writes base state first, then every field under the same "RadioTestAudioAnalyzerParameters+"
    /// keys that the serialization constructor reads; a new field needs a matching line in both
    /// places.
    /// </summary>
    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("RadioTestAudioAnalyzerParameters+m_AcquisitionPoints", m_AcquisitionPoints);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_DataFormat", m_DataFormat);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_SampleRate", m_SampleRate);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_InputChannel", m_InputChannel);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_InputType", m_InputType);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_InputImpedance", m_InputImpedance);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_InputRange", m_InputRange);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_DCCoupled", m_DCCoupled);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_TriggerSource", m_TriggerSource);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_LoopbackEnable", m_LoopbackEnable);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_LoopbackSourceChannel", m_LoopbackSourceChannel);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_ResourceHandle", m_ResourceHandle);
      // AddValue accepts a null string, which the constructor reads back as null.
      info.AddValue("RadioTestAudioAnalyzerParameters+m_DataSourceLocation", m_DataSourceLocation);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_DataSourceLocationType", m_DataSourceLocationType);
      info.AddValue("RadioTestAudioAnalyzerParameters+m_DataSourceSimulationType", m_DataSourceSimulationType);
    }
	#endregion
  }
}
