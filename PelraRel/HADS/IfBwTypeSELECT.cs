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
		ifbwUNKNOWN,
		BW_Gaussian = ifbwGAUSSIAN, Gaußian = ifbwGAUSSIAN, BW_Flat = ifbwFLATTOP, Flattop = ifbwFLATTOP, BW_Custom = ifbwCUSTOM, // names Roles use
		Blackman = 4, // AnalogDemodRole; nothing above means it
	} // IfBwTypeSELECT;
}
