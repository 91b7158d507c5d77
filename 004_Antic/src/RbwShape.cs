namespace Antic
{
    /// <summary>
    /// Filter shape used for the resolution bandwidth.
    /// </summary>
    public enum RbwShape
    {
        Gaussian,
        Flattop
    }
}
