namespace PelraRel.SAPhysics.ListSequence
{
    /// <summary>
    /// Interface to be applied to every MeasurementOutput Event in the implementation of ListSequenceEvents.
    /// </summary>
    /// <remarks>This should be in the framework not abstract the SAPhysics stuff.</remarks>
    public interface IAcquisitionCompleteEventArgs
    {
        /// <summary>The steps index communicated by the event</summary>
        int Index { get; }

        /// <summary>Set the index</summary>
        /// <param name="arg">The index</param>
        void SetIndex(int arg);
        
        /// <summary>AcquisitionResults</summary>
        AcquisitionResults Result { get; }

        /// <summary>Set the AcquisitionResults</summary>
        /// <param name="arg">AcquisitionResults</param>
        void SetResult(AcquisitionResults arg);
    }
}
