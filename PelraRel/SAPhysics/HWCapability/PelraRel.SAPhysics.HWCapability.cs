/*
 * Declares versioned contracts for completion-event arguments, event sources and acquisition
 * parameters used by the hardware-capability, hardware-FFT and I/Q-pair measurements. Each
 * numbered interface extends the one before it, so an implementer of the highest number must
 * supply every member of the whole chain. Result objects expose read-only properties, and a
 * producer fills them through separate set methods before raising a Complete event. Parameter
 * interfaces instead use read-write properties whose initial values are given as text in
 * RequestInitString attributes. Several members also carry attributes that group them into
 * categories or give them names other than their own.
 */
namespace PelraRel.SAPhysics.HWCapability
{
    using System;
    using System.Collections;
    using PelraRel.Physics;

	/// <summary>
	/// Adds third-order data to the capability result; the getter and SetTOIData are its only
	/// members, so a consumer reads what the producer stored.
	/// </summary>
	public interface ICompleteEventArgs5 : PelraRel.SAPhysics.HWCapability.ICompleteEventArgs4
	{
		/// <summary>
		/// The array is handed out as is; callers receive whatever reference was passed to
		/// SetTOIData, including null if that was stored.
		/// </summary>
		double[] TOIData
		{
			get;
		}

		void SetTOIData (double[] arg);
	}


	public interface ICompleteEventArgs6 : PelraRel.SAPhysics.HWCapability.ICompleteEventArgs5
	{
		/// <summary>
		/// The serialization attribute carries a field-style name that differs from the property
		/// name, so renaming the property leaves the attribute's name unchanged.
		/// </summary>
		[SerializationName("m_LowBandInputSwitchBypass")]
		bool LowBandSwitchBypass
		{
			get;
		}

		/// <summary>
		/// Unlike the attribute above, this one holds a qualified name made of a type part, a plus
		/// sign and the field name.
		/// </summary>
		[FullSerializationName("CompleteEventArg+m_MechanicalAttenuatorBypass")]
		bool MechanicalAttenuatorBypass
		{
			get;
		}

		/// <summary>
		/// The setters pair one-to-one with the getters above and are the only way this contract
		/// offers to change those flags.
		/// </summary>
		void SetLowBandSwitchBypass (bool arg);
		void SetMechanicalAttenuatorBypass (bool arg);
	}


	/// <summary>
	/// Describes the internal tracking generator's limits and state as independent values; nothing
	/// in the contract ties each Min to its Max, so an implementation can hold a Min above its Max
	/// unless the producer keeps them ordered.
	/// </summary>
	public interface ICompleteEventArgs7 : PelraRel.SAPhysics.HWCapability.ICompleteEventArgs6
	{
		bool InternalTGState
		{
			get;
		}

		bool InternalTGRFOn
		{
			get;
		}

		double MinInternalTGOutputLevel
		{
			get;
		}

		double MaxInternalTGOutputLevel
		{
			get;
		}

		/// <summary>
		/// Attenuation and DAC limits are integers while level, frequency and sweep-time limits are
		/// doubles, so the matching setters must be called with the same types.
		/// </summary>
		int MinInternalTGAtten
		{
			get;
		}

		int MaxInternalTGAtten
		{
			get;
		}

		double MinInternalTGFreq
		{
			get;
		}

		double MaxInternalTGFreq
		{
			get;
		}

		double MinInternalTGSweepTime
		{
			get;
		}

		double MaxInternalTGSweepTime
		{
			get;
		}

		int MinInternalTGDACValue
		{
			get;
		}

		int MaxInternalTGDACValue
		{
			get;
		}

		bool RFPreselectorHWPresent
		{
			get;
		}

		double TGCutOffPoint
		{
			get;
		}

		double LOOverSweptLimitFreq
		{
			get;
		}

