namespace PelraRel.SAPhysics.TDSBuckets
{
	/// <summary>
	/// Parameter interface for the <c>TDSBucketsPhysics</c>[0] algorithm.
	/// </summary>
	
	public interface ITDSBucketsParams1
		: ITDSBucketsParams
	{
		// interface methods - separate get/set

		[PelraRel.Physics.RequestInitString("FrequencyReferenceType.InternalFrequencyReference")]
		PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource { get; set; }
	}


	/// <summary>
	/// Each version interface adds members by inheritance and does not edit the earlier one, so
	/// older requests stay valid.
	/// </summary>
	public interface ITDSBucketsParams2
		: ITDSBucketsParams1
	{
		// interface methods - separate get/set
		[PelraRel.Physics.RequestInitString("false")]
		[Physics.RequestCategory("TimeDomain")]
		bool TDSDetectorNoDelayEnabled { get; set; }

		/// <summary>
		/// Starts at 0.0, so the preselector offset applies no shift unless it is set.
		/// </summary>
		[PelraRel.Physics.RequestInitString("0.0")]
		[PelraRel.Physics.RequestCategory("Misc")]
		double PreSelectorOffset { get; set; }

	}
}
