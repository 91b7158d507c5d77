namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Adds IFrequencyCountParams8 to IFrequencyCountRequest7.
    /// </summary>
    public interface IFrequencyCountRequest8 : IFrequencyCountRequest7, IFrequencyCountParams8
    {
    }
}