		/// <summary>
		/// Each setter matches one getter of this interface; calling only some of them leaves the
		/// rest at whatever the implementation starts with.
		/// </summary>
		void SetInternalTGState (bool arg);
		void SetInternalTGRFOn (bool arg);
		void SetMinInternalTGOutputLevel (double arg);
		void SetMaxInternalTGOutputLevel (double arg);
		void SetMinInternalTGAtten (int arg);
		void SetMaxInternalTGAtten (int arg);
		void SetMinInternalTGFreq (double arg);
		void SetMaxInternalTGFreq (double arg);
		void SetMinInternalTGSweepTime (double arg);
		void SetMaxInternalTGSweepTime (double arg);
		void SetMinInternalTGDACValue (int arg);
		void SetMaxInternalTGDACValue (int arg);
		void SetRFPreselectorHWPresent (bool arg);
		void SetTGCutOffPoint (double arg);
		void SetLOOverSweptLimitFreq (double arg);
	}


	/// <summary>
	/// Adds per-device USB information as an array of untyped hashtables; keys and values are plain
	/// objects, so readers must cast them to the expected types.
	/// </summary>
	public interface ICompleteEventArgs8 : PelraRel.SAPhysics.HWCapability.ICompleteEventArgs7
	{
		Hashtable[] USBDevicesInfo
		{
			get;
		}

		void SetUSBDevicesInfo (Hashtable[] arg);
	}


	public interface ICompleteEventArgs9 : PelraRel.SAPhysics.HWCapability.ICompleteEventArgs8
	{
		/// <summary>
		/// A single untyped hashtable describing the frequency reference; as with the USB data, its
		/// keys and value types are settled only by whoever fills it.
		/// </summary>
		Hashtable FrequencyRefCapability
		{
			get;
		}

		void SetFrequencyRefCapability (Hashtable arg);
	}


	/// <summary>
	/// Gives a capability query one completion event; subscribers read the results through the
	/// argument interfaces above.
	/// </summary>
	public interface IHWCapabilityEvents
	{
		event CompleteEventHandler Complete;
	}

}



namespace PelraRel.SAPhysics.HardwareFFT
{
    using System;
    using PelraRel.Physics;

	/// <summary>
	/// A hardware FFT source raises WaitForTrigger, then Triggered, then Complete in the shown
	/// member order, with Triggered carrying only plain EventArgs.
	/// </summary>
	public interface IHardwareFFTEvents
	{
		event WaitForTriggerEventHandler WaitForTrigger;
		event EventHandler Triggered;
		event CompleteEventHandler Complete;
	}

}



namespace PelraRel.SAPhysics.IQPairs
{
    using System;
    using PelraRel.Physics;
    using System.Collections;

	/// <summary>
	/// Raw shares value 0 with Double, so the two cannot be told apart at run time, and a switch
	/// cannot list both as separate case labels.
	/// </summary>
	public enum DataFormat : int
	{
		Double = 0,
		ComplexVector = 1,
		Float = 2,
		ClientSideBuffer = 3,
		Raw = Double, // the program's name: results in Data, copied as they come
	}


	/// <summary>
	/// Extends the base I/Q result with the values the hardware actually used, which can differ
	/// from the requested ones, plus flags such as real-only data, inverted spectrum and ADC
	/// over-range.
	/// </summary>
	public interface ICompleteEventArgs1 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs
	{
		double ActualAcqTime
		{
			get;
		}

		double ActualIFBW
		{
			get;
		}

		double ActualPreFilterBW
		{
			get;
		}

		double SampleInterval
		{
			get;
		}

		DataFormat DataFormat
		{
			get;
		}

		bool PredictSettings
		{
			get;
		}

		/// <summary>
		/// PreviewSettings has no setter; its attribute names PredictSettings as the property it is
		/// cloned from.
		/// </summary>
		[ClonePropertyAttribute ("PredictSettings")]
		bool PreviewSettings
		{
			get;
		}

		bool RealNumbers
		{
			get;
		}

		bool InvertedSpectrum
		{
			get;
		}

		bool ADCOverRange
		{
			get;
		}

