/*
 * Declares add and remove pairs for three callbacks: completion, triggered and wait-for-trigger.
 * Each passes a Guid with the delegate, and CompleteEventHandler here resolves to this namespace's
 * own delegate type.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ListSequence
{
	public interface IListSequenceEventsAlgorithm
	{
		void AddCompleteEventHandler( CompleteEventHandler d, System.Guid guid );
		void RemoveCompleteEventHandler( CompleteEventHandler d, System.Guid guid );
		void AddTriggeredEventHandler( System.EventHandler d, System.Guid guid );
		void RemoveTriggeredEventHandler( System.EventHandler d, System.Guid guid );
		void AddWaitForTriggerEventHandler( WaitForTriggerEventHandler d, System.Guid guid );
		void RemoveWaitForTriggerEventHandler( WaitForTriggerEventHandler d, System.Guid guid );
	}
}
