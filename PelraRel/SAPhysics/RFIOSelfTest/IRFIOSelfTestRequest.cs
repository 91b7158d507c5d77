namespace PelraRel.SAPhysics.RFIOSelfTest
{
    using PelraRel.Physics;

    /// <summary>
    /// What a RFIOSelfTest request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IRFIOSelfTestRequest : IPhysicsRequest, IRFIOSelfTestParams, IRFIOSelfTestEvents
    {
    }
}