		double TriggerInterpolatorTime
		{
			get;
		}

		/// <summary>
		/// These setters start with a lower-case "set", while later interfaces in this namespace
		/// mix "set" and "Set", so implementations must match each casing exactly.
		/// </summary>
		void setActualAcqTime (double arg);
		void setActualIFBW (double arg);
		void setActualPreFilterBW (double arg);
		void setSampleInterval (double arg);
		void setAcquisitionPoints (int arg);
		void setDataFormat (DataFormat arg);
		void setPredictSettings (bool arg);
		void setRealNumbers (bool arg);
		void setInvertedSpectrum (bool arg);
		void setADCOverRange (bool arg);
		void setTriggerInterpolatorTime (double arg);
	}


	public interface ICompleteEventArgs2 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1
	{
		/// <summary>
		/// DataFloat starts as null and holds values only when a producer calls setDataFloat, so
		/// readers must handle a null array.
		/// </summary>
		[RequestInitString ("null")]
		float[] DataFloat
		{
			get;
		}
		void setDataFloat (float[] arg);
	}


	public interface ICompleteEventArgs3 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2
	{
		[RequestInitString ("0.0")]
		double AuxTriggerDelay
		{
			get;
		}

		void setAuxTriggerDelay (double arg);
	}


	public interface ICompleteEventArgs4 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3
	{
		/// <summary>
		/// ActualIFType has no setter listed next to it; its RequestSetter attribute names
		/// setActualIFType instead, and the initial text is a fully qualified enum member.
		/// </summary>
		[RequestInitString ("PelraRel.Physics.IFTypes.AutoIF")]
		[RequestSetter ("setActualIFType")]
		IFTypes ActualIFType
		{
			get;
		}

		[RequestInitString ("false")]
		bool LowBandSwitchBypassUsed
		{
			get;
		}

		void SetLowBandSwitchBypassUsed (bool arg);

		[RequestInitString ("false")]
		bool MechanicalAttenuatorBypassUsed
		{
			get;
		}

		void SetMechanicalAttenuatorBypassUsed (bool arg);
	}


	public interface ICompleteEventArgs5 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4
	{
		/// <summary>
		/// The initial value is kept exactly as the text shows; code comparing against it must use
		/// the same literal.
		/// </summary>
		[RequestInitString ("-999.0")]
		double InputClippingLevel
		{
			get;
		}

		void SetInputClippingLevel (double arg);
	}


	public interface ICompleteEventArgs6 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5
	{
		[RequestInitString ("false")]
		bool ExternalSwitchBoxUsed
		{
			get;
		}

		void SetExternalSwitchBoxUsed (bool arg);
	}


	public interface ICompleteEventArgs7 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6
	{
		[RequestInitString ("false")]
		bool ExternalAmpCorApplied
		{
			get;
		}

		void SetExternalAmpCorApplied (bool arg);

		[RequestInitString ("false")]
		bool IFFlatnessExtended
		{
			get;
		}
		void SetIFFlatnessExtended (bool arg);
	}


	public interface ICompleteEventArgs8 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7
	{
        /// <summary>
        /// Starts at System.Double.MinValue, the most negative finite double, rather than zero, so
        /// a stored reading can be told apart from the initial value.
        /// </summary>
        [RequestInitString("System.Double.MinValue")]
		double DBFS
		{
			get;
		}

		void SetDBFS (double arg);

		[RequestInitString ("0.0")]
		double SyncTriggerTime
		{
			get;
		}

		void SetSyncTriggerTime (double arg);
	}


	public interface ICompleteEventArgs9 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8
	{
		/// <summary>
		/// An integer input index that starts at zero.
		/// </summary>
		[RequestInitString ("0")]
		int RFPreselIOBInput
		{
			get;
		}
		void SetRFPreselIOBInput (int arg);
	}


	public interface ICompleteEventArgs10 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9
	{
		[RequestInitString ("false")]
		bool RFPreselInputOverload
		{
			get;
		}
		void SetRFPreselInputOverload (bool arg);
	}


