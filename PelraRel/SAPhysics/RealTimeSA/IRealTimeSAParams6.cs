namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQ streaming state.
    /// </summary>
    public interface IRealTimeSAParams6 : IRealTimeSAParams5
    {
        IQStreamingState IQStreaming { get; set; }
    }
}
