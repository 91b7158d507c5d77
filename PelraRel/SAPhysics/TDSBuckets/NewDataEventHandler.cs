namespace PelraRel.SAPhysics.TDSBuckets
{
    /// <summary>
    /// The handler called when a TDSBuckets request has new data; the data object is passed by
    /// reference so a shim can hand the handler a copy it filled.
    /// </summary>
    /// <param name="sender">the source of the event</param>
    /// <param name="outputs">the new data of the request</param>
    public delegate void NewDataEventHandler(object sender, ref object outputs);
}
