#region using

using System;

using HwMgr.Addresses.Pci;

using HwMgr.Devices;
using System.Threading;

#endregion using

namespace HwMgr.Addresses.Eeprom
{
    [XmlType( "PCINonTransparentBridgeEeprom" ), SimulationType( typeof( PciNonTransparentBridgeEepromAddress ) )]
	public class PciNonTransparentBridgeEepromAddress : EepromAddress
	{
        #region Constructors / destructors

        public PciNonTransparentBridgeEepromAddress( HardwareDevice devInfoIn, EventWaitHandle abortHandle )
            : base(devInfoIn, abortHandle)
		{
            // devInfo stays null unless the device is PCI and has a bridge extension. In that case
            // read and write throw.
            if ( devInfoIn is PciDevice )
                devInfo = ( devInfoIn as PciDevice ).ExtensionInfo as NonTransparentBridgeDevice;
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

        #region IAddress Members

		public override void Init()
		{
			base.Init();

			m_StartPos = (int)Offset.Value;
			m_MaxSize = (int)Size;
			AddressBusType = EepromAddress.BusType.PciBus;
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
			// Start offsets past the end are ignored with no error. The casts to UInt32 also catch
			// negative offsets.
			if ((UInt32)startOffset > m_MaxSize)
			{
				// Cannot write past end of eeprom
			}
			else
			{
				if ((UInt32)(startOffset + byteCount) > m_MaxSize)
				{
					// Don't try to write past end of eeprom
					byteCount = m_MaxSize - startOffset;
				}
				if ((UInt32)byteCount > m_MaxSize)
				{
					// Don't try to write more than eeprom size
					byteCount = m_MaxSize;
				}
				// At most 128 bytes are written per call, and the rest is dropped.
				if (byteCount > 128)
				{
					// Only 128 bytes are available in buffer
					byteCount = 128;
				}

				devInfo.WriteEeprom( byteCount, srcPtr, startOffset + m_StartPos );
			}
		}   

		/// <summary>
		/// Reads an arbitrary amount of data from the hardwares eeprom.
		/// </summary>
		/// <param name="byteCount">Amount of data to read</param>
		/// <param name="trgtPtr">Location in which to store read back data</param>
		/// <param name="startOffset">Address from which to read</param>
        public override void read( int byteCount, byte[] trgtPtr, int startOffset )
		{
			if ((UInt32)startOffset > m_MaxSize)
			{
				// Cannot read past end of eeprom
			}
			else
			{
				if ((UInt32)(startOffset + byteCount) > m_MaxSize)
				{
					// Don't try to read past end of eeprom
					byteCount = m_MaxSize - startOffset;
				}
				if ((UInt32)byteCount > m_MaxSize)
				{
					// Don't try to read more than eeprom size
					byteCount = m_MaxSize;
				}

				devInfo.ReadEeprom( byteCount, trgtPtr, startOffset + m_StartPos );
			}
		}

		#endregion 


        #region slave variables and local data

        private NonTransparentBridgeDevice devInfo = null;

		private int m_StartPos;
		private int m_MaxSize;

		#endregion 

	}
}
