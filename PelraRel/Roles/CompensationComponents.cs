namespace Roles
{
    /// <summary>
    /// The parts of the compensation a CompensatorConfiguration asks to set up, in the order
    /// listed (the counterpart of SignalPathComponents). No code names a member yet.
    /// </summary>
    public enum CompensationComponents
    {
    }
}