	public interface ICompleteEventArgs11 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10
	{
		[RequestInitString ("false")]
		bool IsDualAcquisition
		{
			get;
		}
		void setIsDualAcquisition (bool arg);
	}


	public interface ICompleteEventArgs12 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11
	{
		/// <summary>
		/// Starts at one rather than zero, so an unset value already asks for at least one FFT.
		/// </summary>
		[RequestInitString ("1")]
		int MinNumberOfFFTs
		{
			get;
		}
		void setMinNumberOfFFTs (int value);
	}


	public interface ICompleteEventArgs13 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12
	{
		[RequestInitString ("0.0")]
		double TQTTimeStepSize
		{
			get;
		}
		void setTQTTimeStepSize (double value);
	}


	public interface ICompleteEventArgs14 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13
	{
		/// <summary>
		/// An unsigned 64-bit count starting at zero, so it can never be negative.
		/// </summary>
		[RequestInitString ("0")]
		ulong ActualMaxCaptureSamples
		{
			get;
		}
		void setActualMaxCaptureSamples (ulong value);
	}


	public interface ICompleteEventArgs15 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14
	{
		/// <summary>
		/// Neither spur-free bandwidth has a RequestInitString attribute, unlike most members in
		/// this namespace.
		/// </summary>
		double MaxSpurFreeBW
		{
			get;
		}
		void setMaxSpurFreeBW (double value);

		double MaxDodgableSpurFreeBW
		{
			get;
		}
		void setMaxDodgableSpurFreeBW (double value);
	}


	public interface ICompleteEventArgs16 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15
	{
		int ActualMixerState
		{
			get;
		}
		void setActualMixerState (int value);
	}


	public interface ICompleteEventArgs17 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16
	{
		/// <summary>
		/// A 64-bit companion to the integer acquisition point count; it can hold counts above
		/// int.MaxValue (2,147,483,647), which an int value cannot.
		/// </summary>
		long ActualAcquisitionPoints64
		{
			get;
		}
		void setActualAcquisitionPoints64 (long value);
	}


    /// <summary>
    /// Carries a PartialClassBaseNameAttribute naming a fixed-tuned acquisition algorithm; the same
    /// attribute appears on IIQPairsEvents2.
    /// </summary>
    [PartialClassBaseNameAttribute("PhysicsFixedTunedAcquisitionAlgorithm")]
    public interface IIQPairsEvents
    {
        event WaitForTriggerEventHandler WaitForTrigger;
        event EventHandler Triggered;
        /// <summary>
        /// Only Complete carries the proxy and auto-reset-event attributes, the proxy one naming
        /// InvokeCompleteData; the two trigger events have none.
        /// </summary>
        [CustomTransparentProxy("InvokeCompleteData"), AddAutoResetEventAttribute(true)]
        event CompleteEventHandler Complete;
    }


    /// <summary>
    /// Adds a WaitingToArmTrigger event while keeping the three events it inherits.
    /// </summary>
    [PartialClassBaseNameAttribute("PhysicsFixedTunedAcquisitionAlgorithm")]
    public interface IIQPairsEvents2 : PelraRel.SAPhysics.IQPairs.IIQPairsEvents
	{
        event WaitingToArmTriggerEventHandler WaitingToArmTrigger;
	}

	/// <summary>
	/// Lists every I/Q acquisition setting as a read-write property with its initial value written
	/// as C# source text, such as "false", "1.0e-3" or an enum member name.
	/// </summary>
	public interface IIQPairsParams
	{
        [RequestInitString("false")]
        bool ADCDirect { get; set; }

        [RequestInitString("ADCDitherMode.Off")]
        ADCDitherMode ADCDither { get; set; }
        
        [RequestInitString("0")]
        int AcquisitionPoints { get; set; }

        [RequestInitString("1.0e-3")]
        double AcquisitionTime { get; set; }

