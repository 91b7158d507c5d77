namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// How the X range is chosen: from the data (Auto), or from XDataMin..XDataMax.
    /// </summary>
    public enum XAxisType { Auto, Manual, XAxisTypeFromMinMax }
}
