namespace PelraRel.SAPhysics.AlignmentData
{
    using PelraRel.Physics;

    /// <summary>
    /// What an AlignmentData request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAlignmentDataRequest3 : IPhysicsRequest, IAlignmentDataParams3, IAlignmentDataEvents
    {
    }
}
