/*
 * Holds one flat set of acquisition settings (frequency, span, sweep time, attenuation, detector
 * modes, bandwidths, preselector and image-protection choices) and gives it value equality, text
 * output and parsing, cloning and versioned binary serialization. Equals, GetHashCode, ToString
 * and ParsePropertyFromString all go through the virtual properties rather than the fields, so an
 * override in a subclass changes all four. Seven interface-typed fields point back at the object
 * itself to mark which groups of settings it carries. The default constructor sets all seven
 * markers. The deserialization constructor sets the unnumbered marker unconditionally and each
 * numbered one only when its group's keys are found. GetObjectData writes the core keys
 * unconditionally and each optional group only when m_InterfaceChecker reports that group's
 * interface name.
 */
using System;
using System.ComponentModel;
using System.Text;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.DANLBuckets
{ 
	[Serializable]
	public class DANLBucketsParameters : PhysicsParameters, IDANLBucketsParams6, System.Runtime.Serialization.ISerializable
    {
        #region Data members
            
        /// <summary>
        /// Set to this by both constructors and redirected to the copy by Clone, so it only ever
        /// refers to the object that holds it.
        /// </summary>
        protected IDANLBucketsParams m_DANLBucketsParams;

        protected double m_CenterFrequency;
		protected double m_Span;
		protected double m_SweepTime;
		protected int m_DataAmount;

		protected double m_MechAttenuation;
		protected double m_ElecAttenuation;
		protected bool m_ElecAttBypass;

		protected PreAmpMode m_PreAmpMode;
		protected bool m_UsePreSelector;

		protected bool m_IFGainState;

		protected int m_FFTorSwept;
		protected int m_NumDetectors;

		protected DetectorMode m_DetectorMode1;
		protected DetectorMode m_DetectorMode2;
		protected DetectorMode m_DetectorMode3;

		protected VBWAverageType m_AvgType;

		protected double m_VBW;
		protected double m_RBW;
		protected RBWType m_RBWType;

		/// <summary>
		/// Marker for the DC-coupling and low-band-switch group: it equals this when the group is
		/// present and is null after deserializing a stream that lacks either of that group's keys.
		/// The numbered markers below follow the same rule for their own groups.
		/// </summary>
		protected IDANLBucketsParams1 m_DANLBucketsParams1;

		protected bool m_DCCoupled;
		protected bool m_LowBandSwitchBypass;

		/// <summary>
		/// Marker for the RF preselector, signal input and band-lock group; it is null when any of
		/// those three keys failed to load.
		/// </summary>
		protected IDANLBucketsParams2 m_DANLBucketsParams2;

		protected bool m_UseRFPreselector;
		protected SignalInput m_SignalInput;
		protected RFPresel_BandLockEnum m_RFPresel_BandLock;

		/// <summary>
		/// Marker for the ADC dither group; it is null when that key failed to load.
		/// </summary>
		protected IDANLBucketsParams3 m_DANLBucketsParams3;

		protected ADCDitherMode m_ADCDither;

		/// <summary>
		/// Marker for the second-input attenuation group; it is null when that key failed to load.
		/// </summary>
		protected IDANLBucketsParams4 m_DANLBucketsParams4;

		protected double m_SecondInputAttenuation;

		/// <summary>
		/// Marker for the preselector filter selection group; it is null when that key failed to
		/// load.
		/// </summary>
		protected IDANLBucketsParams5 m_DANLBucketsParams5;

		protected RFPresel_Filter_Selection m_RFPresel_Filter_Selection;

		/// <summary>
		/// Marker for the image-protection group; it is null when either of its two keys failed to
		/// load.
		/// </summary>
		protected IDANLBucketsParams6 m_DANLBucketsParams6;

		protected ImageProtectMode m_ImageProtect;
		protected ImageShiftFrequency m_ImageShiftType;

        #endregion


        #region Public properties

        public IDANLBucketsParams DANLBucketsParams { get { return m_DANLBucketsParams; } }

        public virtual double CenterFrequency { get { return m_CenterFrequency; }
											set { m_CenterFrequency = value; } }

		public virtual double Span { get { return m_Span; }
									set { m_Span = value; } }

		public virtual double SweepTime { get { return m_SweepTime; }
										set { m_SweepTime = value; } }

		public virtual int DataAmount { get { return m_DataAmount; }
									set { m_DataAmount = value; } }

		public virtual double MechAttenuation { get { return m_MechAttenuation; }
											set { m_MechAttenuation = value; } }

		public virtual double ElecAttenuation { get { return m_ElecAttenuation; }
												set { m_ElecAttenuation = value; } }

		public virtual bool ElecAttBypass { get { return m_ElecAttBypass; }
											set { m_ElecAttBypass = value; } }

		public virtual PreAmpMode PreAmpMode { get { return m_PreAmpMode; }
											set { m_PreAmpMode = value; } }

		public virtual bool UsePreSelector { get { return m_UsePreSelector; }
											set { m_UsePreSelector = value; } }

		public virtual bool IFGainState { get { return m_IFGainState; }
										set { m_IFGainState = value; } }

		public virtual int FFTorSwept { get { return m_FFTorSwept; }
										set { m_FFTorSwept = value; } }

		public virtual int NumDetectors { get { return m_NumDetectors; }
											set { m_NumDetectors = value; } }

		public virtual DetectorMode DetectorMode1 { get { return m_DetectorMode1; }
													set { m_DetectorMode1 = value; } }

		public virtual DetectorMode DetectorMode2 { get { return m_DetectorMode2; }
													set { m_DetectorMode2 = value; } }

		public virtual DetectorMode DetectorMode3 { get { return m_DetectorMode3; }
													set { m_DetectorMode3 = value; } }

		public virtual VBWAverageType AvgType { get { return m_AvgType; }
												set { m_AvgType = value; } }

		public virtual double VBW { get { return m_VBW; }
									set { m_VBW = value; } }

		public virtual double RBW { get { return m_RBW; }
									set { m_RBW = value; } }

		public virtual RBWType RBWType { get { return m_RBWType; }
										set { m_RBWType = value; } }

		public IDANLBucketsParams1 DANLBucketsParams1 { get { return m_DANLBucketsParams1; } }

		public virtual bool DCCoupled { get { return m_DCCoupled; }
										set { m_DCCoupled = value; } }

		public virtual bool LowBandSwitchBypass { get { return m_LowBandSwitchBypass; }
													set { m_LowBandSwitchBypass = value; } }

		public IDANLBucketsParams2 DANLBucketsParams2 { get { return m_DANLBucketsParams2; } }

		public virtual bool UseRFPreselector { get { return m_UseRFPreselector; }
												set { m_UseRFPreselector = value; } }

		public virtual SignalInput SignalInput { get { return m_SignalInput; }
												set { m_SignalInput = value; } }

		public virtual RFPresel_BandLockEnum RFPresel_BandLock { get { return m_RFPresel_BandLock; }
																set { m_RFPresel_BandLock = value; } }

		public IDANLBucketsParams3 DANLBucketsParams3 { get { return m_DANLBucketsParams3; } }

		public virtual ADCDitherMode ADCDither { get { return m_ADCDither; }
												set { m_ADCDither = value; } }

		public IDANLBucketsParams4 DANLBucketsParams4 { get { return m_DANLBucketsParams4; } }

		public virtual double SecondInputAttenuation { get { return m_SecondInputAttenuation; }
														set { m_SecondInputAttenuation = value; } }

		public IDANLBucketsParams5 DANLBucketsParams5 { get { return m_DANLBucketsParams5; } }

		public virtual RFPresel_Filter_Selection RFPresel_Filter_Selection { get { return m_RFPresel_Filter_Selection; }
																			set { m_RFPresel_Filter_Selection = value; } }

		public IDANLBucketsParams6 DANLBucketsParams6 { get { return m_DANLBucketsParams6; } }

		/// <summary>
		/// CategoryAttribute groups these two properties under one heading in a property grid; it
		/// has no effect on equality, parsing or serialization.
		/// </summary>
		[Category("ImageProtection")]
		public virtual ImageProtectMode ImageProtect { get { return m_ImageProtect; }
														set { m_ImageProtect = value; } }

		[Category("ImageProtection")]
		public virtual ImageShiftFrequency ImageShiftType { get { return m_ImageShiftType; }
															set { m_ImageShiftType = value; } }
        #endregion


		#region Object methods

		/// <summary>
		/// Object.Equals(a, b) returns true for the same reference, false when exactly one side is
		/// null, and otherwise calls the Equals override below. Comparison is therefore by value,
		/// and two nulls compare equal.
		/// </summary>
		public static bool operator==(DANLBucketsParameters obj1, DANLBucketsParameters obj2)
		{
			return Object.Equals(obj1, obj2);
		}

		public static bool operator!=(DANLBucketsParameters obj1, DANLBucketsParameters obj2)
		{

			// Defined as the negation of operator== so that the two operators can never disagree.
			return !(obj1==obj2);
		}

		/// <summary>
		/// Hides the static Object.Equals(object, object) for callers who write
		/// DANLBucketsParameters.Equals(a, b). When both arguments are of this type, the override
		/// below decides the result. A mixed pair, for example one of this type and a string, falls
		/// to o.Equals(o2), which returns false. A null first argument compares by reference with
		/// the second.
		/// </summary>
		public static new bool Equals(object o, object o2)
		{
			if(o == null)
				return (o2 == null);
			else if(o is DANLBucketsParameters && o2 is DANLBucketsParameters)
				return ((DANLBucketsParameters)o).Equals((DANLBucketsParameters)o2);
			else
				return o.Equals(o2);
		}

        /// <summary>
        /// Compares the 28 settings one property at a time. The marker fields and anything held by
        /// PhysicsParameters are not compared, so two objects with different present groups but
        /// identical values are equal. Doubles compare exactly: a center frequency of 1e9 does not
        /// equal 1e9 + 1e-6.
        /// </summary>
        public override bool Equals(object obj)
        {
			// The as-cast runs before the checks, so paramsObj is null whenever obj is null or of
			// another type. Both of those cases return before paramsObj is used.
			DANLBucketsParameters paramsObj = obj as DANLBucketsParameters;

			if(obj == null)
				return false;
			else if(!(obj is DANLBucketsParameters))
				return false;
			else
			{
				// Each comparison is ANDed into ret with no early exit, so every property getter
				// runs even after the first mismatch.
				bool ret = true;

                ret &= CenterFrequency == paramsObj.CenterFrequency;
				ret &= Span == paramsObj.Span;
				ret &= SweepTime == paramsObj.SweepTime;
				ret &= DataAmount == paramsObj.DataAmount;

				ret &= MechAttenuation == paramsObj.MechAttenuation;
				ret &= ElecAttenuation == paramsObj.ElecAttenuation;
				ret &= ElecAttBypass == paramsObj.ElecAttBypass;

				ret &= PreAmpMode == paramsObj.PreAmpMode;
				ret &= UsePreSelector == paramsObj.UsePreSelector;
                
				ret &= IFGainState == paramsObj.IFGainState;

				ret &= FFTorSwept == paramsObj.FFTorSwept;
				ret &= NumDetectors == paramsObj.NumDetectors;

				ret &= DetectorMode1 == paramsObj.DetectorMode1;
				ret &= DetectorMode2 == paramsObj.DetectorMode2;
				ret &= DetectorMode3 == paramsObj.DetectorMode3;

				ret &= AvgType == paramsObj.AvgType;

				ret &= VBW == paramsObj.VBW;
				ret &= RBW == paramsObj.RBW;
				ret &= RBWType == paramsObj.RBWType;

				ret &= DCCoupled == paramsObj.DCCoupled;
				ret &= LowBandSwitchBypass == paramsObj.LowBandSwitchBypass;

				ret &= UseRFPreselector == paramsObj.UseRFPreselector;
				ret &= SignalInput == paramsObj.SignalInput;
				ret &= RFPresel_BandLock == paramsObj.RFPresel_BandLock;

				ret &= ADCDither == paramsObj.ADCDither;

				ret &= SecondInputAttenuation == paramsObj.SecondInputAttenuation;

				ret &= RFPresel_Filter_Selection == paramsObj.RFPresel_Filter_Selection;

				ret &= ImageProtect == paramsObj.ImageProtect;
				ret &= ImageShiftType == paramsObj.ImageShiftType;
			
				return ret;
			}
		}
        
        /// <summary>
        /// XORs the hash of the same 28 properties that Equals compares, so equal objects always
        /// get equal hashes. XOR lets matching values cancel. For example, Boolean.GetHashCode
        /// gives 1 for true, so ElecAttBypass and UsePreSelector both true contribute 1 ^ 1 = 0,
        /// the same as both false. Changing a setting in place changes the hash of an object
        /// already stored in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
			int hashCode = 0;

			hashCode ^= CenterFrequency.GetHashCode();
			hashCode ^= Span.GetHashCode();
			hashCode ^= SweepTime.GetHashCode();
			hashCode ^= DataAmount.GetHashCode();

			hashCode ^= MechAttenuation.GetHashCode();
			hashCode ^= ElecAttenuation.GetHashCode();
			hashCode ^= ElecAttBypass.GetHashCode();

			hashCode ^= PreAmpMode.GetHashCode();
			hashCode ^= UsePreSelector.GetHashCode();

			hashCode ^= IFGainState.GetHashCode();

			hashCode ^= FFTorSwept.GetHashCode();
			hashCode ^= NumDetectors.GetHashCode();
			
			hashCode ^= DetectorMode1.GetHashCode();
			hashCode ^= DetectorMode2.GetHashCode();
			hashCode ^= DetectorMode3.GetHashCode();

			hashCode ^= AvgType.GetHashCode();

			hashCode ^= VBW.GetHashCode();
			hashCode ^= RBW.GetHashCode();
			hashCode ^= RBWType.GetHashCode();

			hashCode ^= DCCoupled.GetHashCode();
			hashCode ^= LowBandSwitchBypass.GetHashCode();

			hashCode ^= UseRFPreselector.GetHashCode();
			hashCode ^= SignalInput.GetHashCode();
			hashCode ^= RFPresel_BandLock.GetHashCode();

			hashCode ^= ADCDither.GetHashCode();

			hashCode ^= SecondInputAttenuation.GetHashCode();

			hashCode ^= RFPresel_Filter_Selection.GetHashCode();

			hashCode ^= ImageProtect.GetHashCode();
			hashCode ^= ImageShiftType.GetHashCode();

			return hashCode;
		}

        /// <summary>
        /// Sets one property from a name and a text value. The names are the same as the keys
        /// written by ToString, so a line split at its first '=' can be fed back here.
        /// String.Compare with two arguments is case-sensitive, so "span" matches nothing. An
        /// unknown name falls through every test and leaves the object unchanged without error.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (String.Compare(name, "CenterFrequency") == 0)
            {
                // Double.Parse and Int32.Parse use the current culture and throw FormatException
                // on bad text. Enum.Parse accepts a member name or a numeric string and throws
                // ArgumentException for an unknown name. A throw leaves the property unchanged.
                CenterFrequency = Double.Parse(val);
                return;
            }
			if( String.Compare(name, "Span") == 0)
			{
				Span = Double.Parse(val);
				return;
			}
			if( String.Compare(name, "SweepTime") == 0)
			{
				SweepTime = Double.Parse(val);
				return;
			}
			
			if( String.Compare(name, "DataAmount") == 0)
			{
				DataAmount = Int32.Parse(val);
				return;
			}

			if( String.Compare(name, "MechAttenuation") == 0)
			{
				MechAttenuation = Double.Parse(val);
				return;
			}
			if( String.Compare(name, "ElecAttenuation") == 0)
			{
				ElecAttenuation = Double.Parse(val);
				return;
			}
			if( String.Compare(name, "ElecAttBypass") == 0)
			{
				ElecAttBypass = Boolean.Parse(val);
				return;
			}
			
			if( String.Compare(name, "PreAmpMode") == 0)
			{
				// Enum.Parse returns object, so the explicit cast is required. A numeric string
				// that names no member still parses and is stored as that raw value.
				PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
				return;
			}
			if( String.Compare(name, "UsePreSelector") == 0)
			{
				UsePreSelector = Boolean.Parse(val);
				return;
			}
			
			if( String.Compare(name, "IFGainState") == 0)
			{
				IFGainState = Boolean.Parse(val);
				return;
			}

			// FFTorSwept and NumDetectors are plain integers with no range check here; any Int32
			// text is accepted.
			if( String.Compare(name, "FFTorSwept") == 0)
			{
				FFTorSwept = Int32.Parse(val);
				return;
			}
			if( String.Compare(name, "NumDetectors") == 0)
			{
				NumDetectors = Int32.Parse(val);
				return;
			}

			if( String.Compare(name, "DetectorMode1") == 0)
			{
				DetectorMode1 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
				return;
			}
			if( String.Compare(name, "DetectorMode2") == 0)
			{
				DetectorMode2 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
				return;
			}
			if( String.Compare(name, "DetectorMode3") == 0)
			{
				DetectorMode3 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
				return;
			}
			if( String.Compare(name, "AvgType") == 0)
			{
				AvgType = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
				return;
			}
			if( String.Compare(name, "VBW") == 0)
			{
				VBW = Double.Parse(val);
				return;
			}
			if( String.Compare(name, "RBW") == 0)
			{
				RBW = Double.Parse(val);
				return;
			}
			if( String.Compare(name, "RBWType") == 0)
			{
				RBWType = (RBWType)Enum.Parse(typeof(RBWType), val);
				return;
			}
			
			if( String.Compare(name, "DCCoupled") == 0)
			{
				DCCoupled = Boolean.Parse(val);
				return;
			}
			if( String.Compare(name, "LowBandSwitchBypass") == 0)
			{
				LowBandSwitchBypass = Boolean.Parse(val);
				return;
			}

			if( String.Compare(name, "UseRFPreselector") == 0)
			{
				UseRFPreselector = Boolean.Parse(val);
				return;
			}
			if( String.Compare(name, "SignalInput") == 0)
			{
				SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
				return;
			}
			if( String.Compare(name, "RFPresel_BandLock") == 0)
			{
				RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val);
				return;
			}

			if( String.Compare(name, "ADCDither") == 0)
			{
				ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);
				return;
			}

			if( String.Compare(name, "SecondInputAttenuation") == 0)
			{
				SecondInputAttenuation = Double.Parse(val);
				return;
			}

			if( String.Compare(name, "RFPresel_Filter_Selection") == 0)
			{
				RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val);
				return;
			}

			if( String.Compare(name, "ImageProtect") == 0)
			{
				ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
				return;
			}
			if( String.Compare(name, "ImageShiftType") == 0)
			{
				ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
				return;
			}

		}
        
        /// <summary>
        /// Builds one "Name=value" line per property in the same order as Equals. AppendLine ends
        /// each line with Environment.NewLine. Numbers are formatted with the current culture, and
        /// enums use their member names.
        /// </summary>
        public override string ToString()
        { 
			StringBuilder sb = new StringBuilder();

            sb.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
            sb.AppendLine("Span=" + Span.ToString());
            sb.AppendLine("SweepTime=" + SweepTime.ToString());
            sb.AppendLine("DataAmount=" + DataAmount.ToString());

            sb.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
            sb.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
            sb.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString());

            sb.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
            sb.AppendLine("UsePreSelector=" + UsePreSelector.ToString());
            
			sb.AppendLine("IFGainState=" + IFGainState.ToString());
			sb.AppendLine("FFTorSwept=" + FFTorSwept.ToString());
			sb.AppendLine("NumDetectors=" + NumDetectors.ToString());

			sb.AppendLine("DetectorMode1=" + DetectorMode1.ToString());
			sb.AppendLine("DetectorMode2=" + DetectorMode2.ToString());
			sb.AppendLine("DetectorMode3=" + DetectorMode3.ToString());

			sb.AppendLine("AvgType=" + AvgType.ToString());

			sb.AppendLine("VBW=" + VBW.ToString());
			sb.AppendLine("RBW=" + RBW.ToString());
			sb.AppendLine("RBWType=" + RBWType.ToString());

			sb.AppendLine("DCCoupled=" + DCCoupled.ToString());
			sb.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());

			sb.AppendLine("UseRFPreselector=" + UseRFPreselector.ToString());
			sb.AppendLine("SignalInput=" + SignalInput.ToString());
			sb.AppendLine("RFPresel_BandLock=" + RFPresel_BandLock.ToString());

			sb.AppendLine("ADCDither=" + ADCDither.ToString());

			sb.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());

			sb.AppendLine("RFPresel_Filter_Selection=" + RFPresel_Filter_Selection.ToString());

			sb.AppendLine("ImageProtect=" + ImageProtect.ToString());
			sb.AppendLine("ImageShiftType=" + ImageShiftType.ToString());

			return sb.ToString();
        }

		#endregion

		/// <summary>
		/// MemberwiseClone makes a shallow copy, so without the following lines the copy's markers
		/// would still point at the original object. Each non-null marker is redirected to the
		/// copy. Null markers stay null, so the copy reports the same missing groups. For example,
		/// an object deserialized without image-protection keys clones to one whose
		/// DANLBucketsParams6 is also null.
		/// </summary>
		public override object Clone()
		{
			DANLBucketsParameters ret = this.MemberwiseClone() as DANLBucketsParameters;

			if (m_DANLBucketsParams != null) ret.m_DANLBucketsParams = ret;
			if (m_DANLBucketsParams1 != null) ret.m_DANLBucketsParams1 = ret;
			if (m_DANLBucketsParams2 != null) ret.m_DANLBucketsParams2 = ret;
			if (m_DANLBucketsParams3 != null) ret.m_DANLBucketsParams3 = ret;
			if (m_DANLBucketsParams4 != null) ret.m_DANLBucketsParams4 = ret;
			if (m_DANLBucketsParams5 != null) ret.m_DANLBucketsParams5 = ret;
			if (m_DANLBucketsParams6 != null) ret.m_DANLBucketsParams6 = ret;

			return ret;
		}

        #region Constructors

        /// <summary>
        /// A freshly built object claims every group, while its value fields keep the CLR defaults:
        /// zero, false, or the enum member numbered 0. SecondInputAttenuation therefore starts at 0
        /// here, unlike the fallback of 20 in the deserialization constructor.
        /// </summary>
        public DANLBucketsParameters()
        {
            m_DANLBucketsParams = this;

			m_DANLBucketsParams1 = this;
			m_DANLBucketsParams2 = this;
			m_DANLBucketsParams3 = this;
			m_DANLBucketsParams4 = this;
			m_DANLBucketsParams5 = this;
			m_DANLBucketsParams6 = this;
        }

        /// <summary>
        /// Serialization constructor paired with GetObjectData below; every key carries the
        /// "DANLBucketsParameters+" prefix, and the two methods must spell each key identically.
        /// The core keys up to m_RBWType are read without protection, so SerializationInfo.GetValue
        /// throws on a missing one and the whole deserialization fails.
        /// </summary>
        public DANLBucketsParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
			// The base marker is set unconditionally, unlike the numbered markers, which depend on
			// which groups were read.
			m_DANLBucketsParams = this;
			
			m_CenterFrequency = (double)info.GetValue("DANLBucketsParameters+m_CenterFrequency", typeof(double));
			m_Span = (double)info.GetValue("DANLBucketsParameters+m_Span", typeof(double));
			m_SweepTime = (double)info.GetValue("DANLBucketsParameters+m_SweepTime", typeof(double));
			m_DataAmount = (int)info.GetValue("DANLBucketsParameters+m_DataAmount", typeof(int));
			
			m_MechAttenuation = (double)info.GetValue("DANLBucketsParameters+m_MechAttenuation", typeof(double));
			m_ElecAttenuation = (double)info.GetValue("DANLBucketsParameters+m_ElecAttenuation", typeof(double));
			m_ElecAttBypass = (bool)info.GetValue("DANLBucketsParameters+m_ElecAttBypass", typeof(bool));

			m_PreAmpMode = (PreAmpMode)info.GetValue("DANLBucketsParameters+m_PreAmpMode", typeof(PreAmpMode));
			m_UsePreSelector = (bool)info.GetValue("DANLBucketsParameters+m_UsePreSelector", typeof(bool));

			m_IFGainState = (bool)info.GetValue("DANLBucketsParameters+m_IFGainState", typeof(bool));
			
			m_FFTorSwept = (int)info.GetValue("DANLBucketsParameters+m_FFTorSwept", typeof(int));
			m_NumDetectors = (int)info.GetValue("DANLBucketsParameters+m_NumDetectors", typeof(int));

			m_DetectorMode1 = (DetectorMode)info.GetValue("DANLBucketsParameters+m_DetectorMode1", typeof(DetectorMode));
			m_DetectorMode2 = (DetectorMode)info.GetValue("DANLBucketsParameters+m_DetectorMode2", typeof(DetectorMode));
			m_DetectorMode3 = (DetectorMode)info.GetValue("DANLBucketsParameters+m_DetectorMode3", typeof(DetectorMode));

			m_AvgType = (VBWAverageType)info.GetValue("DANLBucketsParameters+m_AvgType", typeof(VBWAverageType));

			m_VBW = (double)info.GetValue("DANLBucketsParameters+m_VBW", typeof(double));
			m_RBW = (double)info.GetValue("DANLBucketsParameters+m_RBW", typeof(double));
			m_RBWType = (RBWType)info.GetValue("DANLBucketsParameters+m_RBWType", typeof(RBWType));


			#region Optional Parameters
			
			#region IDANLBucketsParams1
			
			// Each optional group is read in its own try. A missing or unconvertible key sends the
			// entire group to its catch, which nulls the marker and resets every field in the
			// group, including any that were read first. For example, if m_DCCoupled is present
			// but m_LowBandSwitchBypass is missing, both become false and DANLBucketsParams1 is
			// null.
			try
			{
				m_DCCoupled = (bool)info.GetValue("DANLBucketsParameters+m_DCCoupled", typeof(bool));
				m_LowBandSwitchBypass = (bool)info.GetValue("DANLBucketsParameters+m_LowBandSwitchBypass", typeof(bool));
				
				// The marker is set only after every read in the group has succeeded, so a
				// non-null marker means the whole group came from the stream.
				m_DANLBucketsParams1 = this;
			}
			catch
			{
				m_DANLBucketsParams1 = null;

				m_DCCoupled = false;
				m_LowBandSwitchBypass = false;
				
			}

			#endregion

			#region IDANLBucketsParams2

			try
			{
				m_UseRFPreselector = (bool)info.GetValue("DANLBucketsParameters+m_UseRFPreselector", typeof(bool));
				m_SignalInput = (SignalInput)info.GetValue("DANLBucketsParameters+m_SignalInput", typeof(SignalInput));
				m_RFPresel_BandLock = (RFPresel_BandLockEnum)info.GetValue("DANLBucketsParameters+m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
				
				m_DANLBucketsParams2 = this;
			}
			catch
			{
				m_DANLBucketsParams2 = null;

				m_UseRFPreselector = false;
				// Fallback values used when the preselector group is absent from the stream.
				m_SignalInput = SignalInput.FpMainRf;
				m_RFPresel_BandLock = RFPresel_BandLockEnum.None;

			}

			#endregion

			#region IDANLBucketsParams3

			try
			{
				m_ADCDither = (ADCDitherMode)info.GetValue("DANLBucketsParameters+m_ADCDither", typeof(ADCDitherMode));

				m_DANLBucketsParams3 = this;
			}
			catch
			{
				m_DANLBucketsParams3 = null;

				m_ADCDither = ADCDitherMode.Off;

			}

			#endregion

			#region IDANLBucketsParams4

			try
			{
				// The cast to double follows a GetValue request for typeof(double), so a stored
				// value of another convertible type is converted before the cast.
				m_SecondInputAttenuation = (double)info.GetValue("DANLBucketsParameters+m_SecondInputAttenuation", typeof(double));

				m_DANLBucketsParams4 = this;
			}
			catch
			{
				m_DANLBucketsParams4 = null;

				// The fallback here is 20, whereas a default-constructed object holds 0 in this
				// field.
				m_SecondInputAttenuation = 20;
			}

			#endregion

			#region IDANLBucketsParams5

			try
			{
				// Once this read succeeds, the marker is set in the same try block; on failure the
				// filter selection falls back to Normal.
				m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("DANLBucketsParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));
				m_DANLBucketsParams5 = this;
			}
			catch
			{
				m_DANLBucketsParams5 = null;

				m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            }

			#endregion

			#region IDANLBucketsParams6

			try
			{
				// Both image-protection values must load for the group to count as present;
				// otherwise both take their Off/None fallbacks.
				m_ImageProtect = (ImageProtectMode)info.GetValue("DANLBucketsParameters+m_ImageProtect", typeof(ImageProtectMode));
				m_ImageShiftType = (ImageShiftFrequency)info.GetValue("DANLBucketsParameters+m_ImageShiftType", typeof(ImageShiftFrequency));

				m_DANLBucketsParams6 = this;
			}
			catch
			{
				m_DANLBucketsParams6 = null;

				m_ImageProtect = ImageProtectMode.Off;
				m_ImageShiftType = ImageShiftFrequency.None;
            }

			#endregion

			#endregion // Optional Parameters
		}

        /// <summary>
        /// The new modifier hides the base method, but because the class lists ISerializable again,
        /// a formatter calling through that interface reaches this method. A call made through a
        /// PhysicsParameters-typed reference reaches the base version instead and skips every key
        /// added here.
        /// </summary>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base values are added first, so the base constructor called from the
            // serialization constructor finds the keys it reads.
            base.GetObjectData(info, context);

			info.AddValue("DANLBucketsParameters+m_CenterFrequency", m_CenterFrequency);
			info.AddValue("DANLBucketsParameters+m_Span", m_Span);
			info.AddValue("DANLBucketsParameters+m_SweepTime", m_SweepTime);
			info.AddValue("DANLBucketsParameters+m_DataAmount", m_DataAmount);
			
			info.AddValue("DANLBucketsParameters+m_MechAttenuation", m_MechAttenuation);
			info.AddValue("DANLBucketsParameters+m_ElecAttenuation", m_ElecAttenuation);
			info.AddValue("DANLBucketsParameters+m_ElecAttBypass", m_ElecAttBypass);

			info.AddValue("DANLBucketsParameters+m_PreAmpMode", m_PreAmpMode);
			info.AddValue("DANLBucketsParameters+m_UsePreSelector", m_UsePreSelector);

			info.AddValue("DANLBucketsParameters+m_IFGainState", m_IFGainState);
			
			info.AddValue("DANLBucketsParameters+m_FFTorSwept", m_FFTorSwept);
			info.AddValue("DANLBucketsParameters+m_NumDetectors", m_NumDetectors);

			info.AddValue("DANLBucketsParameters+m_DetectorMode1", m_DetectorMode1);
			info.AddValue("DANLBucketsParameters+m_DetectorMode2", m_DetectorMode2);
			info.AddValue("DANLBucketsParameters+m_DetectorMode3", m_DetectorMode3);

			info.AddValue("DANLBucketsParameters+m_AvgType", m_AvgType);

			info.AddValue("DANLBucketsParameters+m_VBW", m_VBW);
			info.AddValue("DANLBucketsParameters+m_RBW", m_RBW);
			info.AddValue("DANLBucketsParameters+m_RBWType", m_RBWType);


			#region Optional Parameters
			
			#region IDANLBucketsParams1

			// Whether a group is written depends only on m_InterfaceChecker, not on the marker
			// fields. An object whose marker is null, for example a clone of a partly loaded
			// object, still writes that group's fallback values when the checker reports the
			// interface.
			if (m_InterfaceChecker.TypeInterfaceSupported("IDANLBucketsParams1"))
			{
				info.AddValue("DANLBucketsParameters+m_DCCoupled", m_DCCoupled);
				info.AddValue("DANLBucketsParameters+m_LowBandSwitchBypass", m_LowBandSwitchBypass);
			}

			#endregion

			#region IDANLBucketsParams2

			// When this group is skipped, a later read gives UseRFPreselector false, SignalInput
			// FpMainRf and band lock None.
			if (m_InterfaceChecker.TypeInterfaceSupported("IDANLBucketsParams2"))
			{
				info.AddValue("DANLBucketsParameters+m_UseRFPreselector", m_UseRFPreselector);
				info.AddValue("DANLBucketsParameters+m_SignalInput", m_SignalInput);
				info.AddValue("DANLBucketsParameters+m_RFPresel_BandLock", m_RFPresel_BandLock);
			}

			#endregion

			#region IDANLBucketsParams3

			// When this group is skipped, a later read gives dither Off and a null
			// DANLBucketsParams3.
			if (m_InterfaceChecker.TypeInterfaceSupported("IDANLBucketsParams3"))
			{
				info.AddValue("DANLBucketsParameters+m_ADCDither", m_ADCDither);
			}

			#endregion

			#region IDANLBucketsParams4

			// When this group is skipped, a later read restores SecondInputAttenuation as 20, not
			// the value held here.
			if (m_InterfaceChecker.TypeInterfaceSupported("IDANLBucketsParams4"))
			{
				info.AddValue("DANLBucketsParameters+m_SecondInputAttenuation", m_SecondInputAttenuation);
			}

			#endregion

			#region IDANLBucketsParams5

			// When this group is skipped, a later read gives the Normal filter selection.
			if (m_InterfaceChecker.TypeInterfaceSupported("IDANLBucketsParams5"))
			{
				info.AddValue("DANLBucketsParameters+m_RFPresel_Filter_Selection", m_RFPresel_Filter_Selection);
            }

			#endregion

			#region IDANLBucketsParams6

			// Because this group is the last one, a reader that finds only the older keys still
			// loads every earlier group and falls back only for image protection.
			if (m_InterfaceChecker.TypeInterfaceSupported("IDANLBucketsParams6"))
			{
				info.AddValue("DANLBucketsParameters+m_ImageProtect", m_ImageProtect);
				info.AddValue("DANLBucketsParameters+m_ImageShiftType", m_ImageShiftType);
			}

			#endregion

			#endregion // Optional Parameters
		}
        #endregion
	}
}
