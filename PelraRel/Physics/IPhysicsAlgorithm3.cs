namespace PelraRel.Physics
{
    /// <summary>
    /// Interface for concrete physics algorithms
    /// </summary>
    public interface IPhysicsAlgorithm3: IPhysicsAlgorithm2
    {
        /// <summary>
        /// Setup a physics algorithm
        /// </summary>
        /// <param name="parameters">Physics algo-specific required inputs</param>
        /// <returns>The newly assigned acqID</returns>
        int Setup(IPhysicsParameters parameters);
        
        /// <summary>
        /// Arm a physics algorithm
        /// </summary>
        /// <param name="acqID">The assigned acqID</param>
        void Arm(int acqID);

        /// <summary>
        /// Acquire some things and return a flag to indicate success
        /// </summary>
        /// <param name="parameters">The physics parameters containing the acquisition</param>
        /// <param name="acqID">The assigned acqID</param>
        /// <returns>Flag to indicate if acquisition is complete</returns>
        bool CompleteAcquisition(IPhysicsParameters parameters, int acqID);
    }
}
