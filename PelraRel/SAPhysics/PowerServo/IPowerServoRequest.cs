namespace PelraRel.SAPhysics.PowerServo
{
    using PelraRel.Physics;

    /// <summary>
    /// What a PowerServo request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IPowerServoRequest : IPhysicsRequest, IPowerServoParams, IPowerServoEvents
    {
    }
}
