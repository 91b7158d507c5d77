namespace HwMgr.Addresses.Eeprom
{
	/// <summary>
	/// Ctrl function codes of the board configuration memory addresses (JTAG over the serial bus).
	/// The codes equal HADS.LatchAction's, through which an EepromLatch passes them on.
	/// </summary>
	public enum TransferFunc
	{
		XF_GET_BUS_DELAY_COUNT = 16,
		XF_TMS_IOCTL_WRITE_DATA = 17,
		XF_TMS_IOCTL_WRITE_DATA_WAIT = 18,
		XF_TMS_IOCTL_BYTE_COUNT = 19,
		XF_TDI_IOCTL_BYTE_COUNT = 20,
		XF_JTAG_IOCTL_BYTE_COUNT = 21,
		XF_JTAG_IOCTL_SETUP_BUFFER = 22,
		XF_JTAG_IOCTL_BUFFER_TMS_DATA = 23,
		XF_JTAG_IOCTL_BUFFER_TDI_DATA = 24,
		XF_JTAG_IOCTL_BUFFER_WRITE_DATA = 25,
		XF_JTAG_IOCTL_WRITE = 26,
		XF_JTAG_IOCTL_FREE_BUFFER = 27
	}
}
