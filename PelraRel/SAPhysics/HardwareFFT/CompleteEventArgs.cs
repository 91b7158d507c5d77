/*
 * Holds the result of a finished acquisition: sample arrays in double or float form, the chunk
 * position, the settings actually used and hardware status flags. Each value sits in a plain field
 * with a read-only property and a separate set method. A producer creates an instance with the
 * default constructor, which fills in defaults, then sets values before passing it on.
 * GetObjectData writes every field under a "CompleteEventArgs+" key, and the serialization
 * constructor reads them back in groups. Each group is tied to a field holding this instance as
 * one interface, which stays null when the group cannot be read, so readers can test which views
 * are complete.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.Physics;
using PelraRel.SAPhysics.HardwareFFT;
namespace PelraRel.SAPhysics.HardwareFFT
{
	//====================================================
	[Serializable] public class CompleteEventArgs : PhysicsResultEventArgs,ISerializable, ICompleteEventArgs11, ICompleteEventArgs10, ICompleteEventArgs9, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1
	{
		/// <summary>
		/// Self-reference for the IQPairs ICompleteEventArgs view. Both constructors set it to
		/// this, but after deserialization it is null unless Data, AcquisitionPoints, ChunkIndex
		/// and ChunkCount all read back. Test the property for null before relying on those values.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs Agilent_SAPhysics_IQPairs_CompleteEventArgs { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs; } }
		/// <summary>
		/// Self-reference for the IQPairs ICompleteEventArgs1 view. After deserialization it is
		/// this only if all ten values from ActualAcqTime through TriggerInterpolatorTime read
		/// back, otherwise null.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 Agilent_SAPhysics_IQPairs_CompleteEventArgs1 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1; } }
		/// <summary>
		/// Reads the same keys as the first group plus m_DataFloat, which here has no inner catch.
		/// A stream without m_DataFloat leaves this field null while the first self-reference stays
		/// this.
		/// </summary>
		ICompleteEventArgs m_CompleteEventArgs01;
		public ICompleteEventArgs CompleteEventArgs01 { get { return m_CompleteEventArgs01; } }
		/// <summary>
		/// Remote view, tied only to the m_ServerPort key. When that key is missing this becomes
		/// null and ServerPort goes back to -1.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;
		public PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 Keysight_SAPhysics_IQPairs_RemoteEventArgs1 { get { return m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1; } }
		/// <summary>
		/// Tied only to the m_DataFloat key. On failure it is null and DataFloat is null.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 Agilent_SAPhysics_IQPairs_CompleteEventArgs2 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 Agilent_SAPhysics_IQPairs_CompleteEventArgs3 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 Agilent_SAPhysics_IQPairs_CompleteEventArgs4 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 Agilent_SAPhysics_IQPairs_CompleteEventArgs5 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5; } }
		/// <summary>
		/// This field is set inside a try block that reads no keys and only assigns this, so it
		/// ends as this after either constructor. The same holds for the local ICompleteEventArgs3
		/// to ICompleteEventArgs11 fields and the IQPairs ICompleteEventArgs18 field.
		/// </summary>
		ICompleteEventArgs2 m_CompleteEventArgs2;
		public ICompleteEventArgs2 CompleteEventArgs2 { get { return m_CompleteEventArgs2; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 Agilent_SAPhysics_IQPairs_CompleteEventArgs6 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 Agilent_SAPhysics_IQPairs_CompleteEventArgs7 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 Agilent_SAPhysics_IQPairs_CompleteEventArgs8 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 Agilent_SAPhysics_IQPairs_CompleteEventArgs9 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 Agilent_SAPhysics_IQPairs_CompleteEventArgs10 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10; } }
		/// <summary>
		/// Ends as this in both constructors; its deserialization block reads nothing.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 Agilent_SAPhysics_IQPairs_CompleteEventArgs18 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18; } }
		ICompleteEventArgs3 m_CompleteEventArgs3;
		public ICompleteEventArgs3 CompleteEventArgs3 { get { return m_CompleteEventArgs3; } }
		ICompleteEventArgs4 m_CompleteEventArgs4;
		public ICompleteEventArgs4 CompleteEventArgs4 { get { return m_CompleteEventArgs4; } }
		ICompleteEventArgs5 m_CompleteEventArgs5;
		public ICompleteEventArgs5 CompleteEventArgs5 { get { return m_CompleteEventArgs5; } }
		ICompleteEventArgs6 m_CompleteEventArgs6;
		public ICompleteEventArgs6 CompleteEventArgs6 { get { return m_CompleteEventArgs6; } }
		ICompleteEventArgs7 m_CompleteEventArgs7;
		public ICompleteEventArgs7 CompleteEventArgs7 { get { return m_CompleteEventArgs7; } }
		/// <summary>
		/// Tied to m_IsDualAcquisition; when that key is missing this is null and IsDualAcquisition
		/// is false.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 Agilent_SAPhysics_IQPairs_CompleteEventArgs11 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11; } }
		ICompleteEventArgs8 m_CompleteEventArgs8;
		public ICompleteEventArgs8 CompleteEventArgs8 { get { return m_CompleteEventArgs8; } }
		/// <summary>
		/// Tied to m_MinNumberOfFFTs; on failure this is null and MinNumberOfFFTs goes back to 1.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 Agilent_SAPhysics_IQPairs_CompleteEventArgs12 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 Agilent_SAPhysics_IQPairs_CompleteEventArgs13 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13; } }
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 Agilent_SAPhysics_IQPairs_CompleteEventArgs14 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14; } }
		/// <summary>
		/// Tied to both spur-free bandwidth keys. On failure this is null but neither value is
		/// reset: one read before the throw keeps what was read, and the other stays at 0.0.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 Agilent_SAPhysics_IQPairs_CompleteEventArgs15 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15; } }
		/// <summary>
		/// Tied to m_ActualMixerState; on failure this is null and the mixer state stays 0, because
		/// nothing resets it.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 Agilent_SAPhysics_IQPairs_CompleteEventArgs16 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16; } }
		/// <summary>
		/// Tied to m_ActualAcquisitionPoints64; on failure this is null and the 64-bit count stays
		/// 0.
		/// </summary>
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 Agilent_SAPhysics_IQPairs_CompleteEventArgs17 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17; } }
		ICompleteEventArgs9 m_CompleteEventArgs9;
		public ICompleteEventArgs9 CompleteEventArgs9 { get { return m_CompleteEventArgs9; } }
		ICompleteEventArgs10 m_CompleteEventArgs10;
		public ICompleteEventArgs10 CompleteEventArgs10 { get { return m_CompleteEventArgs10; } }
		ICompleteEventArgs11 m_CompleteEventArgs11;
		public ICompleteEventArgs11 CompleteEventArgs11 { get { return m_CompleteEventArgs11; } }
		/// <summary>
		/// Sample buffer in double form. The setter stores the caller's array reference without
		/// copying, so later changes to that array show through Data. Neither constructor assigns
		/// it except by deserialization, so a new instance starts with null.
		/// </summary>
		double[] m_Data;
		public double[] Data{ get { return m_Data; } }
		public void setData(double[] arg) { m_Data = arg;}
		//--------------------------------------------------
		float[] m_DataFloat;
		/// <summary>
		/// Float form of the samples, null after the default constructor. No code here links its
		/// length or content to Data, or says which of the two a consumer should read.
		/// </summary>
		public float[] DataFloat{ get { return m_DataFloat; } }
		public void setDataFloat(float[] arg) { m_DataFloat = arg;}
		//--------------------------------------------------
		int m_AcquisitionPoints;
		/// <summary>
		/// 32-bit point count, kept apart from ActualAcquisitionPoints64. This class does not keep
		/// the two consistent.
		/// </summary>
		public int AcquisitionPoints{ get { return m_AcquisitionPoints; } }
		public void setAcquisitionPoints(int arg) { m_AcquisitionPoints = arg;}
		//--------------------------------------------------
		int m_ChunkIndex;
		/// <summary>
		/// Stored exactly as given; no range check ties ChunkIndex to ChunkCount. Both start at 0.
		/// </summary>
		public int ChunkIndex{ get { return m_ChunkIndex; } }
		public void setChunkIndex(int arg) { m_ChunkIndex = arg;}
		//--------------------------------------------------
		int m_ChunkCount;
		/// <summary>
		/// Read and written in the same groups as ChunkIndex, so after deserialization the two come
		/// from the same stream or, if the first group fails part-way, keep whatever was read
		/// before the failure.
		/// </summary>
		public int ChunkCount{ get { return m_ChunkCount; } }
		public void setChunkCount(int arg) { m_ChunkCount = arg;}
		//--------------------------------------------------
		double m_ActualAcqTime;
		/// <summary>
		/// This double and the ones below up to SampleInterval have no value from the default
		/// constructor, so they are 0.0 until set.
		/// </summary>
		public double ActualAcqTime{ get { return m_ActualAcqTime; } }
		public void setActualAcqTime(double arg) { m_ActualAcqTime = arg;}
		//--------------------------------------------------
		double m_ActualIFBW;
		public double ActualIFBW{ get { return m_ActualIFBW; } }
		public void setActualIFBW(double arg) { m_ActualIFBW = arg;}
		//--------------------------------------------------
		double m_ActualPreFilterBW;
		public double ActualPreFilterBW{ get { return m_ActualPreFilterBW; } }
		public void setActualPreFilterBW(double arg) { m_ActualPreFilterBW = arg;}
		//--------------------------------------------------
		double m_SampleInterval;
		public double SampleInterval{ get { return m_SampleInterval; } }
		public void setSampleInterval(double arg) { m_SampleInterval = arg;}
		//--------------------------------------------------
		PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat;
		/// <summary>
		/// Enum value that is serialized as the enum type and cast back on read. Its default is the
		/// enum's zero value, since neither constructor sets it otherwise.
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat{ get { return m_DataFormat; } }
		public void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg) { m_DataFormat = arg;}
		//--------------------------------------------------
		bool m_PredictSettings;
		/// <summary>
		/// Written and read under the m_PredictSettings key; it has no separate key of its own.
		/// </summary>
		public bool PredictSettings{ get { return m_PredictSettings; } }
		public void setPredictSettings(bool arg) { m_PredictSettings = arg;}
		//--------------------------------------------------
		public bool PreviewSettings
		{
			// PreviewSettings is a read-only alias with no field or setter of its own, so
			// setPredictSettings changes both properties together.
			get { return PredictSettings; }
		}
		//--------------------------------------------------
		bool m_RealNumbers;
		public bool RealNumbers{ get { return m_RealNumbers; } }
		public void setRealNumbers(bool arg) { m_RealNumbers = arg;}
		//--------------------------------------------------
		bool m_InvertedSpectrum;
		/// <summary>
		/// Boolean status flags like this one start false and are only changed by their setters or
		/// by deserialization.
		/// </summary>
		public bool InvertedSpectrum{ get { return m_InvertedSpectrum; } }
		public void setInvertedSpectrum(bool arg) { m_InvertedSpectrum = arg;}
		//--------------------------------------------------
		bool m_ADCOverRange;
		public bool ADCOverRange{ get { return m_ADCOverRange; } }
		public void setADCOverRange(bool arg) { m_ADCOverRange = arg;}
		//--------------------------------------------------
		double m_TriggerInterpolatorTime;
		public double TriggerInterpolatorTime{ get { return m_TriggerInterpolatorTime; } }
		public void setTriggerInterpolatorTime(double arg) { m_TriggerInterpolatorTime = arg;}
		//--------------------------------------------------
		int m_ServerPort;
		/// <summary>
		/// ServerPort is the only value here exposed through a public property setter rather than a
		/// set method. It starts at -1 in the default constructor and falls back to -1 when its key
		/// is missing.
		/// </summary>
		public int ServerPort
		{
			get { return m_ServerPort; }
			set { m_ServerPort = value; }
		}
		//--------------------------------------------------
		double m_AuxTriggerDelay;
		public double AuxTriggerDelay{ get { return m_AuxTriggerDelay; } }
		public void setAuxTriggerDelay(double arg) { m_AuxTriggerDelay = arg;}
		//--------------------------------------------------
		IFTypes m_ActualIFType;
		/// <summary>
		/// Defaults to IFTypes.AutoIF in both constructors, so an instance built from a stream
		/// without this key matches a freshly made one.
		/// </summary>
		public IFTypes ActualIFType{ get { return m_ActualIFType; } }
		public void setActualIFType(IFTypes arg) { m_ActualIFType = arg;}
		//--------------------------------------------------
		bool m_LowBandSwitchBypassUsed;
		public bool LowBandSwitchBypassUsed{ get { return m_LowBandSwitchBypassUsed; } }
		/// <summary>
		/// This setter and the ones after it up to SetRFPreselInputOverload start with a capital
		/// "Set". Callers must use these names as written.
		/// </summary>
		public void SetLowBandSwitchBypassUsed(bool arg) { m_LowBandSwitchBypassUsed = arg;}
		//--------------------------------------------------
		bool m_MechanicalAttenuatorBypassUsed;
		public bool MechanicalAttenuatorBypassUsed{ get { return m_MechanicalAttenuatorBypassUsed; } }
		public void SetMechanicalAttenuatorBypassUsed(bool arg) { m_MechanicalAttenuatorBypassUsed = arg;}
		//--------------------------------------------------
		double m_InputClippingLevel;
		/// <summary>
		/// Both constructors use -999.0 as the default, so a value read from a stream and a default
		/// are told apart only by comparing against that number.
		/// </summary>
		public double InputClippingLevel{ get { return m_InputClippingLevel; } }
		public void SetInputClippingLevel(double arg) { m_InputClippingLevel = arg;}
		//--------------------------------------------------
		bool m_ExternalSwitchBoxUsed;
		public bool ExternalSwitchBoxUsed{ get { return m_ExternalSwitchBoxUsed; } }
		public void SetExternalSwitchBoxUsed(bool arg) { m_ExternalSwitchBoxUsed = arg;}
		//--------------------------------------------------
		bool m_ExternalAmpCorApplied;
		public bool ExternalAmpCorApplied{ get { return m_ExternalAmpCorApplied; } }
		public void SetExternalAmpCorApplied(bool arg) { m_ExternalAmpCorApplied = arg;}
		//--------------------------------------------------
		bool m_IFFlatnessExtended;
		public bool IFFlatnessExtended{ get { return m_IFFlatnessExtended; } }
		public void SetIFFlatnessExtended(bool arg) { m_IFFlatnessExtended = arg;}
		//--------------------------------------------------
		double m_DBFS;
		/// <summary>
		/// Defaults to double.MinValue in both constructors; the same number appears when the key
		/// is missing.
		/// </summary>
		public double DBFS{ get { return m_DBFS; } }
		public void SetDBFS(double arg) { m_DBFS = arg;}
		//--------------------------------------------------
		double m_SyncTriggerTime;
		public double SyncTriggerTime{ get { return m_SyncTriggerTime; } }
		public void SetSyncTriggerTime(double arg) { m_SyncTriggerTime = arg;}
		//--------------------------------------------------
		int m_RFPreselIOBInput;
		/// <summary>
		/// Defaults to 0 in both constructors.
		/// </summary>
		public int RFPreselIOBInput{ get { return m_RFPreselIOBInput; } }
		public void SetRFPreselIOBInput(int arg) { m_RFPreselIOBInput = arg;}
		//--------------------------------------------------
		bool m_RFPreselInputOverload;
		public bool RFPreselInputOverload{ get { return m_RFPreselInputOverload; } }
		public void SetRFPreselInputOverload(bool arg) { m_RFPreselInputOverload = arg;}
		//--------------------------------------------------
		bool m_IsDualAcquisition;
		public bool IsDualAcquisition{ get { return m_IsDualAcquisition; } }
		public void setIsDualAcquisition(bool arg) { m_IsDualAcquisition = arg;}
		//--------------------------------------------------
		int m_MinNumberOfFFTs;
		/// <summary>
		/// Starts at 1 rather than 0, both here and in the deserialization fallback.
		/// </summary>
		public int MinNumberOfFFTs{ get { return m_MinNumberOfFFTs; } }
		public void setMinNumberOfFFTs(int arg) { m_MinNumberOfFFTs = arg;}
		//--------------------------------------------------
		double m_TQTTimeStepSize;
		public double TQTTimeStepSize{ get { return m_TQTTimeStepSize; } }
		public void setTQTTimeStepSize(double arg) { m_TQTTimeStepSize = arg;}
		//--------------------------------------------------
		ulong m_ActualMaxCaptureSamples;
		/// <summary>
		/// Unsigned 64-bit value; the 0L written by the constructors converts to ulong implicitly.
		/// </summary>
		public ulong ActualMaxCaptureSamples{ get { return m_ActualMaxCaptureSamples; } }
		public void setActualMaxCaptureSamples(ulong arg) { m_ActualMaxCaptureSamples = arg;}
		//--------------------------------------------------
		double m_MaxSpurFreeBW;
		/// <summary>
		/// Neither this nor MaxDodgableSpurFreeBW gets an explicit default, so both are 0.0 on a
		/// new instance.
		/// </summary>
		public double MaxSpurFreeBW{ get { return m_MaxSpurFreeBW; } }
		public void setMaxSpurFreeBW(double arg) { m_MaxSpurFreeBW = arg;}
		//--------------------------------------------------
		double m_MaxDodgableSpurFreeBW;
		public double MaxDodgableSpurFreeBW{ get { return m_MaxDodgableSpurFreeBW; } }
		public void setMaxDodgableSpurFreeBW(double arg) { m_MaxDodgableSpurFreeBW = arg;}
		//--------------------------------------------------
		int m_ActualMixerState;
		/// <summary>
		/// No explicit default; 0 on a new instance and after a failed read.
		/// </summary>
		public int ActualMixerState{ get { return m_ActualMixerState; } }
		public void setActualMixerState(int arg) { m_ActualMixerState = arg;}
		//--------------------------------------------------
		long m_ActualAcquisitionPoints64;
		/// <summary>
		/// 64-bit point count with no explicit default, so it is 0 until set.
		/// </summary>
		public long ActualAcquisitionPoints64{ get { return m_ActualAcquisitionPoints64; } }
		public void setActualAcquisitionPoints64(long arg) { m_ActualAcquisitionPoints64 = arg;}
		//--------------------------------------------------
		public CompleteEventArgs():base()
		{
			// Every self-reference is set to this, so a locally built instance exposes all
			// interface views. The value defaults assigned below match the fallbacks used in the
			// serialization constructor.
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
			m_CompleteEventArgs01 = this;
			m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
			// -1 is the same value the serialization constructor restores when m_ServerPort is
			// missing.
			m_ServerPort = -1;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
			// Assigning null is explicit even though it is the field default, which keeps this
			// list parallel to the deserialization fallback.
			m_DataFloat = null;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
			m_AuxTriggerDelay = 0.0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
			m_ActualIFType = IFTypes.AutoIF;
			m_LowBandSwitchBypassUsed = false;
			m_MechanicalAttenuatorBypassUsed = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
			m_InputClippingLevel = -999.0;
			m_CompleteEventArgs2 = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
			m_ExternalSwitchBoxUsed = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
			m_ExternalAmpCorApplied = false;
			m_IFFlatnessExtended = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
			// Same default the m_DBFS group restores on failure.
			m_DBFS = double.MinValue;
			m_SyncTriggerTime = 0.0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
			m_RFPreselIOBInput = 0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
			m_RFPreselInputOverload = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
			m_CompleteEventArgs3 = this;
			m_CompleteEventArgs4 = this;
			m_CompleteEventArgs5 = this;
			m_CompleteEventArgs6 = this;
			m_CompleteEventArgs7 = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
			m_IsDualAcquisition = false;
			m_CompleteEventArgs8 = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
			// MinNumberOfFFTs starts at 1, matching its fallback.
			m_MinNumberOfFFTs = 1;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
			m_TQTTimeStepSize = 0.0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
			// A ulong field given 0L; the compiler converts the constant.
			m_ActualMaxCaptureSamples = 0L;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
			m_CompleteEventArgs9 = this;
			m_CompleteEventArgs10 = this;
			m_CompleteEventArgs11 = this;
		}
		/// <summary>
		/// base(info, context) runs before any block here. Each try block then sets its
		/// self-reference to this and reads its keys. The first failing GetValue jumps to the
		/// catch, which nulls the self-reference and usually puts the group's values back to
		/// defaults. Later blocks overwrite earlier ones, so repeated keys take their last
		/// successful read. For example, if only m_IFFlatnessExtended is missing, the
		/// ICompleteEventArgs7 block reads ExternalAmpCorApplied as true, throws on the next key,
		/// then resets both to false and nulls that view.
		/// </summary>
		public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs=this;
				m_Data=(double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
				// The inner catch swallows a missing m_DataFloat, so the rest of this block still
				// reads AcquisitionPoints, ChunkIndex and ChunkCount.
				try { m_DataFloat=(float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[])); } catch { }
				m_AcquisitionPoints=(int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
				m_ChunkIndex=(int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
				m_ChunkCount=(int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
			}
			catch
			{
				// No values are reset here: anything read before the throw keeps its value, and
				// the rest stay at their field defaults.
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs=null;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1=this;
				m_ActualAcqTime=(double)info.GetValue("CompleteEventArgs+m_ActualAcqTime", typeof(double));
				m_ActualIFBW=(double)info.GetValue("CompleteEventArgs+m_ActualIFBW", typeof(double));
				m_ActualPreFilterBW=(double)info.GetValue("CompleteEventArgs+m_ActualPreFilterBW", typeof(double));
				m_SampleInterval=(double)info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(double));
				m_DataFormat=(PelraRel.SAPhysics.IQPairs.DataFormat)info.GetValue("CompleteEventArgs+m_DataFormat", typeof(PelraRel.SAPhysics.IQPairs.DataFormat));
				m_PredictSettings=(bool)info.GetValue("CompleteEventArgs+m_PredictSettings", typeof(bool));
				m_RealNumbers=(bool)info.GetValue("CompleteEventArgs+m_RealNumbers", typeof(bool));
				m_InvertedSpectrum=(bool)info.GetValue("CompleteEventArgs+m_InvertedSpectrum", typeof(bool));
				m_ADCOverRange=(bool)info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool));
				m_TriggerInterpolatorTime=(double)info.GetValue("CompleteEventArgs+m_TriggerInterpolatorTime", typeof(double));
			}
			catch
			{
				// The ten values in this group are not reset either, so a partial read leaves some
				// set and the others at 0 or false.
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1=null;
			}
			try
			{
				m_CompleteEventArgs01=this;
				// These keys were already read in the first block. Reading them again makes this
				// view's null state depend on all five, including m_DataFloat.
				m_Data=(double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
				m_DataFloat=(float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
				m_AcquisitionPoints=(int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
				m_ChunkIndex=(int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
				m_ChunkCount=(int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
			}
			catch
			{
				m_CompleteEventArgs01=null;
			}
			try
			{
				m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1=this;
				// ServerPort has no other source, so a missing key leaves the -1 fallback below as
				// the final value.
				m_ServerPort=(int)info.GetValue("CompleteEventArgs+m_ServerPort", typeof(int));
			}
			catch
			{
				m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1=null;
				m_ServerPort = -1;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2=this;
				// This is the last read of m_DataFloat, so this block decides its final value. A
				// null entry written by GetObjectData reads back as null without failing.
				m_DataFloat=(float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2=null;
				m_DataFloat = null;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3=this;
				m_AuxTriggerDelay=(double)info.GetValue("CompleteEventArgs+m_AuxTriggerDelay", typeof(double));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3=null;
				m_AuxTriggerDelay = 0.0;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4=this;
				// Three values share one block, so a missing m_MechanicalAttenuatorBypassUsed key
				// also discards the IF type and low-band flag just read.
				m_ActualIFType=(IFTypes)info.GetValue("CompleteEventArgs+m_ActualIFType", typeof(IFTypes));
				m_LowBandSwitchBypassUsed=(bool)info.GetValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
				m_MechanicalAttenuatorBypassUsed=(bool)info.GetValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4=null;
				// Same defaults as the default constructor.
				m_ActualIFType = IFTypes.AutoIF;
				m_LowBandSwitchBypassUsed = false;
				m_MechanicalAttenuatorBypassUsed = false;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5=this;
				m_InputClippingLevel=(double)info.GetValue("CompleteEventArgs+m_InputClippingLevel", typeof(double));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5=null;
				m_InputClippingLevel = -999.0;
			}
			try
			{
				// A plain assignment cannot throw, so the catch below never runs and
				// m_CompleteEventArgs2 ends as this.
				m_CompleteEventArgs2=this;
			}
			catch
			{
				m_CompleteEventArgs2=null;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6=this;
				// On failure ExternalSwitchBoxUsed goes back to false and this view becomes null.
				m_ExternalSwitchBoxUsed=(bool)info.GetValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));	
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6=null;
				m_ExternalSwitchBoxUsed = false;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7=this;
				// Both flags are reset together if either key is missing.
				m_ExternalAmpCorApplied=(bool)info.GetValue("CompleteEventArgs+m_ExternalAmpCorApplied", typeof(bool));
				m_IFFlatnessExtended=(bool)info.GetValue("CompleteEventArgs+m_IFFlatnessExtended", typeof(bool));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7=null;
				m_ExternalAmpCorApplied = false;
				m_IFFlatnessExtended = false;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8=this;
				// DBFS and SyncTriggerTime succeed or fall back as a pair.
				m_DBFS=(double)info.GetValue("CompleteEventArgs+m_DBFS", typeof(double));
				m_SyncTriggerTime=(double)info.GetValue("CompleteEventArgs+m_SyncTriggerTime", typeof(double));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8=null;
				m_DBFS = double.MinValue;
				m_SyncTriggerTime = 0.0;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9=this;
				// Missing m_RFPreselIOBInput gives 0 and a null view.
				m_RFPreselIOBInput=(int)info.GetValue("CompleteEventArgs+m_RFPreselIOBInput", typeof(int));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9=null;
				m_RFPreselIOBInput = 0;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10=this;
				// Missing m_RFPreselInputOverload gives false and a null view.
				m_RFPreselInputOverload=(bool)info.GetValue("CompleteEventArgs+m_RFPreselInputOverload", typeof(bool));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10=null;
				m_RFPreselInputOverload = false;
			}
			try
			{
				// No key is read, so this view is always this.
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18=this;
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18=null;
			}
			try
			{
				m_CompleteEventArgs3=this;
			}
			catch
			{
				m_CompleteEventArgs3=null;
			}
			try
			{
				m_CompleteEventArgs4=this;
			}
			catch
			{
				m_CompleteEventArgs4=null;
			}
			try
			{
				m_CompleteEventArgs5=this;
			}
			catch
			{
				m_CompleteEventArgs5=null;
			}
			try
			{
				m_CompleteEventArgs6=this;
			}
			catch
			{
				m_CompleteEventArgs6=null;
			}
			try
			{
				m_CompleteEventArgs7=this;
			}
			catch
			{
				m_CompleteEventArgs7=null;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11=this;
				// Missing m_IsDualAcquisition leaves IsDualAcquisition false.
				m_IsDualAcquisition=(bool)info.GetValue("CompleteEventArgs+m_IsDualAcquisition", typeof(bool));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11=null;
				m_IsDualAcquisition = false;
			}
			try
			{
				m_CompleteEventArgs8=this;
			}
			catch
			{
				m_CompleteEventArgs8=null;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12=this;
				// Falls back to 1, as in the default constructor.
				m_MinNumberOfFFTs=(int)info.GetValue("CompleteEventArgs+m_MinNumberOfFFTs", typeof(int));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12=null;
				m_MinNumberOfFFTs = 1;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13=this;
				// Falls back to 0.0.
				m_TQTTimeStepSize=(double)info.GetValue("CompleteEventArgs+m_TQTTimeStepSize", typeof(double));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13=null;
				m_TQTTimeStepSize = 0.0;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14=this;
				// The boxed value is unboxed as ulong, so the stored entry must have been written
				// as a ulong. GetObjectData writes it that way.
				m_ActualMaxCaptureSamples=(ulong)info.GetValue("CompleteEventArgs+m_ActualMaxCaptureSamples", typeof(ulong));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14=null;
				m_ActualMaxCaptureSamples = 0L;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15=this;
				// If this read succeeds but the next fails, MaxSpurFreeBW keeps the value read
				// while the view is null.
				m_MaxSpurFreeBW=(double)info.GetValue("CompleteEventArgs+m_MaxSpurFreeBW", typeof(double));
				m_MaxDodgableSpurFreeBW=(double)info.GetValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
			}
			catch
			{
				// No defaults are restored here, unlike most other groups.
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15=null;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16=this;
				// On failure ActualMixerState is not reset and stays 0.
				m_ActualMixerState=(int)info.GetValue("CompleteEventArgs+m_ActualMixerState", typeof(int));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16=null;
			}
			try
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17=this;
				// On failure ActualAcquisitionPoints64 is not reset and stays 0.
				m_ActualAcquisitionPoints64=(long)info.GetValue("CompleteEventArgs+m_ActualAcquisitionPoints64", typeof(long));
			}
			catch
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17=null;
			}
			try
			{
				// Plain assignment in a try block; this view always ends as this.
				m_CompleteEventArgs9=this;
			}
			catch
			{
				m_CompleteEventArgs9=null;
			}
			try
			{
				m_CompleteEventArgs10=this;
			}
			catch
			{
				m_CompleteEventArgs10=null;
			}
			try
			{
				m_CompleteEventArgs11=this;
			}
			catch
			{
				m_CompleteEventArgs11=null;
			}
		}
		/// <summary>
		/// Declared new rather than override. Because the class lists ISerializable in its own base
		/// list, the interface maps to this method, so a formatter writes these fields. A call
		/// through a PhysicsResultEventArgs-typed reference would reach only the base method. The
		/// base data is written first, and every key read by the serialization constructor is
		/// written, so a round trip through this class gives back all views as this.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Key strings must match the serialization constructor exactly; renaming one here
			// without renaming it there makes its group fail and nulls that view on read.
			info.AddValue("CompleteEventArgs+m_Data", m_Data);
			// A null array is stored as a null entry, which reads back as null without failing its
			// group.
			info.AddValue("CompleteEventArgs+m_DataFloat", m_DataFloat);
			info.AddValue("CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);
			info.AddValue("CompleteEventArgs+m_ChunkIndex", m_ChunkIndex);
			info.AddValue("CompleteEventArgs+m_ChunkCount", m_ChunkCount);
			info.AddValue("CompleteEventArgs+m_ActualAcqTime", m_ActualAcqTime);
			info.AddValue("CompleteEventArgs+m_ActualIFBW", m_ActualIFBW);
			info.AddValue("CompleteEventArgs+m_ActualPreFilterBW", m_ActualPreFilterBW);
			info.AddValue("CompleteEventArgs+m_SampleInterval", m_SampleInterval);
			// Stored as the enum type, matching the typeof used on read.
			info.AddValue("CompleteEventArgs+m_DataFormat", m_DataFormat);
			info.AddValue("CompleteEventArgs+m_PredictSettings", m_PredictSettings);
			info.AddValue("CompleteEventArgs+m_RealNumbers", m_RealNumbers);
			info.AddValue("CompleteEventArgs+m_InvertedSpectrum", m_InvertedSpectrum);
			info.AddValue("CompleteEventArgs+m_ADCOverRange", m_ADCOverRange);
			info.AddValue("CompleteEventArgs+m_TriggerInterpolatorTime", m_TriggerInterpolatorTime);
			// Written even when it still holds -1, so the reader keeps -1 as a value read rather
			// than a fallback.
			info.AddValue("CompleteEventArgs+m_ServerPort", m_ServerPort);
			info.AddValue("CompleteEventArgs+m_AuxTriggerDelay", m_AuxTriggerDelay);
			// Stored as IFTypes, matching the cast on read.
			info.AddValue("CompleteEventArgs+m_ActualIFType", m_ActualIFType);
			info.AddValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", m_LowBandSwitchBypassUsed);
			info.AddValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", m_MechanicalAttenuatorBypassUsed);
			info.AddValue("CompleteEventArgs+m_InputClippingLevel", m_InputClippingLevel);
			info.AddValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", m_ExternalSwitchBoxUsed);
			info.AddValue("CompleteEventArgs+m_ExternalAmpCorApplied", m_ExternalAmpCorApplied);
			info.AddValue("CompleteEventArgs+m_IFFlatnessExtended", m_IFFlatnessExtended);
			// double.MinValue is written as-is and reads back unchanged.
			info.AddValue("CompleteEventArgs+m_DBFS", m_DBFS);
			info.AddValue("CompleteEventArgs+m_SyncTriggerTime", m_SyncTriggerTime);
			info.AddValue("CompleteEventArgs+m_RFPreselIOBInput", m_RFPreselIOBInput);
			info.AddValue("CompleteEventArgs+m_RFPreselInputOverload", m_RFPreselInputOverload);
			info.AddValue("CompleteEventArgs+m_IsDualAcquisition", m_IsDualAcquisition);
			info.AddValue("CompleteEventArgs+m_MinNumberOfFFTs", m_MinNumberOfFFTs);
			info.AddValue("CompleteEventArgs+m_TQTTimeStepSize", m_TQTTimeStepSize);
			// Stored as ulong so the unboxing cast on read matches.
			info.AddValue("CompleteEventArgs+m_ActualMaxCaptureSamples", m_ActualMaxCaptureSamples);
			info.AddValue("CompleteEventArgs+m_MaxSpurFreeBW", m_MaxSpurFreeBW);
			info.AddValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", m_MaxDodgableSpurFreeBW);
			info.AddValue("CompleteEventArgs+m_ActualMixerState", m_ActualMixerState);
			// Last key written. Key order does not matter to the reader, since it looks entries up
			// by name.
			info.AddValue("CompleteEventArgs+m_ActualAcquisitionPoints64", m_ActualAcquisitionPoints64);
		}
		/// <summary>
		/// Explicit implementation used only when the object is accessed through the IQPairs
		/// ICompleteEventArgs interface. It returns the Version inherited from the base class, so
		/// both give the same object.
		/// </summary>
		PelraRel.Physics.IVersion PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Version
		{
			get
			{
				return base.Version;
			}
		}
	}
}
