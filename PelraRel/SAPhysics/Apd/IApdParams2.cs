namespace PelraRel.SAPhysics.Apd
{
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Second version of the Apd parameters: the Apd settings of IApdParams1 over the IQ pair
    /// settings up to IIQPairsParams19. It adds no setting of its own, so the parameters read
    /// and write no key for it.
    /// </summary>
    public interface IApdParams2 : IIQPairsParams19, IApdParams1
    {
    }
}
