using System;

namespace PelraRel.Physics
{
    /// <summary>
    /// Adds file recall and cloning to the base parameter contract.
    /// </summary>
    public interface IPhysicsParameters2: IPhysicsParameters, ICloneable
    {
        /// <summary>
        /// Uses and input filename to read in input parameters from a file.
        /// </summary>
        /// <param name="filename">Name of file to read in physics parameter values from</param>
        void Recall(string filename);
    }
}
