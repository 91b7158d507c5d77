namespace PelraRel.SAPhysics.AssemblyUpdate
{
    using PelraRel.Physics;

    /// <summary>
    /// What an AssemblyUpdate request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAssemblyUpdateRequest : IPhysicsRequest, IAssemblyUpdateParams, IAssemblyUpdateEvents
    {
    }
}
