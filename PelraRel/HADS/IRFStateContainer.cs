namespace HADS
{
    /// <summary>
    /// A candidate setting for AutoRanging, carrying the RF state the RF model evaluates.
    /// </summary>
    public interface IRFStateContainer
    {
        RFState RFState { get; }
    }
}
