/*
 * Declares the alignment-data completion delegate and an interface for adding or removing a
 * complete handler, each call paired with a Guid.
 */
namespace PelraRel.SAPhysics.AlignmentData {
    using System;

    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IAlignmentDataEventsAlgorithm {

        void AddCompleteEventHandler (CompleteEventHandler d,
                                      Guid guid);

        void RemoveCompleteEventHandler (CompleteEventHandler d,
                                         Guid guid);
    }
}
