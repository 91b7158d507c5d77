namespace Roles
{
    /// <summary>
    /// The RF corrections a CompensatorConfiguration carries along with its flatness data. No
    /// code reads or writes a value of it yet.
    /// </summary>
    public class RFCorrectionValues
    {
    }
}
