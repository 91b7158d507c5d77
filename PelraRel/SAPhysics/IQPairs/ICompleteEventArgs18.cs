using PelraRel.Physics;

namespace PelraRel.SAPhysics.IQPairs
{
	/// <summary>
	/// Version 18 of the IQ capture results adds no value of its own: its implementers read no
	/// key for it after deserialization, so it only marks results that carry every group up to
	/// ICompleteEventArgs17.
	/// </summary>
	public interface ICompleteEventArgs18 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17
	{
	}
}
