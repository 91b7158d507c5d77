namespace PelraRel.SAPhysics.Power
{
    /// <summary>
    /// Adds IPowerParams5 to IPowerRequest4.
    /// </summary>
    public interface IPowerRequest5 : IPowerRequest4, IPowerParams5
    {
    }
}
