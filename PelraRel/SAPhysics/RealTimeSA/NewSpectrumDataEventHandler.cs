namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The handler called when a RealTimeSA request reports a new spectrum.
    /// </summary>
    public delegate void NewSpectrumDataEventHandler(object sender, object outputs);
}
