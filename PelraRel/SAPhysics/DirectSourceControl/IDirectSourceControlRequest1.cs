namespace PelraRel.SAPhysics.DirectSourceControl
{
    /// <summary>
    /// What a DirectSourceControl request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IDirectSourceControlRequest1 : IDirectSourceControlRequest, IDirectSourceControlParams1
    {
    }
}
