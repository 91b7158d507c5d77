namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// Colour table of a count map: grey ramp, or the caller's Map.UserColors.
    /// </summary>
    public enum MapColorType { Gray, UserDefined }
}
