namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Adds IFrequencyCountParams2 to IFrequencyCountRequest.
    /// </summary>
    public interface IFrequencyCountRequest2 : IFrequencyCountRequest, IFrequencyCountParams2
    {
    }
}
