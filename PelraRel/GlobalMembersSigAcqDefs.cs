using System.Numerics;

/// <summary>
/// Sizes of the FPGA signal-acquisition blocks; arrays indexed per detector, VBW filter or vector
/// rely on these counts.
/// </summary>
public static class GlobalMembersSigAcqDefs
{
	public const int sacqMaxDetectorCOUNT    = 4; // Instances of detector blocks in ADF0/ADFC
	public const int sacqMaxVbwCOUNT         = 2; // Video BandWidth filters in FPGA
	public const int sacqMaxAvgTypeCOUNT     = 2; // Average types in FPGA
	public const int sacqDetectorsPerVbw     = 2; // VBW.0: Detector0&1, VBW.1: Detector2&3
	public const int sacqMaxAcqVecCOUNT      = 4; // Acquisition vectors in FPGA (I/Q/R/P)
	public const int sacqMaxUserTraceCOUNT   = 3; // Number of U1/U2/U3 math traces
}
