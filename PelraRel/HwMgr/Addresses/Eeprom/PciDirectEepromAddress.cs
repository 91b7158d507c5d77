#region using

using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using HwMgr.Addresses.Pci;

using HwMgr.Devices;
using Microsoft.Win32.SafeHandles;

#endregion using

namespace HwMgr.Addresses.Eeprom
{
    [XmlType( "PCIDirectEeprom" ), SimulationType( typeof( PciDirectEepromAddress ) )]
    public class PciDirectEepromAddress : EepromAddress
    {
        #region Constructors / destructors

        public PciDirectEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_PciDevice = devIn as PciDevice;
            // The default size is 4 bytes. Init copies Size into m_MaxSize, so any configured Size
            // has to be set before Init runs.
            Size = 4;
        }
        #endregion


        #region public properties & fields

        [XmlProperty( "offset" )]
        public PciOffset Offset { get; set; }

        #endregion

        #region virtual eeprom interface

        public override int MaxAddress
        {
            get { return m_MaxSize; }
        }

        public override int SlotValue
        {
            get { return 0; }
        }

        #endregion

        #region AddressBase interface

        public override void Init()
        {
            base.Init();

            m_StartPos = (int)Offset.Value;
            m_MaxSize = (int)Size;
            AddressBusType = EepromAddress.BusType.PciBus;
        }

        #endregion


        #region protected utiltity methods
        // The board's driver controls are answered by the USB device's driver emulation.
        protected static Boolean DeviceIoControl(
            SafeFileHandle hDevice,
            UInt32 IoControlCode,
            [In] IntPtr InBuffer,
            UInt32 nInBufferSize,
            IntPtr OutBuffer,
            UInt32 nOutBufferSize,
            out UInt32 pBytesReturned,
            [In, Out]IntPtr Overlapped )
        {
            return Cypress_USB_LIB.EndPointManager.GetInstance().DeviceCtrl.DeviceIoControl( hDevice, IoControlCode, InBuffer, nInBufferSize, OutBuffer, nOutBufferSize, out pBytesReturned, Overlapped );
        }

        #endregion

        #region Intermediate IO Protocols

