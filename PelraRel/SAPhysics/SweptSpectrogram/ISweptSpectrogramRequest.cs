namespace PelraRel.SAPhysics.SweptSpectrogram
{
    using PelraRel.Physics;

    /// <summary>
    /// What a SweptSpectrogram request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ISweptSpectrogramRequest : IPhysicsRequest, ISweptSpectrogramParams, ISweptSpectrogramEvents
    {
    }
}
