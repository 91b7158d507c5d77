namespace PelraRel.SAPhysics.Power
{
    /// <summary>
    /// Adds IPowerParams4 to IPowerRequest3.
    /// </summary>
    public interface IPowerRequest4 : IPowerRequest3, IPowerParams4
    {
    }
}
