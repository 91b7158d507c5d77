namespace PelraRel.SAPhysics.CRFSArbMemoryConfigure
{
    using PelraRel.Physics;

    /// <summary>
    /// What a CRFSArbMemoryConfigure request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ICRFSArbMemoryConfigureRequest2 : IPhysicsRequest, ICRFSArbMemoryConfigureParams2, ICRFSArbMemoryConfigureEvents
    {
    }
}
