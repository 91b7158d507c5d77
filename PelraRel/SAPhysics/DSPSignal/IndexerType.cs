namespace PelraRel.SAPhysics.DSPSignal
{
	/// <summary>
	/// Selects which half of a complex pair an indexer addresses.
	/// </summary>
	public enum IndexerType
	{
		ComplexReal,
		ComplexImaginary,
		I = ComplexReal, Q = ComplexImaginary, // the program's names for the same halves
	}
}
