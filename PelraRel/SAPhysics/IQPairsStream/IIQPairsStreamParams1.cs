namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Streaming parameters for IQPairs stream measurements.
    /// </summary>
    public interface IIQPairsStreamParams1
    {
        /// <summary>
        /// Selects the port used for streaming.
        /// </summary>
        [PelraRel.Physics.RequestCategory("Stream"), PelraRel.Physics.RequestInitString("StreamPort.None")]
        StreamPort StreamingPort { get; set; }

        /// <summary>
        /// Sets the rate at which the GUI will be updated with IQ data on the GUI thread.
        /// Data is always updated as it is available, but event is always kept on the update clock.
        /// </summary>
        [PelraRel.Physics.RequestInitString("0.1"), PelraRel.Physics.RequestCategory("Stream")]
        double UpdateRate { get; set; }

        /// <summary>
        /// Sets the rate at which overload status is polled from all instruments.
        /// </summary>
        [PelraRel.Physics.RequestInitString("0.5"), PelraRel.Physics.RequestCategory("Stream")]
        double OverloadStatusPollingRate { get; set; }

        /// <summary>
        /// Number of samples after the trigger to capture at the rate per update event
        /// </summary>
        [PelraRel.Physics.RequestInitString("1000000"), PelraRel.Physics.RequestCategory("Stream")]
        long StreamLength { get; set; }
    }
}
