/*
 * Drives a serial flash part through the M25P40 address logic, widening addresses to 24 bits and
 * reaching higher addresses through an extended address register. Erase walks the requested range
 * one sector at a time. Each SectorErase first writes the address bits above 24 with
 * SetUpperAddress, then sends write enable and the sector erase command carrying the low 24 bits.
 */
using System;
using System.Threading;

using HwMgr.Devices;
using HwMgr.Addresses.Serial;

using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Eeprom
{
    [XmlType("MT25QL256")]
    [SimulationType(typeof(M25P40VirtualEepromAddress))]
    public class MT25QL256EepromAddress : M25P40EepromAddress
    {
        public MT25QL256EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle, new EepromMT25QL256())
        {
            // 24 address bits with a matching mask; bits above these are reached through
            // SetUpperAddress.
            adrsBits = 24;
            adrsMask = 0xFFFFFF;

            m_CommandMultiplier = 1;
            m_PageDivider = 4;
        }

        protected override void Erase(int byteCount, byte[] srcPtr, int startOffset)
        {
            // Steps one sector at a time from the start of the sector holding startOffset, so a
            // range that starts mid-sector erases whole sectors and a zero or negative byteCount
            // erases nothing.
            for (UInt32 address = (UInt32)(startOffset - startOffset % ((EepromMT25QL256)m_Part).SectorSizeInBytes); byteCount > 0 && address < startOffset + byteCount; address += ((EepromMT25QL256)m_Part).SectorSizeInBytes)
            {
                // With a sector size of 0x10000, startOffset 0x18000 and byteCount 0x10000 erase
                // the sectors at 0x10000 and 0x20000.
                SectorErase(address);
            }
        }

        /// <summary>
        /// The command word's bit count is (CmdWidth + adrsBits) shifted left 8, because + binds
        /// tighter than &lt;&lt;, then ORed with 27 and 0x80. The data word puts the erase opcode
        /// above the 24-bit address. Errors are logged with a time stamp and not rethrown.
        /// </summary>
        protected virtual void SectorErase(UInt32 sectorAddress)
        {
            SetUpperAddress(sectorAddress);
            WriteEnable();

            // Sector Erase
            int cmdWidthInWords = m_Part.BytesPerPage / 4;
            int bufSizeInLongs = 3;
            using (SpieDataBuffer<LongPack> cmdPtr = new SpieDataBuffer<LongPack>(bufSizeInLongs))
            {
                SetupHeader(cmdPtr, bufSizeInLongs);

                SetupAddressAndDirection(cmdPtr, (UInt16)m_Part.CmdWidth, false, false);

                cmdPtr.data[2].cmdVal = (UInt16)(m_Part.CmdWidth + adrsBits << 8 | 27 | 0x80);
                cmdPtr.data[2].dataVal = (UInt32)(((EepromMT25QL256)m_Part).SectorEraseCmd << adrsBits | (int)(sectorAddress & 0xFFFFFF));

                try
                {
                    BufferMgr.WriteWait(cmdPtr, cmdPtr.Size, BufferIoCtrl);
                    WaitForWriteDone();
                }
                catch (Exception e)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("MT25QL256EepromAddress::SectorErase, " + e.Message);
                }
            }
        }

        /// <summary>
        /// Sends the extended address write with 8 data bits: the opcode shifted left 8, ORed with
        /// address &gt;&gt; 24. Address 0x01020000 therefore selects upper byte 0x01. Write enable
        /// is issued here, and SectorErase issues it again before the erase.
        /// </summary>
        protected void SetUpperAddress(UInt32 address)        // From page 35 of Micron MT25Q QSPI Data Sheet
        {
            WriteEnable();

            using (var cmdPtr = new SpieDataBuffer<WordPack>(3))
            {
                SetupHeader(cmdPtr, 3);

                SetupAddressAndDirection(cmdPtr, (UInt16)(m_Part.CmdWidth + 8), false, false);
                cmdPtr.data[2].cmdVal = (UInt16)(((m_Part.CmdWidth + 8) << 8) | 27);
                cmdPtr.data[2].dataVal = (UInt16)((((EepromMT25QL256)m_Part).WriteExtendedAddressCmd << 8) | (address >> 24));

                SetupBlockingIo();
                try
                {
                    BufferMgr.WriteWait(cmdPtr, cmdPtr.Size, BufferIoCtrl);
                    WaitForWriteDone();
                }
                catch (Exception e)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("MT25QL256EepromAddress::SetUpperAddress, " + e.Message);
                }
            }
        }
    }
}
