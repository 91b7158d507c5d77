namespace HADS
{
    /// <summary>
    /// Attenuation plan choices for the Aif255 path.
    /// </summary>
    public enum Aif255AttenuationPlans
    {
        Safe = 0,
        Full = 1
    }
}
