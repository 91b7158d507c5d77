namespace PelraRel.SAPhysics.SweptBuckets
{
    #region

    using System;

    #endregion

    /// <summary>
    ///  physics algorithm events algorithm for swept buckets in SAPhysics dll.
    /// </summary>
    public interface ISweptBucketsEventsAlgorithm10 : ISweptBucketsEventsAlgorithm
    {
        /// <summary>
        /// This method is intended to be used to only fire complete events to a certain receiver(s)
        /// </summary>
        /// <param name="d">The event handler to register for filtering.</param>
        /// <param name="client">The client (i.e. Type) to register for filtering.</param>
        void AddCompleteEventHandler(CompleteEventHandler d, PelraRel.Physics.ClientEventSupport client);

        /// <summary>
        /// This method is intended to be used for easier preview setup in the case the physics
        /// library needs to setup for an upstream object or the capture client.
        /// </summary>
        /// <param name="parameters">Physics parameters object to provide all physics parameter to the
        /// physics library.</param>
        /// <param name="client">The client (type) which the preview should be called back to.</param>
        /// <returns>Returns either null or an event argument which allows for two-way communication in
        /// the asynch case and one-way in the sych case.</returns>
        EventArgs PreviewSettings(PelraRel.Physics.IPhysicsParameters parameters, PelraRel.Physics.ClientEventSupport client);
    }
}
