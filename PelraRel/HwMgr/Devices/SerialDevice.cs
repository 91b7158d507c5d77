/*
 * Represents one device on a SerialBusDevice, addressed by a serial address and a sub-address that
 * together name its extension string and device address. Every I/O control call is forwarded to
 * the owning bus. DoSbusDelay converts a pause count into a buffer of WordPack packets and sends
 * it along that same path.
 */
using System;
using System.Collections.Generic;
using HwMgr.Addresses.Serial;
using HwMgr.Addresses;
using System.Runtime.InteropServices;

namespace HwMgr.Devices
{
    public class SerialDevice : HardwareDevice
    {
        int m_SerialAddress;
        /// <summary>
        /// Setting this rebuilds the extension string and replaces any string passed to the
        /// constructor; bus instance 1, serial address 5 and sub-address 3 give "_1053".
        /// </summary>
        public int SubAddress
        {
            get { return m_SubAddress; }
            set
            {
                m_SubAddress = value;
                m_ExtensionString = string.Format("_{0:d1}{1:d2}{2:d1}",
                                                   m_Bus.Instance, m_SerialAddress, m_SubAddress);
            }
        }

        int m_SubAddress;

        public SerialAddressBufferMgr SerialBufferManager
        {
            get { return m_Bus.SerialBufferManager; }
        }
        /// <summary>
        /// Recomputed on every read from the current serial and sub-address.
        /// </summary>
        public int DeviceAddress
        {
            get
            {
                return SerialAddress.SerialBusAddress(m_SerialAddress, m_SubAddress);
            }
        }
        SerialBusDevice m_Bus;
        public byte VirtualMemID { get; set; }
        public string VirtualHeader { get; set; }

        public SerialDevice(string nameIn, SerialBusDevice busIn, int serialAddressIn, string optExtenString = "")
            : base(nameIn, "unknown")
        {
            m_Bus = busIn;
            m_SerialAddress = serialAddressIn;
            m_ExtensionString = optExtenString;
        }

        string m_ExtensionString;
        public override string ExtensionString
        {
            get { return m_ExtensionString; }
        }

        public SerialBusDevice SerialBus
        {
            get { return m_Bus; }
        }

        /// <summary>
        /// Both overloads pass -1 as the bus call's last argument; this one sends no output buffer.
        /// </summary>
        public Boolean DeviceIoControl(uint cmd, Object inBuffer, uint inSize)
        {
            return m_Bus.DeviceIoControl(cmd, inBuffer, inSize, null, 0, -1);
        }

        public Boolean DeviceIoControl(uint cmd, Object inBuffer, uint inSize, Object outBuffer, uint outSize)
        {
            return m_Bus.DeviceIoControl(cmd, inBuffer, inSize, outBuffer, outSize, -1);
        }

        /// <summary>
        /// Uses the entry for this device's sub-address; with none, the device gets memory ID 15
        /// and an empty header, and a null dictionary throws.
        /// </summary>
        public void SetVirtualInformation(Dictionary<int, Tuple<byte, string>> simulatedInfo)
        {
            if (simulatedInfo.ContainsKey(m_SubAddress))
            {
                VirtualMemID = simulatedInfo[m_SubAddress].Item1;
                VirtualHeader = simulatedInfo[m_SubAddress].Item2;
            }
            else
            {
                VirtualMemID = 15;
                VirtualHeader = string.Empty;
            }
        }

        /// <summary>
        /// Splits pause into 16-bit halves and builds one leading packet, one 0xffff packet per
        /// unit of the high half, and one more for a nonzero low half; pause 0x00020010 gives
        /// hiPass 2, loPass 0x10 and packCount 4.
        /// </summary>
        public void DoSbusDelay(uint pause, uint devSpeed)
        {
            int cmdIdx;
            ushort hiPass = (ushort)(pause >> 16);
            ushort loPass = (ushort)(pause);
            int packCount = 1 + hiPass;
            if (loPass != 0)
                packCount += 1;

            // The using block disposes the buffer after DeviceIoControl returns.
            using (SpieDataBuffer<WordPack> pauseSbus = new SpieDataBuffer<WordPack>(packCount))
            {
                pauseSbus.head.packetCount = packCount;
                pauseSbus.head.packetSize = Marshal.SizeOf(typeof(WordPack));
                pauseSbus.head.useDTL = false;
                pauseSbus.head.useDSCKL = false;
                pauseSbus.head.baudRate = devSpeed;

                pauseSbus.data[0].cmdVal = 0x080E;
                pauseSbus.data[0].dataVal = 0;

                cmdIdx = 0;
                for (int ix = 0; ix < hiPass; ix++)
                {
                    cmdIdx += 1;
                    pauseSbus.data[cmdIdx].cmdVal = 0x104F;
                    pauseSbus.data[cmdIdx].dataVal = 0xffff;
                }
                if (loPass != 0)
                {
                    cmdIdx += 1;
                    pauseSbus.data[cmdIdx].cmdVal = 0x104F;
                    pauseSbus.data[cmdIdx].dataVal = loPass;
                }

                // Sends the buffer with pauseSbus.Size as the input length and no output buffer.
                DeviceIoControl(0x22A004, pauseSbus, pauseSbus.Size);
            }
        }
    }
}
