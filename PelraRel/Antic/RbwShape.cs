namespace Antic
{
    /// <summary>
    /// Filter shape used for the resolution bandwidth.
    /// </summary>
    public enum RbwShape
    {
        Gaussian,
        Flattop,
        GAUSSIAN = Gaussian, FLAT_TOP = Flattop, // names AnticPhysicsPlatform maps to
    }
}
