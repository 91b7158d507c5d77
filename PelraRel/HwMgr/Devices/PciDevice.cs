using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using Cypress_USB_LIB;
using Microsoft.Win32.SafeHandles;
using HwMgr.Latches;

namespace HwMgr.Devices
{
    /// <summary>
    /// A board function on the analyzer's local bus. Its driver controls (the SPIE serial-bus
    /// ioctls among them) go to the Cypress USB device's driver emulation, and its mapped
    /// register window is read and written through the same device's latch transfers, one
    /// 32-bit word at a time, with the PCI function number selecting the board function.
    /// </summary>
    public class PciDevice : HardwareDevice
    {
        private string m_DevicePath;
        private uint m_Instance;
        private uint m_RegionBase;
        private uint m_RegionSize;
        private uint m_RegionOffset;
        private HardwareDevice m_ExtensionInfo;

        public PciDevice(string nameIn, string devicePathIn, uint instanceIn, string assemblyIdIn, int revisionIn, PciDeviceAddressHelper addHelper)
            : base(nameIn, assemblyIdIn)
        {
            m_DevicePath = devicePathIn;
            m_Instance = instanceIn;
            m_DeviceType = DeviceType.Pci;
            DeviceRevision = revisionIn;
            // Without a region element the window is address area 1 from offset 0.
            m_RegionBase = 1;
            m_RegionSize = 0;
            m_RegionOffset = 0;
            m_HardwareFound = addHelper != null && addHelper.Find(devicePathIn, instanceIn);
        }

        public string DevicePath
        {
            get { return m_DevicePath; }
        }

        /// <summary>
        /// Kernel handle of the board's driver. There is none here: the driver controls go to the
        /// USB device's driver emulation, which takes no handle.
        /// </summary>
        public SafeFileHandle DeviceId
        {
            get { return null; }
        }

        public uint Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Latch names on a PCI device end in "_" and the bus instance, e.g. "_0".
        /// </summary>
        public override string ExtensionString
        {
            get { return "_" + m_Instance.ToString(); }
        }

        /// <summary>
        /// PCI function number of the board function (1 digital IF, 2 trigger).
        /// </summary>
        public int Function { get; set; }

        /// <summary>
        /// Revision the device file declares for this device, -1 when it declares none.
        /// </summary>
        public int DeviceRevision { get; set; }

        public List<LatchBase> StoredLatches { get; set; }
        public bool LatchesLoaded { get; set; }

        public uint PciMarkerCount { get; set; }
        public uint PciMarkerOffset { get; set; }

        /// <summary>
        /// Device reached through this one (e.g. a non-transparent bridge), or null.
        /// </summary>
        public HardwareDevice ExtensionInfo
        {
            get { return m_ExtensionInfo; }
        }

        /// <summary>
        /// Builds the extension the device file describes and applies its properties.
        /// </summary>
        public bool SetExtensionInfo(XElement extension, out string[] errors)
        {
            string type = extension.Attribute("type").Value;
            if (type == "nontransparentbridge")
            {
                m_ExtensionInfo = new NonTransparentBridgeDevice(this);
                if (m_SimulatedHardware)
                {
                    m_ExtensionInfo.ForceSimulationMode();
                }
                return HardwareManager.ParseXmlToProperty(m_ExtensionInfo, m_ExtensionInfo.GetType(), extension, out errors);
            }
            if (type == "pcibus")
            {
                errors = null;
                return true;
            }
            errors = new string[] { String.Format("Unsupported extension type {0} for device {1}", type, Name) };
            return false;
        }

        /// <summary>
        /// Maps the register window: address area (BAR) regionBase, sizeIn bytes long, starting
        /// at byte regionOffset within the area. Mem* offsets count from the window start.
        /// </summary>
        public void MapPciRegion(uint regionBase, uint sizeIn, uint regionOffset)
        {
            m_RegionBase = regionBase;
            m_RegionSize = sizeIn;
            m_RegionOffset = regionOffset;
        }

        /// <summary>
        /// Moves a simulated device to another bus instance so two alike devices don't collide.
        /// </summary>
        public void SetPciBusForSimulation(uint instanceIn)
        {
            m_Instance = instanceIn;
        }

        #region driver control

        public Boolean DeviceIoControl(uint cmd, Object inBuffer, uint inSize, Object outBuffer, uint outSize, int timeout)
        {
            return DeviceIoControl(cmd, inBuffer, inSize, outBuffer, outSize, IntPtr.Zero, null, timeout, true);
        }

