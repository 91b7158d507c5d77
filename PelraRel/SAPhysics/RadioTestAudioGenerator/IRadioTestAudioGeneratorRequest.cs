namespace PelraRel.SAPhysics.RadioTestAudioGenerator
{
    using PelraRel.Physics;

    /// <summary>
    /// What a RadioTestAudioGenerator request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IRadioTestAudioGeneratorRequest : IPhysicsRequest, IRadioTestAudioGeneratorParams, IRadioTestAudioGeneratorEvents
    {
    }
}
