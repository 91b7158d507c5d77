/*
 * Reads and writes arrays of byte, 16-, 32- or 64-bit elements through a PCI device's memory
 * accessors, clamping each request to the address's size. Each read and write overload first trims
 * the element count with limitCount. It then moves one element per loop pass between the caller's
 * buffer, starting at startPos, and the device location given by m_Offset.
 */
using System;
using System.Xml.Serialization;
using HwMgr.Devices;

namespace HwMgr.Addresses.Pci
{
    [XmlType("PciDownloadableArray")]
    [SimulationType(typeof(JumboRamAddress))]
    public class PciDownloadableArrayAddress : JumboPciAddress, IJumboAddress, IAddress
    {
        // constructor
        public PciDownloadableArrayAddress(HardwareDevice devIn) : base(devIn, false)
        {
            // The as cast leaves m_PciDevice null when the device is not a PciDevice, and the
            // transfer methods use it without a check.
            m_PciDevice = devIn as PciDevice;
        }

        public override uint Size
        {
            get
            {
                // Reports the element size held in m_ElementSize, not m_Size, which is the value
                // limitCount clamps against.
                return (uint)m_ElementSize;
            }
        }

        protected override void vread(Int32 count, byte[] buffer, int startPos)
        {
            // An element size of 1 is passed, so the bound is m_Size itself whatever the width of
            // the buffer's elements.
            count = limitCount(count, startPos, 1);
            for (int i = 0; i < count; i++)
            {
                // The device offset expression does not involve i, so each pass targets the same
                // offset and only the buffer index advances.
                buffer[startPos + i] = m_PciDevice.MemReadByte((int)m_Offset.Value);
            }
        }

        protected override void vread(Int32 count, UInt32[] buffer, int startPos)
        {
            count = limitCount(count, startPos, 1);
            for (int i = 0; i < count; i++)
            {
                buffer[startPos + i] = (UInt32)m_PciDevice.MemReadInt((int)m_Offset.Value);
            }
        }

        protected override void vread(Int32 count, UInt16[] buffer, int startPos)
        {
            count = limitCount(count, startPos, 1);
            for (int i = 0; i < count; i++)
            {
                buffer[startPos + i] = (UInt16)m_PciDevice.MemReadShort((int)m_Offset.Value);
            }
        }

        /// <summary>
        /// The 64-bit overload follows the same clamp-then-loop pattern, with the device value cast
        /// to UInt64.
        /// </summary>
        protected override void vread(Int32 count, UInt64[] buffer, int startPos)
        {
            count = limitCount(count, startPos, 1);
            for (int i = 0; i < count; i++)
            {
                buffer[startPos + i] = (UInt64)m_PciDevice.MemReadLong((int)m_Offset.Value);
            }
        }

        protected override void vwrite(int count, byte[] value_array, int startPos)
        {
            count = limitCount(count, startPos, 1);
            for (int i = 0; i < count; i++)
            {
                // Writes mirror the reads: buffer element i + startPos goes to the same m_Offset
                // location on each pass.
                m_PciDevice.MemWriteByte(value_array[i + startPos], (int)m_Offset.Value);
            }
        }

        protected override void vwrite(int count, UInt32[] value_array, int startPos)
        {
            count = limitCount(count, startPos, 1);
            for (int i = 0; i < count; i++)
            {
                m_PciDevice.MemWriteInt(value_array[i + startPos], (int)m_Offset.Value);
            }
        }

        protected override void vwrite(int count, UInt16[] value_array, int startPos)
        {
            count = limitCount(count, startPos, 1);
            for (int i = 0; i < count; i++)
            {
                m_PciDevice.MemWriteShort(value_array[i + startPos], (int)m_Offset.Value);
            }
        }

        protected override void vwrite(int count, UInt64[] value_array, int startPos)
        {
            count = limitCount(count, startPos, 1);
            for (int i = 0; i < count; i++)
            {
                m_PciDevice.MemWriteLong(value_array[i + startPos], (int)m_Offset.Value);
            }
        }

        /// <summary>
        /// Clamps count so that start + count stays within m_Size / elementSize; for m_Size 16,
        /// start 10 and count 10 the result is 6.
        /// </summary>
        private int limitCount(int count, int start, int elementSize)
        {
            int upperBound = m_Size / elementSize;
            // A start past the bound yields zero, and a start equal to the bound also yields zero
            // through the second branch (16 - 16).
            if (start > upperBound)
            {
                count = 0;
            }
            else if ((start + count) > upperBound)
            {
                count = upperBound - start;
            }
            return count;
        }
    }
}
