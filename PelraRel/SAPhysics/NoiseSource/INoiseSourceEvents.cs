using PelraRel.Physics;

namespace PelraRel.SAPhysics.NoiseSource
{
	/// <summary>
	/// Noise Source's supported events.
	/// </summary>
	public interface INoiseSourceEvents
	{
		/// <summary>
		/// Raised when the noise source request finishes.
		/// </summary>
		event CompleteEventHandler Complete;
	}
}
