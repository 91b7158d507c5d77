namespace PelraRel.SAPhysics.CapturePlayback
{
    /// <summary>
    /// Results of a capture playback request as remoted event data: ICompleteEventArgs3 with the
    /// remoted data chunks (IRemotedEventArgs) and the server port (IRemotedEventArgs2). It adds
    /// no serialized value of its own.
    /// </summary>
    public interface ICompleteEventArgs4 : ICompleteEventArgs3, IRemotedEventArgs, IRemotedEventArgs2
    {
    }
}
