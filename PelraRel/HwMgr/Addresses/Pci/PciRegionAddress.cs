/*
 * Maps a block of PCI memory onto element-indexed array reads and writes of bytes, 16-bit, 32-bit
 * and 64-bit values. Each access first clamps its element count against the region size with
 * limitCount. It then calls the matching MemRead or MemWrite method of the PCI device at the
 * region's offset plus startPos scaled by the element size. Ctrl function 0 returns the region's
 * base offset.
 */
using System;
using PelraRel.DriverInterfaces;
using PelraRel.Physics.Logging;
using HwMgr.Devices;

namespace HwMgr.Addresses.Pci
{
    [XmlType("PciRegion")]
    [SimulationType(typeof(JumboRamAddress))]
    public class PciRegionAddress : JumboPciAddress
    {


        #region Constructor
        public PciRegionAddress(HardwareDevice devIn)
            : base(devIn, false)
        {

            // m_PciDevice is null when the device is not a PciDevice.
            this.m_PciDevice = devIn as PciDevice;
        }
        #endregion
        #region Public Methods
        public override void Init()
        {
            base.Init();

        }
        public override int Ctrl(int function, ref object data)
        {
            if (function == 0)
            {
                // Function 0 returns the region's base offset cast to int; other functions go to
                // the base class.
                return (int)(this.m_Offset.Value);
            }
            else
            {
                return base.Ctrl(function, ref data);
            }
        }

        #endregion
        #region Protected Methods
        protected override void vread(Int32 count, Byte[] buffer, int startPos)
        {
            count = limitCount(count, startPos, (int)(Circe.Size.Bytes));
            // Byte accesses add startPos to the offset unscaled, while the wider accesses below
            // multiply it by their element size.
            this.m_PciDevice.MemReadByteArray((int)(this.m_Offset.Value + startPos), buffer, count);

        }

        protected override void vread(Int32 count, UInt16[] buffer, int startPos)
        {
            count = limitCount(count, startPos, (int)(Circe.Size.Words));

            // startPos counts elements, so it is multiplied by the element size to give a byte
            // offset from the region base.
            this.m_PciDevice.MemReadShortArray((int)(this.m_Offset.Value + (startPos * (int)(Circe.Size.Words))), buffer, count);
        }

        protected override void vread(Int32 count, UInt32[] buffer, int startPos)
        {
            count = limitCount(count, startPos, (int)(Circe.Size.DoubleWords));
            this.m_PciDevice.MemReadIntArray((int)(this.m_Offset.Value + (startPos * (int)(Circe.Size.DoubleWords))), buffer, count);
        }

        protected override void vread(Int32 count, UInt64[] buffer, int startPos)
        {
            count = limitCount(count, startPos, (int)(Circe.Size.QuadWords));
            this.m_PciDevice.MemReadLongArray((int)(this.m_Offset.Value + (startPos * (int)(Circe.Size.QuadWords))), buffer, count);

        }

        protected override void vwrite(Int32 count, Byte[] value_array, int startPos)
        {
            count = limitCount(count, startPos, (int)(Circe.Size.Bytes));
            this.m_PciDevice.MemWriteByteArray(value_array, (int)(this.m_Offset.Value + startPos), count);


        }
        protected override void vwrite(Int32 count, UInt16[] value_array, int startPos)
        {
            count = limitCount(count, startPos, (int)(Circe.Size.Words));
            this.m_PciDevice.MemWriteShortArray(value_array, (int)(this.m_Offset.Value + (startPos * (int)(Circe.Size.Words))), count);
        }
        protected override void vwrite(Int32 count, UInt32[] value_array, int startPos)
        {

            count = limitCount(count, startPos, (int)(Circe.Size.DoubleWords));
            this.m_PciDevice.MemWriteIntArray(value_array, (int)(this.m_Offset.Value + (startPos * (int)(Circe.Size.DoubleWords))), count);
        }

        protected override void vwrite(Int32 count, UInt64[] value_array, int startPos)
        {
            count = limitCount(count, startPos, (int)(Circe.Size.QuadWords));

            // The clamped count, not the caller's, is what reaches the device, so a request past
            // the region end is shortened silently.
            this.m_PciDevice.MemWriteLongArray(value_array, (int)(this.m_Offset.Value + (startPos * (int)(Circe.Size.QuadWords))), count);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Limits count value.  Does nothing if a sufficient number of elements are available in the Region.
        /// </summary>
        /// <param name="count">Maximum number of elements to return.</param>
        /// <param name="start">The start position within the data array.</param>
        /// <param name="elementSize">The size of each element in bytes.</param>
        /// <returns>The limited count value.</returns>
        private int limitCount(int count, int start, int elementSize)
        {
            // end is the number of whole elements that fit in m_Size. With m_Size 16 and
            // elementSize 4, end is 4. Then start 3 with count 5 becomes 1, start 4 gives 0, and
            // start 5 takes the first branch and also gives 0.
            int end = this.m_Size / elementSize;
            if (start > end)
            {
                // A start past the end transfers nothing, which avoids passing a negative count
                // on.
                count = 0;
            }
            else
            // make sure we don't go past the region boundary
            if (((start + count) > end))
            {
                count = end - start;
            }
            return count;
        }
        #endregion
    }
}
