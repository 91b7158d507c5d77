/*
 * Holds the settings of a real-time spectrum analysis measurement as plain fields behind get/set
 * accessors. It derives from PhysicsParameters and declares a numbered series of IIQPairsParams
 * and IRealTimeSAParams interfaces, so one object can be passed wherever any of those interfaces
 * is expected. Each value accessor only copies to or from its backing field, with no range checks,
 * events or links between settings, so values can be set in any order and the last write wins. The
 * RealTimeSAConverter type converter and the Category attributes shape how designer tools built on
 * TypeDescriptor show the object. Because the class implements ISerializable, serialization
 * carries only what its GetObjectData writes.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics
{
	namespace RealTimeSA
	{
		[Serializable]
		[TypeConverterAttribute(typeof(RealTimeSAConverter))]
		public partial class RealTimeSAParameters : PelraRel.Physics.PhysicsParameters, IRealTimeSAParams13,
			IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
			IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
			IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
			IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
			IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
			IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
			IRealTimeSAParams11, IRealTimeSAParams10, IRealTimeSAParams9, IRealTimeSAParams8,
			IRealTimeSAParams7, IRealTimeSAParams6, IRealTimeSAParams5, IRealTimeSAParams4,
			IRealTimeSAParams3, IRealTimeSAParams2, IRealTimeSAParams1, ISerializable
		{
			/// <summary>
			/// Protected and without a setter on IQPairsParams, so only this class or a subclass
			/// can assign it; as a reference field it stays null until something does, and readers
			/// of IQPairsParams must allow for null.
			/// </summary>
			protected IIQPairsParams m_IQPairsParams;
			/// <summary>
			/// Not virtual, unlike the value accessors below, so a subclass can change what it
			/// returns only by assigning the field.
			/// </summary>
			public IIQPairsParams IQPairsParams
			{ 
				get
				{
					return m_IQPairsParams;
				}
			}	
        	/// <summary>
        	/// A bool field starts false, so this setting reads false until a setter runs.
        	/// </summary>
        	protected bool m_ADCDirect;
        	/// <summary>
        	/// Virtual so a subclass can add checks or side effects on get or set. The base setter
        	/// stores whatever it is given and returns, and no other setting changes as a result.
        	/// </summary>
        	public virtual bool ADCDirect
        	{
            	get
            	{
                	return m_ADCDirect;
            	}

            	set
            	{
                	m_ADCDirect  = value;
            	}
        	}	
        	
			/// <summary>
			/// Enum fields such as this one start at the enum's zero value, whatever member that
			/// is, until assigned.
			/// </summary>
			protected PelraRel.Physics.ADCDitherMode m_ADCDither;
        	public virtual PelraRel.Physics.ADCDitherMode ADCDither
        	{
            	get
            	{
                	return m_ADCDither;
            	}

            	set
            	{
                	m_ADCDither  = value;
            	}
        	}	
        	
			/// <summary>
			/// A 32-bit count with a largest value of 2,147,483,647. Zero and negatives are stored
			/// as given. The long m_AcquisitionPoints64 declared further down is a separate field,
			/// and setting this property does not touch it.
			/// </summary>
			protected int m_AcquisitionPoints;
        	public virtual int AcquisitionPoints
        	{
            	get
            	{
                	return m_AcquisitionPoints;
            	}

            	set
            	{
                	m_AcquisitionPoints  = value;
            	}
        	}	
        	
			/// <summary>
			/// Stored apart from AcquisitionPoints and SampleTime. Setting one of the three never
			/// recomputes the others, so keeping them consistent is up to the caller or an
			/// overriding accessor.
			/// </summary>
			protected double m_AcquisitionTime;
        	public virtual double AcquisitionTime
        	{
            	get
            	{
                	return m_AcquisitionTime;
            	}

            	set
            	{
                	m_AcquisitionTime  = value;
            	}
        	}	
        	
			protected bool m_AutoAttenuator;
        	public virtual bool AutoAttenuator
        	{
            	get
            	{
                	return m_AutoAttenuator;
            	}

            	set
            	{
                	m_AutoAttenuator  = value;
            	}
        	}	
        	
			/// <summary>
			/// Doubles accept NaN, infinities and negatives, and this setter passes each of them
			/// straight into the field.
			/// </summary>
			protected double m_CenterFrequency;
        	public virtual double CenterFrequency
        	{
            	get
            	{
                	return m_CenterFrequency;
            	}

            	set
            	{
                	m_CenterFrequency  = value;
            	}
        	}	
        	
			protected IQPairs.DataFormat m_DataFormat;
        	public virtual IQPairs.DataFormat DataFormat
        	{
            	get
            	{
                	return m_DataFormat;
            	}

            	set
            	{
                	m_DataFormat  = value;
            	}
        	}	
        	
			/// <summary>
			/// Reference-typed, so it reads null until set. Null and an empty string are both
			/// stored exactly as given.
			/// </summary>
			protected string m_DataSourceLocation;
        	/// <summary>
        	/// The Category attribute only groups the property under DataSource in views such as a
        	/// PropertyGrid. It has no effect on the stored value or on serialization.
        	/// </summary>
        	[System.ComponentModel.Category("DataSource")]
        	public virtual string DataSourceLocation
        	{
            	get
            	{
                	return m_DataSourceLocation;
            	}

            	set
            	{
                	m_DataSourceLocation  = value;
            	}
        	}	
        	
			/// <summary>
			/// Grouped with DataSourceLocation, but the three DataSource fields are independent.
			/// Setting the location type neither clears nor rewrites the location string.
			/// </summary>
			protected PelraRel.Physics.DataSource.LocationType m_DataSourceLocationType;
        	[System.ComponentModel.Category("DataSource")]
        	public virtual PelraRel.Physics.DataSource.LocationType DataSourceLocationType
        	{
            	get
            	{
                	return m_DataSourceLocationType;
            	}

            	set
            	{
                	m_DataSourceLocationType  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.DataSource.SimulationType m_DataSourceSimulationType;
        	[System.ComponentModel.Category("DataSource")]
        	public virtual PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType
        	{
            	get
            	{
                	return m_DataSourceSimulationType;
            	}

            	set
            	{
                	m_DataSourceSimulationType  = value;
            	}
        	}	
        	
			protected bool m_DCCoupled;
        	public virtual bool DCCoupled
        	{
            	get
            	{
                	return m_DCCoupled;
            	}

            	set
            	{
                	m_DCCoupled  = value;
            	}
        	}	
        	
			/// <summary>
			/// The bypass flag and ElecAttenuation are separate fields. Turning the bypass on
			/// leaves the stored attenuation value unchanged, so it is still there if the bypass is
			/// later turned off.
			/// </summary>
			protected bool m_ElecAttBypass;
        	public virtual bool ElecAttBypass
        	{
            	get
            	{
                	return m_ElecAttBypass;
            	}

            	set
            	{
                	m_ElecAttBypass  = value;
            	}
        	}	
        	
			protected double m_ElecAttenuation;
        	public virtual double ElecAttenuation
        	{
            	get
            	{
                	return m_ElecAttenuation;
            	}

            	set
            	{
                	m_ElecAttenuation  = value;
            	}
        	}	
        	
			protected double m_ExternalAtten;
        	public virtual double ExternalAtten
        	{
            	get
            	{
                	return m_ExternalAtten;
            	}

            	set
            	{
                	m_ExternalAtten  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.RBWType m_FilterShape;
        	public virtual PelraRel.Physics.RBWType FilterShape
        	{
            	get
            	{
                	return m_FilterShape;
            	}

            	set
            	{
                	m_FilterShape  = value;
            	}
        	}	
        	
			/// <summary>
			/// The accessor keeps this value until it is set again; reading it does not clear it.
			/// </summary>
			protected double m_FrameTrigOffsetOnce;
        	public virtual double FrameTrigOffsetOnce
        	{
            	get
            	{
                	return m_FrameTrigOffsetOnce;
            	}

            	set
            	{
                	m_FrameTrigOffsetOnce  = value;
            	}
        	}	
        	
			protected double m_FrameTriggerPeriod;
        	public virtual double FrameTriggerPeriod
        	{
            	get
            	{
                	return m_FrameTriggerPeriod;
            	}

            	set
            	{
                	m_FrameTriggerPeriod  = value;
            	}
        	}	
        	
			/// <summary>
			/// The sync source and FrameTriggerPeriod are stored apart, and changing the source
			/// here leaves the period as it was.
			/// </summary>
			protected PelraRel.Physics.PeriodTrigSyncSource m_FrameTriggerSync;
        	public virtual PelraRel.Physics.PeriodTrigSyncSource FrameTriggerSync
        	{
            	get
            	{
                	return m_FrameTriggerSync;
            	}

            	set
            	{
                	m_FrameTriggerSync  = value;
            	}
        	}	
        	
			protected double m_IFBW;
        	public virtual double IFBW
        	{
            	get
            	{
                	return m_IFBW;
            	}

            	set
            	{
                	m_IFBW  = value;
            	}
        	}	
        	
			protected bool m_IFMixACPFilter;
        	public virtual bool IFMixACPFilter
        	{
            	get
            	{
                	return m_IFMixACPFilter;
            	}

            	set
            	{
                	m_IFMixACPFilter  = value;
            	}
        	}	
        	
			protected bool m_IFWideMax;
        	public virtual bool IFWideMax
        	{
            	get
            	{
                	return m_IFWideMax;
            	}

            	set
            	{
                	m_IFWideMax  = value;
            	}
        	}	
        	
			/// <summary>
			/// A double, while m_IFGainOffset, declared further down, is an int. They are separate
			/// fields, and no accessor here adds one to the other.
			/// </summary>
			protected double m_IFGain;
        	public virtual double IFGain
        	{
            	get
            	{
                	return m_IFGain;
            	}

            	set
            	{
                	m_IFGain  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.IFTypes m_IFType;
        	public virtual PelraRel.Physics.IFTypes IFType
        	{
            	get
            	{
                	return m_IFType;
            	}

            	set
            	{
                	m_IFType  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.LOMode m_LOMode;
        	public virtual PelraRel.Physics.LOMode LOMode
        	{
            	get
            	{
                	return m_LOMode;
            	}

            	set
            	{
                	m_LOMode  = value;
            	}
        	}	
        	
			/// <summary>
			/// Separate from m_MechanicalAttenuatorBypass, declared later. As with the electronic
			/// pair, setting one does not alter the other.
			/// </summary>
			protected double m_MechAttenuation;
        	public virtual double MechAttenuation
        	{
            	get
            	{
                	return m_MechAttenuation;
            	}

            	set
            	{
                	m_MechAttenuation  = value;
            	}
        	}	
        	
			/// <summary>
			/// The bandwidth is stored whether or not PreFilterEnable turns the filter on.
			/// PreFilterEnable takes its type from PelraRel.SAPhysics.IQPairs rather than
			/// PelraRel.Physics.
			/// </summary>
			protected double m_PreFilterBW;
        	public virtual double PreFilterBW
        	{
            	get
            	{
                	return m_PreFilterBW;
            	}

            	set
            	{
                	m_PreFilterBW  = value;
            	}
        	}	
        	
			protected PelraRel.SAPhysics.IQPairs.PreFilterEnable m_PreFilterEnable;
        	public virtual PelraRel.SAPhysics.IQPairs.PreFilterEnable PreFilterEnable
        	{
            	get
            	{
                	return m_PreFilterEnable;
            	}

            	set
            	{
                	m_PreFilterEnable  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.PreAmpMode m_PreAmpMode;
        	public virtual PelraRel.Physics.PreAmpMode PreAmpMode
        	{
            	get
            	{
                	return m_PreAmpMode;
            	}

            	set
            	{
                	m_PreAmpMode  = value;
            	}
        	}	
        	
			/// <summary>
			/// Kept while UsePreSelector is false; the two are not linked in these accessors.
			/// </summary>
			protected double m_PreSelectorOffset;
        	public virtual double PreSelectorOffset
        	{
            	get
            	{
                	return m_PreSelectorOffset;
            	}

            	set
            	{
                	m_PreSelectorOffset  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.OffLowMedHigh m_RecycleData;
        	public virtual PelraRel.Physics.OffLowMedHigh RecycleData
        	{
            	get
            	{
                	return m_RecycleData;
            	}

            	set
            	{
                	m_RecycleData  = value;
            	}
        	}	
        	
			protected double m_RFGain;
        	public virtual double RFGain
        	{
            	get
            	{
                	return m_RFGain;
            	}

            	set
            	{
                	m_RFGain  = value;
            	}
        	}	
        	
			protected double m_SampleTime;
        	public virtual double SampleTime
        	{
            	get
            	{
                	return m_SampleTime;
            	}

            	set
            	{
                	m_SampleTime  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.SignalInput m_SignalInput;
        	public virtual PelraRel.Physics.SignalInput SignalInput
        	{
            	get
            	{
                	return m_SignalInput;
            	}

            	set
            	{
                	m_SignalInput  = value;
            	}
        	}	
        	
			/// <summary>
			/// Some switches use the PelraRel.Physics.OnOff enum, as here, while others in this
			/// class are plain bools, so each must be set with the type its own property declares.
			/// </summary>
			protected PelraRel.Physics.OnOff m_TimeCorrections;
        	public virtual PelraRel.Physics.OnOff TimeCorrections
        	{
            	get
            	{
                	return m_TimeCorrections;
            	}

            	set
            	{
                	m_TimeCorrections  = value;
            	}
        	}	
        	
			/// <summary>
			/// The delay in time and TriggerDelayPoints are two fields, and neither setter converts
			/// between them. Setting TriggerDelay to a new time leaves TriggerDelayPoints at
			/// whatever count it held before.
			/// </summary>
			protected double m_TriggerDelay;
        	public virtual double TriggerDelay
        	{
            	get
            	{
                	return m_TriggerDelay;
            	}

            	set
            	{
                	m_TriggerDelay  = value;
            	}
        	}	
        	
			protected int m_TriggerDelayPoints;
        	public virtual int TriggerDelayPoints
        	{
            	get
            	{
                	return m_TriggerDelayPoints;
            	}

            	set
            	{
                	m_TriggerDelayPoints  = value;
            	}
        	}	
        	
			/// <summary>
			/// The high and low masks are stored separately. Nothing here requires the high value
			/// to exceed the low one or either to be non-negative.
			/// </summary>
			protected double m_TriggerGlitchMaskHigh;
        	public virtual double TriggerGlitchMaskHigh
        	{
            	get
            	{
                	return m_TriggerGlitchMaskHigh;
            	}

            	set
            	{
                	m_TriggerGlitchMaskHigh  = value;
            	}
        	}	
        	
			protected double m_TriggerGlitchMaskLow;
        	public virtual double TriggerGlitchMaskLow
        	{
            	get
            	{
                	return m_TriggerGlitchMaskLow;
            	}

            	set
            	{
                	m_TriggerGlitchMaskLow  = value;
            	}
        	}	
        	
			protected double m_TriggerHoldoff;
        	public virtual double TriggerHoldoff
        	{
            	get
            	{
                	return m_TriggerHoldoff;
            	}

            	set
            	{
                	m_TriggerHoldoff  = value;
            	}
        	}	
        	
			protected double m_TriggerLevel;
        	public virtual double TriggerLevel
        	{
            	get
            	{
                	return m_TriggerLevel;
            	}

            	set
            	{
                	m_TriggerLevel  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.TriggerSlope m_TriggerSlope;
        	public virtual PelraRel.Physics.TriggerSlope TriggerSlope
        	{
            	get
            	{
                	return m_TriggerSlope;
            	}

            	set
            	{
                	m_TriggerSlope  = value;
            	}
        	}	
        	
			/// <summary>
			/// Shares its enum type with m_SegmentTrigger and the two streaming mark fields
			/// declared later. Each is its own field, so the segment and mark sources do not follow
			/// this one.
			/// </summary>
			protected PelraRel.Physics.TriggerSource m_TriggerSource;
        	public virtual PelraRel.Physics.TriggerSource TriggerSource
        	{
            	get
            	{
                	return m_TriggerSource;
            	}

            	set
            	{
                	m_TriggerSource  = value;
            	}
        	}	
        	
			/// <summary>
			/// Any double is stored, including zero and negatives; what such a timeout means is
			/// decided by the code that reads it.
			/// </summary>
			protected double m_TriggerTimeout;
        	public virtual double TriggerTimeout
        	{
            	get
            	{
                	return m_TriggerTimeout;
            	}

            	set
            	{
                	m_TriggerTimeout  = value;
            	}
        	}	
        	
			/// <summary>
			/// Trigger outputs come in type and polarity pairs: numbered 1 and 2 here, and 3, 4 and
			/// a PXI output in the fields further down, where the PXI pair also has an int index.
			/// Each member of a pair is set on its own.
			/// </summary>
			protected PelraRel.Physics.TriggerOutType m_Trigger1Output;
        	public virtual PelraRel.Physics.TriggerOutType Trigger1Output
        	{
            	get
            	{
                	return m_Trigger1Output;
            	}

            	set
            	{
                	m_Trigger1Output  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.TriggerOutPolarity m_Trigger1OutputPolarity;
        	public virtual PelraRel.Physics.TriggerOutPolarity Trigger1OutputPolarity
        	{
            	get
            	{
                	return m_Trigger1OutputPolarity;
            	}

            	set
            	{
                	m_Trigger1OutputPolarity  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.TriggerOutType m_Trigger2Output;
        	public virtual PelraRel.Physics.TriggerOutType Trigger2Output
        	{
            	get
            	{
                	return m_Trigger2Output;
            	}

            	set
            	{
                	m_Trigger2Output  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.TriggerOutPolarity m_Trigger2OutputPolarity;
        	public virtual PelraRel.Physics.TriggerOutPolarity Trigger2OutputPolarity
        	{
            	get
            	{
                	return m_Trigger2OutputPolarity;
            	}

            	set
            	{
                	m_Trigger2OutputPolarity  = value;
            	}
        	}	
        	
			protected bool m_UsePreSelector;
        	public virtual bool UsePreSelector
        	{
            	get
            	{
                	return m_UsePreSelector;
            	}

            	set
            	{
                	m_UsePreSelector  = value;
            	}
        	}	
        	
			/// <summary>
			/// The decimation count is kept even when VideoDecimationMode selects its automatic
			/// member, because that accessor never overwrites this field. As an int it also accepts
			/// zero and negatives.
			/// </summary>
			protected int m_VideoDecimation;
        	public virtual int VideoDecimation
        	{
            	get
            	{
                	return m_VideoDecimation;
            	}

            	set
            	{
                	m_VideoDecimation  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.AutoManual m_VideoDecimationMode;
        	public virtual PelraRel.Physics.AutoManual VideoDecimationMode
        	{
            	get
            	{
                	return m_VideoDecimationMode;
            	}

            	set
            	{
                	m_VideoDecimationMode  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.FrequencyReferenceType m_FrequencyReferenceSource;
        	public virtual PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource
        	{
            	get
            	{
                	return m_FrequencyReferenceSource;
            	}

            	set
            	{
                	m_FrequencyReferenceSource  = value;
            	}
        	}	
        	
			/// <summary>
			/// Stored whichever FrequencyReferenceSource is selected, so switching the reference
			/// source back and forth keeps this frequency.
			/// </summary>
			protected double m_ExternalReferenceFrequency;
        	public virtual double ExternalReferenceFrequency
        	{
            	get
            	{
                	return m_ExternalReferenceFrequency;
            	}

            	set
            	{
                	m_ExternalReferenceFrequency  = value;
            	}
        	}	
        	
			protected bool m_IQAccuracyMode;
        	public virtual bool IQAccuracyMode
        	{
            	get
            	{
                	return m_IQAccuracyMode;
            	}

            	set
            	{
                	m_IQAccuracyMode  = value;
            	}
        	}	
        	
			/// <summary>
			/// Follows the m_IQPairsParams pattern: a protected interface-typed field behind a
			/// non-virtual, get-only property, null until this class or a subclass assigns it.
			/// </summary>
			protected IRealTimeSAParams1 m_RealTimeSAParams1;
			public IRealTimeSAParams1 RealTimeSAParams1
			{ 
				get
				{
					return m_RealTimeSAParams1;
				}
			}	
        	/// <summary>
        	/// The attributes place this setting under the RTSA category and attach a
        	/// PhysicsTestEditorAttribute with the arguments "PhysicsFlagEnumEditor" and false.
        	/// They affect how attribute-reading tools present the property, not the value stored.
        	/// </summary>
        	protected ActiveResults m_ActiveResults;
        	[System.ComponentModel.Category("RTSA")]
        	[PelraRel.Physics.PhysicsTestEditorAttribute("PhysicsFlagEnumEditor", false)]
        	public virtual ActiveResults ActiveResults
        	{
            	get
            	{
                	return m_ActiveResults;
            	}

            	set
            	{
                	m_ActiveResults  = value;
            	}
        	}	
        	
			/// <summary>
			/// The frequency bins, magnitude bins and HistogramCount are independent ints. Nothing
			/// here keeps them positive or ties them together, so a bin count of 0 is stored as
			/// given.
			/// </summary>
			protected int m_HistogramFrequencyBins;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual int HistogramFrequencyBins
        	{
            	get
            	{
                	return m_HistogramFrequencyBins;
            	}

            	set
            	{
                	m_HistogramFrequencyBins  = value;
            	}
        	}	
        	
			protected int m_HistogramMagnitudeBins;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual int HistogramMagnitudeBins
        	{
            	get
            	{
                	return m_HistogramMagnitudeBins;
            	}

            	set
            	{
                	m_HistogramMagnitudeBins  = value;
            	}
        	}	
        	
			protected int m_HistogramCount;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual int HistogramCount
        	{
            	get
            	{
                	return m_HistogramCount;
            	}

            	set
            	{
                	m_HistogramCount  = value;
            	}
        	}	
        	
			protected double m_PersistenceDecayConstant;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual double PersistenceDecayConstant
        	{
            	get
            	{
                	return m_PersistenceDecayConstant;
            	}

            	set
            	{
                	m_PersistenceDecayConstant  = value;
            	}
        	}	
        	
			/// <summary>
			/// The setter keeps the caller's array reference and the getter hands back that same
			/// array. Changing its elements after assigning or reading it therefore changes this
			/// object's setting too. Null is stored as given.
			/// </summary>
			protected double[] m_ResultsUpdateRate;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual double[] ResultsUpdateRate
        	{
            	get
            	{
                	return m_ResultsUpdateRate;
            	}

            	set
            	{
                	m_ResultsUpdateRate  = value;
            	}
        	}	
        	
			/// <summary>
			/// The scale and AmplitudeOffset are stored as two plain numbers; no accessor here
			/// applies them to any data.
			/// </summary>
			protected double m_AmplitudeScale;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual double AmplitudeScale
        	{
            	get
            	{
                	return m_AmplitudeScale;
            	}

            	set
            	{
                	m_AmplitudeScale  = value;
            	}
        	}	
        	
			protected double m_AmplitudeOffset;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual double AmplitudeOffset
        	{
            	get
            	{
                	return m_AmplitudeOffset;
            	}

            	set
            	{
                	m_AmplitudeOffset  = value;
            	}
        	}	
        	
			protected FFTWindowType m_FFTWindow;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual FFTWindowType FFTWindow
        	{
            	get
            	{
                	return m_FFTWindow;
            	}

            	set
            	{
                	m_FFTWindow  = value;
            	}
        	}	
        	
			protected int m_FFTWindowLength;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual int FFTWindowLength
        	{
            	get
            	{
                	return m_FFTWindowLength;
            	}

            	set
            	{
                	m_FFTWindowLength  = value;
            	}
        	}	
        	
			/// <summary>
			/// FFTOverlapPoints is kept while this flag is false. It is also stored independently
			/// of FFTWindowLength, so a window length of 1024 with an overlap of 2048 points is
			/// accepted as is; any limit must come from callers or overriding accessors.
			/// </summary>
			protected bool m_FFTOverlapEnabled;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual bool FFTOverlapEnabled
        	{
            	get
            	{
                	return m_FFTOverlapEnabled;
            	}

            	set
            	{
                	m_FFTOverlapEnabled  = value;
            	}
        	}	
        	
			protected int m_FFTOverlapPoints;
        	[System.ComponentModel.Category("RTSA")]
        	public virtual int FFTOverlapPoints
        	{
            	get
            	{
                	return m_FFTOverlapPoints;
            	}

            	set
            	{
                	m_FFTOverlapPoints  = value;
            	}
        	}	
        	
			/// <summary>
			/// Same pattern as the other interface-typed fields: get-only, not virtual, and null
			/// until assigned by this class or a subclass.
			/// </summary>
			protected IIQPairsParams1 m_IQPairsParams1;
			public IIQPairsParams1 IQPairsParams1
			{ 
				get
				{
					return m_IQPairsParams1;
				}
			}	
        	/// <summary>
        	/// A separate high/low pair from the trigger glitch masks above. Setting these leaves
        	/// TriggerGlitchMaskHigh and TriggerGlitchMaskLow untouched.
        	/// </summary>
        	protected double m_FrameTrigSyncGlitchMaskHigh;
        	public virtual double FrameTrigSyncGlitchMaskHigh
        	{
            	get
            	{
                	return m_FrameTrigSyncGlitchMaskHigh;
            	}

            	set
            	{
                	m_FrameTrigSyncGlitchMaskHigh  = value;
            	}
        	}	
        	
			protected double m_FrameTrigSyncGlitchMaskLow;
        	public virtual double FrameTrigSyncGlitchMaskLow
        	{
            	get
            	{
                	return m_FrameTrigSyncGlitchMaskLow;
            	}

            	set
            	{
                	m_FrameTrigSyncGlitchMaskLow  = value;
            	}
        	}	
        	protected IIQPairsParams2 m_IQPairsParams2;
			public IIQPairsParams2 IQPairsParams2
			{ 
				get
				{
					return m_IQPairsParams2;
				}
			}	
        	/// <summary>
        	/// The same ownership rule as ResultsUpdateRate applies: getter and setter share one
        	/// array instance with the caller, and both null and empty arrays are stored.
        	/// </summary>
        	protected PelraRel.Physics.HWAccListIQInfo[] m_HWAccListIQConfig;
        	public virtual PelraRel.Physics.HWAccListIQInfo[] HWAccListIQConfig
        	{
            	get
            	{
                	return m_HWAccListIQConfig;
            	}

            	set
            	{
                	m_HWAccListIQConfig  = value;
            	}
        	}	
        	
			/// <summary>
			/// Each gate timing value is paired with a mode enum, and the two are stored apart.
			/// Switching the mode does not change the number, so GateHoldOff keeps its last value
			/// whichever GateHoldOffMode is chosen, and the same holds for GateRecovery.
			/// </summary>
			protected PelraRel.Physics.GateHoldOffMode m_GateHoldOffMode;
        	public virtual PelraRel.Physics.GateHoldOffMode GateHoldOffMode
        	{
            	get
            	{
                	return m_GateHoldOffMode;
            	}

            	set
            	{
                	m_GateHoldOffMode  = value;
            	}
        	}	
        	
			protected double m_GateHoldOff;
        	public virtual double GateHoldOff
        	{
            	get
            	{
                	return m_GateHoldOff;
            	}

            	set
            	{
                	m_GateHoldOff  = value;
            	}
        	}	
        	
			protected PelraRel.Physics.GateRecoveryMode m_GateRecoveryMode;
        	public virtual PelraRel.Physics.GateRecoveryMode GateRecoveryMode
        	{
            	get
            	{
                	return m_GateRecoveryMode;
            	}

            	set
            	{
                	m_GateRecoveryMode  = value;
            	}
        	}	
        	
			protected double m_GateRecovery;
        	public virtual double GateRecovery
        	{
            	get
            	{
                	return m_GateRecovery;
            	}

            	set
            	{
                	m_GateRecovery  = value;
            	}
        	}	
        	
			protected double m_GateDelay;
        	public virtual double GateDelay
        	{
            	get
            	{
                	return m_GateDelay;
            	}

            	set
            	{
                	m_GateDelay  = value;
            	}
        	}	
        	
			/// <summary>
			/// Accepts any double, including zero and negative durations; the gate fields are not
			/// checked against one another.
			/// </summary>
			protected double m_GateDuration;
        	public virtual double GateDuration
        	{
            	get
            	{
                	return m_GateDuration;
            	}

            	set
            	{
                	m_GateDuration  = value;
            	}
        	}	
        	
			protected double m_GateLevel;
        	public virtual double GateLevel
        	{
            	get
            	{
                	return m_GateLevel;
            	}

            	set
            	{
                	m_GateLevel  = value;
            	}
        	}	
        	/// <summary>
        	/// From here on the class declares only protected fields, reachable from this class and
        	/// its subclasses. Each starts at its type's default: false, zero, the enum's zero
        	/// value, or null for references and arrays.
        	/// </summary>
        	protected PelraRel.Physics.GateMethod m_GateMethod;
        	protected PelraRel.Physics.GateSlope m_GateSlope;
        	protected PelraRel.Physics.GateSource m_GateSource;
        	protected PelraRel.Physics.GateType m_GateType;
        	/// <summary>
        	/// The numbered IIQPairsParams and IRealTimeSAParams fields are spread among the
        	/// settings rather than grouped together. Each has the interface type of the same
        	/// number and stays null until assigned.
        	/// </summary>
        	protected IIQPairsParams3 m_IQPairsParams3;
			protected double m_ChannelFilterAlpha;
			protected double m_ChannelFilterBandwidth;
			protected double m_ChannelFilterDelay;
			/// <summary>
			/// The tap count is an int and m_ChannelFilterTaps is an array, and nothing in these
			/// declarations makes the count equal the array length.
			/// </summary>
			protected int m_ChannelFilterTapCount;
			protected PelraRel.Physics.ChannelFilterShapeEnum m_ChannelFilterShape;
			protected double[] m_ChannelFilterTaps;
			protected bool m_ForceFrameTrigSync;
			protected IIQPairsParams4 m_IQPairsParams4;
			/// <summary>
			/// System.Guid is a value type, so this field and m_CaptureID can never be null; each
			/// always holds some Guid value.
			/// </summary>
			protected System.Guid m_ResourceHandle;
			protected PelraRel.Physics.AuxIFOutType m_AuxIFOutType;
			protected double m_ArbIFOutFreq;
			protected bool m_SetupOnly;
			protected bool m_EnableAuxTriggerDelay;
			protected IIQPairsParams5 m_IQPairsParams5;
			protected PelraRel.Physics.ExternalReferenceLockBWType m_ExternalReferenceLockBWType;
			protected bool m_LowBandSwitchBypass;
			protected bool m_MechanicalAttenuatorBypass;
			protected System.Guid m_CaptureID;
			protected string m_CaptureName;
			protected bool m_DeepCapture;
			protected bool m_ArbitrarySampleRate;
			protected bool m_RelativeWBBurstTrigger;
			protected double m_RelativeWBBurstTriggerPeakHoldTime;
			protected bool m_YtfLowNoise;
			/// <summary>
			/// m_AccumulationCount and m_AccumulationPeriod are ints beside this mode enum, and
			/// neither is tied to the mode here.
			/// </summary>
			protected PelraRel.Physics.AccumulationModeEnum m_AccumulationMode;
			protected int m_AccumulationCount;
			protected int m_AccumulationPeriod;
			protected PelraRel.Physics.CaptureBitPackingEnum m_CaptureBitPacking;
			protected IIQPairsParams6 m_IQPairsParams6;
			protected PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject m_DataMarshallingObject;
			protected IIQPairsParams7 m_IQPairsParams7;
			protected PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl m_HardbopControl;
			protected double m_GateGlitchMaskHigh;
			protected double m_GateGlitchMaskLow;
			protected IIQPairsParams8 m_IQPairsParams8;
			/// <summary>
			/// Distinct from the UsePreSelector property above. The two bools are separate fields,
			/// as are the four RFPresel_ values that follow.
			/// </summary>
			protected bool m_UseRFPreselector;
			protected PelraRel.Physics.RFPresel_BandLockEnum m_RFPresel_BandLock;
			protected PelraRel.Physics.RFPresel_CalPathEnum m_RFPresel_CalPath;
			protected double m_RFPresel_FilterTuningFrequency;
			protected double m_RFPresel_DDSFrequency;
			protected IIQPairsParams9 m_IQPairsParams9;
			protected PelraRel.SAPhysics.ExternalMixing.MixerSetup m_MixerSetup;
			protected IIQPairsParams10 m_IQPairsParams10;
			protected bool m_UseExternalSwitchBox;
			protected PelraRel.Physics.ExternalSignalInput m_ExternalRxInSwitch;
			/// <summary>
			/// A bool, while m_ExternalRxPreampLevel, declared later, is an enum. They are separate
			/// fields, so setting one leaves the other as it was.
			/// </summary>
			protected bool m_ExternalRxPreampOn;
			protected IIQPairsParams11 m_IQPairsParams11;
			/// <summary>
			/// A null array and an empty array are different values of this field, and code reading
			/// it must allow for either.
			/// </summary>
			protected string[] m_ExtAmpCorIDs;
			protected bool m_ExtendIfFlatness;
			protected IIQPairsParams12 m_IQPairsParams12;
			protected PelraRel.Physics.SyncConfig m_SyncRoute;
			protected IIQPairsParams13 m_IQPairsParams13;
			protected PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSetup;
			protected IIQPairsParams14 m_IQPairsParams14;
			protected double m_VarPreampGain;
			protected double m_FeElectAttenuation;
			protected bool m_AutoFeGainMode;
			protected double m_AutoFeGain;
			protected IIQPairsParams15 m_IQPairsParams15;
			protected PelraRel.Physics.ExternalSwitchBoxPreampLevel m_ExternalRxPreampLevel;
			protected bool m_CustomUserPortEnabled;
			protected int m_IOBCustomOutput;
			protected bool m_DiagnosticMode;
			/// <summary>
			/// The LISN fields come in numbered pairs for transceivers 1 and 2 and user ports 1 and
			/// 2, plus single values for type, user port line and protective earth mode. Each is
			/// set on its own.
			/// </summary>
			protected PelraRel.Physics.LISNTransceiverMode m_Transceiver1Mode;
			protected PelraRel.Physics.LISNTransceiverMode m_Transceiver2Mode;
			protected PelraRel.Physics.LISNUserPortDirection m_UserPort1Direction;
			protected PelraRel.Physics.LISNUserPortDirection m_UserPort2Direction;
			protected PelraRel.Physics.LISNType m_LISNType;
			protected PelraRel.Physics.UserPortLine m_UserPortLine;
			protected PelraRel.Physics.LISNPEarth m_ProtectiveEarthMode;
			protected bool m_HighPassFilterMode;
			protected PelraRel.SAPhysics.PowerRanging.IFrontEndSetup m_FrontEndSetup;
			protected PelraRel.Physics.SignalPathOptimizationMode m_SignalPathOptimization;
			protected IIQPairsParams16 m_IQPairsParams16;
			protected PelraRel.Physics.TriggerOutType m_Trigger3Output;
			protected PelraRel.Physics.TriggerOutPolarity m_Trigger3OutputPolarity;
			protected PelraRel.Physics.TriggerOutType m_Trigger4Output;
			protected PelraRel.Physics.TriggerOutPolarity m_Trigger4OutputPolarity;
			/// <summary>
			/// An int array with the same shared-reference behaviour as the other arrays: whoever
			/// holds the reference can change its elements.
			/// </summary>
			protected int[] m_SyncRouteConnectedModules;
			/// <summary>
			/// Both qualify durations are always stored, whatever criterion is set.
			/// </summary>
			protected PelraRel.Physics.TriggerTimeQualificationCriteria m_TriggerTimeQualificationCriterion;
			protected double m_TriggerTimeQualifyDuration1;
			protected double m_TriggerTimeQualifyDuration2;
			protected PelraRel.Physics.ChannelFilterTapMode m_ChannelFilterMode;
			protected IIQPairsParams17 m_IQPairsParams17;
			protected int m_IFGainOffset;
			protected int m_PxiTriggerOutputIndex;
			protected PelraRel.Physics.TriggerOutType m_PxiTriggerOutput;
			protected PelraRel.Physics.TriggerOutPolarity m_PxiTriggerOutputPolarity;
			protected IIQPairsParams18 m_IQPairsParams18;
			/// <summary>
			/// Segment timing is kept in both time and point forms: pre-trigger, post-trigger and
			/// length each have a double and an int. Nothing here converts between them, so
			/// m_SegmentLength can hold one duration while m_SegmentLengthPoints still holds a
			/// count from an earlier setting.
			/// </summary>
			protected bool m_SegmentedCapture;
			protected int m_SegmentCount;
			protected double m_SegmentPreTrigger;
			protected int m_SegmentPreTriggerPoints;
			protected double m_SegmentPostTrigger;
			protected int m_SegmentPostTriggerPoints;
			protected bool m_FixedSegmentLength;
			protected bool m_FastSegmentRearm;
			/// <summary>
			/// The segment trigger has its own source, level, slope and, further down, hysteresis
			/// and timeout, all separate from the main trigger fields.
			/// </summary>
			protected PelraRel.Physics.TriggerSource m_SegmentTrigger;
			protected double m_SegmentTriggerLevel;
			protected PelraRel.Physics.TriggerSlope m_SegmentTriggerSlope;
			protected double m_SegmentLength;
			protected int m_SegmentLengthPoints;
			protected PelraRel.Physics.ImageProtectMode m_ImageProtect;
			protected double m_SecondInputAttenuation;
			protected IIQPairsParams19 m_IQPairsParams19;
			protected PelraRel.Physics.SyncRouteGroup m_SyncRouteGroup;
			protected IRealTimeSAParams2 m_RealTimeSAParams2;
			protected bool m_HistogramLinearMagnitudeMode;
			protected double m_InputImpendance;
			protected PelraRel.Physics.DetectorMode m_DetectorMode;
			protected IIQPairsParams20 m_IQPairsParams20;
			protected bool m_LoDithering;
			protected IIQPairsParams21 m_IQPairsParams21;
			/// <summary>
			/// m_ImageShiftCustom, declared just below, is kept whatever m_ImageShiftType holds.
			/// </summary>
			protected PelraRel.Physics.ImageShiftFrequency m_ImageShiftType;
			protected IIQPairsParams22 m_IQPairsParams22;
			protected double m_ImageShiftCustom;
			protected double m_SegmentTimeout;
			protected IIQPairsParams23 m_IQPairsParams23;
			protected PelraRel.Physics.SoftwareFirFilterType m_SoftwareFilterSelect;
			protected PelraRel.Physics.TRPortPathSelection m_TRPortPathSelect;
			protected bool m_DodgeSpurs;
			protected double m_SegmentTriggerHysteresis;
			protected IIQPairsParams24 m_IQPairsParams24;
			protected PelraRel.Physics.RFPresel_Filter_Selection m_RFPresel_Filter_Selection;
			protected IRealTimeSAParams10 m_RealTimeSAParams10;
			protected IIQPairsParams25 m_IQPairsParams25;
			/// <summary>
			/// A long holds up to 9,223,372,036,854,775,807, so a count such as 3,000,000,000 fits
			/// here but exceeds the 2,147,483,647 limit of m_AcquisitionPoints. The two fields are
			/// separate and nothing here copies one into the other.
			/// </summary>
			protected long m_AcquisitionPoints64;
			protected IRealTimeSAParams11 m_RealTimeSAParams11;
			protected IIQPairsParams26 m_IQPairsParams26;
			protected bool m_UsePortInSharedMemoryMap;
			protected IIQPairsParams27 m_IQPairsParams27;
			/// <summary>
			/// The array itself can be null, though its Guid elements cannot.
			/// </summary>
			protected System.Guid[] m_ExternalCombCalibrationCorrections;
			protected IRealTimeSAParams3 m_RealTimeSAParams3;
			protected IRealTimeSAParams4 m_RealTimeSAParams4;
			/// <summary>
			/// The uint offsets cannot be negative. Converting a negative int needs an explicit
			/// cast, and in an unchecked context it wraps, so -1 becomes 4,294,967,295.
			/// </summary>
			protected uint m_SpectrogramOffset;
			/// <summary>
			/// Shares the DetectorMode type with m_DetectorMode but is a separate field, so each
			/// detector setting is kept on its own.
			/// </summary>
			protected PelraRel.Physics.DetectorMode m_PowerTraceDetectorMode;
			protected uint m_PowerVsTimeOffset;
			protected uint m_UpdatesPerTrigger;
			protected IRealTimeSAParams5 m_RealTimeSAParams5;
			protected IRealTimeSAParams6 m_RealTimeSAParams6;
			protected PelraRel.Physics.IQStreamingState m_IQStreaming;
			protected IRealTimeSAParams7 m_RealTimeSAParams7;
			protected IRealTimeSAParams8 m_RealTimeSAParams8;
			/// <summary>
			/// The streaming marks come in numbered pairs of source, level and slope, mirroring the
			/// main trigger's fields without being linked to them.
			/// </summary>
			protected PelraRel.Physics.TriggerSource m_StreamingMark1;
			protected PelraRel.Physics.TriggerSource m_StreamingMark2;
			protected double m_StreamingMarkLevel1;
			protected double m_StreamingMarkLevel2;
			protected PelraRel.Physics.TriggerSlope m_StreamingMarkSlope1;
			protected PelraRel.Physics.TriggerSlope m_StreamingMarkSlope2;
			protected AuxiliaryRealTimeSASetup m_AuxiliaryRealTimeSA;
			protected IRealTimeSAParams9 m_RealTimeSAParams9;
			/// <summary>
			/// The last interface-typed field; like the others it is protected and null until
			/// assigned.
			/// </summary>
			protected IRealTimeSAParams13 m_RealTimeSAParams13;
		}
	}	
}
