namespace PelraRel.SAPhysics.AudioAcquisition
{
    /// <summary>
    /// The handler called when a AudioAcquisition request has completed
    /// </summary>
    /// <param name="sender">the source of the event</param>
    /// <param name="outputs">the outputs of the request</param>
    public delegate void CompleteEventHandler(object sender, object outputs);

}
