namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The handler called when a RealTimeSA request reports new persistence (histogram) data.
    /// </summary>
    public delegate void NewPersistenceDataEventHandler(object sender, object outputs);
}
