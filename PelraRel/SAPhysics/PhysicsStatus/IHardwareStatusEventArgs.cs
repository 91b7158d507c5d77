/*
 * Groups hardware fault and lock status for a PhysicsStatus request: LO unlock, ADC and input
 * overloads, frequency reference state, PLL unlocks, and source and preselector errors. The base
 * interface gathers members that ICompleteEventArgs spreads across its chain, with the same names,
 * SerializationName strings and RequestSetter mapping. IHardwareStatusEventArgs1 to 6 then add the
 * members of ICompleteEventArgs10 to 14 in the same order, with HardwareOverTemp inserted in
 * IHardwareStatusEventArgs4. Each value is a getter with a separate Set method.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
	/// <summary>
	/// Defines READ-ONLY and non-readonly properties associated with 
	///		the PhysicsStatus request.
	/// </summary>

	public interface IHardwareStatusEventArgs 
	{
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
		/// As in ICompleteEventArgs, the setter is SetReferenceOsc1000MHzStatus, named through
		/// RequestSetter. If that method is renamed, the RequestSetter strings in both interfaces
		/// must be changed to match.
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

		/// <summary>
		/// Unlike their counterparts in ICompleteEventArgs6, the preselector and DAC overload
		/// members here carry no RequestInitString attribute.
		/// </summary>
		bool RFPreselInputOverload
		{
			get;
		}
		void SetRFPreselInputOverload( bool arg);
		
		bool RFPreselRF2SwitchError
		{
			get;
		}
		void SetRFPreselRF2SwitchError( bool arg);
		
		bool RFPreselBypassSwitchError
		{
			get;
		}
		void SetRFPreselBypassSwitchError( bool arg);
		
		bool QUAVIRIXSourceDACOverload
		{
			get;
		}
		void SetQUAVIRIXSourceDACOverload( bool arg);
	}

	public interface IHardwareStatusEventArgs1 : IHardwareStatusEventArgs
	{
		bool ExtMixLostLOPower
		{
			get;
		}
		void SetExtMixLostLOPower(bool arg);
	}

    public interface IHardwareStatusEventArgs2 : IHardwareStatusEventArgs1
    {
        uint TimebaseDacValue
        {
            get;
        }
        void SetTimebaseDacValue(uint arg);
    }

	public interface IHardwareStatusEventArgs3 : IHardwareStatusEventArgs2
	{
		bool ExternalUsbPreampOverload
		{
			get;
		}
		void SetExternalUsbPreampOverload(bool arg);
	}

	public interface IHardwareStatusEventArgs4 : IHardwareStatusEventArgs3
	{
		/// <summary>
		/// HardwareOverTemp has no counterpart in the ICompleteEventArgs chain and no init string.
		/// Its setter replaces the whole List&lt;String&gt; rather than adding single entries.
		/// </summary>
		List<String> HardwareOverTemp
		{
			get;
		}
		void SetHardwareOverTemp(List<String> args);
	}

	public interface IHardwareStatusEventArgs5 : IHardwareStatusEventArgs4
	{
		/// <summary>
		/// From IHardwareStatusEventArgs5 onward, the added members carry init string "false", as
		/// their ICompleteEventArgs13 and 14 counterparts do.
		/// </summary>
		[RequestInitString("false")]
		bool ExtMixPLLUnlocked
		{
			get;
		}
		void SetExtMixPLLUnlocked(bool arg);
	}

	public interface IHardwareStatusEventArgs6 : IHardwareStatusEventArgs5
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
}
