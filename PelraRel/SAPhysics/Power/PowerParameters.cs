/*
 * Holds the settings for one power measurement. The fields fall into seven groups, one for each
 * IPowerParams interface level, and the class moves them between live properties, "Name=value"
 * text (ToString and ParsePropertyFromString), binary serialization (GetObjectData and the
 * SerializationInfo constructor) and copies (Clone). Each group has a PowerParamsN field that
 * points back at the instance once that group holds real data. When a deserialized stream lacks a
 * group, that group gets fallback values and a null pointer, so callers can test PowerParamsN for
 * null. Equality, hashing, text output and parsing go through the virtual properties, while
 * serialization reads and writes the fields directly. The "PowerParameters+" key names in
 * GetObjectData and the constructor must match one for one.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.Physics;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace PelraRel.SAPhysics.Power
{
    /// <summary>
    /// The class implements all seven interface levels itself, so every PowerParamsN pointer can
    /// simply be this. ISerializable is listed again here, so the formatter's call maps to the
    /// public GetObjectData declared in this class rather than to the base one. The matching
    /// (SerializationInfo, StreamingContext) constructor rebuilds the fields from that data.
    /// </summary>
    [Serializable]
    public class PowerParameters : PhysicsParameters, IPowerParams7, IPowerParams6, IPowerParams5, IPowerParams4, IPowerParams3, IPowerParams2, IPowerParams, ISerializable
    {
        #region variables

        /// <summary>
        /// This is a self reference set by both constructors and redirected to the copy by Clone.
        /// It is never null after construction, unlike the pointers for groups 2 to 7, which a
        /// deserialized stream can leave null.
        /// </summary>
        protected IPowerParams m_PowerParams = null;						// IPowerParams
		protected PowerMeasurementMethod m_MeasurementMethod;				// IPowerParams
		/// <summary>
		/// The array may hold null entries. ToString writes a null entry as an empty slot between
		/// commas, and ParsePropertyFromString turns that slot back into null at the same index.
		/// </summary>
		protected ChannelInfo[] m_Channels;									// IPowerParams
		protected bool m_IncludePowerSpectrum;								// IPowerParams
		protected double m_AcquisitionTime;									// IPowerParams
		protected double m_CenterFrequency;									// IPowerParams
		protected PowerDetectorType m_DetectorType;							// IPowerParams
		protected PowerResolutionBandwidthMode m_ResolutionBWMode;			// IPowerParams
		protected double m_ResolutionBW;									// IPowerParams
		protected bool m_DCCoupled;											// IPowerParams
		protected bool m_ElecAttBypass;										// IPowerParams
		protected double m_ElecAttenuation;									// IPowerParams
		protected double m_IFGain;											// IPowerParams
		protected double m_MechAttenuation;									// IPowerParams
		protected PreAmpMode m_PreAmpMode;									// IPowerParams
		protected double m_PreSelectorOffset;								// IPowerParams
		protected bool m_UsePreSelector;									// IPowerParams
		protected double m_TriggerLevel;									// IPowerParams
		protected TriggerSlope m_TriggerSlope;								// IPowerParams
		protected TriggerSource m_TriggerSource;							// IPowerParams
		protected double m_TriggerTimeout;									// IPowerParams
		protected double m_TriggerDelay;									// IPowerParams
		protected double m_ExternalReferenceFrequency;						// IPowerParams
		protected double m_ExternalAtten;									// IPowerParams
		protected FrequencyReferenceType m_FrequencyReferenceSource;		// IPowerParams
		protected SignalInput m_SignalInput;								// IPowerParams
		protected IFTypes m_IFType;											// IPowerParams
		protected LOMode m_LOMode;											// IPowerParams
		/// <summary>
		/// ParsePropertyFromString rebuilds this with new Guid(val), so the text must be in a form
		/// the Guid constructor accepts, such as the one Guid.ToString writes.
		/// </summary>
		protected Guid m_ResourceHandle;									// IPowerParams
		protected bool m_SetupOnly;											// IPowerParams

        /// <summary>
        /// Set to this by the default constructor, or when all three group 2 values are found
        /// during deserialization. It is null after the constructor's catch has put in fallback
        /// values.
        /// </summary>
        protected IPowerParams2 m_PowerParams2 = null;						// IPowerParams2
		protected bool m_DoSpurSuppression;									// IPowerParams2
		protected double m_SpurSuppressionShiftFrequency;					// IPowerParams2
		protected bool m_DoNoiseCorrection;									// IPowerParams2

        /// <summary>
        /// Set to this once the setup entry is read during deserialization, even when the stored
        /// setup itself is null. It is null only when the entry is missing.
        /// </summary>
        protected IPowerParams3 m_PowerParams3 = null;						// IPowerParams3
		/// <summary>
		/// The setup is typed as an interface and may be null. Equals, GetHashCode, ToString and
		/// Clone each check for null before using it.
		/// </summary>
		protected IFrontEndSetup m_FrontEndSetup;							// IPowerParams3

        /// <summary>
        /// Non-null only when all thirteen segmented-capture values below were read, or after the
        /// default constructor.
        /// </summary>
        protected IPowerParams4 m_PowerParams4 = null;						// IPowerParams4
		protected bool m_SegmentedCapture;									// IPowerParams4
		protected int m_SegmentCount;										// IPowerParams4
		protected double m_SegmentPreTrigger;								// IPowerParams4
		protected int m_SegmentPreTriggerPoints;							// IPowerParams4
		protected double m_SegmentPostTrigger;								// IPowerParams4
		protected int m_SegmentPostTriggerPoints;							// IPowerParams4
		protected bool m_FixedSegmentLength;								// IPowerParams4
		protected bool m_FastSegmentRearm;									// IPowerParams4
		protected TriggerSource m_SegmentTrigger;							// IPowerParams4
		protected double m_SegmentLength;									// IPowerParams4
		protected int m_SegmentLengthPoints;								// IPowerParams4
		protected ImageProtectMode m_ImageProtect;							// IPowerParams4
		protected double m_SecondInputAttenuation;							// IPowerParams4

        /// <summary>
        /// Non-null when PointsPerChannel was found in the stream, or after the default
        /// constructor.
        /// </summary>
        protected IPowerParams5 m_PowerParams5 = null;						// IPowerParams5
		/// <summary>
		/// The default constructor leaves this at 0, while the deserialization fallback sets it to
		/// 1.
		/// </summary>
		protected int m_PointsPerChannel;									// IPowerParams5

        /// <summary>
        /// Non-null when both aux IF values were read, or after the default constructor.
        /// </summary>
        protected IPowerParams6 m_PowerParams6 = null;						// IPowerParams6
		protected AuxIFOutType m_AuxIFOutType;								// IPowerParams6
		protected double m_ArbIFOutFreq;									// IPowerParams6

        /// <summary>
        /// Non-null when the image shift type was read, or after the default constructor.
        /// </summary>
        protected IPowerParams7 m_PowerParams7 = null;						// IPowerParams7
		protected ImageShiftFrequency m_ImageShiftType;						// IPowerParams7

        #endregion

        #region IPowerParams getters

        /// <summary>
        /// Returns this instance after either constructor. The matching properties for groups 2 to
        /// 7 return null for any group a deserialized stream lacked, and Clone keeps that null.
        /// </summary>
        public IPowerParams PowerParams
        {
            get { return m_PowerParams; }
        }

        /// <summary>
        /// [Category] names the group a PropertyGrid lists the property under, and properties
        /// without it land in the grid's default Misc group. All these properties are virtual, and
        /// Equals, GetHashCode, ToString, ParsePropertyFromString and Clone read or write through
        /// them. An override therefore changes what those methods see, while serialization still
        /// uses the fields.
        /// </summary>
        [Category("Power Measurement")]
        public virtual PowerMeasurementMethod MeasurementMethod
        {
            get { return m_MeasurementMethod; }
            set { m_MeasurementMethod = value; }
        }

        [Category("Power Measurement")]
        public virtual ChannelInfo[] Channels
        {
            // Returns the stored array reference itself, so changing an element through the result
            // changes this object.
            get { return m_Channels; }
            // Stores the caller's array without copying it. Only Clone builds a separate array.
            set { m_Channels = value; }
        }

        [Category("Power Measurement")]
        public virtual bool IncludePowerSpectrum
        {
            get { return m_IncludePowerSpectrum; }
            set { m_IncludePowerSpectrum = value; }
        }

        [Category("Power Measurement")]
        public virtual double AcquisitionTime
        {
            get { return m_AcquisitionTime; }
            set { m_AcquisitionTime = value; }
        }

        [Category("Power Measurement")]
        public virtual double CenterFrequency
        {
            get { return m_CenterFrequency; }
            set { m_CenterFrequency = value; }
        }

        [Category("Power Measurement")]
        public virtual PowerDetectorType DetectorType
        {
            get { return m_DetectorType; }
            set { m_DetectorType = value; }
        }

        [Category("Power Measurement")]
        public virtual PowerResolutionBandwidthMode ResolutionBWMode
        {
            get { return m_ResolutionBWMode; }
            set { m_ResolutionBWMode = value; }
        }

        [Category("Power Measurement")]
        public virtual double ResolutionBW
        {
            get { return m_ResolutionBW; }
            set { m_ResolutionBW = value; }
        }

        [Category("Front-End")]
        public virtual bool DCCoupled
        {
            get { return m_DCCoupled; }
            set { m_DCCoupled = value; }
        }

        [Category("Front-End")]
        public virtual bool ElecAttBypass
        {
            get { return m_ElecAttBypass; }
            set { m_ElecAttBypass = value; }
        }

        [Category("Front-End")]
        public virtual double ElecAttenuation
        {
            get { return m_ElecAttenuation; }
            set { m_ElecAttenuation = value; }
        }

        [Category("Front-End")]
        public virtual double IFGain
        {
            get { return m_IFGain; }
            set { m_IFGain = value; }
        }

        [Category("Front-End")]
        public virtual double MechAttenuation
        {
            get { return m_MechAttenuation; }
            set { m_MechAttenuation = value; }
        }

        [Category("Front-End")]
        public virtual PreAmpMode PreAmpMode
        {
            get { return m_PreAmpMode; }
            set { m_PreAmpMode = value; }
        }

        [Category("Front-End")]
        public virtual double PreSelectorOffset
        {
            get { return m_PreSelectorOffset; }
            set { m_PreSelectorOffset = value; }
        }

        [Category("Front-End")]
        public virtual bool UsePreSelector
        {
            get { return m_UsePreSelector; }
            set { m_UsePreSelector = value; }
        }

        [Category("Trigger")]
        public virtual double TriggerLevel
        {
            get { return m_TriggerLevel; }
            set { m_TriggerLevel = value; }
        }

        [Category("Trigger")]
        public virtual TriggerSlope TriggerSlope
        {
            get { return m_TriggerSlope; }
            set { m_TriggerSlope = value; }
        }

        [Category("Trigger")]
        public virtual TriggerSource TriggerSource
        {
            get { return m_TriggerSource; }
            set { m_TriggerSource = value; }
        }

        [Category("Trigger")]
        public virtual double TriggerTimeout
        {
            get { return m_TriggerTimeout; }
            set { m_TriggerTimeout = value; }
        }

        [Category("Trigger")]
        public virtual double TriggerDelay
        {
            get { return m_TriggerDelay; }
            set { m_TriggerDelay = value; }
        }

        /// <summary>
        /// This property and the other group 1 properties after it carry no [Category], so a
        /// PropertyGrid shows them under Misc.
        /// </summary>
        public virtual double ExternalReferenceFrequency
        {
            get { return m_ExternalReferenceFrequency; }
            set { m_ExternalReferenceFrequency = value; }
        }

        public virtual double ExternalAtten
        {
            get { return m_ExternalAtten; }
            set { m_ExternalAtten = value; }
        }

        public virtual FrequencyReferenceType FrequencyReferenceSource
        {
            get { return m_FrequencyReferenceSource; }
            set { m_FrequencyReferenceSource = value; }
        }

        public virtual SignalInput SignalInput
        {
            get { return m_SignalInput; }
            set { m_SignalInput = value; }
        }

        public virtual IFTypes IFType
        {
            get { return m_IFType; }
            set { m_IFType = value; }
        }

        public virtual LOMode LOMode
        {
            get { return m_LOMode; }
            set { m_LOMode = value; }
        }

        /// <summary>
        /// ResourceHandle is part of Equals and GetHashCode like any other setting, so two
        /// instances that differ only in this Guid are unequal.
        /// </summary>
        public virtual Guid ResourceHandle
        {
            get { return m_ResourceHandle; }
            set { m_ResourceHandle = value; }
        }

        public virtual bool SetupOnly
        {
            get { return m_SetupOnly; }
            set { m_SetupOnly = value; }
        }

        #endregion

        #region IPowerParams2 getters

        /// <summary>
        /// Returns null only when deserialization fell back for group 2. Callers can use this to
        /// tell loaded values from the fallbacks.
        /// </summary>
        public IPowerParams2 PowerParams2
        {
            get { return m_PowerParams2; }
        }

        [Category("Power Measurement")]
        public virtual bool DoSpurSuppression
        {
            get { return m_DoSpurSuppression; }
            set { m_DoSpurSuppression = value; }
        }

        [Category("Power Measurement")]
        public virtual double SpurSuppressionShiftFrequency
        {
            get { return m_SpurSuppressionShiftFrequency; }
            set { m_SpurSuppressionShiftFrequency = value; }
        }

        [Category("Power Measurement")]
        public virtual bool DoNoiseCorrection
        {
            get { return m_DoNoiseCorrection; }
            set { m_DoNoiseCorrection = value; }
        }

        #endregion

        #region IPowerParams3 getters

        /// <summary>
        /// Returns null only when the stream had no setup entry.
        /// </summary>
        public IPowerParams3 PowerParams3
        {
            get { return m_PowerParams3; }
        }

        [Category("Front End Ranging")]
        public virtual IFrontEndSetup FrontEndSetup
        {
            get { return m_FrontEndSetup; }
            set { m_FrontEndSetup = value; }
        }

        #endregion

        #region IPowerParams4 getters

        /// <summary>
        /// Returns null only when any of the thirteen group 4 entries was missing, in which case
        /// all thirteen hold fallbacks.
        /// </summary>
        public IPowerParams4 PowerParams4
        {
            get { return m_PowerParams4; }
        }

        [Category("Segmented Capture")]
        public virtual bool SegmentedCapture
        {
            get { return m_SegmentedCapture; }
            set { m_SegmentedCapture = value; }
        }

        [Category("Segmented Capture")]
        public virtual int SegmentCount
        {
            get { return m_SegmentCount; }
            set { m_SegmentCount = value; }
        }

        [Category("Segmented Capture")]
        public virtual double SegmentPreTrigger
        {
            get { return m_SegmentPreTrigger; }
            set { m_SegmentPreTrigger = value; }
        }

        [Category("Segmented Capture")]
        public virtual int SegmentPreTriggerPoints
        {
            get { return m_SegmentPreTriggerPoints; }
            set { m_SegmentPreTriggerPoints = value; }
        }

        [Category("Segmented Capture")]
        public virtual double SegmentPostTrigger
        {
            get { return m_SegmentPostTrigger; }
            set { m_SegmentPostTrigger = value; }
        }

        [Category("Segmented Capture")]
        public virtual int SegmentPostTriggerPoints
        {
            get { return m_SegmentPostTriggerPoints; }
            set { m_SegmentPostTriggerPoints = value; }
        }

        [Category("Segmented Capture")]
        public virtual bool FixedSegmentLength
        {
            get { return m_FixedSegmentLength; }
            set { m_FixedSegmentLength = value; }
        }

        [Category("Segmented Capture")]
        public virtual bool FastSegmentRearm
        {
            get { return m_FastSegmentRearm; }
            set { m_FastSegmentRearm = value; }
        }

        [Category("Segmented Capture")]
        public virtual TriggerSource SegmentTrigger
        {
            get { return m_SegmentTrigger; }
            set { m_SegmentTrigger = value; }
        }

        [Category("Segmented Capture")]
        public virtual double SegmentLength
        {
            get { return m_SegmentLength; }
            set { m_SegmentLength = value; }
        }

        [Category("Segmented Capture")]
        public virtual int SegmentLengthPoints
        {
            get { return m_SegmentLengthPoints; }
            set { m_SegmentLengthPoints = value; }
        }

        /// <summary>
        /// ImageProtect and SecondInputAttenuation belong to group 4 but carry no [Category].
        /// </summary>
        public virtual ImageProtectMode ImageProtect
        {
            get { return m_ImageProtect; }
            set { m_ImageProtect = value; }
        }

        public virtual double SecondInputAttenuation
        {
            get { return m_SecondInputAttenuation; }
            set { m_SecondInputAttenuation = value; }
        }

        #endregion

        #region IPowerParams5 getters

        /// <summary>
        /// Returns null only when PointsPerChannel fell back to 1 on deserialization.
        /// </summary>
        public IPowerParams5 PowerParams5
        {
            get { return m_PowerParams5; }
        }

        public virtual int PointsPerChannel
        {
            get { return m_PointsPerChannel; }
            set { m_PointsPerChannel = value; }
        }

        #endregion

        #region IPowerParams6 getters

        /// <summary>
        /// Returns null only when the aux IF values fell back on deserialization.
        /// </summary>
        public IPowerParams6 PowerParams6
        {
            get { return m_PowerParams6; }
        }

        [Category("Aux IF Out")]
        public virtual AuxIFOutType AuxIFOutType
        {
            get { return m_AuxIFOutType; }
            set { m_AuxIFOutType = value; }
        }

        [Category("Aux IF Out")]
        public virtual double ArbIFOutFreq
        {
            get { return m_ArbIFOutFreq; }
            set { m_ArbIFOutFreq = value; }
        }

        #endregion

        #region IPowerParams7 getters

        /// <summary>
        /// Returns null only when ImageShiftType fell back to None on deserialization.
        /// </summary>
        public IPowerParams7 PowerParams7
        {
            get { return m_PowerParams7; }
        }

        [Category("ImageProtection")]
        public virtual ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        #endregion

        /// <summary>
        /// Routes through the static Equals below, so two null references compare true. A null
        /// against a non-null compares false, in either order, without throwing.
        /// </summary>
        public static bool operator ==(PowerParameters obj1, PowerParameters obj2)
        {
            return Equals(obj1, obj2);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always give opposite answers.
        /// </summary>
        public static bool operator !=(PowerParameters obj1, PowerParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Hides object.Equals(object, object) for unqualified calls made inside this class,
        /// including the operators. When both arguments are PowerParameters, the call goes to the
        /// instance override. Any other mix falls to o.Equals(o2); for a PowerParameters o and a
        /// null or foreign o2, the override's null or type check then returns false.
        /// </summary>
        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return o2 == null;
            else if (o is PowerParameters && o2 is PowerParameters)
                return ((PowerParameters)o).Equals((PowerParameters)o2);
            else
                return o.Equals(o2);
        }

        /// <summary>
        /// Compares every property declared in this class but none of the base class's. Enums,
        /// bools, ints and the Guid compare by value, and doubles by exact ==, so a CenterFrequency
        /// of 1e6 differs from 1e6 + 1e-9. Results are folded with &amp;= instead of returning
        /// early, so every comparison runs. The only early exits are the type checks and the
        /// Channels null and length checks.
        /// </summary>
        public override bool Equals(object obj)
        {
            PowerParameters PowerParameters = obj as PowerParameters;
            // The variable tested is obj, not the result of the as-cast. Together with the type
            // test below, it ensures the cast result is non-null from here on.
            if (obj == null) return false;

            if (!(obj is PowerParameters)) return false;

            bool Equals = true;
            Equals &= MeasurementMethod == PowerParameters.MeasurementMethod;
            // A null array matches only a null array. The length test after this is reached only
            // when both arrays are non-null, so it never reads Length from null.
            if ((Channels != null && PowerParameters.Channels == null) || (Channels == null && PowerParameters.Channels != null))
            {
                return false;
            }
            else if ((Channels != null) && (Channels.Length != PowerParameters.Channels.Length)) return false;
            else
            {
                if (Channels != null)
                {
                    // Elements are paired by index using the static object.Equals, which treats
                    // two null slots as equal. Order therefore matters: [a, b] does not equal [b,
                    // a].
                    for (int i = 0; i < Channels.Length; i++)
                    {
                        Equals &= object.Equals(Channels[i], PowerParameters.Channels[i]);
                    }
                }
                Equals &= IncludePowerSpectrum == PowerParameters.IncludePowerSpectrum;
                Equals &= AcquisitionTime == PowerParameters.AcquisitionTime;
                Equals &= CenterFrequency == PowerParameters.CenterFrequency;
                Equals &= DetectorType == PowerParameters.DetectorType;
                Equals &= ResolutionBWMode == PowerParameters.ResolutionBWMode;
                Equals &= ResolutionBW == PowerParameters.ResolutionBW;
                Equals &= DCCoupled == PowerParameters.DCCoupled;
                Equals &= ElecAttBypass == PowerParameters.ElecAttBypass;
                Equals &= ElecAttenuation == PowerParameters.ElecAttenuation;
                Equals &= IFGain == PowerParameters.IFGain;
                Equals &= MechAttenuation == PowerParameters.MechAttenuation;
                Equals &= PreAmpMode == PowerParameters.PreAmpMode;
                Equals &= PreSelectorOffset == PowerParameters.PreSelectorOffset;
                Equals &= UsePreSelector == PowerParameters.UsePreSelector;
                Equals &= TriggerLevel == PowerParameters.TriggerLevel;
                Equals &= TriggerSlope == PowerParameters.TriggerSlope;
                Equals &= TriggerSource == PowerParameters.TriggerSource;
                Equals &= TriggerTimeout == PowerParameters.TriggerTimeout;
                Equals &= TriggerDelay == PowerParameters.TriggerDelay;
                Equals &= ExternalReferenceFrequency == PowerParameters.ExternalReferenceFrequency;
                Equals &= ExternalAtten == PowerParameters.ExternalAtten;
                Equals &= FrequencyReferenceSource == PowerParameters.FrequencyReferenceSource;
                Equals &= SignalInput == PowerParameters.SignalInput;
                Equals &= IFType == PowerParameters.IFType;
                Equals &= LOMode == PowerParameters.LOMode;
                Equals &= ResourceHandle == PowerParameters.ResourceHandle;
                Equals &= SetupOnly == PowerParameters.SetupOnly;

                Equals &= DoSpurSuppression == PowerParameters.DoSpurSuppression;
                Equals &= SpurSuppressionShiftFrequency == PowerParameters.SpurSuppressionShiftFrequency;
                Equals &= DoNoiseCorrection == PowerParameters.DoNoiseCorrection;

                // Delegates to the setup's own Equals. A null setup equals only another null
                // setup.
                if (FrontEndSetup != null)
                {
                    Equals &= FrontEndSetup.Equals(PowerParameters.FrontEndSetup);
                }
                else
                {
                    Equals &= (PowerParameters.FrontEndSetup == null);
                }

                Equals &= SegmentedCapture == PowerParameters.SegmentedCapture;
                Equals &= SegmentCount == PowerParameters.SegmentCount;
                Equals &= SegmentPreTrigger == PowerParameters.SegmentPreTrigger;
                Equals &= SegmentPreTriggerPoints == PowerParameters.SegmentPreTriggerPoints;
                Equals &= SegmentPostTrigger == PowerParameters.SegmentPostTrigger;
                Equals &= SegmentPostTriggerPoints == PowerParameters.SegmentPostTriggerPoints;
                Equals &= FixedSegmentLength == PowerParameters.FixedSegmentLength;
                Equals &= FastSegmentRearm == PowerParameters.FastSegmentRearm;
                Equals &= SegmentTrigger == PowerParameters.SegmentTrigger;
                Equals &= SegmentLength == PowerParameters.SegmentLength;
                Equals &= SegmentLengthPoints == PowerParameters.SegmentLengthPoints;
                Equals &= ImageProtect == PowerParameters.ImageProtect;
                Equals &= SecondInputAttenuation == PowerParameters.SecondInputAttenuation;

                Equals &= PointsPerChannel == PowerParameters.PointsPerChannel;

                Equals &= AuxIFOutType == PowerParameters.AuxIFOutType;
                Equals &= ArbIFOutFreq == PowerParameters.ArbIFOutFreq;

                Equals &= ImageShiftType == PowerParameters.ImageShiftType;

                return Equals;
            }
        }

        /// <summary>
        /// XORs the hash of every property compared by Equals, skipping null channels and a null
        /// FrontEndSetup. A bool adds 1 for true and 0 for false. Because XOR ignores order, [a, b]
        /// and [b, a] hash alike even though Equals tells them apart. Two channels with the same
        /// hash cancel out, so [a, a] hashes like no channels at all.
        /// </summary>
        public override int GetHashCode()
        {
            int HashCode = 0;
            HashCode ^= MeasurementMethod.GetHashCode();
            if (Channels != null)
            {
                for (int i = 0; i < Channels.Length; i++)
                {
                    if (Channels[i] != null) HashCode ^= Channels[i].GetHashCode();
                }
            }
            HashCode ^= IncludePowerSpectrum.GetHashCode();
            HashCode ^= AcquisitionTime.GetHashCode();
            HashCode ^= CenterFrequency.GetHashCode();
            HashCode ^= DetectorType.GetHashCode();
            HashCode ^= ResolutionBWMode.GetHashCode();
            HashCode ^= ResolutionBW.GetHashCode();
            HashCode ^= DCCoupled.GetHashCode();
            HashCode ^= ElecAttBypass.GetHashCode();
            HashCode ^= ElecAttenuation.GetHashCode();
            HashCode ^= IFGain.GetHashCode();
            HashCode ^= MechAttenuation.GetHashCode();
            HashCode ^= PreAmpMode.GetHashCode();
            HashCode ^= PreSelectorOffset.GetHashCode();
            HashCode ^= UsePreSelector.GetHashCode();
            HashCode ^= TriggerLevel.GetHashCode();
            HashCode ^= TriggerSlope.GetHashCode();
            HashCode ^= TriggerSource.GetHashCode();
            HashCode ^= TriggerTimeout.GetHashCode();
            HashCode ^= TriggerDelay.GetHashCode();
            HashCode ^= ExternalReferenceFrequency.GetHashCode();
            HashCode ^= ExternalAtten.GetHashCode();
            HashCode ^= FrequencyReferenceSource.GetHashCode();
            HashCode ^= SignalInput.GetHashCode();
            HashCode ^= IFType.GetHashCode();
            HashCode ^= LOMode.GetHashCode();
            HashCode ^= ResourceHandle.GetHashCode();
            HashCode ^= SetupOnly.GetHashCode();

            HashCode ^= DoSpurSuppression.GetHashCode();
            HashCode ^= SpurSuppressionShiftFrequency.GetHashCode();
            HashCode ^= DoNoiseCorrection.GetHashCode();

            if (FrontEndSetup != null) HashCode ^= FrontEndSetup.GetHashCode();
            
            HashCode ^= SegmentedCapture.GetHashCode();
            HashCode ^= SegmentCount.GetHashCode();
            HashCode ^= SegmentPreTrigger.GetHashCode();
            HashCode ^= SegmentPreTriggerPoints.GetHashCode();
            HashCode ^= SegmentPostTrigger.GetHashCode();
            HashCode ^= SegmentPostTriggerPoints.GetHashCode();
            HashCode ^= FixedSegmentLength.GetHashCode();
            HashCode ^= FastSegmentRearm.GetHashCode();
            HashCode ^= SegmentTrigger.GetHashCode();
            HashCode ^= SegmentLength.GetHashCode();
            HashCode ^= SegmentLengthPoints.GetHashCode();
            HashCode ^= ImageProtect.GetHashCode();
            HashCode ^= SecondInputAttenuation.GetHashCode();

            HashCode ^= PointsPerChannel.GetHashCode();

            HashCode ^= AuxIFOutType.GetHashCode();
            HashCode ^= ArbIFOutFreq.GetHashCode();

            HashCode ^= ImageShiftType.GetHashCode();

            return HashCode;
        }

        /// <summary>
        /// Sets one property from a single name and value taken from the text ToString writes.
        /// Handling one pair at a time means line order does not matter. Names match exactly and
        /// case-sensitively. An unknown name changes nothing and is not passed to the base class. A
        /// bad value throws from the parse call before the assignment, so the property keeps its
        /// old value. Numbers are parsed and formatted with the current culture, so text should be
        /// read back under the culture that wrote it.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (string.Compare(name, "MeasurementMethod") == 0)
            {
                // Enum.Parse with no ignore-case flag matches member names exactly as enum
                // ToString writes them. It also accepts a numeric string such as "2".
                MeasurementMethod  = (PowerMeasurementMethod)Enum.Parse(typeof(PowerMeasurementMethod), val);
            }
            else if (string.Compare(name, "Channels") == 0)
            {
                // A blank value means no channels. An empty array is written as "Channels=" with
                // nothing after it, so it reads back as null rather than as a zero-length array.
                if (val.Trim() == String.Empty)
                {
                    Channels = null;
                }
                else
                {
                    // Reverses the encoding in ToString. Channels are separated by ',', which is
                    // why commas inside values were stored as '%'. For example, "A&1|B&x%y,,C&2"
                    // gives three slots, the middle one null.
                    string[] channels = val.Split(',');
                    Channels = new ChannelInfo[channels.Length];
                    for (int i = 0; i < channels.Length; i++)
                    {
                        // Split never yields a null piece, but two adjacent commas yield an empty
                        // one. That empty piece marks a null channel written by ToString.
                        if (channels[i] == null || channels[i].Length == 0)
                        {
                            Channels[i] = null;
                        }
                        else
                        {
                            ChannelInfo chi = new ChannelInfo();
                            // ToString joined the lines of each channel's own text with '|', so
                            // this split recovers one "name&value" piece per line.
                            string[] info = channels[i].Split('|');
                            foreach (string s in info)
                            {
                                //should be of the form "<name>&<val>"
                                Regex reg = new Regex(@"(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);
                                // The greedy name group splits at the last '&' in the piece, so
                                // "Gain&3" gives name "Gain" and value "3". A piece without '&',
                                // or with nothing before its first '&', fails the match and is
                                // skipped. The empty piece left by a trailing '|' is one such
                                // case.
                                Match m = reg.Match(s);
                                if (m.Success)
                                {
                                    string infoName = m.Result("${name}");
                                    // '%' is turned back into ',' only in the value. ChannelInfo
                                    // then parses each pair on its own terms.
                                    string infoVal = m.Result("${value}").Replace("%", ",");
                                    chi.ParsePropertyFromString(infoName, infoVal);
                                }
                            }
                            Channels[i] = chi;
                        }
                    }
                }
            }
            else if (string.Compare(name, "IncludePowerSpectrum") == 0)
            {
                // Boolean.Parse accepts the "True" and "False" that bool.ToString writes, ignoring
                // case and surrounding white space.
                IncludePowerSpectrum = Boolean.Parse(val);
            }
            else if (string.Compare(name, "AcquisitionTime") == 0)
            {
                AcquisitionTime = System.Double.Parse(val);
            }
            else if (string.Compare(name, "CenterFrequency") == 0)
            {
                CenterFrequency = System.Double.Parse(val);
            }
            else if (string.Compare(name, "DetectorType") == 0)
            {
                DetectorType = (PowerDetectorType)Enum.Parse(typeof(PowerDetectorType), val);
            }
            else if (string.Compare(name, "ResolutionBWMode") == 0)
            {
                ResolutionBWMode = (PowerResolutionBandwidthMode)Enum.Parse(typeof(PowerResolutionBandwidthMode), val);
            }
            else if (string.Compare(name, "ResolutionBW") == 0)
            {
                ResolutionBW = System.Double.Parse(val);
            }
            else if (string.Compare(name, "DCCoupled") == 0)
            {
                DCCoupled = Boolean.Parse(val);
            }
            else if (string.Compare(name, "ElecAttBypass") == 0)
            {
                ElecAttBypass = Boolean.Parse(val);
            }
            else if (string.Compare(name, "ElecAttenuation") == 0)
            {
                ElecAttenuation = System.Double.Parse(val);
            }
            else if (string.Compare(name, "IFGain") == 0)
            {
                IFGain = System.Double.Parse(val);
            }
            else if (string.Compare(name, "MechAttenuation") == 0)
            {
                MechAttenuation = System.Double.Parse(val);
            }
            else if (string.Compare(name, "PreAmpMode") == 0)
            {
                PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
            }
            else if (string.Compare(name, "PreSelectorOffset") == 0)
            {
                PreSelectorOffset = System.Double.Parse(val);
            }
            else if (string.Compare(name, "UsePreSelector") == 0)
            {
                UsePreSelector = Boolean.Parse(val);
            }
            else if (string.Compare(name, "TriggerLevel") == 0)
            {
                TriggerLevel = System.Double.Parse(val);
            }
            else if (string.Compare(name, "TriggerSlope") == 0)
            {
                TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (string.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (string.Compare(name, "TriggerTimeout") == 0)
            {
                TriggerTimeout = System.Double.Parse(val);
            }
            else if (string.Compare(name, "TriggerDelay") == 0)
            {
                TriggerDelay = System.Double.Parse(val);
            }
            else if (string.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                ExternalReferenceFrequency = System.Double.Parse(val);
            }
            else if (string.Compare(name, "ExternalAtten") == 0)
            {
                ExternalAtten = System.Double.Parse(val);
            }
            else if (string.Compare(name, "FrequencyReferenceSource") == 0)
            {
                FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
            }
            else if (string.Compare(name, "SignalInput") == 0)
            {
                SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
            }
            else if (string.Compare(name, "IFType") == 0)
            {
                IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);
            }
            else if (string.Compare(name, "LOMode") == 0)
            {
                LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
            }
            else if (string.Compare(name, "ResourceHandle") == 0)
            {
                // Guid.ToString writes a format this constructor reads back. Any other text that
                // the constructor cannot read throws.
                ResourceHandle = new Guid(val);
            }
            else if (string.Compare(name, "SetupOnly") == 0)
            {
                SetupOnly = Boolean.Parse(val);
            }
            else if (string.Compare(name, "DoSpurSuppression") == 0)
            {
                DoSpurSuppression = Boolean.Parse(val);
            }
            else if (string.Compare(name, "SpurSuppressionShiftFrequency") == 0)
            {
                SpurSuppressionShiftFrequency = System.Double.Parse(val);
            }
            else if (string.Compare(name, "DoNoiseCorrection") == 0)
            {
                DoNoiseCorrection = Boolean.Parse(val);
            }
            else if (string.Compare(name, "FrontEndSetup") == 0)
            {
                // The value still carries the '&', '|' and '%' encoding that ToString applied.
                // IFrontEndSetup.Parse receives it unchanged, and receives an empty string when
                // the setup was null.
                FrontEndSetup = IFrontEndSetup.Parse(val);
            }
            else if (string.Compare(name, "SegmentedCapture") == 0)
            {
                SegmentedCapture = Boolean.Parse(val);
            }
            else if (string.Compare(name, "SegmentCount") == 0)
            {
                // Int32.Parse throws for text with a fraction or outside the int range. The
                // int-typed segment and point counts are written only as whole numbers.
                SegmentCount = Int32.Parse(val);
            }
            else if (string.Compare(name, "SegmentPreTrigger") == 0)
            {
                SegmentPreTrigger = System.Double.Parse(val);
            }
            else if (string.Compare(name, "SegmentPreTriggerPoints") == 0)
            {
                SegmentPreTriggerPoints = Int32.Parse(val);
            }
            else if (string.Compare(name, "SegmentPostTrigger") == 0)
            {
                SegmentPostTrigger = System.Double.Parse(val);
            }
            else if (string.Compare(name, "SegmentPostTriggerPoints") == 0)
            {
                SegmentPostTriggerPoints = Int32.Parse(val);
            }
            else if (string.Compare(name, "FixedSegmentLength") == 0)
            {
                FixedSegmentLength = Boolean.Parse(val);
            }
            else if (string.Compare(name, "FastSegmentRearm") == 0)
            {
                FastSegmentRearm = Boolean.Parse(val);
            }
            else if (string.Compare(name, "SegmentTrigger") == 0)
            {
                SegmentTrigger = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (string.Compare(name, "SegmentLength") == 0)
            {
                SegmentLength = System.Double.Parse(val);
            }
            else if (string.Compare(name, "SegmentLengthPoints") == 0)
            {
                SegmentLengthPoints = Int32.Parse(val);
            }
            else if (string.Compare(name, "ImageProtect") == 0)
            {
                ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
            }
            else if (string.Compare(name, "SecondInputAttenuation") == 0)
            {
                SecondInputAttenuation = System.Double.Parse(val);
            }
            else if (string.Compare(name, "PointsPerChannel") == 0)
            {
                PointsPerChannel = Int32.Parse(val);
            }
            else if (string.Compare(name, "AuxIFOutType") == 0)
            {
                AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
            }
            else if (string.Compare(name, "ArbIFOutFreq") == 0)
            {
                ArbIFOutFreq = (double)System.Double.Parse(val);
            }
            else if (string.Compare(name, "ImageShiftType") == 0)
            {
                ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
            }

        }

        /// <summary>
        /// Writes one "Name=value" line per property, using the same names ParsePropertyFromString
        /// recognises. Nested objects such as channels and the front-end setup are flattened onto a
        /// single line: '=' becomes '&amp;', each line break becomes '|', and ',' becomes '%'. For
        /// example, a channel text of "A=1" newline "B=2,3" becomes "A&amp;1|B&amp;2%3".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder theString = new System.Text.StringBuilder();
            theString.AppendLine("MeasurementMethod=" + MeasurementMethod.ToString());
            // When Channels is null, no "Channels=" text is written at all. The AppendLine("")
            // below then leaves an empty line in its place.
            if (Channels != null)
            {
                bool firstChannel = true;
                theString.Append("Channels=");
                foreach (ChannelInfo ci in Channels)
                {
                    // A comma goes before every channel except the first. A null channel appends
                    // nothing, leaving an empty slot, so [a, null, b] becomes "a,,b".
                    if (!firstChannel)
                    {
                        theString.Append(",");
                    }
                    else
                    {
                        firstChannel = false;
                    }
                    if (ci != null)
                    {
                        // Line breaks are matched with Environment.NewLine, so only the current
                        // platform's line break in the channel text is turned into '|'.
                        theString.Append(ci.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                    }
                }
            }
            // Ends the Channels line, or writes an empty line when Channels is null.
            theString.AppendLine("");
            theString.AppendLine("IncludePowerSpectrum=" + IncludePowerSpectrum.ToString());
            theString.AppendLine("AcquisitionTime=" + AcquisitionTime.ToString());
            theString.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
            theString.AppendLine("DetectorType=" + DetectorType.ToString());
            theString.AppendLine("ResolutionBWMode=" + ResolutionBWMode.ToString());
            theString.AppendLine("ResolutionBW=" + ResolutionBW.ToString());
            theString.AppendLine("DCCoupled=" + DCCoupled.ToString());
            theString.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString());
            theString.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
            theString.AppendLine("IFGain=" + IFGain.ToString());
            theString.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
            theString.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
            theString.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString());
            theString.AppendLine("UsePreSelector=" + UsePreSelector.ToString());
            theString.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
            theString.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
            theString.AppendLine("TriggerSource=" + TriggerSource.ToString());
            theString.AppendLine("TriggerTimeout=" + TriggerTimeout.ToString());
            theString.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
            theString.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
            theString.AppendLine("ExternalAtten=" + ExternalAtten.ToString());
            theString.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
            theString.AppendLine("SignalInput=" + SignalInput.ToString());
            theString.AppendLine("IFType=" + IFType.ToString());
            theString.AppendLine("LOMode=" + LOMode.ToString());
            theString.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            theString.AppendLine("SetupOnly=" + SetupOnly.ToString());
            theString.AppendLine("DoSpurSuppression=" + DoSpurSuppression.ToString());
            theString.AppendLine("SpurSuppressionShiftFrequency=" + SpurSuppressionShiftFrequency.ToString());
            theString.AppendLine("DoNoiseCorrection=" + DoNoiseCorrection.ToString());
            // A null setup is written with an empty value, which ParsePropertyFromString hands to
            // IFrontEndSetup.Parse as an empty string.
            if (FrontEndSetup == null)
            {
                theString.AppendLine("FrontEndSetup=");
            }
            else
            {
                theString.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            theString.AppendLine("SegmentedCapture=" + SegmentedCapture.ToString());
            theString.AppendLine("SegmentCount=" + SegmentCount.ToString());
            theString.AppendLine("SegmentPreTrigger=" + SegmentPreTrigger.ToString());
            theString.AppendLine("SegmentPreTriggerPoints=" + SegmentPreTriggerPoints.ToString());
            theString.AppendLine("SegmentPostTrigger=" + SegmentPostTrigger.ToString());
            theString.AppendLine("SegmentPostTriggerPoints=" + SegmentPostTriggerPoints.ToString());
            theString.AppendLine("FixedSegmentLength=" + FixedSegmentLength.ToString());
            theString.AppendLine("FastSegmentRearm=" + FastSegmentRearm.ToString());
            theString.AppendLine("SegmentTrigger=" + SegmentTrigger.ToString());
            theString.AppendLine("SegmentLength=" + SegmentLength.ToString());
            theString.AppendLine("SegmentLengthPoints=" + SegmentLengthPoints.ToString());
            theString.AppendLine("ImageProtect=" + ImageProtect.ToString());
            theString.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());
            theString.AppendLine("PointsPerChannel=" + PointsPerChannel.ToString());
            theString.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
            theString.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
            theString.AppendLine("ImageShiftType=" + ImageShiftType.ToString());
            return theString.ToString();
        }

        /// <summary>
        /// Shallow copy with the channel array rebuilt and FrontEndSetup cloned. Each channel is
        /// cloned, so changing a channel on the copy leaves the original alone. The other reference
        /// fields are shared with the original.
        /// </summary>
        public override Object Clone()
        {
            // MemberwiseClone copies every field, so the self references still point at the
            // original until they are redirected below.
            PowerParameters newClone = this.MemberwiseClone() as PowerParameters;
            // Only non-null pointers are redirected. A copy of an instance that was deserialized
            // without some group therefore reports that group as missing too.
            if (m_PowerParams != null) newClone.m_PowerParams = newClone;
            if (m_PowerParams2 != null) newClone.m_PowerParams2 = newClone;
            if (m_PowerParams3 != null) newClone.m_PowerParams3 = newClone;
            if (m_PowerParams4 != null) newClone.m_PowerParams4 = newClone;
            if (m_PowerParams5 != null) newClone.m_PowerParams5 = newClone;
            if (m_PowerParams6 != null) newClone.m_PowerParams6 = newClone;
            if (m_PowerParams7 != null) newClone.m_PowerParams7 = newClone;
            if (Channels != null)
            {
                // A new array replaces the shared one, with each element cloned. A null slot stays
                // null at the same index.
                newClone.Channels = new ChannelInfo[Channels.Length];
                for (int i = 0; i < Channels.Length; i++)
                {
                    newClone.Channels[i] = Channels[i] == null ? null : Channels[i].Clone() as ChannelInfo;
                }
            }
            // The setup is cloned only when it implements ICloneable. Otherwise the copy shares
            // the original's setup object, and a null setup stays null.
            if (FrontEndSetup is ICloneable) newClone.FrontEndSetup = (IFrontEndSetup)((ICloneable)FrontEndSetup).Clone();
            return newClone;
        }

        /// <summary>
        /// Marks all seven groups present. The base constructor runs first, and every field
        /// declared here keeps its language default of 0, false, null or the enum's zero value.
        /// These defaults differ from the deserialization fallbacks: PointsPerChannel is 0 here but
        /// 1 there, and SecondInputAttenuation is 0 here but 20 there.
        /// </summary>
        public PowerParameters()
        {
            m_PowerParams = this;
            m_PowerParams2 = this;
            m_PowerParams3 = this;
            m_PowerParams4 = this;
            m_PowerParams5 = this;
            m_PowerParams6 = this;
            m_PowerParams7 = this;
        }

        /// <summary>
        /// The formatter calls this for data written by GetObjectData, and the base restores its
        /// own fields first. Group 1 is read without a catch, so a missing or mistyped entry there
        /// throws out of the constructor, since SerializationInfo.GetValue throws for an unknown
        /// name. Each later group is read in its own try block. A failure in one group replaces
        /// that whole group with fallbacks and leaves its pointer null, without affecting the other
        /// groups.
        /// </summary>
        public PowerParameters(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
            // m_PowerParams is set straight away, because group 1 either loads fully or the
            // constructor throws.
            m_PowerParams = this;

            m_MeasurementMethod = (PowerMeasurementMethod)info.GetValue("PowerParameters+m_MeasurementMethod", typeof(PowerMeasurementMethod));
            m_Channels = (ChannelInfo[])info.GetValue("PowerParameters+m_Channels", typeof(ChannelInfo[]));
            m_IncludePowerSpectrum = (bool)info.GetValue("PowerParameters+m_IncludePowerSpectrum", typeof(bool));
            m_AcquisitionTime = (double)info.GetValue("PowerParameters+m_AcquisitionTime", typeof(double));
            m_CenterFrequency = (double)info.GetValue("PowerParameters+m_CenterFrequency", typeof(double));
            m_DetectorType = (PowerDetectorType)info.GetValue("PowerParameters+m_DetectorType", typeof(PowerDetectorType));
            m_ResolutionBWMode = (PowerResolutionBandwidthMode)info.GetValue("PowerParameters+m_ResolutionBWMode", typeof(PowerResolutionBandwidthMode));
            m_ResolutionBW = (double)info.GetValue("PowerParameters+m_ResolutionBW", typeof(double));
            m_DCCoupled = (bool)info.GetValue("PowerParameters+m_DCCoupled", typeof(bool));
            m_ElecAttBypass = (bool)info.GetValue("PowerParameters+m_ElecAttBypass", typeof(bool));
            m_ElecAttenuation = (double)info.GetValue("PowerParameters+m_ElecAttenuation", typeof(double));
            m_IFGain = (double)info.GetValue("PowerParameters+m_IFGain", typeof(double));
            m_MechAttenuation = (double)info.GetValue("PowerParameters+m_MechAttenuation", typeof(double));
            m_PreAmpMode = (PreAmpMode)info.GetValue("PowerParameters+m_PreAmpMode", typeof(PreAmpMode));
            m_PreSelectorOffset = (double)info.GetValue("PowerParameters+m_PreSelectorOffset", typeof(double));
            m_UsePreSelector = (bool)info.GetValue("PowerParameters+m_UsePreSelector", typeof(bool));
            m_TriggerLevel = (double)info.GetValue("PowerParameters+m_TriggerLevel", typeof(double));
            m_TriggerSlope = (TriggerSlope)info.GetValue("PowerParameters+m_TriggerSlope", typeof(TriggerSlope));
            m_TriggerSource = (TriggerSource)info.GetValue("PowerParameters+m_TriggerSource", typeof(TriggerSource));
            m_TriggerTimeout = (double)info.GetValue("PowerParameters+m_TriggerTimeout", typeof(double));
            m_TriggerDelay = (double)info.GetValue("PowerParameters+m_TriggerDelay", typeof(double));
            m_ExternalReferenceFrequency = (double)info.GetValue("PowerParameters+m_ExternalReferenceFrequency", typeof(double));
            m_ExternalAtten = (double)info.GetValue("PowerParameters+m_ExternalAtten", typeof(double));
            m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("PowerParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            m_SignalInput = (SignalInput)info.GetValue("PowerParameters+m_SignalInput", typeof(SignalInput));
            m_IFType = (IFTypes)info.GetValue("PowerParameters+m_IFType", typeof(IFTypes));
            m_LOMode = (LOMode)info.GetValue("PowerParameters+m_LOMode", typeof(LOMode));
            m_ResourceHandle = (Guid)info.GetValue("PowerParameters+m_ResourceHandle", typeof(Guid));
            m_SetupOnly = (bool)info.GetValue("PowerParameters+m_SetupOnly", typeof(bool));

            // For example, data written while the checker reported only the first three interfaces
            // loads groups 1 to 3. Groups 4 to 7 each reach their catch, so PowerParams4 to
            // PowerParams7 are null and PointsPerChannel is 1.
            try
            {
                m_DoSpurSuppression = (bool)info.GetValue("PowerParameters+m_DoSpurSuppression", typeof(bool));
                m_SpurSuppressionShiftFrequency = (double)info.GetValue("PowerParameters+m_SpurSuppressionShiftFrequency", typeof(double));
                m_DoNoiseCorrection = (bool)info.GetValue("PowerParameters+m_DoNoiseCorrection", typeof(bool));

                m_PowerParams2 = this;
            }
            catch
            {
                // In every group, the catch reassigns each field of that group, overwriting values
                // already read earlier in the same try. No group is left half loaded.
                m_PowerParams2 = null;
                m_DoSpurSuppression = false;
                // This fallback is stored like any other value. Equals, ToString and a later
                // GetObjectData treat it no differently from a loaded one.
                m_SpurSuppressionShiftFrequency = 987654.321;
                m_DoNoiseCorrection = false;
            }

            try
            {
                // A setup stored as null reads back as null and still counts as present, so
                // PowerParams3 becomes this.
                m_FrontEndSetup = (IFrontEndSetup)info.GetValue("PowerParameters+m_FrontEndSetup", typeof(IFrontEndSetup));

                m_PowerParams3 = this;
            }
            catch
            {
                m_PowerParams3 = null;
                m_FrontEndSetup = null;
            }

            try
            {
                m_SegmentedCapture = (bool)info.GetValue("PowerParameters+m_SegmentedCapture", typeof(bool));
                m_SegmentCount = (int)info.GetValue("PowerParameters+m_SegmentCount", typeof(int));
                m_SegmentPreTrigger = (double)info.GetValue("PowerParameters+m_SegmentPreTrigger", typeof(double));
                m_SegmentPreTriggerPoints = (int)info.GetValue("PowerParameters+m_SegmentPreTriggerPoints", typeof(int));
                m_SegmentPostTrigger = (double)info.GetValue("PowerParameters+m_SegmentPostTrigger", typeof(double));
                m_SegmentPostTriggerPoints = (int)info.GetValue("PowerParameters+m_SegmentPostTriggerPoints", typeof(int));
                m_FixedSegmentLength = (bool)info.GetValue("PowerParameters+m_FixedSegmentLength", typeof(bool));
                m_FastSegmentRearm = (bool)info.GetValue("PowerParameters+m_FastSegmentRearm", typeof(bool));
                m_SegmentTrigger = (TriggerSource)info.GetValue("PowerParameters+m_SegmentTrigger", typeof(TriggerSource));
                m_SegmentLength = (double)info.GetValue("PowerParameters+m_SegmentLength", typeof(double));
                m_SegmentLengthPoints = (int)info.GetValue("PowerParameters+m_SegmentLengthPoints", typeof(int));
                m_ImageProtect = (ImageProtectMode)info.GetValue("PowerParameters+m_ImageProtect", typeof(ImageProtectMode));
                m_SecondInputAttenuation = (double)info.GetValue("PowerParameters+m_SecondInputAttenuation", typeof(double));

                m_PowerParams4 = this;
            }
            catch
            {
                m_PowerParams4 = null;
                m_SegmentedCapture = false;
                m_SegmentCount = 0;
                m_SegmentPreTrigger = 0;
                m_SegmentPreTriggerPoints = 0;
                m_SegmentPostTrigger = 0;
                m_SegmentPostTriggerPoints = 0;
                m_FixedSegmentLength = false;
                m_FastSegmentRearm = false;
                // These are the fallbacks for the whole segmented-capture group. Segmented capture
                // is off, counts and lengths are zero, the segment trigger is Video, image
                // protection is Off and SecondInputAttenuation is 20.
                m_SegmentTrigger = TriggerSource.Video;
                m_SegmentLength = 0;
                m_SegmentLengthPoints = 0;
                m_ImageProtect = ImageProtectMode.Off;
                m_SecondInputAttenuation = 20; 
            }

            try
            {
                m_PointsPerChannel = (int)info.GetValue("PowerParameters+m_PointsPerChannel", typeof(int));

                m_PowerParams5 = this;
            }
            catch
            {
                m_PowerParams5 = null;
                m_PointsPerChannel = 1;
            }

            try
            {
                m_AuxIFOutType = (AuxIFOutType)info.GetValue("PowerParameters+m_AuxIFOutType", typeof(AuxIFOutType));
                m_ArbIFOutFreq = (double)info.GetValue("PowerParameters+m_ArbIFOutFreq", typeof(double));

                m_PowerParams6 = this;
            }
            catch
            {
                m_PowerParams6 = null;
                m_AuxIFOutType = AuxIFOutType.Off;
                // When the aux IF group is absent, the output is Off and the frequency falls back
                // to 70e6.
                m_ArbIFOutFreq = 70e6;
            }

            try
            {
                m_ImageShiftType = (ImageShiftFrequency)info.GetValue("PowerParameters+m_ImageShiftType", typeof(ImageShiftFrequency));

                m_PowerParams7 = this;
            }
            catch
            {
                m_PowerParams7 = null;
                m_ImageShiftType = ImageShiftFrequency.None;
            }
        }

        /// <summary>
        /// Writes the base's values first, then each group under "PowerParameters+" keys that must
        /// match the constructor's exactly. Lookup is by name, so the order of AddValue calls does
        /// not matter. The fields are written directly, not the properties. An instance whose group
        /// fell back on load writes those fallback values here when the checker allows, so the next
        /// load finds the group and its pointer becomes non-null.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("PowerParameters+m_MeasurementMethod", m_MeasurementMethod);
            info.AddValue("PowerParameters+m_Channels", m_Channels);
            info.AddValue("PowerParameters+m_IncludePowerSpectrum", m_IncludePowerSpectrum);
            info.AddValue("PowerParameters+m_AcquisitionTime", m_AcquisitionTime);
            info.AddValue("PowerParameters+m_CenterFrequency", m_CenterFrequency);
            info.AddValue("PowerParameters+m_DetectorType", m_DetectorType);
            info.AddValue("PowerParameters+m_ResolutionBWMode", m_ResolutionBWMode);
            info.AddValue("PowerParameters+m_ResolutionBW", m_ResolutionBW);
            info.AddValue("PowerParameters+m_DCCoupled", m_DCCoupled);
            info.AddValue("PowerParameters+m_ElecAttBypass", m_ElecAttBypass);
            info.AddValue("PowerParameters+m_ElecAttenuation", m_ElecAttenuation);
            info.AddValue("PowerParameters+m_IFGain", m_IFGain);
            info.AddValue("PowerParameters+m_MechAttenuation", m_MechAttenuation);
            info.AddValue("PowerParameters+m_PreAmpMode", m_PreAmpMode);
            info.AddValue("PowerParameters+m_PreSelectorOffset", m_PreSelectorOffset);
            info.AddValue("PowerParameters+m_UsePreSelector", m_UsePreSelector);
            info.AddValue("PowerParameters+m_TriggerLevel", m_TriggerLevel);
            info.AddValue("PowerParameters+m_TriggerSlope", m_TriggerSlope);
            info.AddValue("PowerParameters+m_TriggerSource", m_TriggerSource);
            info.AddValue("PowerParameters+m_TriggerTimeout", m_TriggerTimeout);
            info.AddValue("PowerParameters+m_TriggerDelay", m_TriggerDelay);
            info.AddValue("PowerParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
            info.AddValue("PowerParameters+m_ExternalAtten", m_ExternalAtten);
            info.AddValue("PowerParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
            info.AddValue("PowerParameters+m_SignalInput", m_SignalInput);
            info.AddValue("PowerParameters+m_IFType", m_IFType);
            info.AddValue("PowerParameters+m_LOMode", m_LOMode);
            info.AddValue("PowerParameters+m_ResourceHandle", m_ResourceHandle);
            // Group 1 is always written, which matches the constructor reading it without a catch.
            info.AddValue("PowerParameters+m_SetupOnly", m_SetupOnly);

            // Groups 2 to 7 are written only when m_InterfaceChecker reports the interface name as
            // supported. A name it does not report leaves the group out, and the constructor then
            // fills the group with fallbacks and a null pointer.
            if (m_InterfaceChecker.TypeInterfaceSupported("IPowerParams2"))
            {
                info.AddValue("PowerParameters+m_DoSpurSuppression", m_DoSpurSuppression);
                info.AddValue("PowerParameters+m_SpurSuppressionShiftFrequency", m_SpurSuppressionShiftFrequency);
                info.AddValue("PowerParameters+m_DoNoiseCorrection", m_DoNoiseCorrection);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IPowerParams3"))
            {
                // The setup is added as an object, so whatever type sits behind the interface must
                // itself be serializable by the formatter in use.
                info.AddValue("PowerParameters+m_FrontEndSetup", m_FrontEndSetup);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IPowerParams4"))
            {
                info.AddValue("PowerParameters+m_SegmentedCapture", m_SegmentedCapture);
                info.AddValue("PowerParameters+m_SegmentCount", m_SegmentCount);
                info.AddValue("PowerParameters+m_SegmentPreTrigger", m_SegmentPreTrigger);
                info.AddValue("PowerParameters+m_SegmentPreTriggerPoints", m_SegmentPreTriggerPoints);
                info.AddValue("PowerParameters+m_SegmentPostTrigger", m_SegmentPostTrigger);
                info.AddValue("PowerParameters+m_SegmentPostTriggerPoints", m_SegmentPostTriggerPoints);
                info.AddValue("PowerParameters+m_FixedSegmentLength", m_FixedSegmentLength);
                info.AddValue("PowerParameters+m_FastSegmentRearm", m_FastSegmentRearm);
                info.AddValue("PowerParameters+m_SegmentTrigger", m_SegmentTrigger);
                info.AddValue("PowerParameters+m_SegmentLength", m_SegmentLength);
                info.AddValue("PowerParameters+m_SegmentLengthPoints", m_SegmentLengthPoints);
                info.AddValue("PowerParameters+m_ImageProtect", m_ImageProtect);
                info.AddValue("PowerParameters+m_SecondInputAttenuation", m_SecondInputAttenuation);
            }

            // Only PointsPerChannel belongs to this group. Leaving it out makes a later load fall
            // back to 1.
            if (m_InterfaceChecker.TypeInterfaceSupported("IPowerParams5"))
            {
                info.AddValue("PowerParameters+m_PointsPerChannel", m_PointsPerChannel);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IPowerParams6"))
            {
                info.AddValue("PowerParameters+m_AuxIFOutType", m_AuxIFOutType);
                info.AddValue("PowerParameters+m_ArbIFOutFreq", m_ArbIFOutFreq);
            }

            // The last group is ImageShiftType alone, and it reloads as None when left out.
            if (m_InterfaceChecker.TypeInterfaceSupported("IPowerParams7"))
            {
                info.AddValue("PowerParameters+m_ImageShiftType", m_ImageShiftType);
            }
        }
    }
}
