namespace PelraRel.Physics.CalData
{
    /// <summary>
    /// Rows of the DDSFastPortSkewRegisterValues cal file, one per skew register from register 0.
    /// </summary>
    public enum DDSSkewRegisterValues
    {
        Register00 = 0,
    }
}
