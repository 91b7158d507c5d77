namespace PelraRel.SAPhysics.RadioTestAudioAnalyzer
{
    using PelraRel.Physics;

    /// <summary>
    /// What a RadioTestAudioAnalyzer request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IRadioTestAudioAnalyzerRequest : IPhysicsRequest, IRadioTestAudioAnalyzerParams, IRadioTestAudioAnalyzerEvents
    {
    }
}
