namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Adds IFrequencyCountParams4 to IFrequencyCountRequest3.
    /// </summary>
    public interface IFrequencyCountRequest4 : IFrequencyCountRequest3, IFrequencyCountParams4
    {
    }
}
