/*
 * Declares the callback type that receives a sender and untyped results, and an interface that
 * adds or removes complete, triggered and wait-for-trigger handlers, each call carrying a Guid.
 */
namespace PelraRel.SAPhysics.BBIQ
{
   /// <summary>
   /// EventShim1 in this namespace casts outputs to ICompleteEventArgs before passing them on, so
   /// this delegate's outputs are expected to implement it.
   /// </summary>
   public delegate void CompleteEventHandler(System.Object sender, System.Object outputs);

    public interface IBBIQEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, System.Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, System.Guid guid);

        void AddTriggeredEventHandler(System.EventHandler d, System.Guid guid);

        void RemoveTriggeredEventHandler(System.EventHandler d, System.Guid guid);

        void AddWaitForTriggerEventHandler(PelraRel.Physics.WaitForTriggerEventHandler d, System.Guid guid);

        void RemoveWaitForTriggerEventHandler(PelraRel.Physics.WaitForTriggerEventHandler d, System.Guid guid);
    }

}
