namespace PelraRel.SAPhysics.Power
{
    /// <summary>
    /// Adds IPowerParams2 to IPowerRequest.
    /// </summary>
    public interface IPowerRequest2 : IPowerRequest, IPowerParams2
    {
    }
}
