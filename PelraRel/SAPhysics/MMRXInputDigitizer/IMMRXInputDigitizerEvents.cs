using System;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.MMRXInputDigitizer
{
	/// <summary>
	/// Defines events to be fired by the MMRXInputDigitizer request.
	/// </summary>
	public interface IMMRXInputDigitizerEvents
    {
        /// <summary>
        /// The digitiser can signal waiting for a trigger, then that the trigger fired, then
        /// completion.
        /// </summary>
        event WaitForTriggerEventHandler WaitForTrigger;
		event EventHandler Triggered;

		event CompleteEventHandler Complete;
	}
}