        [RequestInitString("false")]
        bool AutoAttenuator { get; set; }

        [RequestInitString("1.0e9")]
        double CenterFrequency { get; set; }

        /// <summary>
        /// Unlike most enum defaults here, this one is fully qualified, which makes it independent
        /// of any using directives where the text is placed.
        /// </summary>
        [RequestInitString("PelraRel.SAPhysics.IQPairs.DataFormat.Double")]
        DataFormat DataFormat { get; set; }

        /// <summary>
        /// The initial text includes escaped quotes, so it stands for a string literal rather than
        /// a bare identifier.
        /// </summary>
        [RequestInitString("\"IQtestData.txt\"")]
        [RequestCategory("DataSource")]
        string DataSourceLocation { get; set; }


        /// <summary>
        /// The three DataSource members share one category and use types nested in DataSource; by
        /// default the source is a simulation producing noise.
        /// </summary>
        [RequestInitString("LocationType.Simulation")]
        [RequestCategory("DataSource")]
        DataSource.LocationType DataSourceLocationType { get; set; }


        [RequestInitString("SimulationType.Noise")]
        [RequestCategory("DataSource")]
        DataSource.SimulationType DataSourceSimulationType { get; set; }


        [RequestInitString("false")]
        bool DCCoupled { get; set; }

        [RequestInitString("true")]
        bool ElecAttBypass { get; set; }

        [RequestInitString("0.0")]
        double ElecAttenuation { get; set; }

        [RequestInitString("0.0")]
        double ExternalAtten { get; set; }

        [RequestInitString("RBWType.FlatTop")]
        RBWType FilterShape { get; set; }

        [RequestInitString("0.0")]
        double FrameTrigOffsetOnce { get; set; }

        [RequestInitString("1.0e-3")]
        double FrameTriggerPeriod { get; set; }

        [RequestInitString("PelraRel.Physics.PeriodTrigSyncSource.None")]
        PeriodTrigSyncSource FrameTriggerSync { get; set; }

        [RequestInitString("1.0e6")]
        double IFBW { get; set; }

        [RequestInitString("false")]
        bool IFMixACPFilter { get; set; }

        [RequestInitString("false")]
        bool IFWideMax { get; set; }

        [RequestInitString("0.0")]
        double IFGain { get; set; }

        [RequestInitString("PelraRel.Physics.IFTypes.AutoIF")]
        IFTypes IFType { get; set; }

        [RequestInitString("LOMode.SLN")]
        LOMode LOMode { get; set; }

        [RequestInitString("0.0")]
        double MechAttenuation { get; set; }

        [RequestInitString("10.0e6")]
        double PreFilterBW { get; set; }

        [RequestInitString("PelraRel.SAPhysics.IQPairs.PreFilterEnable.Off")]
        PreFilterEnable PreFilterEnable { get; set; }

        [RequestInitString("PreAmpMode.Off")]
        PreAmpMode PreAmpMode { get; set; }

        [RequestInitString("0.0")]
        double PreSelectorOffset { get; set; }

        [RequestInitString("OffLowMedHigh.High")]
        OffLowMedHigh RecycleData { get; set; }

        [RequestInitString("0.0")]
        double RFGain { get; set; }

        /// <summary>
        /// Sample time and acquisition time have separate defaults (200.0e-9 and 1.0e-3); nothing
        /// in this contract links the two or AcquisitionPoints.
        /// </summary>
        [RequestInitString("200.0e-9")]
        double SampleTime { get; set; }

        [RequestInitString("SignalInput.FpMainRf")]
        SignalInput SignalInput { get; set; }

        [RequestInitString("OnOff.Auto")]
        OnOff TimeCorrections { get; set; }

        [RequestInitString("0.0")]
        double TriggerDelay { get; set; }

        [RequestInitString("0")]
        int TriggerDelayPoints { get; set; }
        
        [RequestInitString("0.0")]
        double TriggerGlitchMaskHigh { get; set; }

