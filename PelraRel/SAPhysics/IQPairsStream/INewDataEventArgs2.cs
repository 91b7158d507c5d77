namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Interface to be used on every MeasurementOutput Event in the implementation of IIQPairsStreamEvents
    /// </summary>
    /// <remarks>This should be in the framework not abstract the SAPhysics stuff.</remarks>
    public interface INewDataEventArgs2 : ICompleteEventArgs
    {
        /// <summary>Sample Interval, sec</summary>
        double SampleInterval { get; }

        /// <summary>Set the Acquisition points</summary>
        /// <param name="arg">The AcquisitionPoints</param>
        void setAcquisitionPoints(int arg);

        /// <summary>Set the Sample Interval</summary>
        /// <param name="arg">Sample Interval</param>
        void setSampleInterval(double arg);
    }
}
