/*
 * Declares the settable request parameters for the TDSBuckets acquisition, each as a read-write
 * property. Most properties carry a RequestInitString attribute whose string reads as a C#
 * expression for the starting value, such as "false", "-1", an enum member or a new-array
 * expression. Many also carry a RequestCategory string that groups them: RF Presel IOB,
 * TimeDomain, MonSpec, DataSource, Front End Ranging, RF Preselector and TDS Buckets. Per-chunk
 * and per-detector settings are arrays of TDSChunkInfo and TDSDetectorInfo, the class names given
 * by the AutoGenerateClassFromInterface attributes on the chunk and detector interfaces.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.TDSBuckets
{
	/// <summary>
	/// Parameter interface for the <c>TDSBucketsPhysics</c>[0] algorithm.
	/// </summary>
	
	public interface ITDSBucketsParams
	{
		/// <summary>
		/// Boolean value to enable for access to the CussomUserPort of the IOB
		/// </summary>
		[PelraRel.Physics.RequestInitString("false")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		bool CustomUserPortEnabled { get; set; }

		/// <summary>
		/// value 0-255
		/// </summary>
		[PelraRel.Physics.RequestInitString("255")] 
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		int IOBCustomOutput { get; set; }

		/// <summary>
		/// Boolean value to enable Diagnostic Mode on the IOB
		/// </summary>
		[PelraRel.Physics.RequestInitString("false")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		bool DiagnosticMode { get; set; }


        /// <summary>
        /// Setting for Transceiver 1 in the IOB
        /// </summary>
        
		[PelraRel.Physics.RequestInitString("LISNTransceiverMode.Normal")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		LISNTransceiverMode Transceiver1Mode { get; set; }

        /// <summary>
        /// Setting for Transceiver 2 in the IOB
        /// </summary>
        
		[PelraRel.Physics.RequestInitString("LISNTransceiverMode.Normal")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		LISNTransceiverMode Transceiver2Mode { get; set; }

     
        /// <summary>
        /// Setting for User Port 1 in the IOB
        /// </summary>
    
		[PelraRel.Physics.RequestInitString("LISNUserPortDirection.Output")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		LISNUserPortDirection UserPort1Direction { get; set; }

        /// <summary>
        /// Setting for User Port 2 in the IOB
        /// </summary>
        
		[PelraRel.Physics.RequestInitString("LISNUserPortDirection.Output")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		LISNUserPortDirection UserPort2Direction { get; set; }



        /// <summary>
        /// Setting for type of LISN to us in the IOB
        /// </summary>

		[PelraRel.Physics.RequestInitString("LISNType.OFF")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
        LISNType LISNType { get; set; }



        /// <summary>
        /// Setting for controlling the User Port Line
        /// </summary>
        
		[PelraRel.Physics.RequestInitString("UserPortLine.Off")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		UserPortLine UserPortLine { get; set; }


        /// <summary>
        /// Setting for type of Protective Earth in the IOB
        /// </summary>

		[PelraRel.Physics.RequestInitString("LISNPEarth.GRO")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
		LISNPEarth ProtectiveEarthMode { get; set; }

        /// <summary>
        /// Boolean value to enable High Pass Filter Mode on the IOB
        /// </summary>
        
		[PelraRel.Physics.RequestInitString("false")]
		[PelraRel.Physics.RequestCategory("RF Presel IOB")]
        bool HighPassFilterMode { get; set; }

		/// <summary>
		/// Set to true to enable Noise correction
		/// </summary>
		[PelraRel.Physics.RequestCategory("TimeDomain")]
		[PelraRel.Physics.RequestInitString("false")]
		bool NoiseCorrectionOn { get; set; }

		/// <summary>
		/// NumDetectors and NumIterations both start at 1. They are plain ints with no range
		/// attribute, so this interface passes any value through unchanged, including zero or a
		/// negative number.
		/// </summary>
		[PelraRel.Physics.RequestCategory("TimeDomain")]
		[PelraRel.Physics.RequestInitString("1")]
		int NumDetectors { get; set; }

		[PelraRel.Physics.RequestCategory("TimeDomain")]
		[PelraRel.Physics.RequestInitString("1")]
		int NumIterations { get; set; }

		/// <summary>
		/// The init string is a new-array expression with a trailing semicolon, so
		/// TDSDetectorInfoConfig starts as an empty array rather than null; each element holds one
		/// detector's mode, dwell time, buffer size and enable flag.
		/// </summary>
		[PelraRel.Physics.RequestCategory("TimeDomain")]
		[PelraRel.Physics.RequestInitString("new TDSDetectorInfo[0];")]
		TDSDetectorInfo[] TDSDetectorInfoConfig { get; set; }


		/// <summary>
		/// Boolean value to enable the Meter
		/// </summary>
		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("false")]
		bool MeterEnabled { get; set; }


		/// <summary>
		/// MeterTDSEngineSelection and MonitorSpectrumTDSEngineSelection both start at TDSEngine0,
		/// the same default each chunk's TDSEngineSelection uses.
		/// </summary>
		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("TDSEngine.TDSEngine0")]
		TDSEngine MeterTDSEngineSelection { get; set; }

		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("DemodType.AM")]
		DemodType DemodTypeSelection { get; set; }

		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("false")]
		bool DemodEnabled { get; set; }

		/// <summary>
		/// MeterBinIndex starts at 64, half the default MonitorSpectrumFFTSize of 128.
		/// UseMeterBinIndex starts false, so by default the index comes paired with its switch
		/// turned off.
		/// </summary>
		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("64")]
		int MeterBinIndex { get; set; }

		/// <summary>
		/// MeterMeasCount and ContinuousCaptureCount both start at -1, a value no count can take,
		/// while their related enable flags start false.
		/// </summary>
		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("-1")]
		int MeterMeasCount { get; set; }

		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("false")]
		bool UseMeterBinIndex { get; set; }


		/// <summary>
		/// DataSourceLocation has no init string, unlike the two DataSource enums that follow,
		/// which start at Simulation and Noise.
		/// </summary>
		[PelraRel.Physics.RequestCategory("DataSource")]
		string DataSourceLocation { get; set; }

		[PelraRel.Physics.RequestInitString("LocationType.Simulation")]
		[PelraRel.Physics.RequestCategory("DataSource")]
		PelraRel.Physics.DataSource.LocationType DataSourceLocationType { get; set; }

		[PelraRel.Physics.RequestInitString("SimulationType.Noise")]
		[PelraRel.Physics.RequestCategory("DataSource")]
		PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType { get; set; }

		/// <summary>
		/// FrontEndSetup is an interface-typed parameter whose init string is null, so it holds no
		/// front-end object until a caller assigns one.
		/// </summary>
		[PelraRel.Physics.RequestInitString("null")]
		// Handles Front End Gain and Attenuation settings
		[PelraRel.Physics.RequestCategory("Front End Ranging")]
		PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup { get; set; }

		/// <summary>
		/// AutoAttenuator, AutoFeGain and AutoFeGainMode carry no category; AutoFeGain starts at
		/// -10.0, and both flags start false.
		/// </summary>
		[PelraRel.Physics.RequestInitString("false")]
		bool AutoAttenuator { get; set; }
		
		[PelraRel.Physics.RequestInitString("-10.0")]
		double AutoFeGain { get; set; }
		
        [PelraRel.Physics.RequestInitString("false")]
		bool AutoFeGainMode { get; set; }

		/// <summary>
		/// DataFormat starts at the Double member; the result args report a value of the same
		/// DataFormat type back through setDataFormat.
		/// </summary>
		[PelraRel.Physics.RequestInitString("PelraRel.SAPhysics.TDSBuckets.DataFormat.Double")]
		DataFormat DataFormat { get; set; }
		
        /// <summary>
        /// DataMarshallingObject is the only parameter here tagged Equality(false). Its init string
        /// builds a new DataMarshallingObject instead of leaving it null.
        /// </summary>
        [PelraRel.Physics.Equality(false)]
		[PelraRel.Physics.RequestInitString("new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject()")]
		PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject { get; set; }

		[PelraRel.Physics.RequestInitString("false")]
		bool DCCoupled { get; set; }

		[PelraRel.Physics.RequestInitString("true")]
		bool ElecAttBypass { get; set; }

		[PelraRel.Physics.RequestInitString("0.0")]
		double ElecAttenuation { get; set; }

		/// <summary>
		/// ExternalReferenceFrequency starts at 10000000.0, that is 10e6 written out in full, and
		/// ExternalReferenceLockBWType starts at Narrow.
		/// </summary>
		[PelraRel.Physics.RequestInitString("10000000.0")]
		double ExternalReferenceFrequency { get; set; }

		[PelraRel.Physics.RequestInitString("ExternalReferenceLockBWType.Narrow")]
		ExternalReferenceLockBWType ExternalReferenceLockBWType { get; set; }

		[PelraRel.Physics.RequestInitString("0.0")]
		double FeElectAttenuation { get; set; }

		[PelraRel.Physics.RequestInitString("false")]
		bool LoDithering { get; set; }

		[PelraRel.Physics.RequestInitString("LOMode.SLN")]
		LOMode LOMode { get; set; }

		[PelraRel.Physics.RequestInitString("false")]
		bool MechanicalAttenuatorBypass { get; set; }

		[PelraRel.Physics.RequestInitString("0.0")]
		double MechAttenuation { get; set; }

		[PelraRel.Physics.RequestInitString("PreAmpMode.Off")]
		PreAmpMode PreAmpMode { get; set; }

		[PelraRel.Physics.RequestInitString("System.Guid.Empty")]
		System.Guid ResourceHandle { get; set; }

		[PelraRel.Physics.RequestInitString("0.0")]
		double RFGain { get; set; }

		/// <summary>
		/// SecondInputAttenuation starts at 20.0, while ElecAttenuation, FeElectAttenuation and
		/// MechAttenuation all start at 0.0.
		/// </summary>
		[PelraRel.Physics.RequestInitString("20.0")]
		double SecondInputAttenuation { get; set; }

		[PelraRel.Physics.RequestInitString("false")]
		bool SetupOnly { get; set; }

		[PelraRel.Physics.RequestInitString("SignalInput.FpMainRf")]
		SignalInput SignalInput { get; set; }

		[PelraRel.Physics.RequestInitString("true")]
		bool UsePreSelector { get; set; }
		
        [PelraRel.Physics.RequestInitString("0.0")]
		double VarPreampGain { get; set; }

		[PelraRel.Physics.RequestInitString("RFPresel_CalPathEnum.Off")]
		[PelraRel.Physics.RequestCategory("RF Preselector")]
		RFPresel_CalPathEnum RFPresel_CalPath { get; set; }

		/// <summary>
		/// RFPresel_DDSFrequency uses the exponent form 30.0e6, which is 30000000.
		/// </summary>
		[PelraRel.Physics.RequestInitString("30.0e6")]
		[PelraRel.Physics.RequestCategory("RF Preselector")]
		double RFPresel_DDSFrequency { get; set; }

		[PelraRel.Physics.RequestInitString("RFPresel_Filter_Selection.Normal")]
		[PelraRel.Physics.RequestCategory("RF Preselector")]
		RFPresel_Filter_Selection RFPresel_Filter_Selection { get; set; }


		/// <summary>
		/// TDSChunkInfoConfig starts as an empty array, not null; each element is one chunk with
		/// its own center frequency, FFT size, engine selection and usable bin range.
		/// </summary>
		[PelraRel.Physics.RequestInitString("new TDSChunkInfo[0];")]
		[PelraRel.Physics.RequestCategory("TDS Buckets")]
		TDSChunkInfo[] TDSChunkInfoConfig { get; set; }

		[PelraRel.Physics.RequestInitString("false")]
		[PelraRel.Physics.RequestCategory("TDS Buckets")]
		bool ContinuousCaptureEnable { get; set; }

		[PelraRel.Physics.RequestCategory("TDS Buckets")]
		[PelraRel.Physics.RequestInitString("-1")]
		int ContinuousCaptureCount { get; set; }

		[PelraRel.Physics.RequestInitString("false")]
		[PelraRel.Physics.RequestCategory("TDS Buckets")]
		bool UseContinuousBins { get; set; }

		/// <summary>
		/// ContinuousBinsIndex starts as an empty int array and UseContinuousBins starts false, so
		/// no continuous bins are selected by default.
		/// </summary>
		[PelraRel.Physics.RequestInitString("new int[0];")]
		[PelraRel.Physics.RequestCategory("TDS Buckets")]
		int[] ContinuousBinsIndex { get; set; }



		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("1.0e9")]
		double MonitorSpectrumCenterFrequency { get; set; }

		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("false")]
		bool MonitorSpectrumEnable { get; set; }

		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("TDSEngine.TDSEngine0")]
		TDSEngine MonitorSpectrumTDSEngineSelection { get; set; }

		/// <summary>
		/// MonitorSpectrum defaults to an FFT size of 128 and 2 bins per RBW, against a chunk's
		/// 1024 and 4, with the same RBW of 120000.
		/// </summary>
		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("128")]
		int MonitorSpectrumFFTSize { get; set; }

		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("120000")]
		double MonitorSpectrumRBW { get; set; }

		[PelraRel.Physics.RequestCategory("MonSpec")]
		[PelraRel.Physics.RequestInitString("2")]
		int MonitorSpectrumNumberOfBinsPerRBW { get; set; }


	}
}
