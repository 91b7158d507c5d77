namespace PelraRel.SAPhysics.EMCMonitorSpectrum {
	using EMCMonitorSpectrum = global::PelraRel.SAPhysics.EMCMonitorSpectrum;
	using PelraRel.SAPhysics.IQPairs;
	using PelraRel.SAPhysics.AnalogDemod;
	using System;
	/// <summary>
	/// An Interface to specify or receive event arguments of type NewDataEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface INewDataEventArgs : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 {
		/// <summary>
		/// IQTriggerData Data stored here
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Double[] NewData {get;}
		/// <summary>
		/// The data is skipped during serialization, so remote receivers see it as null.
		/// </summary>
		void setNewData(System.Double[] arg);
				
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Single[] NewDataFloat {get;}
		/// <summary>
		/// This is the float form of NewData. It is also skipped during serialization.
		/// </summary>
		void setNewDataFloat(System.Single[] arg);
				
		/// <summary>
		/// This is the index where the new samples start in the data array.
		/// </summary>
		System.Int32 NewDataOffset {get;}
		void setNewDataOffset(System.Int32 value);
				
		/// <summary>
		/// CW Demodulator Meter 1 Data
		/// </summary>
		System.Double Meter1 {get;}
		/// <summary>
		/// Meters 1 to 4 map to the meter bins. Their fill order follows UseMeterBinIndex and
		/// MeterBinIndex.
		/// </summary>
		void setMeter1(System.Double value);
				
		/// <summary>
		/// CW Demodulator Meter 2 Data
		/// </summary>
		System.Double Meter2 {get;}
		void setMeter2(System.Double value);
				
		/// <summary>
		/// CW Demodulator Meter 3 Data
		/// </summary>
		System.Double Meter3 {get;}
		void setMeter3(System.Double value);
				
		/// <summary>
		/// CW Demodulator Meter 4 Data
		/// </summary>
		System.Double Meter4 {get;}
		void setMeter4(System.Double value);
				
		/// <summary>
		/// CW Demodulator Bar 1 Data
		/// </summary>
		System.Double Bar1 {get;}
		/// <summary>
		/// Bars 1 to 4 hold the CW demodulator bar values, one for each meter.
		/// </summary>
		void setBar1(System.Double value);
				
		/// <summary>
		/// CW Demodulator Bar 2 Data
		/// </summary>
		System.Double Bar2 {get;}
		void setBar2(System.Double value);
				
		/// <summary>
		/// CW Demodulator Bar 3 Data
		/// </summary>
		System.Double Bar3 {get;}
		void setBar3(System.Double value);
				
		/// <summary>
		/// CW Demodulator Bar 4 Data
		/// </summary>
		System.Double Bar4 {get;}
		void setBar4(System.Double value);
				
		/// <summary>
		/// AudioEnable and the settings that follow report the demodulation state that applied when
		/// this data was produced.
		/// </summary>
		System.Boolean AudioEnable {get;}
		void setAudioEnable(System.Boolean value);
				
		System.Double CenterFrequency {get;}
		void setCenterFrequency(System.Double value);
				
		/// <summary>
		/// This value applies only when DeEmphasisEnable is true.
		/// </summary>
		System.Double DeEmphasis {get;}
		void setDeEmphasis(System.Double value);
				
		System.Boolean DeEmphasisEnable {get;}
		void setDeEmphasisEnable(System.Boolean value);
				
		global::PelraRel.SAPhysics.AnalogDemod.DemodType DemodType {get;}
		void setDemodType(global::PelraRel.SAPhysics.AnalogDemod.DemodType value);
				
		System.Double DemodRBW {get;}
		void setDemodRBW(System.Double value);
				
		global::PelraRel.Physics.RBWType DemodRBWType {get;}
		void setDemodRBWType(global::PelraRel.Physics.RBWType value);
				
		global::PelraRel.SAPhysics.AnalogDemod.DemodState DemodState {get;}
		void setDemodState(global::PelraRel.SAPhysics.AnalogDemod.DemodState value);
				
		global::PelraRel.SAPhysics.AnalogDemod.HPF HPF {get;}
		void setHPF(global::PelraRel.SAPhysics.AnalogDemod.HPF value);
				
		global::PelraRel.SAPhysics.AnalogDemod.LPF LPF {get;}
		void setLPF(global::PelraRel.SAPhysics.AnalogDemod.LPF value);
		

	}
}
