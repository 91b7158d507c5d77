namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Adds the IQPairs results up to version 7 to the stream data of ICompleteEventArgs. Like the later stream versions it reads no key of its own.
    /// </summary>
    public interface ICompleteEventArgs2 : ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7
    {
    }
}
