namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The handler called when a RealTimeSA request reports a streaming status change.
    /// </summary>
    public delegate void StreamingEventHandler(object sender, object args);
}
