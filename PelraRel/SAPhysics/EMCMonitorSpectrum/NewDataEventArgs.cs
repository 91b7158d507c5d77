/*
 * Carries one monitor spectrum result (trace arrays, acquisition settings, meter and bar readings,
 * demodulation state) to clients through the versioned interfaces, and moves it across a
 * serialization boundary. A producer builds an instance with the parameterless constructor and
 * fills it through the set methods, while readers use the getters. GetObjectData writes every
 * value field except NewData and NewDataFloat under prefixed keys. The reading constructor reads
 * them back in independent groups. Each group is guarded by its own try block and marker field, so
 * a stream written with fewer keys still yields an object whose markers show which groups arrived.
 */
using System;

using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.AnalogDemod;
using DemodType = PelraRel.SAPhysics.AnalogDemod.DemodType;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
	/// <summary>
	/// This class implements every versioned interface, and each one has a matching
	/// self-referencing marker field. Newer interfaces cover values added later. The class also
	/// implements ISerializable, so it controls its own key names and can read streams that lack
	/// newer keys.
	/// </summary>
	[Serializable()]
	public class NewDataEventArgs : PhysicsResultEventArgs, INewDataEventArgs5, INewDataEventArgs4, INewDataEventArgs3, INewDataEventArgs2, INewDataEventArgs, ICompleteEventArgs9, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs1, ICompleteEventArgs, ICompleteEventArgs10, ICompleteEventArgs11, ICompleteEventArgs16, ICompleteEventArgs15, ICompleteEventArgs14, ICompleteEventArgs13, ICompleteEventArgs12, ICompleteEventArgs17, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// These marker fields hold either this or null. This means their group of values was
		/// present when the object was built or read back. Null means reading that group failed, so
		/// callers must test for null before trusting the group.
		/// </summary>
		private ICompleteEventArgs m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
		private ICompleteEventArgs1 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
		private ICompleteEventArgs2 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
		private ICompleteEventArgs3 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
		private ICompleteEventArgs4 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = null;
		private ICompleteEventArgs5 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
		private ICompleteEventArgs6 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
		private ICompleteEventArgs7 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
		private ICompleteEventArgs8 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
		private ICompleteEventArgs9 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
		/// <summary>
		/// Unlike the numbered markers, this one covers the reading constructor's longest group:
		/// offset, meters, bars, audio, centre frequency and demodulation settings. A single
		/// missing key in that group nulls it.
		/// </summary>
		private INewDataEventArgs m_NewDataEventArgs01 = null;
		private ICompleteEventArgs10 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
		private ICompleteEventArgs11 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
		private ICompleteEventArgs12 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
		private ICompleteEventArgs13 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
		private ICompleteEventArgs14 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
		private ICompleteEventArgs15 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
		private ICompleteEventArgs16 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
		private ICompleteEventArgs17 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
		/// <summary>
		/// The composite interfaces only combine earlier groups: INewDataEventArgs2, for example,
		/// adds ICompleteEventArgs10 and 11. Whether their values really arrived is therefore shown
		/// by the matching numbered markers, not by these four, which have no keys of their own.
		/// </summary>
		private INewDataEventArgs2 m_NewDataEventArgs2 = null;
		private INewDataEventArgs3 m_NewDataEventArgs3 = null;
		private INewDataEventArgs4 m_NewDataEventArgs4 = null;
		private INewDataEventArgs5 m_NewDataEventArgs5 = null;
		/// <summary>
		/// The first key read from a stream. If it is absent, AcquisitionPoints, ChunkIndex and
		/// ChunkCount are not read either and stay zero.
		/// </summary>
		private double[] m_Data;
		/// <summary>
		/// Has two readers in the reading constructor, one nested in the first group and one in its
		/// own group, and both use the same key.
		/// </summary>
		private float[] m_DataFloat;
		/// <summary>
		/// A 32-bit count kept beside the 64-bit ActualAcquisitionPoints64. The two are stored and
		/// read independently, so nothing here keeps them equal.
		/// </summary>
		private Int32 m_AcquisitionPoints;
		private Int32 m_ChunkIndex;
		private Int32 m_ChunkCount;
		private double m_ActualAcqTime;
		private double m_ActualIFBW;
		private double m_ActualPreFilterBW;
		private double m_SampleInterval;
		private DataFormat m_DataFormat;
		private bool m_PredictSettings;
		private bool m_RealNumbers;
		private bool m_InvertedSpectrum;
		private bool m_ADCOverRange;
		private double m_TriggerInterpolatorTime;
		private double m_AuxTriggerDelay;
		private IFTypes m_ActualIFType;
		private bool m_LowBandSwitchBypassUsed;
		private bool m_MechanicalAttenuatorBypassUsed;
		private double m_InputClippingLevel;
		private bool m_ExternalSwitchBoxUsed;
		private bool m_ExternalAmpCorApplied;
		private bool m_IFFlatnessExtended;
		private double m_DBFS;
		private double m_SyncTriggerTime;
		private int m_RFPreselIOBInput;
		/// <summary>
		/// Set only through setNewData and never written to a stream, so it lives only as long as
		/// the sending instance.
		/// </summary>
		private double[] m_NewData;
		private float[] m_NewDataFloat;
		/// <summary>
		/// Unlike NewData, the offset is written and read back, so a received object can hold a
		/// nonzero offset with a null NewData array.
		/// </summary>
		private Int32 m_NewDataOffset;
		private double m_Meter1;
		private double m_Meter2;
		private double m_Meter3;
		private double m_Meter4;
		private double m_Bar1;
		private double m_Bar2;
		private double m_Bar3;
		private double m_Bar4;
		private bool m_AudioEnable;
		private double m_CenterFrequency;
		private double m_DeEmphasis;
		private bool m_DeEmphasisEnable;
		private DemodType m_DemodType;
		private double m_DemodRBW;
		private RBWType m_DemodRBWType;
		private DemodState m_DemodState;
		private HPF m_HPF;
		private LPF m_LPF;
		private bool m_RFPreselInputOverload;
		private bool m_IsDualAcquisition;
		private int m_MinNumberOfFFTs;
		private double m_TQTTimeStepSize;
		/// <summary>
		/// Written with the ulong AddValue overload and read back as ulong, so values above
		/// long.MaxValue round-trip without a sign change.
		/// </summary>
		private ulong m_ActualMaxCaptureSamples;
		private double m_MaxSpurFreeBW;
		private double m_MaxDodgableSpurFreeBW;
		private int m_ActualMixerState;
		private long m_ActualAcquisitionPoints64;
		
		/// <summary>
		/// The marker getters return null for any group that could not be read, so a non-null
		/// result is the only sign that the group's values came from the stream.
		/// </summary>
		public ICompleteEventArgs Agilent_SAPhysics_IQPairs_CompleteEventArgs { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs; } }
		public ICompleteEventArgs1 Agilent_SAPhysics_IQPairs_CompleteEventArgs1 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1; } }
		public ICompleteEventArgs2 Agilent_SAPhysics_IQPairs_CompleteEventArgs2 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2; } }
		public ICompleteEventArgs3 Agilent_SAPhysics_IQPairs_CompleteEventArgs3 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3; } }
		public ICompleteEventArgs4 Agilent_SAPhysics_IQPairs_CompleteEventArgs4 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4; } }
		public ICompleteEventArgs5 Agilent_SAPhysics_IQPairs_CompleteEventArgs5 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5; } }
		public ICompleteEventArgs6 Agilent_SAPhysics_IQPairs_CompleteEventArgs6 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6; } }
		public ICompleteEventArgs7 Agilent_SAPhysics_IQPairs_CompleteEventArgs7 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7; } }
		public ICompleteEventArgs8 Agilent_SAPhysics_IQPairs_CompleteEventArgs8 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8; } }
		public ICompleteEventArgs9 Agilent_SAPhysics_IQPairs_CompleteEventArgs9 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9; } }
		public INewDataEventArgs NewDataEventArgs01 { get { return this.m_NewDataEventArgs01; } }
		public ICompleteEventArgs10 Agilent_SAPhysics_IQPairs_CompleteEventArgs10 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10; } }
		public ICompleteEventArgs11 Agilent_SAPhysics_IQPairs_CompleteEventArgs11 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11; } }
		public ICompleteEventArgs12 Agilent_SAPhysics_IQPairs_CompleteEventArgs12 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12; } }
		public ICompleteEventArgs13 Agilent_SAPhysics_IQPairs_CompleteEventArgs13 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13; } }
		public ICompleteEventArgs14 Agilent_SAPhysics_IQPairs_CompleteEventArgs14 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14; } }
		public ICompleteEventArgs15 Agilent_SAPhysics_IQPairs_CompleteEventArgs15 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15; } }
		public ICompleteEventArgs16 Agilent_SAPhysics_IQPairs_CompleteEventArgs16 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16; } }
		public ICompleteEventArgs17 Agilent_SAPhysics_IQPairs_CompleteEventArgs17 { get { return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17; } }
		public INewDataEventArgs2 NewDataEventArgs2 { get { return this.m_NewDataEventArgs2; } }
		public INewDataEventArgs3 NewDataEventArgs3 { get { return this.m_NewDataEventArgs3; } }
		public INewDataEventArgs4 NewDataEventArgs4 { get { return this.m_NewDataEventArgs4; } }
		public INewDataEventArgs5 NewDataEventArgs5 { get { return this.m_NewDataEventArgs5; } }
		/// <summary>
		/// The getter returns the stored array reference and setData stores the caller's reference.
		/// Changes made to the array on either side after setting are seen by every holder of this
		/// object.
		/// </summary>
		public double[] Data { get { return this.m_Data; } }
		public void setData(double[] arg) { this.m_Data = arg; }
		public float[] DataFloat { get { return this.m_DataFloat; } }
		public void setDataFloat(float[] arg) { this.m_DataFloat = arg; }
		/// <summary>
		/// Limited to Int32. ActualAcquisitionPoints64 near the end of the class carries the 64-bit
		/// count.
		/// </summary>
		public Int32 AcquisitionPoints { get { return this.m_AcquisitionPoints; } }
		public void setAcquisitionPoints(Int32 arg) { this.m_AcquisitionPoints = arg; }
		public Int32 ChunkIndex { get { return this.m_ChunkIndex; } }
		public void setChunkIndex(Int32 arg) { this.m_ChunkIndex = arg; }
		public Int32 ChunkCount { get { return this.m_ChunkCount; } }
		public void setChunkCount(Int32 arg) { this.m_ChunkCount = arg; }
		public double ActualAcqTime { get { return this.m_ActualAcqTime; } }
		public void setActualAcqTime(double arg) { this.m_ActualAcqTime = arg; }
		public double ActualIFBW { get { return this.m_ActualIFBW; } }
		public void setActualIFBW(double arg) { this.m_ActualIFBW = arg; }
		public double ActualPreFilterBW { get { return this.m_ActualPreFilterBW; } }
		public void setActualPreFilterBW(double arg) { this.m_ActualPreFilterBW = arg; }
		public double SampleInterval { get { return this.m_SampleInterval; } }
		public void setSampleInterval(double arg) { this.m_SampleInterval = arg; }
		public DataFormat DataFormat { get { return this.m_DataFormat; } }
		public void setDataFormat(DataFormat arg) { this.m_DataFormat = arg; }
		public bool PredictSettings { get { return this.m_PredictSettings; } }
		public void setPredictSettings(bool arg) { this.m_PredictSettings = arg; }
		/// <summary>
		/// PreviewSettings is only another name for PredictSettings. It has no storage or setter of
		/// its own.
		/// </summary>
		public bool PreviewSettings { get { return this.PredictSettings; } }
		public bool RealNumbers { get { return this.m_RealNumbers; } }
		public void setRealNumbers(bool arg) { this.m_RealNumbers = arg; }
		public bool InvertedSpectrum { get { return this.m_InvertedSpectrum; } }
		public void setInvertedSpectrum(bool arg) { this.m_InvertedSpectrum = arg; }
		public bool ADCOverRange { get { return this.m_ADCOverRange; } }
		public void setADCOverRange(bool arg) { this.m_ADCOverRange = arg; }
		public double TriggerInterpolatorTime { get { return this.m_TriggerInterpolatorTime; } }
		public void setTriggerInterpolatorTime(double arg) { this.m_TriggerInterpolatorTime = arg; }
		public double AuxTriggerDelay { get { return this.m_AuxTriggerDelay; } }
		public void setAuxTriggerDelay(double arg) { this.m_AuxTriggerDelay = arg; }
		public IFTypes ActualIFType { get { return this.m_ActualIFType; } }
		public void setActualIFType(IFTypes arg) { this.m_ActualIFType = arg; }
		public bool LowBandSwitchBypassUsed { get { return this.m_LowBandSwitchBypassUsed; } }
		/// <summary>
		/// The setters from here through SetRFPreselIOBInput, and also SetRFPreselInputOverload,
		/// start with a capital S, while the others use a lower-case set.
		/// </summary>
		public void SetLowBandSwitchBypassUsed(bool arg) { this.m_LowBandSwitchBypassUsed = arg; }
		public bool MechanicalAttenuatorBypassUsed { get { return this.m_MechanicalAttenuatorBypassUsed; } }
		public void SetMechanicalAttenuatorBypassUsed(bool arg) { this.m_MechanicalAttenuatorBypassUsed = arg; }
		public double InputClippingLevel { get { return this.m_InputClippingLevel; } }
		public void SetInputClippingLevel(double arg) { this.m_InputClippingLevel = arg; }
		public bool ExternalSwitchBoxUsed { get { return this.m_ExternalSwitchBoxUsed; } }
		public void SetExternalSwitchBoxUsed(bool arg) { this.m_ExternalSwitchBoxUsed = arg; }
		public bool ExternalAmpCorApplied { get { return this.m_ExternalAmpCorApplied; } }
		public void SetExternalAmpCorApplied(bool arg) { this.m_ExternalAmpCorApplied = arg; }
		public bool IFFlatnessExtended { get { return this.m_IFFlatnessExtended; } }
		public void SetIFFlatnessExtended(bool arg) { this.m_IFFlatnessExtended = arg; }
		public double DBFS { get { return this.m_DBFS; } }
		public void SetDBFS(double arg) { this.m_DBFS = arg; }
		public double SyncTriggerTime { get { return this.m_SyncTriggerTime; } }
		public void SetSyncTriggerTime(double arg) { this.m_SyncTriggerTime = arg; }
		public Int32 RFPreselIOBInput { get { return this.m_RFPreselIOBInput; } }
		public void SetRFPreselIOBInput(Int32 arg) { this.m_RFPreselIOBInput = arg; }
		/// <summary>
		/// NewData and NewDataFloat have no defaults in the parameterless constructor, so they are
		/// null until a producer sets them.
		/// </summary>
		public double[] NewData { get { return this.m_NewData; } }
		public void setNewData(double[] arg) {this.m_NewData = arg; }
		public float[] NewDataFloat { get { return this.m_NewDataFloat; } }
		public void setNewDataFloat(float[] arg) {this.m_NewDataFloat = arg; }
		/// <summary>
		/// The offset belongs to the same read group as the meters and bars. It is the first key
		/// read in that group, so if it is missing, every later value in the group stays zero or
		/// false.
		/// </summary>
		public Int32 NewDataOffset { get { return this.m_NewDataOffset; } }
		public void setNewDataOffset(Int32 arg) { this.m_NewDataOffset = arg; }
		public double Meter1 { get { return this.m_Meter1; } }
		public void setMeter1(double arg) { this.m_Meter1 = arg; }
		public double Meter2 { get { return this.m_Meter2; } }
		public void setMeter2(double arg) { this.m_Meter2 = arg; }
		public double Meter3 { get { return this.m_Meter3; } }
		public void setMeter3(double arg) { this.m_Meter3 = arg; }
		public double Meter4 { get { return this.m_Meter4; } }
		public void setMeter4(double arg) { this.m_Meter4 = arg; }
		public double Bar1 { get { return this.m_Bar1; } }
		public void setBar1(double arg) { this.m_Bar1 = arg; }
		public double Bar2 { get { return this.m_Bar2; } }
		public void setBar2(double arg) { this.m_Bar2 = arg; }
		public double Bar3 { get { return this.m_Bar3; } }
		public void setBar3(double arg) { this.m_Bar3 = arg; }
		public double Bar4 { get { return this.m_Bar4; } }
		public void setBar4(double arg) { this.m_Bar4 = arg; }
		public bool AudioEnable { get { return this.m_AudioEnable; } }
		public void setAudioEnable(bool arg) { this.m_AudioEnable = arg; }
		public double CenterFrequency { get { return this.m_CenterFrequency; } }
		public void setCenterFrequency(double arg) { this.m_CenterFrequency = arg; }
		public double DeEmphasis { get { return this.m_DeEmphasis; } }
		public void setDeEmphasis(double arg) { this.m_DeEmphasis = arg; }
		public bool DeEmphasisEnable { get { return this.m_DeEmphasisEnable; } }
		public void setDeEmphasisEnable(bool arg) { this.m_DeEmphasisEnable = arg; }
		/// <summary>
		/// The property name and its type are both DemodType. The type is resolved through the
		/// using alias to the AnalogDemod enum.
		/// </summary>
		public DemodType DemodType { get { return this.m_DemodType; } }
		public void setDemodType(DemodType arg) { this.m_DemodType = arg; }
		public double DemodRBW { get { return this.m_DemodRBW; } }
		public void setDemodRBW(double arg) { this.m_DemodRBW = arg; }
		public RBWType DemodRBWType { get { return this.m_DemodRBWType; } }
		public void setDemodRBWType(RBWType arg) { this.m_DemodRBWType = arg; }
		public DemodState DemodState { get { return this.m_DemodState; } }
		public void setDemodState(DemodState arg) { this.m_DemodState = arg; }
		public HPF HPF { get { return this.m_HPF; } }
		public void setHPF(HPF arg) { this.m_HPF = arg; }
		public LPF LPF { get { return this.m_LPF; } }
		public void setLPF(LPF arg) { this.m_LPF = arg; }
		public bool RFPreselInputOverload { get { return this.m_RFPreselInputOverload; } }
		public void SetRFPreselInputOverload(bool arg) { this.m_RFPreselInputOverload = arg; }
		public bool IsDualAcquisition { get { return this.m_IsDualAcquisition; } }
		public void setIsDualAcquisition(bool arg) {this.m_IsDualAcquisition = arg;}
		public int MinNumberOfFFTs { get { return this.m_MinNumberOfFFTs; } }
		public void setMinNumberOfFFTs(int arg) {this.m_MinNumberOfFFTs = arg; }
		public double TQTTimeStepSize { get { return this.m_TQTTimeStepSize; } }
		public void setTQTTimeStepSize(double arg) {this.m_TQTTimeStepSize = arg; }
		/// <summary>
		/// An unsigned 64-bit count, distinct in both type and meaning from
		/// ActualAcquisitionPoints64.
		/// </summary>
		public ulong ActualMaxCaptureSamples { get { return this.m_ActualMaxCaptureSamples; } }
		public void setActualMaxCaptureSamples(ulong arg) {this.m_ActualMaxCaptureSamples = arg; }
		public double MaxSpurFreeBW { get { return this.m_MaxSpurFreeBW; } }
		public void setMaxSpurFreeBW(double arg) {this.m_MaxSpurFreeBW = arg; }
		public double MaxDodgableSpurFreeBW { get { return this.m_MaxDodgableSpurFreeBW; } }
		public void setMaxDodgableSpurFreeBW(double arg) {this.m_MaxDodgableSpurFreeBW = arg; }
		public int ActualMixerState { get { return this.m_ActualMixerState; } }
		public void setActualMixerState(int arg) {this.m_ActualMixerState = arg; }
		/// <summary>
		/// A long, so it can hold counts beyond the Int32 range of AcquisitionPoints.
		/// </summary>
		public long ActualAcquisitionPoints64 { get { return this.m_ActualAcquisitionPoints64; } }
		public void setActualAcquisitionPoints64(long arg) {this.m_ActualAcquisitionPoints64 = arg; }
		
		/// <summary>
		/// A freshly built instance holds every field, so every marker is set to this. Scalar
		/// defaults match the fallbacks used when reading streams that lack them.
		/// </summary>
		public NewDataEventArgs() : base()
		{
			// The field initializers leave all markers null, so the constructor must set each one
			// for a new instance to report its groups as present.
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
			// A new instance carries no float copy of the trace. This matches the null that the
			// reading constructor leaves when the float key is absent.
			this.m_DataFloat = null;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
			// The value 0 mirrors the fallback in the AuxTriggerDelay catch block.
			this.m_AuxTriggerDelay = 0;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
			// AutoIF is also the fallback when the IF type group is missing from a stream.
			this.m_ActualIFType = IFTypes.AutoIF;
			// Both bypass flags start false, the same values the IF type catch block restores
			// alongside AutoIF.
			this.m_LowBandSwitchBypassUsed = false;
			this.m_MechanicalAttenuatorBypassUsed = false;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
			// The default of -999 is repeated in the reading constructor's fallback. Both places
			// must change together, or new objects and those read from streams lacking the value
			// will disagree.
			this.m_InputClippingLevel = -999;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
			// False here matches the ExternalSwitchBoxUsed fallback when its key is missing.
			this.m_ExternalSwitchBoxUsed = false;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
			// Both flags start false, matching the catch that resets them together.
			this.m_ExternalAmpCorApplied = false;
			this.m_IFFlatnessExtended = false;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
			// The default of double.MinValue is mirrored in the deserialization fallback and must
			// stay in step with it.
			this.m_DBFS = double.MinValue;
			// Zero matches the SyncTriggerTime fallback in the same group as DBFS.
			this.m_SyncTriggerTime = 0;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
			// Zero matches the RFPreselIOBInput fallback.
			this.m_RFPreselIOBInput = 0;
			// The meter, bar and demodulation fields get no explicit values here. They start at
			// zero, false or the enum's zero value, which is the same state the reading
			// constructor leaves for unread keys of that group.
			this.m_NewDataEventArgs01 = this;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
			// False here and for IsDualAcquisition below match their catch fallbacks.
			this.m_RFPreselInputOverload = false;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
			this.m_IsDualAcquisition = false;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
			// MinNumberOfFFTs starts at 1, not 0, and the deserialization fallback uses the same
			// value.
			this.m_MinNumberOfFFTs = 1;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
			// Zero for TQTTimeStepSize and ActualMaxCaptureSamples matches the values their catch
			// blocks restore.
			this.m_TQTTimeStepSize = 0;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
			this.m_ActualMaxCaptureSamples = 0;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
			// MaxSpurFreeBW, MaxDodgableSpurFreeBW, ActualMixerState and ActualAcquisitionPoints64
			// are not assigned here. They start at zero, the same value a read-back object keeps
			// when their keys are missing.
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
			this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
			// The four composite markers are set last, after all the groups they combine.
			this.m_NewDataEventArgs2 = this;
			this.m_NewDataEventArgs3 = this;
			this.m_NewDataEventArgs4 = this;
			this.m_NewDataEventArgs5 = this;
		}
		
		/// <summary>
		/// This constructor is called by the formatter, and the base class reads its own values
		/// first. The groups are independent, so a failure in one does not stop later groups from
		/// being read.
		/// </summary>
		public NewDataEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Each try block below reads one group of keys. GetValue throws when a key is absent
			// from the stream, so a missing group lands in its catch. That catch nulls the group's
			// marker field, which is set to this as the block's first step, and restores any
			// default for that group.
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
				// For example, a stream that lacks only the ChunkCount key still fills Data,
				// DataFloat, AcquisitionPoints and ChunkIndex. ChunkCount stays 0, and the group
				// marker ends up null.
				this.m_Data = (double[])info.GetValue("NewDataEventArgs+m_Data", typeof(double[]));
				// The nested try stops a missing float key from aborting the first group, so Data
				// and the three counts below are still read when only DataFloat is absent.
				try
				{
					this.m_DataFloat = (float[])info.GetValue("NewDataEventArgs+m_DataFloat", typeof(float[]));
				}
				catch (Exception)
				{
					this.m_DataFloat = null;
				}
				// These three Int32 reads come after DataFloat, so their success does not depend
				// on the float key being present.
				this.m_AcquisitionPoints = (Int32)info.GetValue("NewDataEventArgs+m_AcquisitionPoints", typeof(Int32));
				this.m_ChunkIndex = (Int32)info.GetValue("NewDataEventArgs+m_ChunkIndex", typeof(Int32));
				this.m_ChunkCount = (Int32)info.GetValue("NewDataEventArgs+m_ChunkCount", typeof(Int32));
			}
			catch (Exception ex)
			{
				// This block has no defaults to restore. Fields read before the failing key keep
				// their read values, and the rest stay at zero or null.
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
			}
			// This group reads ten keys in order with no fallbacks. If, for instance, ADCOverRange
			// is missing, the earlier nine keep their read values, TriggerInterpolatorTime stays
			// 0, and the group marker is null.
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
				this.m_ActualAcqTime = (double)info.GetValue("NewDataEventArgs+m_ActualAcqTime", typeof(double));
				this.m_ActualIFBW = (double)info.GetValue("NewDataEventArgs+m_ActualIFBW", typeof(double));
				this.m_ActualPreFilterBW = (double)info.GetValue("NewDataEventArgs+m_ActualPreFilterBW", typeof(double));
				this.m_SampleInterval = (double)info.GetValue("NewDataEventArgs+m_SampleInterval", typeof(double));
				this.m_DataFormat = (DataFormat)info.GetValue("NewDataEventArgs+m_DataFormat", typeof(DataFormat));
				this.m_PredictSettings = (bool)info.GetValue("NewDataEventArgs+m_PredictSettings", typeof(bool));
				this.m_RealNumbers = (bool)info.GetValue("NewDataEventArgs+m_RealNumbers", typeof(bool));
				this.m_InvertedSpectrum = (bool)info.GetValue("NewDataEventArgs+m_InvertedSpectrum", typeof(bool));
				this.m_ADCOverRange = (bool)info.GetValue("NewDataEventArgs+m_ADCOverRange", typeof(bool));
				this.m_TriggerInterpolatorTime = (double)info.GetValue("NewDataEventArgs+m_TriggerInterpolatorTime", typeof(double));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
			}
			try
			{
				// Because the key matches the nested read above, a stream that has it yields the
				// same array twice and marker 2 is this. One that lacks it leaves marker 2 null
				// while the first group's marker can still be this.
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
				// DataFloat is read again in its own block so that its absence nulls only marker 2
				// and leaves the array null, apart from the outcome of the first block.
				this.m_DataFloat = (float[])info.GetValue("NewDataEventArgs+m_DataFloat", typeof(float[]));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
				this.m_DataFloat = null;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
				// A single-key group. Either the value arrives and the marker stays this, or the
				// value is 0 and the marker is null.
				this.m_AuxTriggerDelay = (double)info.GetValue("NewDataEventArgs+m_AuxTriggerDelay", typeof(double));
			}
			catch(Exception ex)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
				this.m_AuxTriggerDelay = 0;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
				// IFType is read first, and the two bypass flags follow in the same group.
				this.m_ActualIFType = (IFTypes)info.GetValue("NewDataEventArgs+m_ActualIFType", typeof(IFTypes));
				this.m_LowBandSwitchBypassUsed = (bool)info.GetValue("NewDataEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
				this.m_MechanicalAttenuatorBypassUsed = (bool)info.GetValue("NewDataEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
			}
			catch (Exception ex)
			{
				// All three fields are reset even if some were read. For example, if ActualIFType
				// is read but LowBandSwitchBypassUsed is missing, ActualIFType is put back to
				// AutoIF and both flags are false.
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = null;
				this.m_ActualIFType = IFTypes.AutoIF;
				this.m_LowBandSwitchBypassUsed = false;
				this.m_MechanicalAttenuatorBypassUsed = false;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
				// A single-key group whose fallback matches the parameterless constructor's
				// default.
				this.m_InputClippingLevel = (double)info.GetValue("NewDataEventArgs+m_InputClippingLevel", typeof(double));
			}
			catch (Exception ex)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
				this.m_InputClippingLevel = -999;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
				// Missing this key yields false and a null marker 6.
				this.m_ExternalSwitchBoxUsed = (bool)info.GetValue("NewDataEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));
			}
			catch (Exception ex)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
				this.m_ExternalSwitchBoxUsed = false;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
				// Both flags share one group. If ExternalAmpCorApplied is read as true but
				// IFFlatnessExtended is missing, the catch resets both to false.
				this.m_ExternalAmpCorApplied = (bool)info.GetValue("NewDataEventArgs+m_ExternalAmpCorApplied", typeof(bool));
				this.m_IFFlatnessExtended = (bool)info.GetValue("NewDataEventArgs+m_IFFlatnessExtended", typeof(bool));
			}
			catch (Exception ex)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
				this.m_ExternalAmpCorApplied = false;
				this.m_IFFlatnessExtended = false;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
				// DBFS and SyncTriggerTime are read as a pair. If DBFS arrives but SyncTriggerTime
				// does not, DBFS is still reset to double.MinValue by the catch.
				this.m_DBFS = (double)info.GetValue("NewDataEventArgs+m_DBFS", typeof(double));
				this.m_SyncTriggerTime = (double)info.GetValue("NewDataEventArgs+m_SyncTriggerTime", typeof(double));
			}
			catch (Exception ex)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
				this.m_DBFS = double.MinValue;
				this.m_SyncTriggerTime = 0;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
				// Read as int, with 0 restored when the key is absent.
				this.m_RFPreselIOBInput = (int)info.GetValue("NewDataEventArgs+m_RFPreselIOBInput", typeof(int));
			}
			catch (Exception ex)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
				this.m_RFPreselIOBInput = 0;
			}
			// This group holds the demodulation state and the meter and bar readings. If any one
			// key is missing, NewDataEventArgs01 is nulled while the values read before it are
			// kept.
			try
			{
				this.m_NewDataEventArgs01 = this;
				// NewData and NewDataFloat are never written by GetObjectData, so after reading
				// back they are always null whatever the sender held.
				this.m_NewData = null;
				this.m_NewDataFloat = null;
				// The offset is the first stored key of the group. The keys after it are read in
				// the same order GetObjectData writes them.
				this.m_NewDataOffset = (Int32)info.GetValue("NewDataEventArgs+m_NewDataOffset", typeof(Int32));
				this.m_Meter1 = (double)info.GetValue("NewDataEventArgs+m_Meter1", typeof(double));
				this.m_Meter2 = (double)info.GetValue("NewDataEventArgs+m_Meter2", typeof(double));
				this.m_Meter3 = (double)info.GetValue("NewDataEventArgs+m_Meter3", typeof(double));
				this.m_Meter4 = (double)info.GetValue("NewDataEventArgs+m_Meter4", typeof(double));
				this.m_Bar1 = (double)info.GetValue("NewDataEventArgs+m_Bar1", typeof(double));
				this.m_Bar2 = (double)info.GetValue("NewDataEventArgs+m_Bar2", typeof(double));
				this.m_Bar3 = (double)info.GetValue("NewDataEventArgs+m_Bar3", typeof(double));
				this.m_Bar4 = (double)info.GetValue("NewDataEventArgs+m_Bar4", typeof(double));
				this.m_AudioEnable = (bool)info.GetValue("NewDataEventArgs+m_AudioEnable", typeof(bool));
				this.m_CenterFrequency = (double)info.GetValue("NewDataEventArgs+m_CenterFrequency", typeof(double));
				this.m_DeEmphasis = (double)info.GetValue("NewDataEventArgs+m_DeEmphasis", typeof(double));
				this.m_DeEmphasisEnable = (bool)info.GetValue("NewDataEventArgs+m_DeEmphasisEnable", typeof(bool));
				// The enum keys are cast straight to their types, so the stream must carry values
				// of those exact enum types for these reads to succeed.
				this.m_DemodType = (DemodType)info.GetValue("NewDataEventArgs+m_DemodType", typeof(DemodType));
				this.m_DemodRBW = (double)info.GetValue("NewDataEventArgs+m_DemodRBW", typeof(double));
				this.m_DemodRBWType = (RBWType)info.GetValue("NewDataEventArgs+m_DemodRBWType", typeof(RBWType));
				this.m_DemodState = (DemodState)info.GetValue("NewDataEventArgs+m_DemodState", typeof(DemodState));
				this.m_HPF = (HPF)info.GetValue("NewDataEventArgs+m_HPF", typeof(HPF));
				this.m_LPF = (LPF)info.GetValue("NewDataEventArgs+m_LPF", typeof(LPF));
			}
			catch(Exception e)
			{
				// Unlike the numbered groups, nothing is restored. Fields after the failing key
				// keep the zero or false they had on entry.
				this.m_NewDataEventArgs01 = null;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
				// A missing key gives false and a null marker 10.
				this.m_RFPreselInputOverload = (bool)info.GetValue("NewDataEventArgs+m_RFPreselInputOverload", typeof(bool));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
				this.m_RFPreselInputOverload = false;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
				// A missing key gives false and a null marker 11.
				this.m_IsDualAcquisition = (bool)info.GetValue("NewDataEventArgs+m_IsDualAcquisition", typeof(bool));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
				this.m_IsDualAcquisition = false;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
				// The fallback of 1 keeps the value at least one FFT when the key is missing.
				this.m_MinNumberOfFFTs = (int)info.GetValue("NewDataEventArgs+m_MinNumberOfFFTs", typeof(int));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
				this.m_MinNumberOfFFTs = 1;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
				// Zero is restored when the key is absent.
				this.m_TQTTimeStepSize = (double)info.GetValue("NewDataEventArgs+m_TQTTimeStepSize", typeof(double));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
				this.m_TQTTimeStepSize = 0;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
				// Read with typeof(ulong) to match the ulong written by GetObjectData.
				this.m_ActualMaxCaptureSamples = (ulong)info.GetValue("NewDataEventArgs+m_ActualMaxCaptureSamples", typeof(ulong));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
				this.m_ActualMaxCaptureSamples = 0;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
				// The two spur-free bandwidths are read as a pair, so the marker for this group is
				// null unless both keys are present.
				this.m_MaxSpurFreeBW = (double)info.GetValue("NewDataEventArgs+m_MaxSpurFreeBW", typeof(double));
				this.m_MaxDodgableSpurFreeBW = (double)info.GetValue("NewDataEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
			}
			catch(Exception e)
			{
				// This catch and the next two restore no defaults. MaxSpurFreeBW,
				// MaxDodgableSpurFreeBW, ActualMixerState and ActualAcquisitionPoints64 keep
				// whatever the failed block left, which is zero unless a read already succeeded.
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
				// Read as int. If the key is missing, the field is not reset.
				this.m_ActualMixerState = (int)info.GetValue("NewDataEventArgs+m_ActualMixerState", typeof(int));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
			}
			try
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
				// If this key is missing, a caller can still fall back on the 32-bit
				// AcquisitionPoints from the first group, provided that group's marker is not
				// null.
				this.m_ActualAcquisitionPoints64 = (long)info.GetValue("NewDataEventArgs+m_ActualAcquisitionPoints64", typeof(long));
			}
			catch(Exception e)
			{
				this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
			}
			// These blocks read no keys and cannot throw, so the markers for NewDataEventArgs2 to
			// 5 are always this after reading back.
			try
			{
				this.m_NewDataEventArgs2 = this;
			}
			catch(Exception e)
			{
				this.m_NewDataEventArgs2 = null;
			}
			try
			{
				this.m_NewDataEventArgs3 = this;
			}
			catch(Exception e)
			{
				this.m_NewDataEventArgs3 = null;
			}
			try
			{
				this.m_NewDataEventArgs4 = this;
			}
			catch(Exception e)
			{
				this.m_NewDataEventArgs4 = null;
			}
			try
			{
				this.m_NewDataEventArgs5 = this;
			}
			catch(Exception e)
			{
				this.m_NewDataEventArgs5 = null;
			}
		}

		/// <summary>
		/// Keys are "NewDataEventArgs+" plus the field name and must match the reading constructor
		/// exactly. Renaming one makes streams that carry the old name fall into that group's
		/// catch, which nulls its marker. The base class writes its own values first.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base call comes first, so the base class's keys sit in the same
			// SerializationInfo. Those keys need to stay distinct from the prefixed names used
			// here.
			base.GetObjectData(info, context);
			// AddValue accepts a null array. The reading constructor then gets back null for Data
			// without a failure, so a null trace still counts as a present group.
			info.AddValue("NewDataEventArgs+m_Data", this.m_Data);
			// The float array is written once, although the reading constructor reads this key in
			// two places.
			info.AddValue("NewDataEventArgs+m_DataFloat", this.m_DataFloat);
			info.AddValue("NewDataEventArgs+m_AcquisitionPoints", this.m_AcquisitionPoints);
			info.AddValue("NewDataEventArgs+m_ChunkIndex", this.m_ChunkIndex);
			info.AddValue("NewDataEventArgs+m_ChunkCount", this.m_ChunkCount);
			info.AddValue("NewDataEventArgs+m_ActualAcqTime", this.m_ActualAcqTime);
			info.AddValue("NewDataEventArgs+m_ActualIFBW", this.m_ActualIFBW);
			info.AddValue("NewDataEventArgs+m_ActualPreFilterBW", this.m_ActualPreFilterBW);
			info.AddValue("NewDataEventArgs+m_SampleInterval", this.m_SampleInterval);
			info.AddValue("NewDataEventArgs+m_DataFormat", this.m_DataFormat);
			info.AddValue("NewDataEventArgs+m_PredictSettings", this.m_PredictSettings);
			info.AddValue("NewDataEventArgs+m_RealNumbers", this.m_RealNumbers);
			info.AddValue("NewDataEventArgs+m_InvertedSpectrum", this.m_InvertedSpectrum);
			info.AddValue("NewDataEventArgs+m_ADCOverRange", this.m_ADCOverRange);
			info.AddValue("NewDataEventArgs+m_TriggerInterpolatorTime", this.m_TriggerInterpolatorTime);
			info.AddValue("NewDataEventArgs+m_AuxTriggerDelay", this.m_AuxTriggerDelay);
			info.AddValue("NewDataEventArgs+m_ActualIFType", this.m_ActualIFType);
			info.AddValue("NewDataEventArgs+m_LowBandSwitchBypassUsed", this.m_LowBandSwitchBypassUsed);
			info.AddValue("NewDataEventArgs+m_MechanicalAttenuatorBypassUsed", this.m_MechanicalAttenuatorBypassUsed);
			info.AddValue("NewDataEventArgs+m_InputClippingLevel", this.m_InputClippingLevel);
			info.AddValue("NewDataEventArgs+m_ExternalSwitchBoxUsed", this.m_ExternalSwitchBoxUsed);
			info.AddValue("NewDataEventArgs+m_ExternalAmpCorApplied", this.m_ExternalAmpCorApplied);
			info.AddValue("NewDataEventArgs+m_IFFlatnessExtended", this.m_IFFlatnessExtended);
			info.AddValue("NewDataEventArgs+m_DBFS", this.m_DBFS);
			info.AddValue("NewDataEventArgs+m_SyncTriggerTime", this.m_SyncTriggerTime);
			info.AddValue("NewDataEventArgs+m_RFPreselIOBInput", this.m_RFPreselIOBInput);
			// The offset is written, but NewData and NewDataFloat are not, so a receiver gets the
			// offset without the arrays it indexes.
			info.AddValue("NewDataEventArgs+m_NewDataOffset", this.m_NewDataOffset);
			info.AddValue("NewDataEventArgs+m_Meter1", this.m_Meter1);
			info.AddValue("NewDataEventArgs+m_Meter2", this.m_Meter2);
			info.AddValue("NewDataEventArgs+m_Meter3", this.m_Meter3);
			info.AddValue("NewDataEventArgs+m_Meter4", this.m_Meter4);
			info.AddValue("NewDataEventArgs+m_Bar1", this.m_Bar1);
			info.AddValue("NewDataEventArgs+m_Bar2", this.m_Bar2);
			info.AddValue("NewDataEventArgs+m_Bar3", this.m_Bar3);
			info.AddValue("NewDataEventArgs+m_Bar4", this.m_Bar4);
			info.AddValue("NewDataEventArgs+m_AudioEnable", this.m_AudioEnable);
			info.AddValue("NewDataEventArgs+m_CenterFrequency", this.m_CenterFrequency);
			info.AddValue("NewDataEventArgs+m_DeEmphasis", this.m_DeEmphasis);
			info.AddValue("NewDataEventArgs+m_DeEmphasisEnable", this.m_DeEmphasisEnable);
			info.AddValue("NewDataEventArgs+m_DemodType", this.m_DemodType);
			info.AddValue("NewDataEventArgs+m_DemodRBW", this.m_DemodRBW);
			info.AddValue("NewDataEventArgs+m_DemodRBWType", this.m_DemodRBWType);
			info.AddValue("NewDataEventArgs+m_DemodState", this.m_DemodState);
			info.AddValue("NewDataEventArgs+m_HPF", this.m_HPF);
			info.AddValue("NewDataEventArgs+m_LPF", this.m_LPF);
			info.AddValue("NewDataEventArgs+m_RFPreselInputOverload", this.m_RFPreselInputOverload);
			info.AddValue("NewDataEventArgs+m_IsDualAcquisition", this.m_IsDualAcquisition);
			info.AddValue("NewDataEventArgs+m_MinNumberOfFFTs", this.m_MinNumberOfFFTs);
			info.AddValue("NewDataEventArgs+m_TQTTimeStepSize", this.m_TQTTimeStepSize);
			// Uses the ulong overload, which keeps the value's type for the typed read back.
			info.AddValue("NewDataEventArgs+m_ActualMaxCaptureSamples", this.m_ActualMaxCaptureSamples);
			info.AddValue("NewDataEventArgs+m_MaxSpurFreeBW", this.m_MaxSpurFreeBW);
			info.AddValue("NewDataEventArgs+m_MaxDodgableSpurFreeBW", this.m_MaxDodgableSpurFreeBW);
			info.AddValue("NewDataEventArgs+m_ActualMixerState", this.m_ActualMixerState);
			// Each field written here must have a matching GetValue in the reading constructor. A
			// new field needs both a key here and a guarded group there, or it will not survive a
			// round trip.
			info.AddValue("NewDataEventArgs+m_ActualAcquisitionPoints64", this.m_ActualAcquisitionPoints64);
		}
		
		#region ICompleteEventArgs Members

		/// <summary>
		/// Version is implemented explicitly for ICompleteEventArgs and returns the base class
		/// value unchanged.
		/// </summary>
		IVersion IQPairs.ICompleteEventArgs.Version
		{
			// Reached only when the object is used through ICompleteEventArgs. Access through any
			// other type goes to the base member directly, and both routes give the same value.
			get {
				return base.Version;
			}
		}
		#endregion
	}
}
