namespace PelraRel.SAPhysics.VersionInformation
{
    /// <summary>
    /// Adds the switch for reading PCI locations to IVersionInformationRequest.
    /// </summary>
    public interface IVersionInformationRequest2 : IVersionInformationRequest, IVersionInformationParams2
    {
    }
}
