/*
 * Keeps one FTDI USB accessory: the constructor takes its identifier and latch file paths from its
 * XML description, ConnectToUsbDevice opens the device node (or marks a simulated device
 * connected) and sets the extension used in latch names, MoveConnectionTo and RemoveUsbDevice pass
 * on or drop that connection, and CheckRevision compares a revision latch with the description.
 * The I/O region keeps the bridge's SPI registers, pin image, configuration EEPROM and user area
 * as in-memory images. Every I/O call first checks the connected flag set by ConnectToUsbDevice,
 * returning status 3 until it is set and after RemoveUsbDevice or MoveConnectionTo clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HwMgr.Latches;

namespace HwMgr.Devices
{
    /// <summary>
    /// An accessory on an FTDI USB bridge (FT4232H) of the analyzer.
    /// It is listed with the USB scanner under its identifier (the "VID_xxxx&amp;PID_xxxx" of
    /// the device file) and connected when the program adds it as "USB\identifier\path": the
    /// path is the device node the operating system gives the device, opened for reading and
    /// writing. Latch names built on it end in "_" and that path's last part. A simulated device
    /// connects without a node.
    /// </summary>
    public class FtdiUsbDevice : UsbDevice
    {
        private readonly string m_Identifier;
        private readonly XElement m_Description;

        public FtdiUsbDevice(string nameIn, string assemblyIdIn, XElement xml, string xmlPath)
            : base(nameIn, assemblyIdIn)
        {
            // The description must have a deviceid element, or reading its Value throws
            // NullReferenceException.
            m_Identifier = xml.Element("deviceid").Value.Trim();
            m_Description = xml;
            m_DeviceType = DeviceType.Usb;
            // Each latchfile entry is taken relative to xmlPath, e.g. "cfg" and " ft.xml " give
            // "ft.xml" joined under "cfg" with the platform's separator.
            m_LatchFiles = xml.Elements("latchfile").Select(file => Path.Combine(xmlPath, file.Value.Trim())).ToArray();
        }

        public override string Identifier
        {
            get { return m_Identifier; }
        }

        /// <summary>
        /// Returns this whether or not the node opened, so callers must check the connected state
        /// rather than the return value.
        /// </summary>
        public override UsbDevice ConnectToUsbDevice(DeviceString devStr)
        {
            m_DeviceString = devStr;
            string path = devStr.ID;
            // The trailing separator is trimmed so GetFileName does not return an empty string:
            // "/dev/usb/ft3/" becomes "/dev/usb/ft3", its last part "ft3", and the extension
            // "_ft3".
            m_ExtensionString = "_" + Path.GetFileName(path.TrimEnd('/', '\\'));
            if (m_SimulatedHardware)
            {
                m_IsConnected = true;
                return this;
            }
            try
            {
                // Only the stream's SafeFileHandle is kept in m_Handle; FileShare.ReadWrite lets
                // other openers share the node.
                FileStream node = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                m_Handle = node.SafeFileHandle;
                m_IsConnected = true;
            }
            catch (Exception ex)
            {
                // A failed open is reported and leaves the device unconnected; no exception leaves
                // this method.
                HardwareManager.ReportError(String.Format("{0}: can't open {1}: {2}", Name, path, ex.Message));
                m_IsConnected = false;
            }
            return this;
        }

        /// <summary>
        /// Returns whether the device was connected before the call; Erase runs only when a handle
        /// is held, so a simulated or moved-away device skips it.
        /// </summary>
        public override bool RemoveUsbDevice()
        {
            bool wasConnected = m_IsConnected;
            if (m_Handle != null)
            {
                Erase();
            }
            m_DeviceString = null;
            m_IsConnected = false;
            HardwareBuilt = false;
            return wasConnected;
        }

        /// <summary>
        /// Hands the open connection to the next candidate for the same identifier.
        /// </summary>
        public override void MoveConnectionTo(UsbDevice targetDevice)
        {
            // The cast throws InvalidCastException if the target is not an FtdiUsbDevice. The
            // source drops its handle afterwards so only one instance holds it and a later
            // RemoveUsbDevice on the source does not call Erase; its extension string is left as
            // it was.
            FtdiUsbDevice target = (FtdiUsbDevice)targetDevice;
            target.m_Handle = m_Handle;
            target.m_DeviceString = m_DeviceString;
            target.m_ExtensionString = m_ExtensionString;
            target.m_IsConnected = m_IsConnected;
            m_Handle = null;
            m_DeviceString = null;
            m_IsConnected = false;
        }

        /// <summary>
        /// A description that names a revision latch and a revision fits the connected device only
        /// when that latch, built on it, reads the revision; a description without them fits any.
        /// </summary>
        public override bool CheckRevision(List<LatchBase> devLatches)
        {
            XElement latchName = m_Description.Element("revisionlatch");
            XElement revision = m_Description.Element("revision");
            if (latchName == null || revision == null || m_SimulatedHardware)
            {
                return true;
            }
            // The latch is found by the description's name plus this device's extension, e.g.
            // "REV" and "_ft3" look for "REV_ft3". The result is false when that latch is missing,
            // its Get fails, or the value read differs; a revision that is not an integer makes
            // int.Parse throw FormatException.
            Latch latch = devLatches.OfType<Latch>().FirstOrDefault(l => l.Name == latchName.Value.Trim() + ExtensionString);
            int value = -1;
            return latch != null && latch.Get(ref value) && value == int.Parse(revision.Value.Trim());
        }
            #region I/O (FTDI D2XX and MPSSE SPI)
        // No driver for the FTDI bridge is to be had here: the device behind it is kept as an
        // in-memory image, so what is written reads back. SPI transfers that open with the Xilinx
        // write opcode (0x86) store their data under the register address that follows it, and
        // ones that open with the read opcode (0xA9) return what is stored there; transfers with
        // no such header (plain SPI) store and return one shift register. D2XX writes set the
        // pin image that D2XX reads return; the configuration EEPROM and its user area are byte
        // images. Status 0 is success; 3 (FTC_DEVICE_NOT_OPENED) when the device is not connected.

        private const byte cm_SpiWriteOpcode = 0x86;
        private const byte cm_SpiReadOpcode = 0xA9;
        private const UInt32 cm_StatusOk = 0;
        private const UInt32 cm_StatusNotOpened = 3;
        /// <summary>
        /// The size FT_Ee_UASize reports and the most any user-area read or write copies.
        /// </summary>
        private const int cm_UserAreaSize = 128;

        private readonly WriteControlByteBuffer m_ControlBuffer = new WriteControlByteBuffer();
        private readonly WriteDataByteBuffer m_WriteDataBuffer = new WriteDataByteBuffer();
        private readonly ReadDataByteBuffer m_ReadDataBuffer = new ReadDataByteBuffer();
        /// <summary>
        /// Keyed by the register address byte (0 to 255) that follows the opcode; key -1 holds the
        /// plain-SPI shift register and cannot clash with an address.
        /// </summary>
        private readonly Dictionary<int, byte[]> m_SpiRegisters = new Dictionary<int, byte[]>();
        /// <summary>
        /// Starts empty, so FT_Read before any FT_Write returns zero bytes.
        /// </summary>
        private byte[] m_PinImage = new byte[0];
        private byte m_BitMask;
        private byte m_BitMode;
        /// <summary>
        /// A default struct: zero ids and null strings until FT_EeProgram stores one; CopyAscii
        /// handles the null strings.
        /// </summary>
        private Ft_Program_Data m_EeData = new Ft_Program_Data();
        private readonly byte[] m_UserArea = new byte[cm_UserAreaSize];

        public class WriteControlByteBuffer
        {
            /// <summary>
            /// controlBytes passed to the SPI calls must not exceed this length, or Array.Copy
            /// throws.
            /// </summary>
            public byte[] Buffer = new byte[256];
        }

        public class WriteDataByteBuffer
        {
            public byte[] Buffer = new byte[65536];
        }

        public class ReadDataByteBuffer
        {
            public byte[] Buffer = new byte[65536];
        }

        public struct Ftc_Init_Condition
        {
            public bool bClockPinState;
            public bool bDataOutPinState;
            public bool bChipSelectPinState;
            public UInt32 dwChipSelectPin;
        }

        public struct Ftc_Wait_Data_Write
        {
            public bool WaitDataWriteComplete;
            public UInt32 WaitDataWritePin;
            public bool DataWriteCompleteState;
            public UInt32 DataWriteTimeoutmSecs;
        }

        public struct Fth_Higher_Output_Pins
        {
            public bool bPin1ActiveState;
            public bool bPin1State;
            public bool bPin2ActiveState;
            public bool bPin2State;
            public bool bPin3ActiveState;
            public bool bPin3State;
            public bool bPin4ActiveState;
            public bool bPin4State;
            public bool bPin5ActiveState;
            public bool bPin5State;
            public bool bPin6ActiveState;
            public bool bPin6State;
            public bool bPin7ActiveState;
            public bool bPin7State;
            public bool bPin8ActiveState;
            public bool bPin8State;
        }

        public enum FtBitModes
        {
            BITMODE_RESET = 0x00,
            BITMODE_BITBANG = 0x01,
            BITMODE_MPSSE = 0x02
        }

        /// <summary>
        /// The configuration EEPROM's contents (identifiers, strings and power settings).
        /// </summary>
        public struct Ft_Program_Data
        {
            public UInt32 Signature1;
            public UInt32 Signature2;
            public UInt32 Version;
            public UInt16 VendorId;
            public UInt16 ProductId;
            public string Manufacturer;
            public string ManufacturerId;
            public string Description;
            public string SerialNumber;
            public UInt16 MaxPower;
            public UInt16 PnP;
            public UInt16 SelfPowered;
            public byte SerNumEnable8;
            public UInt16 USBVersionEnable;
            public UInt16 USBVersion;
        }

        public WriteControlByteBuffer ControlBuffer
        {
            get { return m_ControlBuffer; }
        }

        public WriteDataByteBuffer WriteDataBuffer
        {
            get { return m_WriteDataBuffer; }
        }

        public ReadDataByteBuffer ReadDataBuffer
        {
            get { return m_ReadDataBuffer; }
        }

        /// <summary>
        /// Rounds bits up to whole bytes: 12 bits give (12+7)/8 = 2, 16 give 2, 0 give 0.
        /// </summary>
        private static UInt32 BytesFor(UInt32 bits)
        {
            return (bits + 7) / 8;
        }

        /// <summary>
        /// Only controlBytes, control.Buffer, writeData, dataBits, dataBytes and data.Buffer decide
        /// what is stored; each store replaces the earlier value under its key. Example: control
        /// {0x86, 0x10, 0xAA} with controlBytes 3, dataBits 16 and dataBytes 4 stores {0xAA,
        /// data[0], data[1]} under 0x10.
        /// </summary>
        public UInt32 Spi_WriteHiSpeedDevice(ref Ftc_Init_Condition initCondition, bool clockOutMsbFirst, bool clockOutPosEdge,
            UInt32 controlBits, WriteControlByteBuffer control, UInt32 controlBytes, bool writeData, UInt32 dataBits,
            WriteDataByteBuffer data, UInt32 dataBytes, ref Ftc_Wait_Data_Write waitInfo, ref Fth_Higher_Output_Pins highPins)
        {
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            // The smaller of dataBytes and the rounded-up dataBits is copied, so dataBits 12 with
            // dataBytes 4 copies 2 bytes; with writeData false only control bytes are stored.
            UInt32 dataCount = writeData ? Math.Min(dataBytes, BytesFor(dataBits)) : 0;
            if (controlBytes >= 2 && control.Buffer[0] == cm_SpiWriteOpcode)
            {
                byte[] value = new byte[controlBytes - 2 + dataCount];
                Array.Copy(control.Buffer, 2, value, 0, controlBytes - 2);
                Array.Copy(data.Buffer, 0, value, controlBytes - 2, dataCount);
                m_SpiRegisters[control.Buffer[1]] = value;
            }
            else
            {
                // A plain transfer stores its control bytes followed by its data, all under the
                // single key -1.
                byte[] value = new byte[controlBytes + dataCount];
                Array.Copy(control.Buffer, 0, value, 0, controlBytes);
                Array.Copy(data.Buffer, 0, value, controlBytes, dataCount);
                m_SpiRegisters[-1] = value;
            }
            return cm_StatusOk;
        }

        /// <summary>
        /// A read with control {0xA9, 0x10} answers what a write with {0x86, 0x10, ...} stored; any
        /// other header reads key -1. bytesReturned is always the rounded-up dataBits, whether or
        /// not anything is stored.
        /// </summary>
        public UInt32 Spi_ReadHiSpeedDevice(ref Ftc_Init_Condition initCondition, bool clockOutMsbFirst, bool clockOutPosEdge,
            UInt32 controlBits, WriteControlByteBuffer control, UInt32 controlBytes, bool clockInMsbFirst, bool clockInPosEdge,
            UInt32 dataBits, ReadDataByteBuffer data, out UInt32 bytesReturned, ref Fth_Higher_Output_Pins highPins)
        {
            bytesReturned = 0;
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            int key = (controlBytes >= 2 && control.Buffer[0] == cm_SpiReadOpcode) ? control.Buffer[1] : -1;
            byte[] value;
            bytesReturned = BytesFor(dataBits);
            // Cleared first so a missing or shorter stored value reads back as trailing zeros; a
            // longer one is cut to the requested length.
            Array.Clear(data.Buffer, 0, (int)bytesReturned);
            if (m_SpiRegisters.TryGetValue(key, out value))
            {
                Array.Copy(value, 0, data.Buffer, 0, Math.Min(value.Length, (int)bytesReturned));
            }
            return cm_StatusOk;
        }

        public UInt32 FT_SetBitMode(byte mask, byte mode)
        {
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            // Mask and mode are only recorded; FT_Write and FT_Read do not depend on them.
            m_BitMask = mask;
            m_BitMode = mode;
            return cm_StatusOk;
        }

        public UInt32 FT_Write(Array buffer, int bytesToWrite, out int bytesWritten)
        {
            bytesWritten = 0;
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            // Each write replaces the whole pin image. Buffer.BlockCopy counts bytes, not
            // elements, needs a primitive-typed array, and throws if bytesToWrite exceeds the
            // buffer.
            m_PinImage = new byte[bytesToWrite];
            System.Buffer.BlockCopy(buffer, 0, m_PinImage, 0, bytesToWrite);
            bytesWritten = bytesToWrite;
            return cm_StatusOk;
        }

        public UInt32 FT_Write(WriteDataByteBuffer buffer, int bytesToWrite, out int bytesWritten)
        {
            return FT_Write(buffer.Buffer, bytesToWrite, out bytesWritten);
        }

        public UInt32 FT_Read(Array buffer, int bytesToRead, out int bytesRead)
        {
            bytesRead = 0;
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            // At most what the last write held: after a 3-byte write, a request for 8 returns 3.
            bytesRead = Math.Min(bytesToRead, m_PinImage.Length);
            System.Buffer.BlockCopy(m_PinImage, 0, buffer, 0, bytesRead);
            return cm_StatusOk;
        }

        public UInt32 FT_EERead(ref Ft_Program_Data data)
        {
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            // The struct is copied by value, so later changes to data do not alter the stored
            // image.
            data = m_EeData;
            return cm_StatusOk;
        }

        public UInt32 FT_EraseEe()
        {
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            // Resets to the default struct: zero ids and versions, null strings.
            m_EeData = new Ft_Program_Data();
            return cm_StatusOk;
        }

        public UInt32 FT_EeProgram(Ft_Program_Data data)
        {
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            m_EeData = data;
            return cm_StatusOk;
        }

        public UInt32 FT_Ee_UASize(out UInt32 size)
        {
            // 128 and success when connected; 0 and status 3 otherwise.
            size = m_IsConnected ? (UInt32)m_UserArea.Length : 0;
            return m_IsConnected ? cm_StatusOk : cm_StatusNotOpened;
        }

        public UInt32 FT_Ee_UAWrite(IntPtr data, UInt32 length)
        {
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            // At most 128 bytes are copied from data, which must point to that many; a shorter
            // write leaves the rest of the area as earlier writes left it.
            System.Runtime.InteropServices.Marshal.Copy(data, m_UserArea, 0, (int)Math.Min(length, (UInt32)m_UserArea.Length));
            return cm_StatusOk;
        }

        public UInt32 FT_Ee_UARead(IntPtr data, UInt32 length, out UInt32 bytesRead)
        {
            bytesRead = 0;
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            // Requests above 128 are cut to 128, and bytesRead tells the caller how much came
            // back.
            bytesRead = Math.Min(length, (UInt32)m_UserArea.Length);
            System.Runtime.InteropServices.Marshal.Copy(m_UserArea, 0, data, (int)bytesRead);
            return cm_StatusOk;
        }

        /// <summary>
        /// Device type and location ID, the serial number and description as zero-ended ASCII
        /// (either buffer may be null).
        /// </summary>
        public UInt32 FTGetDeviceInfo(ref UInt32 deviceType, ref UInt32 id, byte[] serialNumber, byte[] description)
        {
            if (!m_IsConnected)
            {
                return cm_StatusNotOpened;
            }
            deviceType = 7; // FT4232H
            // Vendor id in the high 16 bits, product id in the low: 0x1234 and 0x5678 give
            // 0x12345678.
            id = ((UInt32)m_EeData.VendorId << 16) | m_EeData.ProductId;
            CopyAscii(m_EeData.SerialNumber, serialNumber);
            CopyAscii(m_EeData.Description, description);
            return cm_StatusOk;
        }

        /// <summary>
        /// Clears target, then copies at most Length - 1 bytes so the last byte always stays zero
        /// as terminator: "ABCDEF" into 4 bytes gives "ABC" and a zero. A zero-length target makes
        /// Array.Copy throw; non-ASCII characters are encoded as '?'.
        /// </summary>
        private static void CopyAscii(string text, byte[] target)
        {
            if (target == null)
            {
                return;
            }
            Array.Clear(target, 0, target.Length);
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text ?? String.Empty);
            Array.Copy(bytes, target, Math.Min(bytes.Length, target.Length - 1));
        }
        #endregion
    }
}
