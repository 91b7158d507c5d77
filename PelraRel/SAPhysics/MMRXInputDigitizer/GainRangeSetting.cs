namespace PelraRel.SAPhysics.MMRXInputDigitizer
{
	/// <summary>
	/// The explicit values run from 4 down to 0, so the numeric values follow the names, not the
	/// order they are declared in.
	/// </summary>
	public enum GainRangeSetting
	{
		GainRange4  = 4,
		GainRange3  = 3,
		GainRange2  = 2,
		GainRange1  = 1,
		GainRange0  = 0,
		MM_RF_GAIN_RANGE_0_ADC_GAIN_MINUS_12_DB = GainRange0, // SignalPathConfiguration
		GainNeg10dBm = GainRange0, // SignalPathConfiguration default: the -10 dBm (top, least gain) range
	}
}
