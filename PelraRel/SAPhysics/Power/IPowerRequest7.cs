namespace PelraRel.SAPhysics.Power
{
    /// <summary>
    /// Adds IPowerParams7 to IPowerRequest6.
    /// </summary>
    public interface IPowerRequest7 : IPowerRequest6, IPowerParams7
    {
    }
}
