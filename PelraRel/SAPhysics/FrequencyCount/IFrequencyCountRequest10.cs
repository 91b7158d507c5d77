namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Adds IFrequencyCountParams10 (with IFrequencyCountParams9 below it) to IFrequencyCountRequest8.
    /// </summary>
    public interface IFrequencyCountRequest10 : IFrequencyCountRequest8, IFrequencyCountParams10
    {
    }
}
