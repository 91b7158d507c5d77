namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;

    /// <summary>
    /// What an IQ pairs stream request offers its client: the request itself, every parameter up
    /// to IIQPairsStreamParams13 and the stream events.
    /// </summary>
    public interface IIQPairsStreamRequest13 : IPhysicsRequest, IIQPairsStreamParams13, IIQPairsStreamEvents
    {
    }
}
