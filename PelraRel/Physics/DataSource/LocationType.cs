namespace PelraRel.Physics.DataSource
{
    /// <summary>
    /// Local is zero and is the default for any unset LocationType field.
    /// </summary>
    public enum LocationType
    {
        Local,
        LAN,
        File,
        Simulation,
        // Names the program uses for the live local hardware source.
        ReadFromLocal = Local,
        Environment = Local,
        Cable = Local
    }
}
