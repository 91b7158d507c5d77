namespace PelraRel.SA.Graph.DrawEngine
{
    /// <summary>
    /// Appearance of a count map: flat (one colour) or ThreeD (colour follows the count).
    /// </summary>
    public enum MapType { Flat, ThreeD }
}
