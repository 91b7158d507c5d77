namespace HADS
{
	/// <summary>
	/// IF bandwidth filter shapes; ifbwUNKNOWN is for any other shape.
	/// </summary>
	public enum IfBwTypeSELECT
	{
		ifbwGAUSSIAN,
		ifbwFLATTOP,
		ifbwCUSTOM,
		ifbwUNKNOWN
	} // IfBwTypeSELECT;
}