        /// <summary>
        /// Sends a driver control. The transfer completes before the call returns, so the first
        /// completion event given (if any) is set at once, as the overlapped completion would.
        /// A simulated device sends nothing and reports success.
        /// </summary>
        public Boolean DeviceIoControl(uint cmd, Object inBuffer, uint inSize, Object outBuffer, uint outSize,
            IntPtr overlap, WaitHandle[] events, int timeout, bool wait)
        {
            if (m_SimulatedHardware)
            {
                return true;
            }

            bool success;
            using (AutoPin inPin = new AutoPin(inBuffer))
            using (AutoPin outPin = new AutoPin(outBuffer))
            {
                uint bytesReturned;
                success = EndPointManager.GetInstance().DeviceCtrl.DeviceIoControl(null, cmd, inPin.Ptr, inSize,
                    outPin.Ptr, outSize, out bytesReturned, overlap);
            }

            if (events != null && events.Length > 0 && events[0] is EventWaitHandle)
            {
                ((EventWaitHandle)events[0]).Set();
            }
            return success;
        }

        #endregion

        #region mapped register window

        private uint WordAddress(int offset)
        {
            return (uint)(m_RegionOffset + (offset & ~3));
        }

        private uint ReadWord(int offset)
        {
            int value = 0;
            if (!EndPointManager.GetInstance().getLatches(WordAddress(offset), ref value, Function, (int)m_RegionBase))
            {
                throw new HardwareManagerException(String.Format("{0}: read of offset 0x{1:X} failed", Name, offset));
            }
            return (uint)value;
        }

        private void WriteWord(int offset, uint value)
        {
            if (!EndPointManager.GetInstance().setLatches(WordAddress(offset), value, Function, (int)m_RegionBase, 0))
            {
                throw new HardwareManagerException(String.Format("{0}: write of offset 0x{1:X} failed", Name, offset));
            }
        }

        /// <summary>
        /// Narrow writes update their lanes of the word and write the whole word back.
        /// </summary>
        private void WriteLanes(int offset, uint value, uint laneMask)
        {
            int shift = (offset & 3) * 8;
            uint word = ReadWord(offset);
            word = (word & ~(laneMask << shift)) | ((value & laneMask) << shift);
            WriteWord(offset, word);
        }

        public byte MemReadByte(int offset)
        {
            return (byte)(ReadWord(offset) >> ((offset & 3) * 8));
        }

        public short MemReadShort(int offset)
        {
            return (short)(ReadWord(offset) >> ((offset & 2) * 8));
        }

        public int MemReadInt(int offset)
        {
            return (int)ReadWord(offset);
        }

        public long MemReadLong(int offset)
        {
            ulong low = ReadWord(offset);
            ulong high = ReadWord(offset + 4);
            return (long)(low | (high << 32));
        }

        public void MemWriteByte(byte value, int offset)
        {
            WriteLanes(offset, value, 0xFF);
        }

        public void MemWriteShort(ushort value, int offset)
        {
            WriteLanes(offset & ~1, value, 0xFFFF);
        }

        public void MemWriteInt(uint value, int offset)
        {
            WriteWord(offset, value);
        }

        public void MemWriteLong(ulong value, int offset)
        {
            WriteWord(offset, (uint)value);
            WriteWord(offset + 4, (uint)(value >> 32));
        }

        public void MemReadByteArray(int offset, byte[] buffer, int count)
        {
            for (int i = 0; i < count; ++i)
                buffer[i] = MemReadByte(offset + i);
        }

        public void MemReadShortArray(int offset, ushort[] buffer, int count)
        {
            for (int i = 0; i < count; ++i)
                buffer[i] = (ushort)MemReadShort(offset + 2 * i);
        }

        public void MemReadIntArray(int offset, uint[] buffer, int count)
        {
            for (int i = 0; i < count; ++i)
                buffer[i] = (uint)MemReadInt(offset + 4 * i);
        }

        public void MemReadLongArray(int offset, ulong[] buffer, int count)
        {
            for (int i = 0; i < count; ++i)
                buffer[i] = (ulong)MemReadLong(offset + 8 * i);
        }

        public void MemWriteByteArray(byte[] values, int offset, int count)
        {
            for (int i = 0; i < count; ++i)
                MemWriteByte(values[i], offset + i);
        }

        public void MemWriteShortArray(ushort[] values, int offset, int count)
        {
            for (int i = 0; i < count; ++i)
                MemWriteShort(values[i], offset + 2 * i);
        }

        public void MemWriteIntArray(uint[] values, int offset, int count)
        {
            for (int i = 0; i < count; ++i)
                MemWriteInt(values[i], offset + 4 * i);
        }

        public void MemWriteLongArray(ulong[] values, int offset, int count)
        {
            for (int i = 0; i < count; ++i)
                MemWriteLong(values[i], offset + 8 * i);
        }

        #endregion
    }
}