        [RequestInitString("0.0")]
        double TriggerGlitchMaskLow { get; set; }

        [RequestInitString("0.0")]
        double TriggerHoldoff { get; set; }

        [RequestInitString("-6.0")]
        double TriggerLevel { get; set; }
        
        [RequestInitString("TriggerSlope.Positive")]
        TriggerSlope TriggerSlope { get; set; }

        [RequestInitString("TriggerSource.Free")]
        TriggerSource TriggerSource { get; set; }

        [RequestInitString("1.0")]
        double TriggerTimeout { get; set; }

        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger1Output { get; set; }

        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger1OutputPolarity { get; set; }

        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger2Output { get; set; }

        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger2OutputPolarity { get; set; }

        [RequestInitString("true")]
        bool UsePreSelector { get; set; }

        [RequestInitString("1")]
        int VideoDecimation { get; set; }

        [RequestInitString("AutoManual.Manual")]
        AutoManual VideoDecimationMode { get; set; }
		
        [RequestInitString("FrequencyReferenceType.InternalFrequencyReference")]
        FrequencyReferenceType FrequencyReferenceSource { get; set; }

        /// <summary>
        /// Written in plain decimal form, 10000000.0 is the same number as 1.0e7.
        /// </summary>
        [RequestInitString("10000000.0")]
        double ExternalReferenceFrequency { get; set; }

        [RequestInitString("true")]
        bool IQAccuracyMode { get; set; }
	}

	/// <summary>
	/// The glitch-mask doubles use the integer text "0" as their initial value, which is a valid
	/// double initializer in C#.
	/// </summary>
	public interface IIQPairsParams1 : PelraRel.SAPhysics.IQPairs.IIQPairsParams
	{
		[RequestInitString ("0")]
		double FrameTrigSyncGlitchMaskHigh
		{
			get;
			set;
		}

		[RequestInitString ("0")]
		double FrameTrigSyncGlitchMaskLow
		{
			get;
			set;
		}
	}


	/// <summary>
	/// Groups the external switch-box settings under one category; the box is off by default, with
	/// input 0 and no preamp.
	/// </summary>
	public interface IIQPairsParams10 : PelraRel.SAPhysics.IQPairs.IIQPairsParams9
	{
		[RequestCategory ("ExternalSwitchBox")]
		[RequestInitString ("false")]
		bool UseExternalSwitchBox
		{
			get;
			set;
		}

		[RequestCategory ("ExternalSwitchBox")]
		[RequestInitString ("ExternalSignalInput.RFInputOutput0")]
		ExternalSignalInput ExternalRxInSwitch
		{
			get;
			set;
		}

		[RequestCategory ("ExternalSwitchBox")]
		[RequestInitString ("false")]
		bool ExternalRxPreampOn
		{
			get;
			set;
		}
	}


	public interface IIQPairsParams11 : PelraRel.SAPhysics.IQPairs.IIQPairsParams10
	{
		/// <summary>
		/// The ID array starts as null, not empty, so code reading ExtAmpCorIDs must check for null
		/// before iterating.
		/// </summary>
		[RequestCategory ("ExternalAmpCor")]
        [RequestInitString("null")]
		string[] ExtAmpCorIDs
		{
			get;
			set;
		}

		[RequestInitString ("false")]
		bool ExtendIfFlatness
		{
			get;
			set;
		}
	}


	public interface IIQPairsParams12 : PelraRel.SAPhysics.IQPairs.IIQPairsParams11
	{
		[RequestInitString ("SyncConfig.None")]
		SyncConfig SyncRoute
		{
			get;
			set;
		}
	}


	public interface IIQPairsParams13 : PelraRel.SAPhysics.IQPairs.IIQPairsParams12
	{
		/// <summary>
		/// The frequency mask trigger setup starts as null, so a consumer has to handle the case
		/// where none was supplied.
		/// </summary>
		[RequestInitString ("null")]
		PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
		{
			get;
			set;
		}
	}


