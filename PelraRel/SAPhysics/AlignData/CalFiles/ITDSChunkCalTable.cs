namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	/// <summary>
	/// Specifies the operations involved with a TDSChunk Cal table
	/// </summary>
	public interface ITDSChunkCalTable
	{
		/// <summary>
		/// Index is the only field here that is always present.
		/// </summary>
		int Index { get; set; }
		double? RBW { get; set; }
		int? NumberOfBinsPerRBW { get; set; }
		int? FFTSize { get; set; }
		int? TDSEngineSelection { get; set; }
		/// <summary>
		/// RFPreselBandLock is stored as a string.
		/// </summary>
		string RFPreselBandLock { get; set; }
		/// <summary>
		/// EMIRBWType, unlike the other settings, is not nullable.
		/// </summary>
		int EMIRBWType { get; set; }
	}
}
