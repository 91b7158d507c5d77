namespace PelraRel.SAPhysics.Apd
{
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Newest version of the Apd parameters: IApdParams2 over the IQ pair settings up to
    /// IIQPairsParams27. Like IApdParams2 it adds no setting of its own.
    /// </summary>
    public interface IApdParams9 : IIQPairsParams27, IApdParams2
    {
    }
}