	public interface IIQPairsParams14 : PelraRel.SAPhysics.IQPairs.IIQPairsParams13
	{
		[RequestInitString ("0.0")]
		double VarPreampGain
		{
			get;
			set;
		}

		[RequestInitString ("0.0")]
		double FeElectAttenuation
		{
			get;
			set;
		}

		[RequestInitString ("false")]
		bool AutoFeGainMode
		{
			get;
			set;
		}

		/// <summary>
		/// AutoFeGain starts at -10.0 while AutoFeGainMode starts false, so the gain value is
		/// present even while that mode is off.
		/// </summary>
		[RequestInitString ("-10.0")]
		double AutoFeGain
		{
			get;
			set;
		}
	}


	/// <summary>
	/// Adds RF preselector IOB and LISN settings, all in the "RF Presel IOB" category, plus a
	/// front-end setup and a signal-path mode.
	/// </summary>
	public interface IIQPairsParams15 : PelraRel.SAPhysics.IQPairs.IIQPairsParams14
	{
		[RequestInitString ("ExternalSwitchBoxPreampLevel.Off")]
		[RequestCategory ("ExternalSwitchBox")]
		ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
		{
			get;
			set;
		}

		[RequestInitString ("false")]
		[RequestCategory ("RF Presel IOB")]
		bool CustomUserPortEnabled
		{
			get;
			set;
		}

		/// <summary>
		/// IOBCustomOutput is an integer starting at 255, while CustomUserPortEnabled starts false.
		/// </summary>
		[RequestInitString ("255")]
		[RequestCategory ("RF Presel IOB")]
		int IOBCustomOutput
		{
			get;
			set;
		}

		[RequestInitString ("false")]
		[RequestCategory ("RF Presel IOB")]
		bool DiagnosticMode
		{
			get;
			set;
		}

		[RequestInitString ("LISNTransceiverMode.Normal")]
		[RequestCategory ("RF Presel IOB")]
		LISNTransceiverMode Transceiver1Mode
		{
			get;
			set;
		}

		[RequestInitString ("LISNTransceiverMode.Normal")]
		[RequestCategory ("RF Presel IOB")]
		LISNTransceiverMode Transceiver2Mode
		{
			get;
			set;
		}

		[RequestInitString ("LISNUserPortDirection.Output")]
		[RequestCategory ("RF Presel IOB")]
		LISNUserPortDirection UserPort1Direction
		{
			get;
			set;
		}

		[RequestInitString ("LISNUserPortDirection.Output")]
		[RequestCategory ("RF Presel IOB")]
		LISNUserPortDirection UserPort2Direction
		{
			get;
			set;
		}

		[RequestInitString ("LISNType.OFF")]
		[RequestCategory ("RF Presel IOB")]
		LISNType LISNType
		{
			get;
			set;
		}

		[RequestInitString ("UserPortLine.Off")]
		[RequestCategory ("RF Presel IOB")]
		UserPortLine UserPortLine
		{
			get;
			set;
		}

		[RequestInitString ("LISNPEarth.GRO")]
		[RequestCategory ("RF Presel IOB")]
		LISNPEarth ProtectiveEarthMode
		{
			get;
			set;
		}

		[RequestInitString ("false")]
		[RequestCategory ("RF Presel IOB")]
		bool HighPassFilterMode
		{
			get;
			set;
		}

		/// <summary>
		/// FrontEndSetup is an interface-typed object that starts as null and sits in its own
		/// "Front End Ranging" category.
		/// </summary>
		[RequestInitString ("null")]
		[RequestCategory ("Front End Ranging")]
		PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
		{
			get;
			set;
		}

		/// <summary>
		/// Has no RequestCategory, unlike the other members of this interface, and starts at the
		/// Auto enum member.
		/// </summary>
		[RequestInitString ("SignalPathOptimizationMode.Auto")]
		SignalPathOptimizationMode SignalPathOptimization
		{
			get;
			set;
		}
	}


}
