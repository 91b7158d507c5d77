using System;

namespace PelraRel.Physics
{
    /// <summary>
    /// This interface is the second revision IPhysicsAlgorithm
    /// </summary>
    public interface IPhysicsAlgorithm2 : IPhysicsAlgorithm
    {
        /// <summary>
        /// Allows algorithm to execute any necessary code that could throw exceptions before allowing
        /// the main execution to occur. This is meant to facilitate an interface that avoids throwing
        /// exceptions back up the stack to the successful execution of a physics algorithm
        /// </summary>
        /// <param name="parameters">Input parameter set</param>
        /// <param name="abortHandler">Ever-vigilant reaper of worthless execution</param>
        /// <returns>True if algo is ready to run, false otherwise</returns>
        bool PreExecute(IPhysicsParameters parameters, IPhysicsAbortHandler abortHandler);

        /// <summary>
        /// Reads length values starting at offset from the given channel of the resource identified
        /// by resourceHandle.
        /// </summary>
        double[] DataRead(int channel, int offset, int length, Guid resourceHandle);

        float[] DataReadFloat(int channel, int offset, int length, Guid resourceHandle);

        /// <summary>
        /// Reports the length available for reading through DataRead and DataReadFloat.
        /// </summary>
        int DataReadLength();

    }
}
