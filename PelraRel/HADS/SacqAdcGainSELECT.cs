namespace HADS
{
	/// <summary>
	/// Values for ADC ramp TIA gain as read by Virtual Instrument.
	/// </summary>
	/// <remarks>This is the same information as written by ADC driver, but in slightly-altered form
	/// because we can only use 0 dB as the "no info" value because we assume that all implementations
	/// (i.e. TIA formulations) will use 0 dB in the LSB (highest gain). We need to store this useful
	/// information in the SegmentTable, so we choose and alternative bitwise encoding scheme so we can
	/// put an all-zeroes value in the LSBs to mean "no information available".
	/// </remarks>
	public enum SacqAdcGainSELECT
	{
		/// <summary>
		/// Members go in 6 dB steps, and 0 dB is first so a zero value means no gain information.
		/// </summary>
		sacqAdcGainP0DB,
		sacqAdcGainP6DB,
		sacqAdcGainP12DB,
		sacqAdcGainP18DB
	};

}
