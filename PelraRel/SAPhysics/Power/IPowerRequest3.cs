namespace PelraRel.SAPhysics.Power
{
    /// <summary>
    /// Adds IPowerParams3 to IPowerRequest2.
    /// </summary>
    public interface IPowerRequest3 : IPowerRequest2, IPowerParams3
    {
    }
}
