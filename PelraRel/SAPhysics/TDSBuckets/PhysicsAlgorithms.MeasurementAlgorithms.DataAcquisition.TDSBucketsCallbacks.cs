/*
 * Declares the contracts for acquisition results and acquisition events. INewDataEventArgs exposes
 * each result value as a get-only property paired with a separate set method, so a consumer sees
 * read-only results while the producer fills them through the setters. Many members carry
 * attributes whose string gives an initial value or tags the member for serialization handling.
 * INewDataEventArgs1 extends the result contract with detector output and scan numbering.
 * ITDSBucketsEvents declares five events: trigger arming, trigger waiting, a seen trigger,
 * completion and new data, with Complete and NewData tagged for a custom proxy.
 */
using System;
using System.Runtime.Remoting;

namespace PelraRel.SAPhysics.TDSBuckets
{
	/// <summary>
	/// Each double array Data1 to Data4 is paired with its own int offset, while the float arrays
	/// Data1Float to Data4Float have no offset member. Setter names use both setX and SetX, and C#
	/// member names are case sensitive, so an implementation must match each casing exactly.
	/// </summary>
	public interface INewDataEventArgs
	{
		// interface methods - separate get/set 
		
		[PelraRel.Physics.SkipSerialization("null")]
		double[] Data1 { get; }

		void setData1(double[] arg);

		int Data1Offset { get; }
		
		void setData1Offset(int value);

		[PelraRel.Physics.SkipSerialization("null")]
		double[] Data2 { get; }

		void setData2(double[] arg);

		int Data2Offset { get; }

		void setData2Offset(int value);

		[PelraRel.Physics.SkipSerialization("null")]
		double[] Data3 { get; }

		void setData3(double[] arg);

		int Data3Offset { get; }
		
		void setData3Offset(int value);

		[PelraRel.Physics.SkipSerialization("null")]
		double[] Data4 { get; }

		void setData4(double[] arg);

		int Data4Offset { get; }
		
		void setData4Offset(int value);

		[PelraRel.Physics.SkipSerialization("null")]
		float[] Data1Float { get; }

		void setData1Float(float[] arg);

		[PelraRel.Physics.SkipSerialization("null")]
		float[] Data2Float { get; }

		void setData2Float(float[] arg);

		[PelraRel.Physics.SkipSerialization("null")]
		float[] Data3Float { get; }

		void setData3Float(float[] arg);

		[PelraRel.Physics.SkipSerialization("null")]
		float[] Data4Float { get; }

		void setData4Float(float[] arg);

		int EMCDataPoints { get; }

		void setEMCDataPoints(int value);

		int EMCTotalDataPoints { get; }

		void setEMCTotalDataPoints(int value);

		[PelraRel.Physics.RequestInitString("null")]
		System.Collections.Generic.List<float[]> PredictedNoiseTraces { get; }

		void setPredictedNoiseTraces (System.Collections.Generic.List<float[]> arg);

		[PelraRel.Physics.RequestInitString("0")]
		int RFPreselIOBInput { get; }

		void SetRFPreselIOBInput(int arg);

		[PelraRel.Physics.RequestInitString("System.Double.MinValue")]
		double DBFS { get; }

		void SetDBFS(double arg);

		[PelraRel.Physics.RequestInitString("false")]
		bool IFFlatnessExtended { get; }

		void SetIFFlatnessExtended(bool arg);

		[PelraRel.Physics.RequestInitString("-999.0")]
		double InputClippingLevel { get; }

		void SetInputClippingLevel(double arg);

		/// <summary>
		/// ActualIFType has only its getter here; its setter, setActualIFType, sits further down
		/// among the other Actual setters.
		/// </summary>
		[PelraRel.Physics.RequestInitString("PelraRel.Physics.IFTypes.AutoIF")]
		PelraRel.Physics.IFTypes ActualIFType { get; }

		[PelraRel.Physics.RequestInitString("false")]
		bool LowBandSwitchBypassUsed { get; }
		
		void SetLowBandSwitchBypassUsed(bool arg);
		
		[PelraRel.Physics.RequestInitString("false")]
		bool MechanicalAttenuatorBypassUsed { get; }
		
		void SetMechanicalAttenuatorBypassUsed(bool arg);
		
		[PelraRel.Physics.RequestInitString("null")]
		float[] DataFloat { get; }

		void setDataFloat(float[] arg);

		/// <summary>
		/// AcquisitionPoints is an int while ActualAcquisitionPoints64 is an Int64, so the actual
		/// count can go past int.MaxValue (2147483647) without overflowing.
		/// </summary>
		int AcquisitionPoints { get; }

		void setAcquisitionPoints(int value);

		Int64 ActualAcquisitionPoints64 { get; }
		
		void setActualAcquisitionPoints64(Int64 value);

		int ChunkIndex { get; }

		void setChunkIndex(int chunkIndex);
		
		int ChunkCount { get; }

		void setChunkCount(int chunkCount);

		double[] Data { get; }        

		void setData(double[] arg);

		int ActualMixerState { get; }

		void setActualMixerState(int value);

		[PelraRel.Physics.RequestInitString("false")]
		bool IsDualAcquisition { get;} 

		void setIsDualAcquisition(bool arg);

