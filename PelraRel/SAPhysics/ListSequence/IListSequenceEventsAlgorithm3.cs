using System;

using PelraRel;

using PelraRel.Physics;




namespace PelraRel.SAPhysics.ListSequence
{
    #region AcquisitionCompleteEventHandler

    // do not need method invoke as not used as async result, not remotable ...
    public delegate void AcquisitionCompleteEventHandler(Object sender, Object outputs);

    #endregion

    #region IListSequenceEventsAlgorithm3

    /// <summary>
    /// Subscribers are registered with a Guid, presumably so a subscriber can be found and removed
    /// by that identifier.
    /// </summary>
    public interface IListSequenceEventsAlgorithm3 : IListSequenceEventsAlgorithm2
    {
        /// <summary>
        /// The Guid passed here is the one a subscriber gives again when removing its handler.
        /// </summary>
        void AddAcquisitionCompleteEventHandler(AcquisitionCompleteEventHandler d, Guid guid);
        /// <summary>
        /// Remove with the same delegate instance and Guid used when adding.
        /// </summary>
        void RemoveAcquisitionCompleteEventHandler(AcquisitionCompleteEventHandler d, Guid guid);
    }

    #endregion
}
