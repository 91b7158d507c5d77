namespace PelraRel.SAPhysics.AnalogDemod
{
    using PelraRel.Physics;

    /// <summary>
    /// What an AnalogDemod request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAnalogDemodRequest4 : IPhysicsRequest, IAnalogDemodParams4, IAnalogDemodEvents
    {
    }
}
