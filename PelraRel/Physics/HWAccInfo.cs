/*
 * Holds hardware accelerator settings as mutable value objects: a base set of per-sweep values, a
 * sweep variant that adds a bucket count to its equality and text form, an IQ variant that adds an
 * accumulation time, an extended IQ variant with front-end fields, and the power accumulation and
 * channel filter settings. Each type copies through Clone and compares field by field through
 * overridden Equals, == and GetHashCode. The sweep, IQ and power types also convert to and from a
 * delimited text form, where ToString and Parse must keep the same field order. GetObjectData
 * writes named SerializationInfo entries that a matching constructor reads back, and derived types
 * chain to the base versions first.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;

namespace PelraRel.Physics
{
	/// <summary>
	/// Encapsulates hardware accelerator static parameters which
	/// must not change over the whole duration of a sweep.
	/// </summary>
	[Serializable]
	public class HWAccListInfo: ICloneable
	{
		/// <summary>
		/// Backing fields for the properties below. All are value types, so the memberwise Clone
		/// gives a copy that shares no state with its source.
		/// </summary>
		protected double m_Frequency;
		protected double m_EAtten;
		protected double m_GateRecovery;
		protected GateSource m_GateSource;
		protected int m_NBuckets;

		public double Frequency
		{
			get { return m_Frequency; }
			set { m_Frequency = value; }
		}

		public double EAtten
		{
			get { return m_EAtten; }
			set { m_EAtten = value; }
		}

		public double GateRecovery
		{
			get { return m_GateRecovery; }
			set { m_GateRecovery = value; }
		}

		public GateSource GateSource
		{
			get { return m_GateSource; }
			set { m_GateSource = value; }
		}

		public int NBuckets
		{
			get { return m_NBuckets; }
			set { m_NBuckets = value; }
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Derived constructors reach this through base(), so every sweep and IQ instance starts
		/// from these values until Parse or a setter changes them.
		/// </summary>
		public HWAccListInfo()
		{
			NBuckets = 50;
			Frequency = 1.0e9;
			EAtten = 10;
			GateRecovery = 1e-6;
			GateSource = GateSource.None;
		}

		/// <summary>
		/// Reads four entries by key. NBuckets is not read here and stays 0; HWAccListSweepInfo
		/// reads it under its own key.
		/// </summary>
		public HWAccListInfo(SerializationInfo info, StreamingContext context)
		{
			Frequency = (double)info.GetValue("HWAccListInfo+Frequency", typeof(double));
			EAtten = (double)info.GetValue("HWAccListInfo+EAtten", typeof(double));
			GateRecovery = (double)info.GetValue("HWAccListInfo+GateRecovery", typeof(double));
			GateSource = (GateSource)info.GetValue("HWAccListInfo+GateSource", typeof(GateSource));
		}

		/// <summary>
		/// Writes the same four keys the constructor reads. Renaming a key on only one side makes
		/// GetValue throw when reading.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("HWAccListInfo+Frequency", Frequency);
			info.AddValue("HWAccListInfo+EAtten", EAtten);
			info.AddValue("HWAccListInfo+GateRecovery", GateRecovery);
			info.AddValue("HWAccListInfo+GateSource", GateSource);
		}
	}

	/// <summary>
	/// Encapsulates hardware accelerator parameters which need to change
	/// over the course of a sweep.
	/// </summary>
	[Serializable]
	public class HWAccListSweepInfo: HWAccListInfo
	{
		/// <summary>
		/// Expects at least five ':'-separated fields in the order ToString writes them: NBuckets,
		/// Frequency, EAtten, GateRecovery, GateSource. Extra fields are ignored, and fewer than
		/// five throw IndexOutOfRangeException. Numbers parse with the current culture, as ToString
		/// formats them, so the text round-trips only under one culture. Properties set before a
		/// failing field keep their new values.
		/// </summary>
		public void Parse(string s)
		{
			string[] t = s.Split(new char[]{':'});
			int j=0;
			NBuckets = int.Parse(t[j]);
			Frequency = double.Parse(t[j+1]);
			EAtten = double.Parse(t[j+2]);
			GateRecovery = double.Parse(t[j+3]);
			// Enum.Parse with this overload is case-sensitive and accepts the member name that
			// ToString writes.
			GateSource = (GateSource)Enum.Parse(typeof(GateSource),t[j+4]);
		}

		/// <summary>
		/// A fresh instance under a culture with a period decimal separator gives
		/// "50:1000000000:10:1E-06:None".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(NBuckets.ToString());	sb.Append(":");
			sb.Append(Frequency.ToString());	sb.Append(":");
			sb.Append(EAtten.ToString());	sb.Append(":");
			sb.Append(GateRecovery.ToString()); sb.Append(":");
			sb.Append(GateSource.ToString());
			return sb.ToString();
		}
		/// <summary>
		/// Both operators go through the static Equals. Its object-typed parameters make its null
		/// tests reference comparisons, so it doesn't call this operator again.
		/// </summary>
		public static bool operator==	(HWAccListSweepInfo obj1, HWAccListSweepInfo obj2) { return HWAccListSweepInfo.Equals(obj1, obj2); }
		public static bool operator!=	(HWAccListSweepInfo obj1, HWAccListSweepInfo obj2) { return !(obj1==obj2); }
		/// <summary>
		/// Null and null gives true. A null first argument with a non-null second gives false. A
		/// non-null first argument with a null second fails the type test and ends in the override,
		/// which returns false. Mixed types fall back to the first object's own Equals.
		/// </summary>
		public static bool Equals(object o, object o2)
		{
			if (o==null)  return (o2==null);
			if (o is HWAccListSweepInfo && o2 is HWAccListSweepInfo)
				return ((HWAccListSweepInfo)o).Equals((HWAccListSweepInfo)o2);
			else
				return o.Equals(o2);
		}
		/// <summary>
		/// The null check comes before other is used. Doubles are compared with ==, so values that
		/// differ only in their last bit count as unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			HWAccListSweepInfo other = obj as HWAccListSweepInfo;
			if (obj==null) return false;
			if (!(obj is HWAccListSweepInfo)) return false;
			bool res=true;
			res &= (NBuckets==other.NBuckets);
			res &= (GateRecovery==other.GateRecovery);
			res &= (EAtten==other.EAtten);
			res &= (Frequency==other.Frequency);
			res &= (GateSource==other.GateSource);
			return res;
		}
		/// <summary>
		/// XORs the hashes of the same five fields Equals compares, so instances that compare equal
		/// hash equal.
		/// </summary>
		public override int GetHashCode()
		{
			int res=0;
			res^=NBuckets.GetHashCode();
			res^=GateRecovery.GetHashCode();
			res^=EAtten.GetHashCode();
			res^=Frequency.GetHashCode();
			res^=GateSource.GetHashCode();
			return res;
		}
		
		public HWAccListSweepInfo() : base() {}

		/// <summary>
		/// The base constructor reads the four shared keys first, then NBuckets is read from the
		/// DataAmount key.
		/// </summary>
		public HWAccListSweepInfo(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			NBuckets = (int)info.GetValue("HWAccListSweepInfo+DataAmount", typeof(int));
		}

		/// <summary>
		/// Hides the base method instead of overriding it, so a call made through an HWAccListInfo
		/// reference runs the base version and omits NBuckets.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("HWAccListSweepInfo+DataAmount", NBuckets);
		}
	}

	/// <summary>
	/// Encapsulates hardware accelerator parameters which need to change
	/// over the course of a sweep.
	/// </summary>
	[Serializable]
	public class HWAccListIQInfo: HWAccListInfo
	{
		// The rectangular time accumulation of the IQ data
		public double Time;

		/// <summary>
		/// Same layout as the sweep form, but the first field is Time and NBuckets is left as it
		/// is.
		/// </summary>
		public void Parse(string s)
		{
			string[] t = s.Split(new char[]{':'});
			int j=0;
			Time = double.Parse(t[j]);
			Frequency = double.Parse(t[j+1]);
			EAtten = double.Parse(t[j+2]);
			GateRecovery = double.Parse(t[j+3]);
			GateSource = (GateSource)Enum.Parse(typeof(GateSource),t[j+4]);
		}

		/// <summary>
		/// A fresh instance under a period-decimal culture gives "0:1000000000:10:1E-06:None",
		/// since Time starts at 0.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Time.ToString());	sb.Append(":");
			sb.Append(Frequency.ToString());	sb.Append(":");
			sb.Append(EAtten.ToString());	sb.Append(":");
			sb.Append(GateRecovery.ToString()); sb.Append(":");
			sb.Append(GateSource.ToString());
			return sb.ToString();
		}
		/// <summary>
		/// Same routing as the sweep operators. The static Equals dispatches to the virtual Equals,
		/// so derived overrides are honoured.
		/// </summary>
		public static bool operator==	(HWAccListIQInfo obj1, HWAccListIQInfo obj2) { return HWAccListIQInfo.Equals(obj1, obj2); }
		public static bool operator!=	(HWAccListIQInfo obj1, HWAccListIQInfo obj2) { return !(obj1==obj2); }
		public static bool Equals(object o, object o2)
		{
			if (o==null)  return (o2==null);
			if (o is HWAccListIQInfo && o2 is HWAccListIQInfo)
				return ((HWAccListIQInfo)o).Equals((HWAccListIQInfo)o2);
			else
				return o.Equals(o2);
		}
		/// <summary>
		/// Compares Time in place of NBuckets. Two instances that differ only in NBuckets compare
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			HWAccListIQInfo other = obj as HWAccListIQInfo;
			if (obj==null) return false;
			if (!(obj is HWAccListIQInfo)) return false;
			bool res=true;
			res &= (Time==other.Time);
			res &= (GateRecovery==other.GateRecovery);
			res &= (EAtten==other.EAtten);
			res &= (Frequency==other.Frequency);
			res &= (GateSource==other.GateSource);
			return res;
		}
		/// <summary>
		/// Hashes the same five fields Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			int res=0;
			res^=Time.GetHashCode();
			res^=GateRecovery.GetHashCode();
			res^=EAtten.GetHashCode();
			res^=Frequency.GetHashCode();
			res^=GateSource.GetHashCode();
			return res;
		}
		
		public HWAccListIQInfo() : base() {}

		/// <summary>
		/// Base keys are read first, then Time under its own key, matching the order GetObjectData
		/// writes them.
		/// </summary>
		public HWAccListIQInfo(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			Time = (double)info.GetValue("HWAccListIQInfo+Time", typeof(double));
		}

		/// <summary>
		/// As in the sweep type, this hides the base method, so it runs only when called through an
		/// HWAccListIQInfo or derived reference.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("HWAccListIQInfo+Time", Time);
		}
	}

	/// <summary>
	/// Adds front-end fields to the IQ settings. It defines no Parse or ToString, so the inherited
	/// text form carries only the five IQ fields and drops these.
	/// </summary>
	public class HWAccListIQInfoForLS:HWAccListIQInfo
	{
		public PreAmpMode PreAmpMode;
		public bool EAttenBypass;
		public int MixingBand;
		public double AutoFEGain;
		public bool AutoFEGainMode;

		/// <summary>
		/// The base chain sets the shared defaults and Time = 0 before these fields are set.
		/// </summary>
		public HWAccListIQInfoForLS() : base ()
		{
			PreAmpMode = PreAmpMode.Off;
			EAttenBypass = false;
			MixingBand = 0;
			AutoFEGain = 0;
			AutoFEGainMode = false;
		}
		/// <summary>
		/// HWAccListIQInfo.Equals sees two HWAccListIQInfo objects and calls the virtual Equals,
		/// which dispatches to the override below, so the extra fields are compared too.
		/// </summary>
		public static bool operator==	(HWAccListIQInfoForLS obj1, HWAccListIQInfoForLS obj2) { return HWAccListIQInfo.Equals(obj1, obj2); }
		public static bool operator!=	(HWAccListIQInfoForLS obj1, HWAccListIQInfoForLS obj2) { return !(obj1==obj2); }
		/// <summary>
		/// base.Equals first checks the five IQ fields; only then are the five front-end fields
		/// added to the result.
		/// </summary>
		public override bool Equals(object obj)
		{
			HWAccListIQInfoForLS other = obj as HWAccListIQInfoForLS;
			if (obj==null) return false;
			if (!(obj is HWAccListIQInfoForLS)) return false;
			bool res=true;
			res &= base.Equals (obj);
			res &= (PreAmpMode==other.PreAmpMode);
			res &= (EAttenBypass==other.EAttenBypass);
			res &= (MixingBand==other.MixingBand);
			res &= (AutoFEGain==other.AutoFEGain);
			res &= (AutoFEGainMode==other.AutoFEGainMode);
			return res;
		}
		/// <summary>
		/// base.GetHashCode already mixes the IQ fields, so equal instances still hash equal.
		/// </summary>
		public override int GetHashCode()
		{
			int res=0;
			res^=base.GetHashCode();
			res^=PreAmpMode.GetHashCode();
			res^=EAttenBypass.GetHashCode();
			res^=MixingBand.GetHashCode();
			res^=AutoFEGain.GetHashCode();
			res^=AutoFEGainMode.GetHashCode();
			return res;
		}
	}

	/// <summary>
	/// Encapsulates data describing parameters needed to accumulate the
	/// power spectrum for each bucket of the HW accelerator
	/// </summary>
	[Serializable]
	public class PowerAccumulationInfo: ICloneable
	{
		/// <summary>
		/// ChannelFilterTaps is not set and stays null, while ChannelFilterTapCount starts at 256.
		/// Nothing here ties the count to the array length.
		/// </summary>
		public PowerAccumulationInfo()
		{
			PowerAccDelay = 0;
			PowerAccTime = 10e-6;
			IFBW = 1000000;
			SampleTime = 0.8e-6;
            ChannelFilterAlpha = 0.2;
            ChannelFilterBandwidth = 0.8;
			ChannelFilterDelay = 0;
			ChannelFilterShape = ChannelFilterShapeEnum.None;
			ChannelFilterTapCount = 256;
		}

		/// <summary>
		/// Reads ten entries, including the tap array, which may come back null if a null was
		/// written.
		/// </summary>
		public PowerAccumulationInfo(SerializationInfo info, StreamingContext context)
		{
			PowerAccDelay = (double)info.GetValue("PowerAccumulationInfo+PowerAccDelay", typeof(double));
			PowerAccTime = (double)info.GetValue("PowerAccumulationInfo+PowerAccTime", typeof(double));
			IFBW = (double)info.GetValue("PowerAccumulationInfo+IFBW", typeof(double));
			SampleTime = (double)info.GetValue("PowerAccumulationInfo+SampleTime", typeof(double));
            ChannelFilterAlpha = (double)info.GetValue("PowerAccumulationInfo+ChannelFilterAlpha", typeof(double));
            ChannelFilterBandwidth = (double)info.GetValue("PowerAccumulationInfo+ChannelFilterBandwidth", typeof(double));
			ChannelFilterDelay = (double)info.GetValue("PowerAccumulationInfo+ChannelFilterDelay", typeof(double));
			ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue("PowerAccumulationInfo+ChannelFilterShape", typeof(ChannelFilterShapeEnum));
			ChannelFilterTapCount = (int)info.GetValue("PowerAccumulationInfo+ChannelFilterTapCount", typeof(int));
			ChannelFilterTaps = (double[])info.GetValue("PowerAccumulationInfo+ChannelFilterTaps", typeof(double[]));
        }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("PowerAccumulationInfo+PowerAccDelay", PowerAccDelay);
			info.AddValue("PowerAccumulationInfo+PowerAccTime", PowerAccTime);
			info.AddValue("PowerAccumulationInfo+IFBW", IFBW);
			info.AddValue("PowerAccumulationInfo+SampleTime", SampleTime);
			info.AddValue("PowerAccumulationInfo+ChannelFilterAlpha", ChannelFilterAlpha);
			info.AddValue("PowerAccumulationInfo+ChannelFilterBandwidth", ChannelFilterBandwidth);
			info.AddValue("PowerAccumulationInfo+ChannelFilterDelay", ChannelFilterDelay);
			info.AddValue("PowerAccumulationInfo+ChannelFilterShape", ChannelFilterShape);
			info.AddValue("PowerAccumulationInfo+ChannelFilterTapCount", ChannelFilterTapCount);
			info.AddValue("PowerAccumulationInfo+ChannelFilterTaps", ChannelFilterTaps);
		}


		/// <summary>
		/// Performs a deep clone of this object including FilterTaps.
		/// </summary>
		/// <returns>Object.</returns>
		public object Clone()
		{
			// MemberwiseClone shares the tap array reference, so a new array is allocated and
			// filled. Writing to the clone's taps then leaves the source unchanged, and a null
			// array stays null.
			PowerAccumulationInfo pinfo = this.MemberwiseClone() as PowerAccumulationInfo;
			if (ChannelFilterTaps!=null)
			{
				pinfo.ChannelFilterTaps = new double[ChannelFilterTaps.Length];
				Array.Copy (ChannelFilterTaps, pinfo.ChannelFilterTaps, ChannelFilterTaps.Length);
			}
			return pinfo;
		}

		/// <summary>
		/// Fields are ';'-separated with the taps last, ','-separated. A fresh instance under a
		/// period-decimal culture gives "0;1E-05;1000000;8E-07;0.2;0.8;0;None;256;". Null and
		/// zero-length tap arrays both give an empty last field.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(PowerAccDelay.ToString()); sb.Append(";");
			sb.Append(PowerAccTime.ToString());	sb.Append(";");
			sb.Append(IFBW.ToString()); sb.Append(";");
			sb.Append(SampleTime.ToString()); sb.Append(";");
			sb.Append(ChannelFilterAlpha.ToString()); sb.Append(";");
			sb.Append(ChannelFilterBandwidth.ToString()); sb.Append(";");
			sb.Append(ChannelFilterDelay.ToString()); sb.Append(";");
			sb.Append(ChannelFilterShape.ToString()); sb.Append(";");
			sb.Append(ChannelFilterTapCount.ToString()); sb.Append(";");
			if (ChannelFilterTaps!=null)
			{
				for(int i=0;i<ChannelFilterTaps.Length;i++)
				{
					// Invariant culture always writes a period decimal point, so a tap can't
					// contain the ',' that separates taps.
					sb.Append(ChannelFilterTaps[i].ToString(CultureInfo.InvariantCulture));
					if (i<ChannelFilterTaps.Length-1 ) sb.Append(",");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads fields in the order ToString writes them. The tenth field must exist, even if
		/// empty, or t[j++] throws IndexOutOfRangeException. Taps parse in the invariant culture,
		/// matching ToString; the other numbers use the current culture.
		/// </summary>
		public void Parse(string s)
		{
			string[] t = s.Split(new char[]{';'});
			int j=0;
			PowerAccDelay = double.Parse(t[j++]);
			PowerAccTime = double.Parse(t[j++]);
			IFBW = double.Parse(t[j++]);
			SampleTime = double.Parse(t[j++]);
			ChannelFilterAlpha = double.Parse(t[j++]);
			ChannelFilterBandwidth = double.Parse(t[j++]);
			ChannelFilterDelay = double.Parse(t[j++]);
			ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum),t[j++]);
			ChannelFilterTapCount = int.Parse(t[j++]);
			string t1c = t[j++];
			// An empty or whitespace-only last field gives null taps, so a zero-length array
			// written by ToString reads back as null. For "0.5,-0.25", two taps of 0.5 and -0.25
			// are produced.
			if (t1c.Trim()!=string.Empty)
			{
				string[] t2c = t1c.Split(new char[]{','});
				ChannelFilterTaps = new double[t2c.Length];
				for(int i=0;i<t2c.Length;i++)
				{
					ChannelFilterTaps[i] = double.Parse(t2c[i], CultureInfo.InvariantCulture);
				}
			}
			else
			{
				ChannelFilterTaps = null;
			}
		}

		public static bool operator==	(PowerAccumulationInfo obj1, PowerAccumulationInfo obj2) { return PowerAccumulationInfo.Equals(obj1, obj2); }
		public static bool operator!=	(PowerAccumulationInfo obj1, PowerAccumulationInfo obj2) { return !(obj1==obj2); }
		/// <summary>
		/// Same null and type rules as the other static Equals: two nulls are equal, and a non-null
		/// object is asked about the other through its own Equals.
		/// </summary>
		public static bool Equals(object obj1, object obj2)
		{
			if (obj1==null) 
				return(obj2==null);
			else
				if (obj1 is PowerAccumulationInfo && obj2 is PowerAccumulationInfo)
					return ((PowerAccumulationInfo)obj1).Equals((PowerAccumulationInfo)obj2);
				else
					return obj1.Equals(obj2);
		}
		/// <summary>
		/// Scalars are compared first, then the taps. One null and one non-null array gives false,
		/// arrays of different lengths give false, and otherwise elements are compared in order.
		/// </summary>
		public override bool Equals(object obj)
		{
			PowerAccumulationInfo t = obj as PowerAccumulationInfo;
			if (obj==null) return false;
			if (!(obj is PowerAccumulationInfo)) return false;
			bool res=true;
			res&=(PowerAccDelay==t.PowerAccDelay);
			res&=(PowerAccTime==t.PowerAccTime);
			res&=(IFBW==t.IFBW);
			res&=(SampleTime==t.SampleTime);
            res&=(ChannelFilterAlpha==t.ChannelFilterAlpha);
            res&=(ChannelFilterBandwidth==t.ChannelFilterBandwidth);
			res&=(ChannelFilterDelay==t.ChannelFilterDelay);
			res&=(ChannelFilterShape==t.ChannelFilterShape);
			res&=(ChannelFilterTapCount==t.ChannelFilterTapCount);
			if (ChannelFilterTaps==null && t.ChannelFilterTaps!=null ||
				ChannelFilterTaps!=null && t.ChannelFilterTaps==null) return false;
			if (ChannelFilterTaps!=null && t.ChannelFilterTaps!=null)
			if (ChannelFilterTaps.Length != t.ChannelFilterTaps.Length) return false;
			if (ChannelFilterTaps!=null)
			{
				// The && res stops the loop at the first mismatch, or at once if a scalar already
				// differed.
				for(int i=0;i<ChannelFilterTaps.Length && res;i++)
				{
					res&=(ChannelFilterTaps[i]==t.ChannelFilterTaps[i]);
				}
			}
			return res;
		}
		/// <summary>
		/// XORs every scalar and every tap hash. Tap order doesn't change the result, so equal
		/// objects still hash equal.
		/// </summary>
		public override int GetHashCode()
		{
			int res=0;
			res^=PowerAccDelay.GetHashCode();
			res^=PowerAccTime.GetHashCode();
			res^=IFBW.GetHashCode();
			res^=SampleTime.GetHashCode();
            res^=ChannelFilterAlpha.GetHashCode();
            res^=ChannelFilterBandwidth.GetHashCode();
			res^=ChannelFilterDelay.GetHashCode();
			res^=ChannelFilterShape.GetHashCode();
			res^=ChannelFilterTapCount.GetHashCode();
			if (ChannelFilterTaps!=null)
			{
				for(int i=0;i<ChannelFilterTaps.Length;i++)
				{
					res^=ChannelFilterTaps[i].GetHashCode();
				}
			}
			return res;
		}


		#region Protected Fields
		protected double   m_PowerAccDelay;
		protected double   m_PowerAccTime;
		protected double   m_IFBW;
		protected double   m_SampleTime;
		protected double   m_ChannelFilterAlpha;
        protected double   m_ChannelFilterBandwidth;
		protected double   m_ChannelFilterDelay;
		protected ChannelFilterShapeEnum m_ChannelFilterShape;
		protected int      m_ChannelFilterTapCount;
		/// <summary>
		/// Holds the array behind ChannelFilterTaps. It is the only reference-type field, which is
		/// why Clone copies it by hand.
		/// </summary>
		protected double[] m_ChannelFilterTapsChA;
		#endregion

        #region Publics Properties
        public double PowerAccDelay
        {
            set { m_PowerAccDelay = value; }
            get { return m_PowerAccDelay; }
        }

        public double PowerAccTime
        {
            set { m_PowerAccTime = value; }
            get { return m_PowerAccTime; }
        }

        public double IFBW
        {
            set { m_IFBW = value; }
            get { return m_IFBW; }
        }

        public double SampleTime
        {
            set { m_SampleTime = value; }
            get { return m_SampleTime; }
        }

        public double ChannelFilterAlpha
        {
            set { m_ChannelFilterAlpha = value; }
            get { return m_ChannelFilterAlpha; }
        }

        public double ChannelFilterBandwidth
        {
            set { m_ChannelFilterBandwidth = value; }
            get { return m_ChannelFilterBandwidth; }
        }

        public double ChannelFilterDelay
        {
            set { m_ChannelFilterDelay = value; }
            get { return m_ChannelFilterDelay; }
        }

        public ChannelFilterShapeEnum ChannelFilterShape
        {
            set { m_ChannelFilterShape = value; }
            get { return m_ChannelFilterShape; }
        }

        public int ChannelFilterTapCount
        {
            set { m_ChannelFilterTapCount = value; }
            get { return m_ChannelFilterTapCount; }
        }

        /// <summary>
        /// Returns and stores the array reference itself, so a caller editing the returned array
        /// changes this object's taps.
        /// </summary>
        public double[] ChannelFilterTaps
        {
            set { m_ChannelFilterTapsChA = value; }
            get { return m_ChannelFilterTapsChA; }
        }
        #endregion
    }
}
