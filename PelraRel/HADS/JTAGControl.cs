/*
 * JTAG states; TmsHi is 0x3, so it includes the TmsLo bit.
 */
namespace HADS
{
	public enum JTAGControl
	{
		JtagOff = 0,
		TmsLo = 0x1,
		TmsHi = 0x2 | TmsLo
	}
}
