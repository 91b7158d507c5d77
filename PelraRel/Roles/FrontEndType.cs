namespace Roles
{
    /// <summary>
    /// The front ends whose DIF Q inversion depends on the mixer band (SignalPathRole.DIFInvQ);
    /// every other front end is OtherType.
    /// </summary>
    public enum FrontEndType
    {
        EconomyUWaveSAFrontEndRev2,
        SAFrontEndLiteRev2,
        OtherType
    }
}