		double MaxSpurFreeBW { get; }

		void setMaxSpurFreeBW(double value);

        double MaxDodgableSpurFreeBW { get; }

        void setMaxDodgableSpurFreeBW(double value);

		bool PredictSettings { get; }

		/// <summary>
		/// PreviewSettings has no setter of its own; its attribute names PredictSettings, the value
		/// that setPredictSettings assigns.
		/// </summary>
		[PelraRel.Physics.ClonePropertyAttribute("PredictSettings")] 
		bool PreviewSettings { get; } 

		void setPredictSettings(bool arg);

		[PelraRel.Physics.RequestInitString("false")]
		bool RFPreselInputOverload { get;}

		void SetRFPreselInputOverload(bool arg);

		/// <summary>
		/// The getters from ActualAcqTime to ADCOverRange are grouped here, and their setters
		/// follow in the same order, with setActualIFType inserted after setActualIFBW.
		/// </summary>
		double ActualAcqTime { get; }

		double ActualIFBW { get; }

		double ActualPreFilterBW { get; }

		double SampleInterval { get; }

		DataFormat DataFormat { get; }

		bool RealNumbers { get; }

		bool InvertedSpectrum { get; }

		bool ADCOverRange { get; }

		void setActualAcqTime(double arg);

		void setActualIFBW(double arg);

		void setActualIFType(PelraRel.Physics.IFTypes arg);

		void setActualPreFilterBW(double arg);

		void setSampleInterval(double arg);

		void setDataFormat(DataFormat arg);

		void setRealNumbers(bool arg);

		void setInvertedSpectrum(bool arg);

		void setADCOverRange(bool arg);
					
	}


	/// <summary>
	/// An implementer of this extension must also implement every member of INewDataEventArgs,
	/// since it inherits the whole base contract.
	/// </summary>
	public interface INewDataEventArgs1
		: INewDataEventArgs
	{
		// interface methods - separate get/set 

		[PelraRel.Physics.SkipSerialization("null")]
		double[] DetectorData { get; }

		void setDetectorData(double[] arg);

		/// <summary>
		/// DetectorData follows the same pattern as Data1 to Data4: the double array has an offset,
		/// and the float array DetectorDataFloat has none.
		/// </summary>
		int DetectorDataOffset { get; }

		void setDetectorDataOffset(int value);

		[PelraRel.Physics.SkipSerialization("null")]
		float[] DetectorDataFloat { get; }

		void setDetectorDataFloat(float[] arg);
		

        PelraRel.Physics.EMIDetector DetectorMode { get; }

        void setDetectorMode(PelraRel.Physics.EMIDetector value);

		int NumberOfScanLines { get; }

		int FrequencyBins { get; }

		/// <summary>
		/// The four scan numbers are Int64 and are set one by one through the setters below, in the
		/// same order; nothing in the interface ties min, max, current and next together.
		/// </summary>
		Int64 MaxScanNumber { get; }

		Int64 MinScanNumber { get; }

		Int64 ScanNumber { get; }

		Int64 NextScanNumber { get; }

		int SettlingTimeInDwellTimeCount { get; }

		void setNumberOfScanLines(int value);

		void setFrequencyBins(int value);

		void setMaxScanNumber(Int64 value);

		void setMinScanNumber(Int64 value);

		void setScanNumber(Int64 value);

		void setNextScanNumber(Int64 value);

		void setSettlingTimeInDwellTimeCount(int value);

		/// <summary>
		/// ScanTimes is an Int64 array paired with ScanTimeOffset, in the same way the double data
		/// arrays pair with their offsets.
		/// </summary>
		[PelraRel.Physics.SkipSerialization("null")]
		Int64[] ScanTimes { get; }

		int ScanTimeOffset { get; }

		void setScanTimes(Int64[] value);

		void setScanTimeOffset(int value);

	}

	/// <summary>
	/// Defines the events implemented by the <c>TDSBucketsPhysics</c> class.
	/// </summary>
	[PelraRel.Physics.PartialClassBaseName("PhysicsDataAcquisitionMeasurementAlgorithm")]
	public interface ITDSBucketsEvents
	{
		/// <summary>
		/// Raised when the Physics object is waiting to arm the trigger for a measurement. 
		/// </summary>
		event PelraRel.Physics.WaitingToArmTriggerEventHandler WaitingToArmTrigger;

		/// <summary>
		/// Raised when the Physics object has the trigger armed.
		/// </summary>
		event PelraRel.Physics.WaitForTriggerEventHandler WaitForTrigger;

		/// <summary>
		/// Raised when the Physics object has seen a trigger event.
		/// </summary>
		event System.EventHandler Triggered;

		/// <summary>
		/// Raised when the Physics object has completed a <c>LogicalDataAcquisition</c>.
		/// </summary>
		[PelraRel.Physics.CustomTransparentProxy("InvokeComplete")]
		event CompleteEventHandler Complete;


		/// <summary>
		/// NewData is tagged for the custom proxy with the name InvokeNewData, just as Complete is
		/// tagged with InvokeComplete.
		/// </summary>
		[PelraRel.Physics.CustomTransparentProxy("InvokeNewData")]
		event NewDataEventHandler NewData;
					
	}
}
