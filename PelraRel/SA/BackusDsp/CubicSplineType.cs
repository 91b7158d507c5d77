namespace PelraRel.SA.BackusDsp
{
    /// <summary>
    /// End condition of <see cref="DspVector.Binary_CubicSpline2D"/>: Clamped fixes the first derivative
    /// at that end.
    /// </summary>
    public enum CubicSplineType
    {
        Clamped
    }
}
