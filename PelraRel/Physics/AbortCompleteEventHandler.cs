namespace PelraRel.Physics
{
    /// <summary>
    /// The handler called when the server has finished aborting a request
    /// </summary>
    /// <param name="sender">the source of the event</param>
    /// <param name="e">the event arguments, a PhysicsResultEventArgs</param>
    public delegate void AbortCompleteEventHandler(object sender, object e);

}
