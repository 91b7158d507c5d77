namespace PelraRel.SA.BackusDsp
{
    /// <summary>
    /// Method of <see cref="DspVector.Misc_Interpolate"/>: Cubic evaluates a cubic spline from its
    /// second derivatives.
    /// </summary>
    public enum InterpType
    {
        Cubic
    }
}
