namespace PelraRel.SAPhysics.Power
{
    /// <summary>
    /// Adds IPowerParams6 to IPowerRequest5.
    /// </summary>
    public interface IPowerRequest6 : IPowerRequest5, IPowerParams6
    {
    }
}
