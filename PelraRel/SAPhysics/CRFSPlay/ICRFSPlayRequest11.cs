namespace PelraRel.SAPhysics.CRFSPlay
{
    /// <summary>
    /// What a CRFSPlay request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ICRFSPlayRequest11 : ICRFSPlayRequest, ICRFSPlayParams11
    {
    }
}
