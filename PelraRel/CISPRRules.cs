using PelraRel.Physics;

public class CISPRRules
{
	/// <summary>
	/// RMS detector - Meter movement
	/// CISPR11 Section 10.6.1.2 
	/// </summary>
	public const double RMSDetectorMeterMoveBandwidth	= 1.5915494309189535;

	public class CISPRBand
	{
		public const double BandAStart = 10.0e3;
		public const double BandBStart = 150.0e3;
		public const double BandBStop = 30.0e6;
		public const double BandDStop = 1.0E9;			
	}

	/// <summary>
	/// Upper limits are inclusive. For example, 150e3 and 30e6 both give 6.2e3, and 1.0e9 gives
	/// 75e3, or 91e3 for RMS. The detector only matters above 30 MHz up to 1 GHz.
	/// </summary>
	public static double GetCISPRBandwidth(double frequency, DetectorMode det)
	{
		if(frequency < CISPRBand.BandBStart)
		{
			return 150;						// Section 10.9.2 b
		}
		else if (frequency <= CISPRBand.BandBStop)
		{
			return 6.2e3;					// Section 10.9.2 c
		}
		else if(frequency <= CISPRBand.BandDStop)
		{
			if(det == DetectorMode.Detector_RMS)
			{
				return (91.0e3);	// Section 10.9.2 d
			}
			return (75.0e3);		// Section 10.9.2 d
		}
		else return (680.0e3);			// Section 10.9.2 e 
	}

	/// <summary>
	/// Pre detection filter bandwidth adjustment sirte CISPR 16-1-1.2006, page 147, sect 10.9.2 pt f
	/// </summary>
	/// <param name="frequency">Frequency for which the filter bandwidth is being requested</param>
	/// <returns>Pre-Detection Filter Bandwidth (Hz)</returns>
	public static double GetSlidingIntegrationVBWFilter(double frequency)
	{
		// Limits are inclusive. For example, 30e6 gives 3.18, and any frequency just above it
		// gives 31.8.
		if(frequency <= CISPRBand.BandBStop)		return 3.18;
		if(frequency <= CISPRBand.BandDStop)		return 31.8;
		else					return 318.0;
	}
}
