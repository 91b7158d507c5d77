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
		Uptrend = Enter, // the name CPAAnalyzerIQManager uses: the signal rises into the mask
	}

	/// <summary>
	/// Upper comes first, so it is the default mask edge.
	/// </summary>
	public enum TriggerMaskEnum
	{
		Upper,
		Lower,
		Both,
		None, // no mask edge (used by CPAAnalyzerIQManager); nothing above means it
	}
}
