using System;
using PelraRel.Physics.Logging;
using HwMgr.Devices;

namespace HwMgr.Addresses.Pci
{
    /// <summary>
    /// Block region behind the bridge; only 32- and 64-bit element arrays are allowed.
    /// </summary>
    [XmlType("PCINonTransparentBridgeRegion")]  // Must match <type>XXXXXXXXXX</type> in the Address2Model
    [SimulationType(typeof(JumboRamAddress))]
    public class PciNonTransparentBridgeRegionAddress : JumboPciAddress
    {
        NonTransparentBridgeDevice devInfo = null;
        Byte m_AssemblyId;

        public PciNonTransparentBridgeRegionAddress(HardwareDevice devInfoIn)
            : base(devInfoIn, false)
        {

            if (devInfoIn is PciDevice)
            {
                devInfo = ((PciDevice)devInfoIn).ExtensionInfo as NonTransparentBridgeDevice;
            }


            // Region access is only allowed on the main assemblies, which use sub-channel 0; any
            // other assembly throws while the object is being built.
            if (devInfoIn.AssemblyId == "FeldsparWBDIF" || devInfoIn.AssemblyId == "FeldsparWBDIF_Rev1")
            {
                this.m_AssemblyId = 0;
            }
            else
            {
                throw new Exception("PciNonTransparentBridgeAddress:constructor: unknown assemly id");
            }

        }



        public override int Ctrl(int function, ref object data)
        {
            if (function == 0)
            {
                return (int)(this.Offset.Value);
            }
            else
            {
                return base.Ctrl(function, ref data);
            }
        }

        #region Protected Methods
        protected override void vread(int count, Byte[] buffer, int startPos)
        {
            throw new Exception("PciNonTransparentBridgeRegionAddress::vread: only int32 reads allowed");
        }
        protected override void vread(int count, UInt16[] buffer, int startPos)
        {
            throw new Exception("PciNonTransparentBridgeRegionAddress::vread: only int32 reads allowed");
        }

        protected override void vread(int count, UInt32[] buffer, int startPos)
        {
            // Counts and positions are converted to bytes here, for example 3 UInt32 elements from
            // element 2 become 12 bytes from byte 8.
            this.copyFromAddress<UInt32>(new ArraySegment<UInt32>(buffer), count * sizeof(UInt32), startPos * sizeof(UInt32));

        }

        protected override void vread(int count, UInt64[] buffer, int startPos)
        {
            this.copyFromAddress<UInt64>(new ArraySegment<UInt64>(buffer), count * sizeof(UInt64), startPos * sizeof(UInt64));

        }

        protected override void vwrite(int count, Byte[] value_array, int startPos)
        {
            throw new Exception("PciNonTransparentBridgeRegionAddress::write: only int32 writes allowed");
        }
        protected override void vwrite(int count, UInt16[] value_array, int startPos)
        {
            throw new Exception("PciNonTransparentBridgeRegionAddress::write: only int32 writes allowed");
        }

        protected override void vwrite(int count, UInt32[] value_array, int startPos)
        {
            this.copyToAddress<UInt32>(new ArraySegment<UInt32>(value_array), count * sizeof(UInt32), startPos * sizeof(UInt32));
        }

        protected override void vwrite(int count, UInt64[] value_array, int startPos)
        {
            this.copyToAddress<UInt64>(new ArraySegment<UInt64>(value_array), count * sizeof(UInt64), startPos * sizeof(UInt64));
        }


        #endregion

        #region Private Methods


        /// <summary>
        /// Copy from an array of the specified datatype to the underlying bridge device.
        /// </summary>
        /// <typeparam name="DataType">The type of the array element to be copied to the physical device.</typeparam>
        /// <param name="data">The array to copy from.</param>
        /// <param name="numBytes">Specifies number of bytes to be copied.</param>
        /// <param name="startPos">The offset in bytes from which to begin the copy process.</param>
        private void copyToAddress<DataType>(ArraySegment<DataType> data, int numBytes, int startPos) where DataType : struct
        {
            // make sure we don't try to write past the end of the array
            if (numBytes + startPos > m_Size)
            {
                // The byte count is clamped to m_Size, and nothing is transferred when startPos is
                // at or beyond m_Size.
                numBytes = m_Size - startPos;
            }
            if (startPos < m_Size)
            {
                // The whole buffer segment is passed along with startPos, so device data at Offset
                // + startPos comes from buffer element 0 and not from element startPos.
                devInfo.WriteRegisters<DataType>((uint)(this.Offset.Value + startPos), m_AssemblyId, data, numBytes);
            }
        }

        /// <summary>
        /// Copy from the underlying bridge device to an array of the specified datatype.
        /// </summary>
        /// <typeparam name="DataType">The type of the array element to copy data to.</typeparam>
        /// <param name="data">The array to copy to.</param>
        /// <param name="numBytes">Specifies number of bytes to be copied.</param>
        /// <param name="startPos">The offset in bytes from which to begin the copy process.</param>
        private void copyFromAddress<DataType>(ArraySegment<DataType> data, int numBytes, int startPos) where DataType : struct
        {
            // make sure we don't try to read past the end of the array
            if (numBytes + startPos > m_Size)
            {
                numBytes = m_Size - startPos;
            }
            if (startPos < m_Size)
            {
                devInfo.ReadRegisters<DataType>((uint)(this.Offset.Value + startPos), m_AssemblyId, data, numBytes);
            }
        }
        #endregion
    }
}
