namespace PelraRel.SAPhysics.DSPSignal
{
	/// <summary>
	/// Primitive element type stored in a buffer's array. Invalid is the default value.
	/// </summary>
	public enum DataType
	{
		Invalid,
		Double,
		Float,
		Int,
		UInt64,
		InOrderIQ // interleaved I,Q pairs, as MeasOpsManager reads them
	}
}
