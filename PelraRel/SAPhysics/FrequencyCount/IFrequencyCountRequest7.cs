namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Adds IFrequencyCountParams7 to IFrequencyCountRequest6.
    /// </summary>
    public interface IFrequencyCountRequest7 : IFrequencyCountRequest6, IFrequencyCountParams7
    {
    }
}
