/*
 * Declares SteppedBuckets callback types and an interface that registers and unregisters complete,
 * new-data, trigger and wait-for-trigger handlers, each call paired with a Guid.
 */
using PelraRel.Physics;
using System;
namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// EventShim1.Create has overloads that wrap this type and NewDataEventHandler in forwarding
    /// delegates.
    /// </summary>
    public delegate void CompleteEventHandler(object sender, object outputs);

    public delegate void NewDataEventHandler(object sender, object e);

	/// <summary>
	///  physics algorithm events algorithm use for recording SteppedBuckets data.
	/// </summary>
    public interface ISteppedBucketsEventsAlgorithm
	{
		void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

	    void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

	    void AddNewDataEventHandler(NewDataEventHandler d, Guid guid);

	    void RemoveNewDataEventHandler(NewDataEventHandler d, Guid guid);

        /// <summary>
        /// Trigger handlers use the standard EventHandler type.
        /// </summary>
        void AddTriggerEventHandler(EventHandler d, Guid guid);

	    void RemoveTriggerEventHandler(EventHandler d, Guid guid);

	    void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

	    void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
	}
}
