namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Adds IFrequencyCountParams6 to IFrequencyCountRequest5.
    /// </summary>
    public interface IFrequencyCountRequest6 : IFrequencyCountRequest5, IFrequencyCountParams6
    {
    }
}
