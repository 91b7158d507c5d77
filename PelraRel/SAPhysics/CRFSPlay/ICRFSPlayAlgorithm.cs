namespace PelraRel.SAPhysics.CRFSPlay
{
    using System;

    /// <summary>
    /// Commands a CRFSPlay algorithm takes beyond its events: a software trigger for the playback
    /// of the request whose parameters carry the given Guid.
    /// </summary>
    public interface ICRFSPlayAlgorithm
    {
        void SwTrigger(Guid guid);
    }
}
