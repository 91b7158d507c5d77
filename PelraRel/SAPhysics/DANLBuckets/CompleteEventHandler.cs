namespace PelraRel.SAPhysics.DANLBuckets
{
    /// <summary>
    /// The handler called when a DANLBuckets acquisition has completed
    /// </summary>
    /// <param name="sender">the source of the event</param>
    /// <param name="outputs">the outputs of the acquisition</param>
    public delegate void CompleteEventHandler(object sender, object outputs);

}
