using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptBuckets
{
	/// <summary>
	/// Define the public Sweep Buckets events.
	/// Also attribute the sweep buckets events to get the events management in the physical layer where it is needed.
	/// </summary>
	[PartialClassBaseName("PhysicsSweptAcquisitionAlgorithm")]
	public interface ISweptBucketsEvents
	{
        /// <summary>
        /// This event is fired when the physics business algorithm has completed its work and the resulting data is ready to be processed.
        /// </summary>
        [CustomTransparentProxy("InvokeSendData")]
        [AddAutoResetEvent(true)]
        event CompleteEventHandler Complete;

		/// <summary>
		/// This event is fired when the physics business algorithm is started. All the parameters are setup up to this
		/// point and the algorithm is about to do its Business processing.
		/// </summary>
		event WaitForTriggerEventHandler WaitForTrigger;

        /// <summary>
        /// This event is fired when the physics business algorithm has completed a sweep and this sweep has been conveyed from the business
        /// physics layer to this front-end layer. The value is then available for use.
        /// </summary>
        [CustomTransparentProxy("InvokeSendData")]
        [AddAutoResetEvent(true)]
        event NewDataEventHandler NewData;

		/// <summary>
		/// This event is fired when the Trigger has occurred and data can be read from the receiver.
		/// In this mode, the user can get data as quickly as the measurement can be completed.
		/// Note that after the trigger event is fired, and before data can be read from the receiver, a small 
		/// amount of processing (as described in the preceeding paragraph) by the user must be done.
		/// </summary>
		event EventHandler Trigger;	// asynchronous event
	}
}
