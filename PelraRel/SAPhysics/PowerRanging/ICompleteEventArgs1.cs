namespace PelraRel.SAPhysics.PowerRanging
{
	/// <summary>
	/// Version step between ICompleteEventArgs and ICompleteEventArgs2 (noise floor); it adds no
	/// value of its own.
	/// </summary>
	public interface ICompleteEventArgs1 : ICompleteEventArgs
	{
	}
}
