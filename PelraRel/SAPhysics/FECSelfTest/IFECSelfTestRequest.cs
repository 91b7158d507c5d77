namespace PelraRel.SAPhysics.FECSelfTest
{
    using PelraRel.Physics;

    /// <summary>
    /// What a FECSelfTest request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IFECSelfTestRequest : IPhysicsRequest, IFECSelfTestParams, IFECSelfTestEvents
    {
    }
}
