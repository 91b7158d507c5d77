/*
 * Declares the ProbeSetup completion delegate and an interface to add or remove such handlers,
 * each with a Guid.
 */
namespace PelraRel.SAPhysics.ProbeSetup
{
   public delegate void CompleteEventHandler(System.Object sender, System.Object outputs);

    public interface IProbeSetupEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, System.Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, System.Guid guid);
    }

}
