namespace PelraRel.SAPhysics.CRFSSelfTest
{
    using PelraRel.Physics;

    /// <summary>
    /// What a CRFSSelfTest request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ICRFSSelfTestRequest : IPhysicsRequest, ICRFSSelfTestParams, ICRFSSelfTestEvents
    {
    }
}
