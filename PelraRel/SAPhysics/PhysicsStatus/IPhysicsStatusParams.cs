namespace PelraRel.SAPhysics.PhysicsStatus
{
    /// <summary>
    /// Parameters of a PhysicsStatus request. A status subscription takes no settings of its own:
    /// the request carries only the base physics parameters.
    /// </summary>
    public interface IPhysicsStatusParams
    {
    }
}
