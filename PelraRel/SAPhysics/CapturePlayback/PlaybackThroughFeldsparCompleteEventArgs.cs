namespace PelraRel.SAPhysics.CapturePlayback {
	using CapturePlayback = global::PelraRel.SAPhysics.CapturePlayback;
	using System;
	/// <summary>
	/// An Interface to receive event arguments of a capture playback operation.
	/// </summary>
	public partial interface ICompleteEventArgs1 {
		
		/// <summary>
		/// double[]
		/// </summary>
		System.Double[] Data {get;}
		/// <summary>
		/// Only the getter is exposed, so the producer of the event fills the capture samples
		/// through this setter. Consumers treat Data as read-only.
		/// </summary>
		void SetData(System.Double[] arg);
				
		/// <summary>
		/// float[]
		/// </summary>
		System.Single[] DataFloat {get;}
		/// <summary>
		/// This is the single-precision counterpart of Data. DataFormat tells which of the two
		/// arrays a consumer should read.
		/// </summary>
		void SetDataFloat(System.Single[] arg);
				
		/// <summary>
		/// DataFormatEnum
		/// </summary>
		CapturePlayback.DataFormatEnum DataFormat {get;}
		void SetDataFormat(CapturePlayback.DataFormatEnum arg);
				
		/// <summary>
		/// long
		/// </summary>
		System.Int64 DataLength {get;}
		/// <summary>
		/// DataLength is a 64-bit count, so it can describe more samples than one .NET array holds.
		/// Do not assume it equals Data.Length.
		/// </summary>
		void SetDataLength(System.Int64 arg);
				
		/// <summary>
		/// For specifying which captures were found by "FindCapture"
		/// 
		/// List&lt;Capture>
		/// </summary>
		System.Collections.Generic.List<CapturePlayback.Capture> CapturesFound {get;}
		/// <summary>
		/// This is filled for the FindCapture operation with the captures that matched the search.
		/// </summary>
		void SetCapturesFound(System.Collections.Generic.List<CapturePlayback.Capture> arg);
				
		/// <summary>
		/// This will be false if the data acquisition was aborted!!! bool
		/// </summary>
		System.Boolean SuccessfulOperation {get;}
		/// <summary>
		/// Set this to false when acquisition was aborted. Consumers should check it before
		/// trusting any data.
		/// </summary>
		void SetSuccessfulOperation(System.Boolean arg);
	}
	
	public partial interface ICompleteEventArgs2 : CapturePlayback.ICompleteEventArgs1 {
		/// <summary>
		/// ADC Over Range bool
		/// </summary>
		System.Boolean ADCOverRange {get;}
		/// <summary>
		/// This flag reports that the ADC went over range during the capture, so levels in the data
		/// may be clipped.
		/// </summary>
		void SetADCOverRange(System.Boolean arg);
	}
	
	public partial interface ICompleteEventArgs3 : CapturePlayback.ICompleteEventArgs2, CapturePlayback.ICompleteEventArgs1 {
		/// <summary>
		/// DataMarshalling sharedmemory container  Give access to the shared memory system of the acqam DataMarshallingObject
		/// </summary>
		PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject {get;}
		/// <summary>
		/// This exposes the shared memory container as an alternative to the in-object arrays.
		/// </summary>
		void SetDataMarshallingObject(PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject arg);
	}
}
