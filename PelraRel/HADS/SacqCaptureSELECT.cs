namespace HADS
{
	public enum SacqCaptureSELECT
	{		// Original SGL-like names
		sacqADCcapture = 0,		// ADC
		sacqIQcapture = 1,		// IQ
		sacqWBIQcapture = 2,		// Wideband IQ

		// Naming reflecting mode-neutral pipeline architecture
		sacqGATEcapture = 4,		// Zero-Span/Time
		/// <summary>
		/// Values are not in declaration order: BUCKET is 3 and GATE is 4. Keep the numbers if
		/// members are reordered.
		/// </summary>
		sacqBUCKETcapture = 3,		// Single/Swept/Bucket
		sacqFreqCountcapture = 5		// FreqCount capture
	};
}
