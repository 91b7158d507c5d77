using System.Diagnostics.CodeAnalysis;

namespace PelraRel.Physics
{
    /// <summary>
    /// Extends the base alignment contract with a call that runs alignment without its usual
    /// conditions.
    /// </summary>
    public interface IPhysicsAlignmentAlgorithm2: IPhysicsAlignmentAlgorithm
    {
		/// <summary>
        /// Force alignment to happen now, regardless of whether it previously would have run.
		/// </summary>
		void ForceAutoAlignment();
	}
}
