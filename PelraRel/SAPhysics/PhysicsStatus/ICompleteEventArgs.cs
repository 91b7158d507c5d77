/*
 * Declares the status reported on completion of a PhysicsStatus request as a chain,
 * ICompleteEventArgs through ICompleteEventArgs15, where each interface extends the one before it
 * by a few members. Every value is a read-only property paired with a separate Set method, so
 * values are written through explicit methods rather than property setters. An implementer of
 * ICompleteEventArgs15 must supply the whole chain. Many members share names and signatures with
 * IConnectionEventArgs, IHardwareStatusEventArgs and IMeasurementEventArgs, which split the same
 * status into narrower groups.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
	/// <summary>
	/// Defines READ-ONLY and non-readonly properties associated with 
	///		the PhysicsStatus request.
	/// </summary>

	public interface ICompleteEventArgs
	{
		/// <summary>
		/// Each getter is paired with a method named Set plus the property name, except
		/// ReferenceOsc100MHzStatus below.
		/// </summary>
		bool LOUnLock
		{
			get;
		}

		void SetLOUnLock(bool arg);

		bool AdcOverload
		{
			get;
		}
		
		void SetAdcOverload(bool arg);
		
		bool Aligning
		{
			get;
		}
		
		void SetAligning(bool arg);
	
		string CurrentAlignment
		{
			get;
		}
		
		void SetCurrentAlignment(string arg);

		/// <summary>
		/// SerializationName gives this property the separate name m_TimeTemperatureStamp, held as
		/// a string. Renaming the property leaves that name unchanged, as it also does for the
		/// other members marked this way.
		/// </summary>
		[SerializationName("m_TimeTemperatureStamp")]
		TimeTemperatureStamp TimeTemperature
		{
			get;
		}
		
		void SetTimeTemperature(TimeTemperatureStamp arg);

		PhysicsInformation[] ConstructionErrors
		{
			get;
		}
		
		void SetConstructionErrors(PhysicsInformation[] arg);

		FrequencyReferenceType SelectedFrequencyReferenceSource
		{
			get;
		}
		
		void SetSelectedFrequencyReferenceSource(
			FrequencyReferenceType arg);

		[SerializationName("m_ExtFreqRefDetected")]
		FrequencyReferenceType ExternalFrequencyReferenceDetected
		{
			get;
		}
		
		void SetExternalFrequencyReferenceDetected(
			FrequencyReferenceType arg);

		bool ExtFrequencyReferenceValid
		{
			get;
		}

		void SetExtFrequencyReferenceValid(bool arg);

		FrequencyReferenceLockStatus FrequencyReferenceStatus
		{
			get;
		}
		
		void SetFrequencyReferenceStatus(
			FrequencyReferenceLockStatus arg);

		/// <summary>
		/// The matching setter is SetReferenceOsc1000MHzStatus, whose name does not follow the
		/// Set-plus-property pattern. RequestSetter names that method as a string, so renaming the
		/// method means changing this string too.
		/// </summary>
		[SerializationName("m_100MHzRefOscStatus")]
		[RequestSetter("SetReferenceOsc1000MHzStatus")]
		FrequencyReferenceLockStatus ReferenceOsc100MHzStatus
		{
			get;
		}
		
		void SetReferenceOsc1000MHzStatus(
			FrequencyReferenceLockStatus arg);

		[SerializationName("m_4800MHzSecondLOStatus")]
		FrequencyReferenceLockStatus SecondLO4800MHzStatus
		{
			get;
		}
		
		void SetSecondLO4800MHzStatus(
			FrequencyReferenceLockStatus arg);
	}

	/// <summary>
	/// From ICompleteEventArgs2 onward, each interface only adds members; none repeats or hides an
	/// inherited one.
	/// </summary>
	public interface ICompleteEventArgs2 : ICompleteEventArgs
	{
		bool SNSConnected
		{
			get;
		}
		void SetSNSConnected( bool arg);
	}

	public interface ICompleteEventArgs3 : ICompleteEventArgs2
	{	
		bool WaitingForTrigger
		{
			get;
		}
		void SetWaitingForTrigger( bool arg);
	}

	/// <summary>
	/// ProbeConnected and ProbeConnectionChanged are bool arrays whose length nothing here fixes,
	/// so callers should check Length before indexing.
	/// </summary>
	public interface ICompleteEventArgs4 : ICompleteEventArgs3
	{	
		bool[] ProbeConnected
		{
			get;
		}
		void SetProbeConnected( bool[] arg);

		bool[] ProbeConnectionChanged
		{
			get;
		}
		void SetProbeConnectionChanged( bool[] arg);

		bool BBIQInputOverload
		{
			get;
		}
		void SetBBIQInputOverload( bool arg);

		bool BBIQ100MHzDcmPllUnlock
		{
			get;
		}
		void SetBBIQ100MHzDcmPllUnlock( bool arg);
	
		bool BBIQFeldsparLvdsPllUnlock
		{
			get;
		}
		void SetBBIQFeldsparLvdsPllUnlock( bool arg);
	
		bool BBIQFpgaPllUnlock
		{
			get;
		}
		void SetBBIQFpgaPllUnlock( bool arg);
	}

	public interface ICompleteEventArgs5 : ICompleteEventArgs4
	{
		bool QUAVIRIXSourceFreqUnlock
		{
			get;
		}
		void SetQUAVIRIXSourceFreqUnlock( bool arg);

		bool QUAVIRIXSourceALCUnlevelled
		{
			get;
		}
		void SetQUAVIRIXSourceALCUnlevelled( bool arg);
	}

	/// <summary>
	/// Every member added from ICompleteEventArgs6 onward carries a RequestInitString attribute
	/// except TimebaseDacValue; the earlier interfaces use none.
	/// </summary>
	public interface ICompleteEventArgs6 : ICompleteEventArgs5
	{
		[RequestInitString("false")]
		bool RFPreselInputOverload
		{
			get;
		}
		void SetRFPreselInputOverload( bool arg);
		
		[RequestInitString("false")]
		bool RFPreselRF2SwitchError
		{
			get;
		}
		void SetRFPreselRF2SwitchError( bool arg);
		
		[RequestInitString("false")]
		bool RFPreselBypassSwitchError
		{
			get;
		}
		void SetRFPreselBypassSwitchError( bool arg);
		
		[RequestInitString("false")]
		bool QUAVIRIXSourceDACOverload
		{
			get;
		}
		void SetQUAVIRIXSourceDACOverload( bool arg);

		[RequestInitString("false")]
		bool SourceWaitingForTrigger
		{
			get;
		}
		void SetSourceWaitingForTrigger( bool arg);
	}

	public interface ICompleteEventArgs7 : ICompleteEventArgs6
	{
		[RequestInitString("false")]
		bool SourceInControlStream
		{
			get;
		}
		void SetSourceInControlStream( bool arg);
	}

	public interface ICompleteEventArgs8 : ICompleteEventArgs7
	{
		[RequestInitString("false")]
		bool USBDeviceConnected
		{
			get;
		}
		void SetUSBDeviceConnected( bool arg);
	}

	public interface ICompleteEventArgs9 : ICompleteEventArgs8
	{
		[RequestInitString("0.0")]
		double ConstructionTime
		{
			get;
		}
		void SetConstructionTime( double arg);

		/// <summary>
		/// CurrentAdjustments is typed as a plain System.Array with init string "null", so readers
		/// get no element type and must allow for a null array.
		/// </summary>
		[RequestInitString("null")]
		System.Array CurrentAdjustments
		{
			get;
		}
		void SetCurrentAdjustments(System.Array arg);
	}

	public interface ICompleteEventArgs10 : ICompleteEventArgs9
	{
		[RequestInitString("false")]
		bool ExtMixLostLOPower
		{
			get;
		}
		void SetExtMixLostLOPower(bool arg);
	}

    public interface ICompleteEventArgs11 : ICompleteEventArgs10
    {
        uint TimebaseDacValue
        {
            get;
        }
        void SetTimebaseDacValue(uint arg);
    }

	public interface ICompleteEventArgs12 : ICompleteEventArgs11
	{
		[RequestInitString("false")]
		bool ExternalUsbPreampOverload
		{
			get;
		}
		void SetExternalUsbPreampOverload(bool arg);
	}

	public interface ICompleteEventArgs13 : ICompleteEventArgs12
	{
		[RequestInitString("false")]
		bool ExtMixPLLUnlocked
		{
			get;
		}
		void SetExtMixPLLUnlocked(bool arg);
	}

	public interface ICompleteEventArgs14 : ICompleteEventArgs13
	{
		[RequestInitString("false")]
		bool TRPortOverTemperature
		{
			get;
		}
		void SetTRPortOverTemperature(bool arg);

		[RequestInitString("false")]
		bool TRPortOverload
		{
			get;
		}
		void SetTRPortOverload(bool arg);

		[RequestInitString("false")]
		bool GenPortOverReversePower
		{
			get;
		}
		void SetGenPortOverReversePower(bool arg);
	}

    /// <summary>
    /// MeasurementTemperature also has init string "null"; IMeasurementEventArgs3 declares the same
    /// double array member.
    /// </summary>
    public interface ICompleteEventArgs15 : ICompleteEventArgs14
    {
        [RequestInitString("null")]
        double[] MeasurementTemperature
        {
            get;
        }
        void SetMeasurementTemperature(double[] arg);
    }
}