        /// <summary>
        /// Writes an arbitrary amount of data at a given address. This method is used by higher-level
        /// classes to interact with the eeprom.
        /// </summary>
        /// <param name="byteCount">Number of bytes to write</param>
        /// <param name="srcPtr">Location of data to write</param>
        /// <param name="startOffset">Eeprom address at which to write the data</param>
        public override void write( int byteCount, byte[] srcPtr, int startOffset )
        {
            AgilentPciEepromData pciData = new AgilentPciEepromData();

            UInt32 ii;
            bool size2;

            // Validate offset and number of bytes to write to eeprom
            if ( (UInt32)startOffset > m_MaxSize )
            {
                // Cannot write past end of eeprom
            }
            else
            {
                // Parts of up to 256 bytes go through the 136-byte request block with offset and
                // count. Larger parts are sent the caller's whole buffer as-is, with no offset or
                // clamping.
                if ( m_MaxSize > 256 )
                {
                    size2 = false;
                }
                else
                {
                    size2 = true;
                }

                if ( size2 )
                {
                    if ( ( (UInt32)( startOffset + byteCount ) ) > m_MaxSize )
                    {
                        // Don't try to write past end of eeprom
                        byteCount = m_MaxSize - startOffset;
                    }
                    if ( (UInt32)byteCount > m_MaxSize )
                    {
                        // Don't try to write more than eeprom size
                        byteCount = m_MaxSize;
                    }

                    // The request block holds only 128 data bytes, so anything past that is
                    // dropped with no error.
                    if ( byteCount > 128 )
                    {
                        // Only 128 bytes are available in buffer
                        byteCount = 128;
                    }

                    pciData.Offset = startOffset + m_StartPos;
                    pciData.NumBytes = byteCount;
                    pciData.SetDataBuffer( srcPtr, byteCount );

                    using (AutoPin pin = new AutoPin(pciData.ByteBuffer))
                    {
                        // IOCTL_PCI_ACCESS_EEPROM
                        if (!DeviceIoControl(m_PciDevice.DeviceId, 0x22A02C, pin.Ptr, AgilentPciEepromData.Size, pin.Ptr, AgilentPciEepromData.Size, out ii, IntPtr.Zero))
                        {
                            // A failed IOCTL on small parts returns silently, while on large parts
                            // it throws.
                            return;
                        }
                    }
                }
                else
                {
                    using ( AutoPin pin = new AutoPin( srcPtr ) )
                    {
                        // IOCTL_PCI_ACCESS_EEPROM
                        if ( !DeviceIoControl( m_PciDevice.DeviceId, 0x22A02C, pin.Ptr, (uint)srcPtr.Length, pin.Ptr, (uint)srcPtr.Length, out ii, IntPtr.Zero ) )
                        {
                            throw new System.IO.IOException( "In-system-programming failed!! " );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads an arbitrary amount of data from the hardwares eeprom.
        /// </summary>
        /// <param name="byteCount">Amount of data to read</param>
        /// <param name="trgtPtr">Location in which to store read back data</param>
        /// <param name="startOffset">Address from which to read</param>
        public override void read(int byteCount, byte[] trgtPtr, int startOffset)
        {
            AgilentPciEepromData pciData = new AgilentPciEepromData();
            uint returned;

            if ((UInt32)startOffset > m_MaxSize)
            {
                // Cannot read past end of eeprom
            }
            else
            {
                if ( (UInt32)( startOffset + byteCount ) > m_MaxSize )
                {
                    // Don't try to read past end of eeprom
                    byteCount = m_MaxSize - startOffset;
                }
                if ((UInt32)byteCount > m_MaxSize)
                {
                    // Don't try to read more than eeprom size
                    byteCount = m_MaxSize;
                }

                pciData.Offset = startOffset + m_StartPos;
                pciData.NumBytes = byteCount;

                using (AutoPin pin = new AutoPin(pciData.ByteBuffer))
                {
                    // IOCTL_PCI_READ_EEPROM
                    if ( !DeviceIoControl( m_PciDevice.DeviceId, 0x226028, pin.Ptr, AgilentPciEepromData.Size, pin.Ptr, AgilentPciEepromData.Size, out returned, IntPtr.Zero ) )
                    {
                        return;
                    }
                }
                // Buffer.copy requires numBytes = number of bytes to copy
                System.Buffer.BlockCopy(pciData.ByteBuffer, 0, trgtPtr, 0, (int)returned);

            }
        }
        #endregion

        #region private / protected fields & properties

        private PciDevice m_PciDevice;
        private int m_StartPos;
        private int m_MaxSize;

        #endregion

		#region helper class

		/// <summary>
		/// Request layout for the driver: 128 data bytes, then a 32-bit offset at byte 128 and a
		/// 32-bit byte count at byte 132, both in host byte order.
		/// </summary>
		private class AgilentPciEepromData
		{
			private const int OFFSET_IDX = ( 128 + 0 );
			private const int NUMBYTES_IDX = ( 128 + 4 );
			public const int Size = ( 128 + ( 4 * 2 ) );

			private byte[] m_Buffer = new byte[Size];

			public AgilentPciEepromData( )
			{
				Offset = 0;
				NumBytes = 4;
			}

			public int Offset
			{
				get { return System.BitConverter.ToInt32( m_Buffer, OFFSET_IDX ); }
				set { System.Buffer.BlockCopy( System.BitConverter.GetBytes( value ), 0, m_Buffer, OFFSET_IDX, 4 ); }
			}

			public int NumBytes
			{
				get { return System.BitConverter.ToInt32( m_Buffer, NUMBYTES_IDX ); }
				set { System.Buffer.BlockCopy( System.BitConverter.GetBytes( value ), 0, m_Buffer, NUMBYTES_IDX, 4 ); }
			}

			public byte[] ByteBuffer
			{
				get { return ( m_Buffer ); }
			}

			public void SetDataBuffer( byte[] src, int numBytes )
			{
				System.Buffer.BlockCopy( src, 0, m_Buffer, 0, numBytes );
			}

			public byte[] GetDataBuffer( int numBytes )
			{
				var retVal = new byte[numBytes];
				System.Buffer.BlockCopy( m_Buffer, 0, retVal, 0, numBytes );

				return ( retVal );
			}
		}

		#endregion
	}
}
