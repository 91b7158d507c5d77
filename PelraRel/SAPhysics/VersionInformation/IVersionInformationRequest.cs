namespace PelraRel.SAPhysics.VersionInformation
{
    using PelraRel.Physics;

    /// <summary>
    /// What a VersionInformation request offers its client: the request itself, the command parameters and the Complete event.
    /// </summary>
    public interface IVersionInformationRequest : IPhysicsRequest, IVersionInformationParams, IVersionInformationEvents
    {
    }
}
