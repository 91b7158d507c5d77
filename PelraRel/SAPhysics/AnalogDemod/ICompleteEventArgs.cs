namespace PelraRel.SAPhysics.AnalogDemod
{
    /// <summary>
    /// Results of a finished analog demodulation request. The request reports no value of its
    /// own; the event only tells that the request completed.
    /// </summary>
    public interface ICompleteEventArgs
    {
    }
}
