namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Adds IFrequencyCountParams5 to IFrequencyCountRequest4.
    /// </summary>
    public interface IFrequencyCountRequest5 : IFrequencyCountRequest4, IFrequencyCountParams5
    {
    }
}
