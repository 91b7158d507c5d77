/*
 * Starts and stops a device-side transfer by writing short command buffers to a non-transparent
 * bridge PCI device, tracking whether a transfer is active so that a start or a stop is sent only
 * once until the other follows.
 */
using System;
using System.Text;
using HwMgr;
using HwMgr.Devices;

namespace HADS
{
	public class FastIoControl : LogicalMeasHW
	{
		#region major vars have to be set by derived class

		public string DeviceName;

		#endregion
		
		private NonTransparentBridgeDevice devInfo;
		private bool m_dmaActive;

		/// <summary>
		/// Looks the device up through the HardwareManager singleton by DeviceName and
		/// HardwareSuffix, so DeviceName must be set first; devInfo is null if the device is not a
		/// NonTransparentBridgeDevice.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			// Latch FPGA device object
			devInfo = HwMgr.HardwareManager.Instance.GetPciDeviceExtension(DeviceName, HardwareSuffix) 
				as NonTransparentBridgeDevice;
			m_dmaActive = false;
			
		}

		public override void Init()
		{
		}

		/// <summary>
		/// Sends a two-byte header followed by the address, size and capture length as 32-bit
		/// values in machine byte order, which fills 14 bytes of the 20-byte buffer. A call while a
		/// transfer is active sends nothing, so new parameters need StopSending first.
		/// </summary>
		public void StartSending(uint physicalAddress, uint physicalSize, uint captureLength)
		{
	
			byte[] subOpCode = new byte[4 * 5];
			subOpCode[0] = 0x09; 
			subOpCode[1] = 0x0C;
			Buffer.BlockCopy(BitConverter.GetBytes(physicalAddress), 0, subOpCode, 2, sizeof(uint));
			Buffer.BlockCopy(BitConverter.GetBytes(physicalSize), 0, subOpCode, 2 + sizeof(uint), sizeof(uint));
			Buffer.BlockCopy(BitConverter.GetBytes(captureLength), 0, subOpCode, 2 + 2 * sizeof(uint), sizeof(uint));
			if (!m_dmaActive)
			{
				devInfo.WriteToDevice(devInfo.Channel, subOpCode, 2 + 3 * sizeof(uint), -1, null);
				m_dmaActive = true;
			}
	
		}

		public void StopSending()
		{
			byte[] subOpCode = new byte[4 * 5];
			subOpCode[0] = 0x0A;
			subOpCode[1] = 0x00;
			if (m_dmaActive)
			{
				devInfo.WriteToDevice(devInfo.Channel, subOpCode, 2, -1, null);
				m_dmaActive = false;
			}
		}
	}

}
