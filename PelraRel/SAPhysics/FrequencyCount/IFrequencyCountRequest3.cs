namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Adds IFrequencyCountParams3 to IFrequencyCountRequest2.
    /// </summary>
    public interface IFrequencyCountRequest3 : IFrequencyCountRequest2, IFrequencyCountParams3
    {
    }
}
