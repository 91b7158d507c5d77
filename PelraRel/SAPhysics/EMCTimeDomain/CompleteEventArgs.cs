using System;
namespace PelraRel.SAPhysics.EMCTimeDomain
{
	/// <summary>
	/// To hold the data from a Complete event
	/// </summary>
	/// <seealso cref="CompleteEventHandler"/>
	[Serializable()]
	public class CompleteEventArgs : PelraRel.Physics.PhysicsResultEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15,
		PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18,
		PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1, System.Runtime.Serialization.ISerializable,
		ICompleteEventArgs, ICompleteEventArgs2, ICompleteEventArgs3, ICompleteEventArgs4,
		ICompleteEventArgs5, ICompleteEventArgs6, ICompleteEventArgs7, ICompleteEventArgs8,
		ICompleteEventArgs9
	{
		#region "constructor/deconstructor"
		/// <summary>
		/// The constructor
		/// </summary>
		public CompleteEventArgs ()
		{
			// Each interface reference points back at this object. The deserializing constructor
			// nulls a reference when that generation's fields are absent, so a null reference
			// marks values that were not supplied.
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
			m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
			// -1 is used when the event did not come through a remote connection.
			m_ServerPort = -1;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
			m_DataFloat = null;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
			m_AuxTriggerDelay = 0.0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
			m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
			m_LowBandSwitchBypassUsed = false;
			m_MechanicalAttenuatorBypassUsed = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
			// -999.0 is the default when no clipping level has been reported. The same value is
			// restored when it is missing from a stream.
			m_InputClippingLevel = -999.0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
			m_ExternalSwitchBoxUsed = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
			m_ExternalAmpCorApplied = false;
			m_IFFlatnessExtended = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
			// Double.MinValue is the default when DBFS has not been set.
			m_DBFS = Double.MinValue;
			m_SyncTriggerTime = 0.0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
			m_RFPreselIOBInput = 0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
			m_RFPreselInputOverload = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
			m_IsDualAcquisition = false;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
			// At least one FFT is assumed by default.
			m_MinNumberOfFFTs = 1;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
			m_TQTTimeStepSize = 0.0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
			m_ActualMaxCaptureSamples = 0;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
			m_CompleteEventArgs01 = this;
			m_CompleteEventArgs2 = this;
			m_CompleteEventArgs3 = this;
			m_CompleteEventArgs4 = this;
			m_CompleteEventArgs5 = this;
			m_CompleteEventArgs6 = this;
			m_PredictedNoiseTraces = null;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
			m_CompleteEventArgs7 = this;
			m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
			m_CompleteEventArgs8 = this;
			m_CompleteEventArgs9 = this;
		}

		#region "Serialization"
		/// <summary>
		/// Construct a new EventArgs that is deserialized.
		/// </summary>
		/// <param name="info">serialized info</param>
		/// <param name="context">serialized context</param>
		public CompleteEventArgs (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{
			// Each try block restores the fields of one interface generation. If a key is missing,
			// as in a stream written by an older build, GetValue throws. The block's interface
			// reference is then set to null so readers can tell the values are absent, and the
			// catch puts back the same defaults the parameterless constructor uses.
			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = (this);
				// Fields read before a missing key keep their values. The fields after it stay at
				// the CLR default of zero or null, because this catch resets only the interface
				// reference.
				this.m_Data = (double[]) info.GetValue ("CompleteEventArgs+m_Data", typeof(double[]));
				// DataFloat is read again in its own block below. That later read decides the
				// final value, including null when the key is missing.
				try { this.m_DataFloat = (float[]) info.GetValue ("CompleteEventArgs+m_DataFloat", typeof(float[])); } catch { }
				this.m_AcquisitionPoints = (int) info.GetValue ("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
				this.m_ChunkIndex = (int) info.GetValue ("CompleteEventArgs+m_ChunkIndex", typeof(int));
				this.m_ChunkCount = (int) info.GetValue ("CompleteEventArgs+m_ChunkCount", typeof(int));
			}
			catch 
			{
				// No field defaults are restored here, so Data, counts and chunk values may be
				// partly filled or zero.
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
			}

			try 
			{
				m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = (this);
				// A stream without this key leaves ServerPort at -1, the same value the
				// constructor uses.
				this.m_ServerPort = (int) info.GetValue ("CompleteEventArgs+m_ServerPort", typeof(int));
			}
			catch 
			{
				m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = null;
				m_ServerPort = -1;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = (this);
				// If any of these keys is missing, the catch nulls only the interface reference.
				// These values then remain at zero or false, or hold whatever was read before the
				// failure.
				this.m_ActualAcqTime = (double) info.GetValue ("CompleteEventArgs+m_ActualAcqTime", typeof(double));
				this.m_ActualIFBW = (double) info.GetValue ("CompleteEventArgs+m_ActualIFBW", typeof(double));
				this.m_ActualPreFilterBW = (double) info.GetValue ("CompleteEventArgs+m_ActualPreFilterBW", typeof(double));
				this.m_SampleInterval = (double) info.GetValue ("CompleteEventArgs+m_SampleInterval", typeof(double));
				this.m_DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat) info.GetValue ("CompleteEventArgs+m_DataFormat", typeof(PelraRel.SAPhysics.IQPairs.DataFormat));
				this.m_PredictSettings = (bool) info.GetValue ("CompleteEventArgs+m_PredictSettings", typeof(bool));
				this.m_RealNumbers = (bool) info.GetValue ("CompleteEventArgs+m_RealNumbers", typeof(bool));
				this.m_InvertedSpectrum = (bool) info.GetValue ("CompleteEventArgs+m_InvertedSpectrum", typeof(bool));
				this.m_ADCOverRange = (bool) info.GetValue ("CompleteEventArgs+m_ADCOverRange", typeof(bool));
				this.m_TriggerInterpolatorTime = (double) info.GetValue ("CompleteEventArgs+m_TriggerInterpolatorTime", typeof(double));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = (this);
				// This read is repeated so that a failure of the first block, caused by a later
				// key, still recovers DataFloat when its key is present.
				this.m_DataFloat = (float[]) info.GetValue ("CompleteEventArgs+m_DataFloat", typeof(float[]));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
				this.m_DataFloat = null;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = (this);
				this.m_AuxTriggerDelay = (double) info.GetValue ("CompleteEventArgs+m_AuxTriggerDelay", typeof(double));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
				m_AuxTriggerDelay = 0.0;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = (this);
				// All three values fall back together. A stream that has the IF type but lacks a
				// bypass flag is treated as having none of them.
				this.m_ActualIFType = (PelraRel.Physics.IFTypes) info.GetValue ("CompleteEventArgs+m_ActualIFType", typeof(PelraRel.Physics.IFTypes));
				this.m_LowBandSwitchBypassUsed = (bool) info.GetValue ("CompleteEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
				this.m_MechanicalAttenuatorBypassUsed = (bool) info.GetValue ("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = null;
				m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
				m_LowBandSwitchBypassUsed = false;
				m_MechanicalAttenuatorBypassUsed = false;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = (this);
				// -999.0 is the same value the constructor assigns when no level has been set.
				this.m_InputClippingLevel = (double) info.GetValue ("CompleteEventArgs+m_InputClippingLevel", typeof(double));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
				m_InputClippingLevel = -999.0;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = (this);
				this.m_ExternalSwitchBoxUsed = (bool) info.GetValue ("CompleteEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
				m_ExternalSwitchBoxUsed = false;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = (this);
				this.m_ExternalAmpCorApplied = (bool) info.GetValue ("CompleteEventArgs+m_ExternalAmpCorApplied", typeof(bool));
				this.m_IFFlatnessExtended = (bool) info.GetValue ("CompleteEventArgs+m_IFFlatnessExtended", typeof(bool));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
				m_ExternalAmpCorApplied = false;
				m_IFFlatnessExtended = false;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = (this);
				// DBFS falls back to Double.MinValue, matching the constructor, so a missing value
				// cannot be mistaken for a real dB figure.
				this.m_DBFS = (double) info.GetValue ("CompleteEventArgs+m_DBFS", typeof(double));
				this.m_SyncTriggerTime = (double) info.GetValue ("CompleteEventArgs+m_SyncTriggerTime", typeof(double));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
				m_DBFS = Double.MinValue;
				m_SyncTriggerTime = 0.0;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = (this);
				this.m_RFPreselIOBInput = (int) info.GetValue ("CompleteEventArgs+m_RFPreselIOBInput", typeof(int));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
				m_RFPreselIOBInput = 0;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = (this);
				this.m_RFPreselInputOverload = (bool) info.GetValue ("CompleteEventArgs+m_RFPreselInputOverload", typeof(bool));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
				m_RFPreselInputOverload = false;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = (this);
				this.m_IsDualAcquisition = (bool) info.GetValue ("CompleteEventArgs+m_IsDualAcquisition", typeof(bool));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
				m_IsDualAcquisition = false;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = (this);
				// The default of 1 matches the constructor.
				this.m_MinNumberOfFFTs = (int) info.GetValue ("CompleteEventArgs+m_MinNumberOfFFTs", typeof(int));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
				m_MinNumberOfFFTs = 1;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = (this);
				// 0 is the same default the constructor uses; the property comment says 0 means
				// the sample interval applies.
				this.m_TQTTimeStepSize = (double) info.GetValue ("CompleteEventArgs+m_TQTTimeStepSize", typeof(double));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
				m_TQTTimeStepSize = 0.0;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = (this);
				// The boxed value must be a ulong for this unboxing cast to succeed. A stream
				// holding another integer type lands in the catch and gives 0.
				this.m_ActualMaxCaptureSamples = (ulong) info.GetValue ("CompleteEventArgs+m_ActualMaxCaptureSamples", typeof(ulong));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
				m_ActualMaxCaptureSamples = 0;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = (this);
				// The catch restores no defaults, so a missing second key leaves
				// MaxDodgableSpurFreeBW at zero.
				this.m_MaxSpurFreeBW = (double) info.GetValue ("CompleteEventArgs+m_MaxSpurFreeBW", typeof(double));
				this.m_MaxDodgableSpurFreeBW = (double) info.GetValue ("CompleteEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
			}

			// This block reads no keys, so it cannot throw. The interface reference always ends up
			// pointing at this object.
			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = (this);
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = null;
			}

			try 
			{
				m_CompleteEventArgs01 = (this);
                // The four channel arrays and their float versions are never written by
                // GetObjectData. After deserialization they are always null, and only offsets and
                // the point count arrive.
                this.m_Data1 = null;
				this.m_Data1Offset = (int) info.GetValue ("CompleteEventArgs+m_Data1Offset", typeof(int));
                this.m_Data2 = null;
				this.m_Data2Offset = (int) info.GetValue ("CompleteEventArgs+m_Data2Offset", typeof(int));
                this.m_Data3 = null;
				this.m_Data3Offset = (int) info.GetValue ("CompleteEventArgs+m_Data3Offset", typeof(int));
                this.m_Data4 = null;
				this.m_Data4Offset = (int) info.GetValue ("CompleteEventArgs+m_Data4Offset", typeof(int));
                this.m_Data1Float = null;
                this.m_Data2Float = null;
                this.m_Data3Float = null;
                this.m_Data4Float = null;
				this.m_EMCDataPoints = (int) info.GetValue ("CompleteEventArgs+m_EMCDataPoints", typeof(int));
			}
			catch 
			{
				// If an offset key is missing, the offsets already read keep their values and the
				// rest stay zero.
				m_CompleteEventArgs01 = null;
			}

			try 
			{
				// Blocks like this one read nothing, so these interface references are always
				// restored to this object.
				m_CompleteEventArgs2 = (this);
			}
			catch 
			{
				m_CompleteEventArgs2 = null;
			}

			try 
			{
				m_CompleteEventArgs3 = (this);
			}
			catch 
			{
				m_CompleteEventArgs3 = null;
			}

			try 
			{
				m_CompleteEventArgs4 = (this);
			}
			catch 
			{
				m_CompleteEventArgs4 = null;
			}

			try 
			{
				m_CompleteEventArgs5 = (this);
			}
			catch 
			{
				m_CompleteEventArgs5 = null;
			}

			try 
			{
				m_CompleteEventArgs6 = (this);
				// The list comes back as a whole object graph. A missing key gives null, the same
				// as a freshly constructed object.
				this.m_PredictedNoiseTraces = (System.Collections.Generic.List<float[]>) info.GetValue ("CompleteEventArgs+m_PredictedNoiseTraces", typeof(System.Collections.Generic.List<float[]>));
			}
			catch 
			{
				m_CompleteEventArgs6 = null;
				m_PredictedNoiseTraces = null;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = (this);
				// The catch leaves ActualMixerState at zero.
				this.m_ActualMixerState = (int) info.GetValue ("CompleteEventArgs+m_ActualMixerState", typeof(int));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
			}

			try 
			{
				m_CompleteEventArgs7 = (this);
			}
			catch 
			{
				m_CompleteEventArgs7 = null;
			}

			try 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = (this);
				// The catch leaves the 64-bit point count at zero. It is not taken from
				// AcquisitionPoints.
				this.m_ActualAcquisitionPoints64 = (long) info.GetValue ("CompleteEventArgs+m_ActualAcquisitionPoints64", typeof(long));
			}
			catch 
			{
				m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
			}

			try 
			{
				m_CompleteEventArgs8 = (this);
			}
			catch 
			{
				m_CompleteEventArgs8 = null;
			}

			try 
			{
				m_CompleteEventArgs9 = (this);
			}
			catch 
			{
				m_CompleteEventArgs9 = null;
			}
		}

		/// <summary>
		/// Add this object's state to a serialization
		/// </summary>
		/// <param name="info">serialized info</param>
		/// <param name="context">serialized context</param>
		public new void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base state must be written first, because the deserializing constructor chains
			// to base(info, context) before reading these keys.
			base.GetObjectData (info, context);

			{
				// Key names carry the "CompleteEventArgs+" prefix. They must match the reads above
				// exactly and must not be renamed, or streams from other builds fall back to
				// defaults.
				info.AddValue ("CompleteEventArgs+m_Data", this.m_Data);
				info.AddValue ("CompleteEventArgs+m_DataFloat", this.m_DataFloat);
				info.AddValue ("CompleteEventArgs+m_AcquisitionPoints", this.m_AcquisitionPoints);
				info.AddValue ("CompleteEventArgs+m_ChunkIndex", this.m_ChunkIndex);
				info.AddValue ("CompleteEventArgs+m_ChunkCount", this.m_ChunkCount);
				info.AddValue ("CompleteEventArgs+m_ServerPort", this.m_ServerPort);
				info.AddValue ("CompleteEventArgs+m_ActualAcqTime", this.m_ActualAcqTime);
				info.AddValue ("CompleteEventArgs+m_ActualIFBW", this.m_ActualIFBW);
				info.AddValue ("CompleteEventArgs+m_ActualPreFilterBW", this.m_ActualPreFilterBW);
				info.AddValue ("CompleteEventArgs+m_SampleInterval", this.m_SampleInterval);
				info.AddValue ("CompleteEventArgs+m_DataFormat", this.m_DataFormat);
				info.AddValue ("CompleteEventArgs+m_PredictSettings", this.m_PredictSettings);
				info.AddValue ("CompleteEventArgs+m_RealNumbers", this.m_RealNumbers);
				info.AddValue ("CompleteEventArgs+m_InvertedSpectrum", this.m_InvertedSpectrum);
				info.AddValue ("CompleteEventArgs+m_ADCOverRange", this.m_ADCOverRange);
				info.AddValue ("CompleteEventArgs+m_TriggerInterpolatorTime", this.m_TriggerInterpolatorTime);
				info.AddValue ("CompleteEventArgs+m_AuxTriggerDelay", this.m_AuxTriggerDelay);
				info.AddValue ("CompleteEventArgs+m_ActualIFType", this.m_ActualIFType);
				info.AddValue ("CompleteEventArgs+m_LowBandSwitchBypassUsed", this.m_LowBandSwitchBypassUsed);
				info.AddValue ("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", this.m_MechanicalAttenuatorBypassUsed);
				info.AddValue ("CompleteEventArgs+m_InputClippingLevel", this.m_InputClippingLevel);
				info.AddValue ("CompleteEventArgs+m_ExternalSwitchBoxUsed", this.m_ExternalSwitchBoxUsed);
				info.AddValue ("CompleteEventArgs+m_ExternalAmpCorApplied", this.m_ExternalAmpCorApplied);
				info.AddValue ("CompleteEventArgs+m_IFFlatnessExtended", this.m_IFFlatnessExtended);
				info.AddValue ("CompleteEventArgs+m_DBFS", this.m_DBFS);
				info.AddValue ("CompleteEventArgs+m_SyncTriggerTime", this.m_SyncTriggerTime);
				info.AddValue ("CompleteEventArgs+m_RFPreselIOBInput", this.m_RFPreselIOBInput);
				info.AddValue ("CompleteEventArgs+m_RFPreselInputOverload", this.m_RFPreselInputOverload);
				info.AddValue ("CompleteEventArgs+m_IsDualAcquisition", this.m_IsDualAcquisition);
				info.AddValue ("CompleteEventArgs+m_MinNumberOfFFTs", this.m_MinNumberOfFFTs);
				info.AddValue ("CompleteEventArgs+m_TQTTimeStepSize", this.m_TQTTimeStepSize);
				// This is written as a ulong, which the reader unboxes with a ulong cast. Changing
				// the field type breaks reading of existing streams.
				info.AddValue ("CompleteEventArgs+m_ActualMaxCaptureSamples", this.m_ActualMaxCaptureSamples);
				info.AddValue ("CompleteEventArgs+m_MaxSpurFreeBW", this.m_MaxSpurFreeBW);
				info.AddValue ("CompleteEventArgs+m_MaxDodgableSpurFreeBW", this.m_MaxDodgableSpurFreeBW);
				info.AddValue ("CompleteEventArgs+m_Data1Offset", this.m_Data1Offset);
				info.AddValue ("CompleteEventArgs+m_Data2Offset", this.m_Data2Offset);
				info.AddValue ("CompleteEventArgs+m_Data3Offset", this.m_Data3Offset);
				info.AddValue ("CompleteEventArgs+m_Data4Offset", this.m_Data4Offset);
				info.AddValue ("CompleteEventArgs+m_EMCDataPoints", this.m_EMCDataPoints);
				info.AddValue ("CompleteEventArgs+m_PredictedNoiseTraces", this.m_PredictedNoiseTraces);
				info.AddValue ("CompleteEventArgs+m_ActualMixerState", this.m_ActualMixerState);
				info.AddValue ("CompleteEventArgs+m_ActualAcquisitionPoints64", this.m_ActualAcquisitionPoints64);
			}
		}
		#endregion
		#endregion
		#region "auto-generated code"
		/// <summary>
		/// The backing field is null only after deserializing a stream that lacked this
		/// generation's keys. Otherwise it is this object.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;
		/// <summary>
		/// Make a ICompleteEventArgs
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs Agilent_SAPhysics_IQPairs_CompleteEventArgs
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;
			}
		}
		private PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;
		/// <summary>
		/// Make a IRemoteEventArgs1
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 Keysight_SAPhysics_IQPairs_RemoteEventArgs1
		{
			get
			{
				return m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;
		/// <summary>
		/// Make a ICompleteEventArgs1
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 Agilent_SAPhysics_IQPairs_CompleteEventArgs1
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;
		/// <summary>
		/// Make a ICompleteEventArgs2
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 Agilent_SAPhysics_IQPairs_CompleteEventArgs2
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;
		/// <summary>
		/// Make a ICompleteEventArgs3
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 Agilent_SAPhysics_IQPairs_CompleteEventArgs3
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;
		/// <summary>
		/// Make a ICompleteEventArgs4
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 Agilent_SAPhysics_IQPairs_CompleteEventArgs4
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;
		/// <summary>
		/// Make a ICompleteEventArgs5
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 Agilent_SAPhysics_IQPairs_CompleteEventArgs5
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;
		/// <summary>
		/// Make a ICompleteEventArgs6
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 Agilent_SAPhysics_IQPairs_CompleteEventArgs6
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;
		/// <summary>
		/// Make a ICompleteEventArgs7
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 Agilent_SAPhysics_IQPairs_CompleteEventArgs7
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;
		/// <summary>
		/// Make a ICompleteEventArgs8
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 Agilent_SAPhysics_IQPairs_CompleteEventArgs8
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;
		/// <summary>
		/// Make a ICompleteEventArgs9
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 Agilent_SAPhysics_IQPairs_CompleteEventArgs9
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;
		/// <summary>
		/// Make a ICompleteEventArgs10
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 Agilent_SAPhysics_IQPairs_CompleteEventArgs10
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;
		/// <summary>
		/// Make a ICompleteEventArgs11
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 Agilent_SAPhysics_IQPairs_CompleteEventArgs11
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;
		/// <summary>
		/// Make a ICompleteEventArgs12
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 Agilent_SAPhysics_IQPairs_CompleteEventArgs12
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;
		/// <summary>
		/// Make a ICompleteEventArgs13
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 Agilent_SAPhysics_IQPairs_CompleteEventArgs13
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;
		/// <summary>
		/// Make a ICompleteEventArgs14
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 Agilent_SAPhysics_IQPairs_CompleteEventArgs14
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;
		/// <summary>
		/// Make a ICompleteEventArgs15
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 Agilent_SAPhysics_IQPairs_CompleteEventArgs15
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;
		/// <summary>
		/// Make a ICompleteEventArgs18
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 Agilent_SAPhysics_IQPairs_CompleteEventArgs18
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;
			}
		}
		private ICompleteEventArgs m_CompleteEventArgs01;
		/// <summary>
		/// Make a ICompleteEventArgs
		/// </summary>
		public ICompleteEventArgs CompleteEventArgs01
		{
			get
			{
				return m_CompleteEventArgs01;
			}
		}
		private ICompleteEventArgs2 m_CompleteEventArgs2;
		/// <summary>
		/// Make a ICompleteEventArgs2
		/// </summary>
		public ICompleteEventArgs2 CompleteEventArgs2
		{
			get
			{
				return m_CompleteEventArgs2;
			}
		}
		private ICompleteEventArgs3 m_CompleteEventArgs3;
		/// <summary>
		/// Make a ICompleteEventArgs3
		/// </summary>
		public ICompleteEventArgs3 CompleteEventArgs3
		{
			get
			{
				return m_CompleteEventArgs3;
			}
		}
		private ICompleteEventArgs4 m_CompleteEventArgs4;
		/// <summary>
		/// Make a ICompleteEventArgs4
		/// </summary>
		public ICompleteEventArgs4 CompleteEventArgs4
		{
			get
			{
				return m_CompleteEventArgs4;
			}
		}
		private ICompleteEventArgs5 m_CompleteEventArgs5;
		/// <summary>
		/// Make a ICompleteEventArgs5
		/// </summary>
		public ICompleteEventArgs5 CompleteEventArgs5
		{
			get
			{
				return m_CompleteEventArgs5;
			}
		}
		private ICompleteEventArgs6 m_CompleteEventArgs6;
		/// <summary>
		/// Make a ICompleteEventArgs6
		/// </summary>
		public ICompleteEventArgs6 CompleteEventArgs6
		{
			get
			{
				return m_CompleteEventArgs6;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;
		/// <summary>
		/// Make a ICompleteEventArgs16
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 Agilent_SAPhysics_IQPairs_CompleteEventArgs16
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;
			}
		}
		private ICompleteEventArgs7 m_CompleteEventArgs7;
		/// <summary>
		/// Make a ICompleteEventArgs7
		/// </summary>
		public ICompleteEventArgs7 CompleteEventArgs7
		{
			get
			{
				return m_CompleteEventArgs7;
			}
		}
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;
		/// <summary>
		/// Make a ICompleteEventArgs17
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 Agilent_SAPhysics_IQPairs_CompleteEventArgs17
		{
			get
			{
				return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;
			}
		}
		private ICompleteEventArgs8 m_CompleteEventArgs8;
		/// <summary>
		/// Make a ICompleteEventArgs8
		/// </summary>
		public ICompleteEventArgs8 CompleteEventArgs8
		{
			get
			{
				return m_CompleteEventArgs8;
			}
		}
		private ICompleteEventArgs9 m_CompleteEventArgs9;
		/// <summary>
		/// Make a ICompleteEventArgs9
		/// </summary>
		public ICompleteEventArgs9 CompleteEventArgs9
		{
			get
			{
				return m_CompleteEventArgs9;
			}
		}
		private double[] m_Data;
		/// <summary>
		/// Get the data
		/// </summary>
		public double[] Data
		{
			get
			{
				return m_Data;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData(double[] arg)
		{
			m_Data = arg;
		}
		private float[] m_DataFloat;
		/// <summary>
		/// Get the DataFloat
		/// </summary>
		public float[] DataFloat
		{
			get
			{
				return m_DataFloat;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.DataFloat property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setDataFloat(float[] arg)
		{
			m_DataFloat = arg;
		}
		private int m_AcquisitionPoints;
		/// <summary>
		/// Get the number of points in the acquisition
		/// </summary>
		public int AcquisitionPoints
		{
			get
			{
				return m_AcquisitionPoints;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs2.AcquisitionPoints property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setAcquisitionPoints(int arg)
		{
			m_AcquisitionPoints = arg;
		}
		private int m_ChunkIndex;
		/// <summary>
		/// Get the chunk index
		/// </summary>
		public int ChunkIndex
		{
			get
			{
				return m_ChunkIndex;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs3.ChunkIndex property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setChunkIndex(int arg)
		{
			m_ChunkIndex = arg;
		}
		private int m_ChunkCount;
		/// <summary>
		/// Get the chunk count
		/// </summary>
		public int ChunkCount
		{
			get
			{
				return m_ChunkCount;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs3.ChunkCount property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setChunkCount(int arg)
		{
			m_ChunkCount = arg;
		}
		/// <summary>
		/// The property has a public setter, unlike the other values, so whoever forwards the event
		/// can record its port.
		/// </summary>
		private int m_ServerPort;
		/// <summary>
		/// Get the port number when this event was generated in a remote connection
		/// </summary>
		public int ServerPort
		{
			get
			{
				return m_ServerPort;
			}
			set
			{
				m_ServerPort = value;
			}
		}
		private double m_ActualAcqTime;
		/// <summary>
		/// Get the actual acquisition time in seconds - if too long to fit in a single acquisition, this will be different
		/// than the acquisition time setting in the instrument
		/// </summary>
		public double ActualAcqTime
		{
			get
			{
				return m_ActualAcqTime;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.ActualAcqTime property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setActualAcqTime(double arg)
		{
			m_ActualAcqTime = arg;
		}
		private double m_ActualIFBW;
		/// <summary>
		/// Get the actual IF bandwidth in Hz
		/// </summary>
		public double ActualIFBW
		{
			get
			{
				return m_ActualIFBW;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.ActualIFBW property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setActualIFBW(double arg)
		{
			m_ActualIFBW = arg;
		}
		private double m_ActualPreFilterBW;
		/// <summary>
		/// Get the actual pre filter bandwidth in Hz
		/// </summary>
		public double ActualPreFilterBW
		{
			get
			{
				return m_ActualPreFilterBW;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.ActualPreFilterBW property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setActualPreFilterBW(double arg)
		{
			m_ActualPreFilterBW = arg;
		}
		private double m_SampleInterval;
		/// <summary>
		/// Get the sample interval of the data in seconds
		/// </summary>
		public double SampleInterval
		{
			get
			{
				return m_SampleInterval;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.SampleInterval property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setSampleInterval(double arg)
		{
			m_SampleInterval = arg;
		}
		private PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat;
		/// <summary>
		/// Get the actual data format that the data arrays are in
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat
		{
			get
			{
				return m_DataFormat;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.DataFormat property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg)
		{
			m_DataFormat = arg;
		}
		private bool m_PredictSettings;
		/// <summary>
		/// Get whether these data were generated using predicted instrument settings
		/// </summary>
		public bool PredictSettings
		{
			get
			{
				return m_PredictSettings;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.PredictSettings property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setPredictSettings(bool arg)
		{
			m_PredictSettings = arg;
		}
		/// <summary>
		/// Get a synonym for PredictSettings for backward compatibility
		/// </summary>
		public bool PreviewSettings
		{
			get
			{
				// This returns the same value as PredictSettings. It has no field of its own and
				// is not serialized separately.
				return (PredictSettings);
			}
		}
		private bool m_RealNumbers;
		/// <summary>
		/// Get whether the data are real numbers centered around zero instead of IQPairs centered around (-1, +1)
		/// </summary>
		public bool RealNumbers
		{
			get
			{
				return m_RealNumbers;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.RealNumbers property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setRealNumbers(bool arg)
		{
			m_RealNumbers = arg;
		}
		private bool m_InvertedSpectrum;
		/// <summary>
		/// Get whether the spectrum is inverted
		/// </summary>
		public bool InvertedSpectrum
		{
			get
			{
				return m_InvertedSpectrum;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.InvertedSpectrum property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setInvertedSpectrum(bool arg)
		{
			m_InvertedSpectrum = arg;
		}
		private bool m_ADCOverRange;
		/// <summary>
		/// Get whether an ADC overrange occurred
		/// </summary>
		public bool ADCOverRange
		{
			get
			{
				return m_ADCOverRange;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.ADCOverRange property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setADCOverRange(bool arg)
		{
			m_ADCOverRange = arg;
		}
		private double m_TriggerInterpolatorTime;
		/// <summary>
		/// Get the amount of time between the trigger and the first sample when triggering with fast trigger enabled
		/// </summary>
		public double TriggerInterpolatorTime
		{
			get
			{
				return m_TriggerInterpolatorTime;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs1.TriggerInterpolatorTime property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setTriggerInterpolatorTime(double arg)
		{
			m_TriggerInterpolatorTime = arg;
		}
		private double m_AuxTriggerDelay;
		/// <summary>
		/// Get the amount of time between the trigger and the first sample when using the aux trigger
		/// </summary>
		public double AuxTriggerDelay
		{
			get
			{
				return m_AuxTriggerDelay;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs3.AuxTriggerDelay property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setAuxTriggerDelay(double arg)
		{
			m_AuxTriggerDelay = arg;
		}
		private PelraRel.Physics.IFTypes m_ActualIFType;
		/// <summary>
		/// Get the actual IF type used for this acquisition
		/// </summary>
		public PelraRel.Physics.IFTypes ActualIFType
		{
			get
			{
				return m_ActualIFType;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs4.ActualIFType property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setActualIFType(PelraRel.Physics.IFTypes arg)
		{
			m_ActualIFType = arg;
		}
		private bool m_LowBandSwitchBypassUsed;
		/// <summary>
		/// Get whether the low band switch bypass was used for this acquisition.
		/// </summary>
		public bool LowBandSwitchBypassUsed
		{
			get
			{
				return m_LowBandSwitchBypassUsed;
			}
		}
		/// <summary>
		/// Set the LowBandSwitchBypassUsed property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetLowBandSwitchBypassUsed(bool arg)
		{
			m_LowBandSwitchBypassUsed = arg;
		}
		private bool m_MechanicalAttenuatorBypassUsed;
		/// <summary>
		/// Get whether the mechanical attenuator was bypassed for this acquisition.
		/// </summary>
		public bool MechanicalAttenuatorBypassUsed
		{
			get
			{
				return m_MechanicalAttenuatorBypassUsed;
			}
		}
		/// <summary>
		/// Set the MechanicalAttenuatorBypassUsed property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetMechanicalAttenuatorBypassUsed(bool arg)
		{
			m_MechanicalAttenuatorBypassUsed = arg;
		}
		private double m_InputClippingLevel;
		/// <summary>
		/// Get the input clipping level in dBm
		/// </summary>
		public double InputClippingLevel
		{
			get
			{
				return m_InputClippingLevel;
			}
		}
		/// <summary>
		/// Set the InputClippingLevel property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetInputClippingLevel(double arg)
		{
			m_InputClippingLevel = arg;
		}
		private bool m_ExternalSwitchBoxUsed;
		/// <summary>
		/// Get whether an external switch box was used
		/// </summary>
		public bool ExternalSwitchBoxUsed
		{
			get
			{
				return m_ExternalSwitchBoxUsed;
			}
		}
		/// <summary>
		/// Set the ExternalSwitchBoxUsed property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetExternalSwitchBoxUsed(bool arg)
		{
			m_ExternalSwitchBoxUsed = arg;
		}
		private bool m_ExternalAmpCorApplied;
		/// <summary>
		/// Get whether an external amplitude correction was applied
		/// </summary>
		public bool ExternalAmpCorApplied
		{
			get
			{
				return m_ExternalAmpCorApplied;
			}
		}
		/// <summary>
		/// Set the ExternalAmpCorApplied property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetExternalAmpCorApplied(bool arg)
		{
			m_ExternalAmpCorApplied = arg;
		}
		private bool m_IFFlatnessExtended;
		/// <summary>
		/// Get whether the IF flatness correction was extended
		/// </summary>
		public bool IFFlatnessExtended
		{
			get
			{
				return m_IFFlatnessExtended;
			}
		}
		/// <summary>
		/// Set the IFFlatnessExtended property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetIFFlatnessExtended(bool arg)
		{
			m_IFFlatnessExtended = arg;
		}
		private double m_DBFS;
		/// <summary>
		/// Get the value that represents 0 dB Full Scale - since ADC's are negative 0.0 is too high!  This value
		/// is how much  negative this instrument is in dB relative to ADC counts
		/// </summary>
		public double DBFS
		{
			get
			{
				return m_DBFS;
			}
		}
		/// <summary>
		/// Set the DBFS property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetDBFS(double arg)
		{
			m_DBFS = arg;
		}
		private double m_SyncTriggerTime;
		/// <summary>
		/// Get whether the acquisition had a sync trigger, and the time delay from the instrument's trigger to the
		/// sync trigger time
		/// </summary>
		public double SyncTriggerTime
		{
			get
			{
				return m_SyncTriggerTime;
			}
		}
		/// <summary>
		/// Set the SyncTriggerTime property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetSyncTriggerTime(double arg)
		{
			m_SyncTriggerTime = arg;
		}
		private int m_RFPreselIOBInput;
		/// <summary>
		/// Get the I/O board input card (0, 1, 2) we got an RF preselector overload, if any.
		/// </summary>
		public int RFPreselIOBInput
		{
			get
			{
				return m_RFPreselIOBInput;
			}
		}
		/// <summary>
		/// Set the RFPreselIOBInput property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetRFPreselIOBInput(int arg)
		{
			m_RFPreselIOBInput = arg;
		}
		private bool m_RFPreselInputOverload;
		/// <summary>
		/// Get whether the RF preselector input is in overload
		/// </summary>
		public bool RFPreselInputOverload
		{
			get
			{
				return m_RFPreselInputOverload;
			}
		}
		/// <summary>
		/// Set the RFPreselInputOverload property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void SetRFPreselInputOverload(bool arg)
		{
			m_RFPreselInputOverload = arg;
		}
		private bool m_IsDualAcquisition;
		/// <summary>
		/// Get whether the acquisition was dual acquisition to remove LO spurs
		/// </summary>
		public bool IsDualAcquisition
		{
			get
			{
				return m_IsDualAcquisition;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs11.IsDualAcquisition property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setIsDualAcquisition(bool arg)
		{
			m_IsDualAcquisition = arg;
		}
		private int m_MinNumberOfFFTs;
		/// <summary>
		/// Get the minimum number of FFTs that is required to create this Complete event, taking as long as needed
		/// </summary>
		public int MinNumberOfFFTs
		{
			get
			{
				return m_MinNumberOfFFTs;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs12.MinNumberOfFFTs property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setMinNumberOfFFTs(int arg)
		{
			m_MinNumberOfFFTs = arg;
		}
		private double m_TQTTimeStepSize;
		/// <summary>
		/// Get the time step size in seconds for time points on TQT Trace data, 0 means sample interval
		/// </summary>
		public double TQTTimeStepSize
		{
			get
			{
				return m_TQTTimeStepSize;
			}
		}
		/// <summary>
		/// Set the TQTTimeStepSize property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setTQTTimeStepSize(double arg)
		{
			m_TQTTimeStepSize = arg;
		}
		private ulong m_ActualMaxCaptureSamples;
		/// <summary>
		/// Get the actual max capture samples setting used for this acquisition.
		/// </summary>
		public ulong ActualMaxCaptureSamples
		{
			get
			{
				return m_ActualMaxCaptureSamples;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs14.ActualMaxCaptureSamples property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setActualMaxCaptureSamples(ulong arg)
		{
			m_ActualMaxCaptureSamples = arg;
		}
		private double m_MaxSpurFreeBW;
		/// <summary>
		/// Get the max spur free bandwidth being tested for in the results
		/// </summary>
		public double MaxSpurFreeBW
		{
			get
			{
				return m_MaxSpurFreeBW;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs15.MaxSpurFreeBW property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setMaxSpurFreeBW(double arg)
		{
			m_MaxSpurFreeBW = arg;
		}
		private double m_MaxDodgableSpurFreeBW;
		/// <summary>
		/// Get the max spur free bandwidth being tested for that can be removed by signal dodging
		/// </summary>
		public double MaxDodgableSpurFreeBW
		{
			get
			{
				return m_MaxDodgableSpurFreeBW;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs15.MaxDodgableSpurFreeBW property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setMaxDodgableSpurFreeBW(double arg)
		{
			m_MaxDodgableSpurFreeBW = arg;
		}
		/// <summary>
		/// This array is not serialized and is null on the receiving side of a serialization.
		/// </summary>
		private double[] m_Data1;
		/// <summary>
		/// Get the baseband data array #1
		/// </summary>
		public double[] Data1
		{
			get
			{
				return m_Data1;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data1 property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData1(double[] arg)
		{
			m_Data1 = arg;
		}
		private int m_Data1Offset;
		/// <summary>
		/// Get the offset of baseband data array #1
		/// </summary>
		public int Data1Offset
		{
			get
			{
				return m_Data1Offset;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data1Offset property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData1Offset(int arg)
		{
			m_Data1Offset = arg;
		}
		private double[] m_Data2;
		/// <summary>
		/// Get the baseband data array #2
		/// </summary>
		public double[] Data2
		{
			get
			{
				return m_Data2;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data2 property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData2(double[] arg)
		{
			m_Data2 = arg;
		}
		private int m_Data2Offset;
		/// <summary>
		/// Get the offset of baseband data array #2
		/// </summary>
		public int Data2Offset
		{
			get
			{
				return m_Data2Offset;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data2Offset property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData2Offset(int arg)
		{
			m_Data2Offset = arg;
		}
		private double[] m_Data3;
		/// <summary>
		/// Get the baseband data array #3
		/// </summary>
		public double[] Data3
		{
			get
			{
				return m_Data3;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data3 property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData3(double[] arg)
		{
			m_Data3 = arg;
		}
		private int m_Data3Offset;
		/// <summary>
		/// Get the offset of baseband data array #3
		/// </summary>
		public int Data3Offset
		{
			get
			{
				return m_Data3Offset;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data3Offset property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData3Offset(int arg)
		{
			m_Data3Offset = arg;
		}
		private double[] m_Data4;
		/// <summary>
		/// Get the baseband data array #4
		/// </summary>
		public double[] Data4
		{
			get
			{
				return m_Data4;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data4 property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData4(double[] arg)
		{
			m_Data4 = arg;
		}
		private int m_Data4Offset;
		/// <summary>
		/// Get the offset of baseband data array #4
		/// </summary>
		public int Data4Offset
		{
			get
			{
				return m_Data4Offset;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs.Data4Offset property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData4Offset(int arg)
		{
			m_Data4Offset = arg;
		}
		private float[] m_Data1Float;
		/// <summary>
		/// Get the baseband data array #1
		/// </summary>
		public float[] Data1Float
		{
			get
			{
				return m_Data1Float;
			}
		}
		/// <summary>
		/// Set the CompleteEventArgs2.Data1Float property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData1Float(float[] arg)
		{
			m_Data1Float = arg;
		}
		private float[] m_Data2Float;
		/// <summary>
		/// Get the baseband data array #2
		/// </summary>
		public float[] Data2Float
		{
			get
			{
				return m_Data2Float;
			}
		}
		/// <summary>
		/// Set the CompleteEventArgs2.Data2Float property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData2Float(float[] arg)
		{
			m_Data2Float = arg;
		}
		private float[] m_Data3Float;
		/// <summary>
		/// Get the baseband data array #3
		/// </summary>
		public float[] Data3Float
		{
			get
			{
				return m_Data3Float;
			}
		}
		/// <summary>
		/// Set the CompleteEventArgs2.Data3Float property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData3Float(float[] arg)
		{
			m_Data3Float = arg;
		}
		private float[] m_Data4Float;
		/// <summary>
		/// Get the baseband data array #4
		/// </summary>
		public float[] Data4Float
		{
			get
			{
				return m_Data4Float;
			}
		}
		/// <summary>
		/// Set the CompleteEventArgs2.Data4Float property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setData4Float(float[] arg)
		{
			m_Data4Float = arg;
		}
		private int m_EMCDataPoints;
		/// <summary>
		/// Get the number of points in the EMC Time Domain 4 channel arrays
		/// </summary>
		public int EMCDataPoints
		{
			get
			{
				return m_EMCDataPoints;
			}
		}
		/// <summary>
		/// Set the CompleteEventArgs3.EMCDataPoints property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setEMCDataPoints(int arg)
		{
			m_EMCDataPoints = arg;
		}
		/// <summary>
		/// Index [1] holds amplitude and [0] holds phase, per trace in DataFloat. A missing key
		/// after deserialization gives null rather than an empty list.
		/// </summary>
		private System.Collections.Generic.List<float[]> m_PredictedNoiseTraces;
		/// <summary>
		/// Get the predicted noise trace in amplitude [1] AND phase [0] for each Trace in DataFloat[]. 
		/// </summary>
		public System.Collections.Generic.List<float[]> PredictedNoiseTraces
		{
			get
			{
				return m_PredictedNoiseTraces;
			}
		}
		/// <summary>
		/// Set the CompleteEventArgs6.PredictedNoiseTraces property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setPredictedNoiseTraces(System.Collections.Generic.List<float[]> arg)
		{
			m_PredictedNoiseTraces = arg;
		}
		private int m_ActualMixerState;
		/// <summary>
		/// Get the state the mixer was in during the acquisition.
		/// </summary>
		public int ActualMixerState
		{
			get
			{
				return m_ActualMixerState;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs16.ActualMixerState property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setActualMixerState(int arg)
		{
			m_ActualMixerState = arg;
		}
		/// <summary>
		/// This is separate from AcquisitionPoints and may be larger. It is 64-bit so counts above
		/// int.MaxValue fit.
		/// </summary>
		private long m_ActualAcquisitionPoints64;
		/// <summary>
		/// Get the actual number of points in the acquisition (which may be different from AcquisitionPoints above if the instrument needs more points for correct calibration.)
		/// </summary>
		public long ActualAcquisitionPoints64
		{
			get
			{
				return m_ActualAcquisitionPoints64;
			}
		}
		/// <summary>
		/// Set the ICompleteEventArgs17.ActualAcquisitionPoints64 property
		/// </summary>
		/// <param name="arg">the new value</param>
		public void setActualAcquisitionPoints64(long arg)
		{
			m_ActualAcquisitionPoints64 = arg;
		}
		/// <summary>
		/// This explicit implementation exposes the base class Version through ICompleteEventArgs
		/// without adding a public member here.
		/// </summary>
		PelraRel.Physics.IVersion PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Version => base.Version;

		#endregion
	}
}
