using System;
using System.Runtime.InteropServices;
namespace PelraRel.SAPhysics.PowerServo
{
	/// <summary>
	/// Wraps a CompleteEventHandler in a fresh delegate whose target is this shim, so the delegate
	/// handed out is a distinct object from the caller's own handler.
	/// </summary>
	public class EventShim1 : PelraRel.Physics.PhysicsResultShim1
	{
		private CompleteEventHandler m_CompleteEvent;

		/// <summary>
		/// Create a CompleteEventShim from a specific CompleteEventHandler.
		/// This ctor should only be called by the Create method,
		/// which will wrap it in another delegate and return the other delegate
		/// </summary>
		private EventShim1 ( CompleteEventHandler completeEvent )
		{
			// The field starts null, so += leaves it holding exactly the given handler; a null
			// target stays null.
			m_CompleteEvent += completeEvent;
		}

		/// <summary>
		/// The method that will be called by the interface event wrapper
		/// Must have same return type and input parameters as CompleteEventHandler.
		/// Forwards sender and outputs to the wrapped handler.
		/// </summary>
		public void CompleteEventShim ( object sender , object outputs )
		{
			// Throws NullReferenceException if Create was given null, because Invoke is called
			// without a null check.
			m_CompleteEvent.Invoke ( sender , outputs );
		}

		/// <summary>
		/// Create a CompleteEventShim from a specific CompleteEventHandler.
		/// Immediately wrap it in another delegate and return the other delegate.
		/// </summary>
		public static CompleteEventHandler Create ( CompleteEventHandler target )
		{
			EventShim1 shim = new EventShim1 ( target );
			// Each call builds a new shim, so two wrappers of the same handler never compare equal
			// and cannot remove one another.
			return new CompleteEventHandler ( shim.CompleteEventShim );
		}
	}

	public delegate void CompleteEventHandler ( object sender , object outputs );

	#region **1 Interface definitions
	public interface IPowerServoEventsAlgorithm
	{
		/// <summary>
		/// Every add and remove takes a Guid alongside the handler.
		/// </summary>
		void AddCompleteEventHandler ( CompleteEventHandler d , Guid guid );
		void RemoveCompleteEventHandler ( CompleteEventHandler d , Guid guid );
		void AddTriggeredEventHandler ( System.EventHandler d , Guid guid );
		void RemoveTriggeredEventHandler ( System.EventHandler d , Guid guid );
		void AddWaitForTriggerEventHandler ( PelraRel.Physics.WaitForTriggerEventHandler d , Guid guid );
		void RemoveWaitForTriggerEventHandler ( PelraRel.Physics.WaitForTriggerEventHandler d , Guid guid );
		void AddWaitingToArmTriggerEventHandler ( PelraRel.Physics.WaitingToArmTriggerEventHandler d , Guid guid );
		void RemoveWaitingToArmTriggerEventHandler ( PelraRel.Physics.WaitingToArmTriggerEventHandler d , Guid guid );
	}
	#endregion
}
