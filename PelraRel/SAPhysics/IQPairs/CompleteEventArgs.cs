/*
 * Holds the result of a completed IQ acquisition: sample arrays in double or float form, plus the
 * chunk position, the server port and many measured settings and status flags. Producers fill
 * these through the set methods, and consumers read them through get-only properties; only
 * ServerPort has a public setter. The class also implements ISerializable. GetObjectData writes
 * every field under a "CompleteEventArgs+" key, and the deserializing constructor reads the keys
 * back in groups. Each group backs one interface-typed property, which returns this when its keys
 * were read and null when reading them failed, so a reader can test which groups a received object
 * carries.
 */
using PelraRel.Physics;
using System;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.IQPairs
{
    [Serializable()]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs18, IRemoteEventArgs1, ICompleteEventArgs17, ICompleteEventArgs16, ICompleteEventArgs15, ICompleteEventArgs14, ICompleteEventArgs13, ICompleteEventArgs12, ICompleteEventArgs11, ICompleteEventArgs10, ICompleteEventArgs9, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs1, ICompleteEventArgs, ISerializable
	{
		/// <summary>
		/// Returns this after normal construction. After deserialization it is null if any key of
		/// the first group (data, acquisition points, chunk index or count) could not be read.
		/// </summary>
		public ICompleteEventArgs CompleteEventArgs01 { get { return m_CompleteEventArgs01; } }
		ICompleteEventArgs m_CompleteEventArgs01;

		/// <summary>
		/// Double-precision sample data. setData keeps the caller's array reference as given, and
		/// the getter returns that same reference.
		/// </summary>
		double[] m_Data;
		public double[] Data { get { return m_Data; } }
		public void setData(double[] arg) { m_Data = arg; }

		/// <summary>
		/// Tied to the server-port key. After deserialization it is this when the port was read and
		/// null when it was missing, in which case ServerPort is also reset to -1.
		/// </summary>
		public IRemoteEventArgs1 Keysight_SAPhysics_IQPairs_RemoteEventArgs1 { get { return m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1; } }
		IRemoteEventArgs1 m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;

		/// <summary>
		/// CompleteEventArgs1 through CompleteEventArgs18 follow one rule: each returns this unless
		/// the matching numbered try group in the deserializing constructor threw, in which case it
		/// returns null.
		/// </summary>
		public ICompleteEventArgs1 CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }
		ICompleteEventArgs1 m_CompleteEventArgs1;

		public ICompleteEventArgs2 CompleteEventArgs2 { get { return m_CompleteEventArgs2; } }
		ICompleteEventArgs2 m_CompleteEventArgs2;

		public ICompleteEventArgs3 CompleteEventArgs3 { get { return m_CompleteEventArgs3; } }
		ICompleteEventArgs3 m_CompleteEventArgs3;

		public ICompleteEventArgs4 CompleteEventArgs4 { get { return m_CompleteEventArgs4; } }
		ICompleteEventArgs4 m_CompleteEventArgs4;

		public ICompleteEventArgs5 CompleteEventArgs5 { get { return m_CompleteEventArgs5; } }
		ICompleteEventArgs5 m_CompleteEventArgs5;

		public ICompleteEventArgs6 CompleteEventArgs6 { get { return m_CompleteEventArgs6; } }
		ICompleteEventArgs6 m_CompleteEventArgs6;

		public ICompleteEventArgs7 CompleteEventArgs7 { get { return m_CompleteEventArgs7; } }
		ICompleteEventArgs7 m_CompleteEventArgs7;

		public ICompleteEventArgs8 CompleteEventArgs8 { get { return m_CompleteEventArgs8; } }
		ICompleteEventArgs8 m_CompleteEventArgs8;

		public ICompleteEventArgs9 CompleteEventArgs9 { get { return m_CompleteEventArgs9; } }
		ICompleteEventArgs9 m_CompleteEventArgs9;

		public ICompleteEventArgs10 CompleteEventArgs10 { get { return m_CompleteEventArgs10; } }
		ICompleteEventArgs10 m_CompleteEventArgs10;

		public ICompleteEventArgs11 CompleteEventArgs11 { get { return m_CompleteEventArgs11; } }
		ICompleteEventArgs11 m_CompleteEventArgs11;

		public ICompleteEventArgs12 CompleteEventArgs12 { get { return m_CompleteEventArgs12; } }
		ICompleteEventArgs12 m_CompleteEventArgs12;

		public ICompleteEventArgs13 CompleteEventArgs13 { get { return m_CompleteEventArgs13; } }
		ICompleteEventArgs13 m_CompleteEventArgs13;

		public ICompleteEventArgs14 CompleteEventArgs14 { get { return m_CompleteEventArgs14; } }
		ICompleteEventArgs14 m_CompleteEventArgs14;

		public ICompleteEventArgs15 CompleteEventArgs15 { get { return m_CompleteEventArgs15; } }
		ICompleteEventArgs15 m_CompleteEventArgs15;

		public ICompleteEventArgs16 CompleteEventArgs16 { get { return m_CompleteEventArgs16; } }
		ICompleteEventArgs16 m_CompleteEventArgs16;

		public ICompleteEventArgs17 CompleteEventArgs17 { get { return m_CompleteEventArgs17; } }
		ICompleteEventArgs17 m_CompleteEventArgs17;

		public ICompleteEventArgs18 CompleteEventArgs18 { get { return m_CompleteEventArgs18; } }
		ICompleteEventArgs18 m_CompleteEventArgs18;

		/// <summary>
		/// Single-precision form of the sample data. It is written even when null, and on load it
		/// is taken from the group that backs CompleteEventArgs2.
		/// </summary>
		float[] m_DataFloat;
		public float[] DataFloat { get { return m_DataFloat; } }
		public void setDataFloat(float[] arg) { m_DataFloat = arg; }

		/// <summary>
		/// Acquisition point count, chunk index and chunk count are restored together with m_Data
		/// in the first group.
		/// </summary>
		int m_AcquisitionPoints;
		public int AcquisitionPoints { get { return m_AcquisitionPoints; } }
		public void setAcquisitionPoints(int arg) { m_AcquisitionPoints = arg; }

		int m_ChunkIndex;
		public int ChunkIndex { get { return m_ChunkIndex; } }
		public void setChunkIndex(int arg) { m_ChunkIndex = arg; }

		int m_ChunkCount;
		public int ChunkCount { get { return m_ChunkCount; } }
		public void setChunkCount(int arg) { m_ChunkCount = arg; }

		/// <summary>
		/// Starts at -1, and deserialization falls back to -1 when the key is absent. Unlike the
		/// other values, it can be changed through a public property setter.
		/// </summary>
		int m_ServerPort = -1;
		public int ServerPort { get { return m_ServerPort; } set { m_ServerPort = value; } }

		/// <summary>
		/// Acquisition time, IF and pre-filter bandwidths, sample interval, format and the flags
		/// down to TriggerInterpolatorTime are all read in the group that backs CompleteEventArgs1.
		/// </summary>
		double m_ActualAcqTime;
		public double ActualAcqTime { get { return m_ActualAcqTime; } }
		public void setActualAcqTime( double arg ) { m_ActualAcqTime = arg; }

		double m_ActualIFBW;
		public double ActualIFBW { get { return m_ActualIFBW; } }
		public void setActualIFBW(double arg) { m_ActualIFBW = arg; }

		double m_ActualPreFilterBW;
		public double ActualPreFilterBW { get { return m_ActualPreFilterBW; } }
		public void setActualPreFilterBW(double arg) { m_ActualPreFilterBW = arg; }

		double m_SampleInterval;
		public double SampleInterval { get { return m_SampleInterval; } }
		public void setSampleInterval(double arg) { m_SampleInterval = arg; }

		DataFormat m_DataFormat;
		public DataFormat DataFormat { get { return m_DataFormat; } }
		public void setDataFormat(DataFormat arg) { m_DataFormat = arg; }

		bool m_PredictSettings;
		public bool PredictSettings { get { return m_PredictSettings; } }
		public void setPredictSettings(bool arg) { m_PredictSettings = arg; }

		/// <summary>
		/// Has no field of its own; it always reports the same value as PredictSettings.
		/// </summary>
		public bool PreviewSettings { get { return this.PredictSettings; } }
		bool m_RealNumbers;
		public bool RealNumbers { get { return m_RealNumbers; } }
		public void setRealNumbers(bool arg) { m_RealNumbers = arg; }

		bool m_InvertedSpectrum;
		public bool InvertedSpectrum { get { return m_InvertedSpectrum; } }
		public void setInvertedSpectrum(bool arg) { m_InvertedSpectrum = arg; }

		bool m_ADCOverRange;
		public bool ADCOverRange { get { return m_ADCOverRange; } }
		public void setADCOverRange(bool arg) { m_ADCOverRange = arg; }

		double m_TriggerInterpolatorTime;
		public double TriggerInterpolatorTime { get { return m_TriggerInterpolatorTime; } }
		public void setTriggerInterpolatorTime(double arg) { m_TriggerInterpolatorTime = arg; }

		/// <summary>
		/// Defaults to 0.0, and deserialization resets it to 0 when its key is missing.
		/// </summary>
		double m_AuxTriggerDelay = 0.0;
		public double AuxTriggerDelay { get { return m_AuxTriggerDelay; } }
		public void setAuxTriggerDelay(double arg) { m_AuxTriggerDelay = arg; }
		
		/// <summary>
		/// IF type and the two bypass flags form one group. If any of the three cannot be read, all
		/// three go back to these initial values.
		/// </summary>
		PelraRel.Physics.IFTypes m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
		public PelraRel.Physics.IFTypes ActualIFType { get { return m_ActualIFType; } }
		public void setActualIFType( PelraRel.Physics.IFTypes arg ) { m_ActualIFType = arg; }

		bool m_LowBandSwitchBypassUsed = false;
		public bool LowBandSwitchBypassUsed { get { return m_LowBandSwitchBypassUsed; } }
		public void SetLowBandSwitchBypassUsed( bool arg) { m_LowBandSwitchBypassUsed = arg; }

		bool m_MechanicalAttenuatorBypassUsed = false;
		public bool MechanicalAttenuatorBypassUsed { get { return m_MechanicalAttenuatorBypassUsed; } }
		public void SetMechanicalAttenuatorBypassUsed( bool arg) { m_MechanicalAttenuatorBypassUsed = arg; }

		/// <summary>
		/// The field initializer and the deserialization fallback both use -999, so an object built
		/// either way without this value reports the same number.
		/// </summary>
		double m_InputClippingLevel = -999;
		public double InputClippingLevel { get { return m_InputClippingLevel; } }
		public void SetInputClippingLevel( double arg) { m_InputClippingLevel = arg; }

		bool m_ExternalSwitchBoxUsed = false;
		public bool ExternalSwitchBoxUsed { get { return m_ExternalSwitchBoxUsed; } }
		public void SetExternalSwitchBoxUsed( bool arg ) { m_ExternalSwitchBoxUsed = arg; } 

		bool m_ExternalAmpCorApplied = false;
		public bool ExternalAmpCorApplied { get { return m_ExternalAmpCorApplied; } }
		public void SetExternalAmpCorApplied( bool arg ) { m_ExternalAmpCorApplied = arg; }
		
		bool m_IFFlatnessExtended = false;
		public bool IFFlatnessExtended { get { return m_IFFlatnessExtended; } }
		public void SetIFFlatnessExtended( bool arg ) { m_IFFlatnessExtended = arg; }
		
		/// <summary>
		/// Starts at double.MinValue. It is read together with SyncTriggerTime, and a failure in
		/// that pair restores double.MinValue and 0.
		/// </summary>
		double m_DBFS = double.MinValue;
		public double DBFS { get { return m_DBFS; } }
		public void SetDBFS( double arg ) { m_DBFS = arg; }
		
		double m_SyncTriggerTime = 0;
		public double SyncTriggerTime { get { return m_SyncTriggerTime; } }
		public void SetSyncTriggerTime( double arg ) { m_SyncTriggerTime = arg; }
		
		/// <summary>
		/// The IOB input number and the overload flag below are read in separate groups, so one can
		/// be restored while the other falls back.
		/// </summary>
		int m_RFPreselIOBInput = 0;
		public int RFPreselIOBInput { get { return m_RFPreselIOBInput; } }
		public void SetRFPreselIOBInput( int arg ) { m_RFPreselIOBInput = arg; }

		bool m_RFPreselInputOverload = false;
		public bool RFPreselInputOverload { get { return m_RFPreselInputOverload; } }
		public void SetRFPreselInputOverload( bool arg ) { m_RFPreselInputOverload = arg; }

		bool m_IsDualAcquisition = false;
		public bool IsDualAcquisition { get { return m_IsDualAcquisition; } }
		public void setIsDualAcquisition( bool arg ) { m_IsDualAcquisition = arg; }

		/// <summary>
		/// Starts at 1, not 0, and deserialization also falls back to 1 when the key is absent.
		/// </summary>
		int m_MinNumberOfFFTs = 1;
		public int MinNumberOfFFTs { get { return m_MinNumberOfFFTs; } }
		public void setMinNumberOfFFTs( int arg ) { m_MinNumberOfFFTs = arg; }

		double m_TQTTimeStepSize = 0;
		public double TQTTimeStepSize { get { return m_TQTTimeStepSize; } }
		public void setTQTTimeStepSize( double arg ) { m_TQTTimeStepSize = arg; }

		/// <summary>
		/// Unsigned 64-bit count. It is read back with typeof(ulong) to match the type that
		/// AddValue stored.
		/// </summary>
		ulong m_ActualMaxCaptureSamples = 0;
		public ulong ActualMaxCaptureSamples {
			get {
				return m_ActualMaxCaptureSamples;
			}
		}
		public void setActualMaxCaptureSamples(ulong arg) {
			m_ActualMaxCaptureSamples = arg;
		}
		
		/// <summary>
		/// This bandwidth and MaxDodgableSpurFreeBW form one group. On failure, unlike the earlier
		/// groups, nothing is reset, so each keeps the default 0 unless it was read before the
		/// error.
		/// </summary>
		double m_MaxSpurFreeBW;
		public double MaxSpurFreeBW {
			get {
				return m_MaxSpurFreeBW;
			}
		}
		public void setMaxSpurFreeBW(double arg) {
			m_MaxSpurFreeBW = arg;
		}
		double m_MaxDodgableSpurFreeBW;
		public double MaxDodgableSpurFreeBW {
			get {
				return m_MaxDodgableSpurFreeBW;
			}
		}
		public void setMaxDodgableSpurFreeBW(double arg) {
			m_MaxDodgableSpurFreeBW = arg;
		}

		/// <summary>
		/// Read in its own group. A failed read leaves the default 0, because the catch only nulls
		/// the interface field.
		/// </summary>
		int m_ActualMixerState;
		public int ActualMixerState {
			get {
				return m_ActualMixerState;
			}
		}
		public void setActualMixerState(int arg) {
			m_ActualMixerState = arg;
		}
		
		/// <summary>
		/// 64-bit counterpart to the int AcquisitionPoints. It is kept in a separate field and key,
		/// and its group has no reset on failure.
		/// </summary>
		long m_ActualAcquisitionPoints64;
		public long ActualAcquisitionPoints64 {
			get {
				return m_ActualAcquisitionPoints64;
			}
		}
		public void setActualAcquisitionPoints64(long arg) {
			m_ActualAcquisitionPoints64 = arg;
		}

		// ---------------------------------------------------------------------------
		public CompleteEventArgs()
		{
			// A freshly built instance reports every interface level as present by pointing each
			// view at itself. The deserializing constructor instead decides each one separately.
			m_CompleteEventArgs01 = this;
			m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
			m_CompleteEventArgs1 = this;
			m_CompleteEventArgs2 = this;
			m_CompleteEventArgs3 = this;
			m_CompleteEventArgs4 = this;
			m_CompleteEventArgs5 = this;
			m_CompleteEventArgs6 = this;
			m_CompleteEventArgs7 = this;
			m_CompleteEventArgs8 = this;
			m_CompleteEventArgs9 = this;
			m_CompleteEventArgs10 = this;
			m_CompleteEventArgs11 = this;
			m_CompleteEventArgs12 = this;
			m_CompleteEventArgs13 = this;
			m_CompleteEventArgs14 = this;
			m_CompleteEventArgs15 = this;
			m_CompleteEventArgs16 = this;
			m_CompleteEventArgs17 = this;
			m_CompleteEventArgs18 = this;
		}

		// ---------------------------------------------------------------------------
		public CompleteEventArgs( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
			// Field initializers have already run by the time this body executes, so the defaults
			// (-1 port, -999 clipping, 1 FFT, etc.) are in place before any key is read. Each try
			// group sets its interface field to this first, then reads its keys. A missing or
			// mismatched key throws, so the catch nulls that field and usually restores defaults.
			// Later groups still run. For example, a stream without the "m_InputClippingLevel" key
			// yields CompleteEventArgs5 == null and InputClippingLevel == -999, while
			// CompleteEventArgs6 can still be this.
			try
			{
				m_CompleteEventArgs01 = this;
				m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
				// A failure reading the float array is swallowed here so it does not null the
				// first group. The same key is read again in the CompleteEventArgs2 group, which
				// decides its final value.
				try { m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[])); } catch { }
				m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
				m_ChunkIndex = (int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
				m_ChunkCount = (int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
			}
			catch
			{
				// Fields read before the failing key keep their loaded values; only the interface
				// field is cleared.
				m_CompleteEventArgs01 = null;
			}
			try
			{
				m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
				m_ServerPort = (int)info.GetValue("CompleteEventArgs+m_ServerPort", typeof(int));
			}
			catch
			{
				m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = null;
				// Restores the same -1 the field initializer uses, so a missing port never leaves
				// a half-set value.
				m_ServerPort = -1;
			}
			try
			{
				m_CompleteEventArgs1 = this;
				m_ActualAcqTime = (double)info.GetValue("CompleteEventArgs+m_ActualAcqTime", typeof(double));
				m_ActualIFBW = (double)info.GetValue("CompleteEventArgs+m_ActualIFBW", typeof(double));
				m_ActualPreFilterBW = (double)info.GetValue("CompleteEventArgs+m_ActualPreFilterBW", typeof(double));
				m_SampleInterval = (double)info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(double));
				m_DataFormat = (DataFormat)info.GetValue("CompleteEventArgs+m_DataFormat", typeof(DataFormat));
				m_PredictSettings = (bool)info.GetValue("CompleteEventArgs+m_PredictSettings", typeof(bool));
				m_RealNumbers = (bool)info.GetValue("CompleteEventArgs+m_RealNumbers", typeof(bool));
				m_InvertedSpectrum = (bool)info.GetValue("CompleteEventArgs+m_InvertedSpectrum", typeof(bool));
				m_ADCOverRange = (bool)info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool));
				m_TriggerInterpolatorTime = (double)info.GetValue("CompleteEventArgs+m_TriggerInterpolatorTime", typeof(double));
			}
			catch
			{
				// This catch does not reset the fields, so values read before the failing key
				// remain, and later ones keep their defaults.
				m_CompleteEventArgs1 = null;
			}
			try
			{
				m_CompleteEventArgs2 = this;
				m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
			}
			catch
			{
				m_CompleteEventArgs2 = null;
				// Clears any array loaded by the earlier inner read, so DataFloat is null whenever
				// CompleteEventArgs2 is null.
				m_DataFloat = null;
			}
			try
			{
				m_CompleteEventArgs3 = this;
				m_AuxTriggerDelay = (double)info.GetValue("CompleteEventArgs+m_AuxTriggerDelay", typeof(double));
			}
			catch
			{
				m_CompleteEventArgs3 = null;
				m_AuxTriggerDelay = 0;
			}
			try
			{
				m_CompleteEventArgs4 = this;
				m_ActualIFType = (PelraRel.Physics.IFTypes)info.GetValue("CompleteEventArgs+m_ActualIFType", typeof(PelraRel.Physics.IFTypes));
				m_LowBandSwitchBypassUsed = (bool)info.GetValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
				m_MechanicalAttenuatorBypassUsed = (bool)info.GetValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed" , typeof(bool));
			}
			catch
			{
				// All three fields of this group are restored together, so a partial read cannot
				// leave a mix of loaded and default values.
				m_CompleteEventArgs4 = null;
				m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
				m_LowBandSwitchBypassUsed = false;
				m_MechanicalAttenuatorBypassUsed = false;
			}
			try
			{
				m_CompleteEventArgs5 = this;
				m_InputClippingLevel = (double)info.GetValue("CompleteEventArgs+m_InputClippingLevel", typeof(double));
			}
			catch
			{
				m_CompleteEventArgs5 = null;
				m_InputClippingLevel = -999;
			}
			try
			{
				m_CompleteEventArgs6 = this;
				m_ExternalSwitchBoxUsed = (bool)info.GetValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));
			}
			catch
			{
				m_CompleteEventArgs6 = null;
				m_ExternalSwitchBoxUsed = false;
			}
			try
			{
				m_CompleteEventArgs7 = this;
				m_ExternalAmpCorApplied = (bool)info.GetValue("CompleteEventArgs+m_ExternalAmpCorApplied", typeof(bool));
				m_IFFlatnessExtended = (bool)info.GetValue("CompleteEventArgs+m_IFFlatnessExtended", typeof(bool));
			}
			catch
			{
				m_CompleteEventArgs7 = null;
				m_ExternalAmpCorApplied = false;
				m_IFFlatnessExtended = false;
			}
			try
			{
				m_CompleteEventArgs8 = this;
				m_DBFS = (double)info.GetValue("CompleteEventArgs+m_DBFS", typeof(double));
				m_SyncTriggerTime = (double)info.GetValue("CompleteEventArgs+m_SyncTriggerTime", typeof(double));
			}
			catch
			{
				m_CompleteEventArgs8 = null;
				m_DBFS = double.MinValue;
				m_SyncTriggerTime = 0;
			}
			try
			{
				m_CompleteEventArgs9 = this;
				m_RFPreselIOBInput = (int)info.GetValue("CompleteEventArgs+m_RFPreselIOBInput", typeof(int));
			}
			catch
			{
				m_CompleteEventArgs9 = null;
				m_RFPreselIOBInput = 0;
			}
			try
			{
				m_CompleteEventArgs10 = this;
				m_RFPreselInputOverload = (bool)info.GetValue("CompleteEventArgs+m_RFPreselInputOverload", typeof(bool));
			}
			catch
			{
				m_CompleteEventArgs10 = null;
				m_RFPreselInputOverload = false;
			}
			try
			{
				m_CompleteEventArgs11 = this;
				m_IsDualAcquisition = (bool)info.GetValue("CompleteEventArgs+m_IsDualAcquisition", typeof(bool));
			}
			catch
			{
				m_CompleteEventArgs11 = null;
				m_IsDualAcquisition = false;
			}
			try
			{
				m_CompleteEventArgs12 = this;
				m_MinNumberOfFFTs = (int)info.GetValue("CompleteEventArgs+m_MinNumberOfFFTs", typeof(int));
			}
			catch
			{
				m_CompleteEventArgs12 = null;
				m_MinNumberOfFFTs = 1;
			}
			try
			{
				m_CompleteEventArgs13 = this;
				m_TQTTimeStepSize = (double)info.GetValue("CompleteEventArgs+m_TQTTimeStepSize", typeof(double));
			}
			catch
			{
				m_CompleteEventArgs13 = null;
				m_TQTTimeStepSize = 0;
			}
			try
			{
				m_CompleteEventArgs14 = this;
				m_ActualMaxCaptureSamples = (ulong)info.GetValue("CompleteEventArgs+m_ActualMaxCaptureSamples", typeof(ulong));
			}
			catch
			{
				m_CompleteEventArgs14 = null;
				m_ActualMaxCaptureSamples = 0;
			}

			// Groups 15 to 17 only null their interface field on failure and leave the data fields
			// as they stand.
			try {
				m_CompleteEventArgs15 = this;
				m_MaxSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxSpurFreeBW", typeof(double));
				m_MaxDodgableSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
			}
			catch {
				m_CompleteEventArgs15 = null;
			}

			try {
				m_CompleteEventArgs16 = this;
				m_ActualMixerState = (int)info.GetValue("CompleteEventArgs+m_ActualMixerState", typeof(int));
			}
			catch {
				m_CompleteEventArgs16 = null;
			}

			try {
				m_CompleteEventArgs17 = this;
				m_ActualAcquisitionPoints64 = (long)info.GetValue("CompleteEventArgs+m_ActualAcquisitionPoints64", typeof(long));
			}
			catch {
				m_CompleteEventArgs17 = null;
			}

			// No key is read in this group, so CompleteEventArgs18 is this after every
			// deserialization that reaches this point.
			try {
				m_CompleteEventArgs18 = this;
			}
			catch {
				m_CompleteEventArgs18 = null;
			}
		}

		// ---------------------------------------------------------------------------
		public new void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			// The base class writes its own entries first; the keys below must match the strings
			// the deserializing constructor reads, or the matching group will fall back on load.
			// Because the class lists ISerializable itself, this public method is the one the
			// interface call reaches, even though it hides the base method with new.
			base.GetObjectData(info, context);
			info.AddValue( "CompleteEventArgs+m_Data", m_Data );
			// The array may be null. The reader then gets null back, which passes the cast, so
			// CompleteEventArgs2 is still this.
			info.AddValue( "CompleteEventArgs+m_DataFloat", m_DataFloat );
			info.AddValue( "CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints );
			info.AddValue( "CompleteEventArgs+m_ChunkIndex", m_ChunkIndex );
			info.AddValue( "CompleteEventArgs+m_ChunkCount", m_ChunkCount );
			info.AddValue( "CompleteEventArgs+m_ServerPort", m_ServerPort );
			info.AddValue( "CompleteEventArgs+m_ActualAcqTime", m_ActualAcqTime );
			info.AddValue( "CompleteEventArgs+m_ActualIFBW", m_ActualIFBW );
			info.AddValue( "CompleteEventArgs+m_ActualPreFilterBW", m_ActualPreFilterBW );
			info.AddValue( "CompleteEventArgs+m_SampleInterval", m_SampleInterval );
			info.AddValue( "CompleteEventArgs+m_DataFormat", m_DataFormat );
			info.AddValue( "CompleteEventArgs+m_PredictSettings", m_PredictSettings );
			info.AddValue( "CompleteEventArgs+m_RealNumbers", m_RealNumbers );
			info.AddValue( "CompleteEventArgs+m_InvertedSpectrum", m_InvertedSpectrum );
			info.AddValue( "CompleteEventArgs+m_ADCOverRange", m_ADCOverRange );
			info.AddValue( "CompleteEventArgs+m_TriggerInterpolatorTime", m_TriggerInterpolatorTime );
			info.AddValue( "CompleteEventArgs+m_AuxTriggerDelay", m_AuxTriggerDelay );
			info.AddValue( "CompleteEventArgs+m_ActualIFType", m_ActualIFType );
			info.AddValue( "CompleteEventArgs+m_LowBandSwitchBypassUsed", m_LowBandSwitchBypassUsed );
			info.AddValue( "CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", m_MechanicalAttenuatorBypassUsed );
			info.AddValue( "CompleteEventArgs+m_InputClippingLevel", m_InputClippingLevel );
			info.AddValue( "CompleteEventArgs+m_ExternalSwitchBoxUsed", m_ExternalSwitchBoxUsed );
			info.AddValue( "CompleteEventArgs+m_ExternalAmpCorApplied", m_ExternalAmpCorApplied );
			info.AddValue( "CompleteEventArgs+m_IFFlatnessExtended", m_IFFlatnessExtended );
			info.AddValue( "CompleteEventArgs+m_DBFS", m_DBFS );
			info.AddValue( "CompleteEventArgs+m_SyncTriggerTime", m_SyncTriggerTime );
			info.AddValue( "CompleteEventArgs+m_RFPreselIOBInput", m_RFPreselIOBInput );
			info.AddValue( "CompleteEventArgs+m_RFPreselInputOverload", m_RFPreselInputOverload );
			info.AddValue( "CompleteEventArgs+m_IsDualAcquisition", m_IsDualAcquisition );
			info.AddValue( "CompleteEventArgs+m_MinNumberOfFFTs", m_MinNumberOfFFTs );
			info.AddValue( "CompleteEventArgs+m_TQTTimeStepSize", m_TQTTimeStepSize );
			// The ulong is stored as is; the constructor casts it back with the same type.
			info.AddValue("CompleteEventArgs+m_ActualMaxCaptureSamples", m_ActualMaxCaptureSamples);

			// Both spur-free bandwidths are written every time, even if they were never set, in
			// which case they are 0.
			info.AddValue("CompleteEventArgs+m_MaxSpurFreeBW", m_MaxSpurFreeBW);
			info.AddValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", m_MaxDodgableSpurFreeBW);

			info.AddValue("CompleteEventArgs+m_ActualMixerState",  m_ActualMixerState);

			// Every field is written on each call, so a stream produced here supplies every key
			// the constructor reads.
			info.AddValue("CompleteEventArgs+m_ActualAcquisitionPoints64",  m_ActualAcquisitionPoints64);
		}

		/// <summary>
		/// Explicit implementation that forwards the Version of ICompleteEventArgs to the base
		/// class's Version.
		/// </summary>
		IVersion ICompleteEventArgs.Version { get { return base.Version; } }
	}
}
