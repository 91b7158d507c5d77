using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyMaskTrigger
{
	/// <summary>
	/// Enter comes first, so it is the default criterion.
	/// </summary>
	public enum TriggerCriteriaEnum
	{
		Enter,
		Leave,
		Inside,
		Outside,
		EnterThenLeave,
		LeaveThenEnter,
	}

	/// <summary>
	/// Upper comes first, so it is the default mask edge.
	/// </summary>
	public enum TriggerMaskEnum
	{
		Upper,
		Lower,
		Both,
	}
}
