#region


#endregion

namespace PelraRel.Physics
{
    /// <summary>
    ///  physics algorithm alignment interface for checking if power up is needed.
    /// </summary>
    public interface IPhysicsAlignmentAlgorithm3 : IPhysicsAlignmentAlgorithm2
    {
        /// <summary>
        /// This method is used to check if the power up test is required on new settings.
        /// </summary>
        /// <returns>A true or false for power up alignment required.</returns>
        bool IsRequiredPowerUpAlign();
    }
}
