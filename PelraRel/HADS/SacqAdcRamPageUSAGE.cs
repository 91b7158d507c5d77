namespace HADS
{
	/// <summary>
	/// Signal Acquisition (for BlackBox API's) Page Usage in RAM.
	/// Control of page alignment and selection ramping using LOCKDOWN.
	/// </summary>
	/// <remarks>
	/// Lockdown has been used in the past to stop switching the page
	/// during the calibration algorithm and also to align the modified
	/// image to the correct page for the stage of the adjustment.
	/// We should not really be modifying the image while the card uses it.
	/// </remarks>
	public enum SacqAdcRamPageUSAGE
	{
		/// <summary>
		/// Page handling choices; UNITYforLOCKDOWN holds the page during lockdown.
		/// </summary>
		sacqAdcRamPageALWAYS_ALIGNED = 0,
		sacqAdcRamPageUNITYforLOCKDOWN,
		sacqAdcRamPageASIS
	};

}
