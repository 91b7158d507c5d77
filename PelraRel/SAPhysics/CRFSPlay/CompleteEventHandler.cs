namespace PelraRel.SAPhysics.CRFSPlay
{
    /// <summary>
    /// The handler called when a CRFSPlay request has completed
    /// </summary>
    /// <param name="sender">the source of the event</param>
    /// <param name="outputs">the outputs of the request</param>
    public delegate void CompleteEventHandler(object sender, object outputs);

}
