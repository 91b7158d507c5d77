namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// How the Y range is chosen: from the data (Auto), YMin at the bottom and YMax at the top
    /// (Manual), or YMax at the bottom and YMin at the top (YAxisTypeFromMaxMin).
    /// </summary>
    public enum YAxisType { Auto, Manual, YAxisTypeFromMaxMin }
}
