using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using HwMgr.Latches;

namespace HwMgr.Devices
{
    /// <summary>
    /// An accessory driven through the WinUSB driver (e.g. the USB preamplifier).
    /// It is listed with the USB scanner under its identifier (the "VID_xxxx&amp;PID_xxxx" of
    /// the device file) and connected when the program adds it as "USB\identifier\path": the
    /// path is the device node the operating system gives the device, opened for reading and
    /// writing. Latch names built on it end in "_" and that path's last part. A simulated device
    /// connects without a node.
    /// </summary>
    public class WinUsbDevice : UsbDevice
    {
        private readonly string m_Identifier;
        private readonly XElement m_Description;

        public WinUsbDevice(string nameIn, string assemblyIdIn, XElement xml, string xmlPath)
            : base(nameIn, assemblyIdIn)
        {
            m_Identifier = xml.Element("deviceid").Value.Trim();
            m_Description = xml;
            m_DeviceType = DeviceType.Usb;
            m_LatchFiles = xml.Elements("latchfile").Select(file => Path.Combine(xmlPath, file.Value.Trim())).ToArray();
        }

        public override string Identifier
        {
            get { return m_Identifier; }
        }

        public override UsbDevice ConnectToUsbDevice(DeviceString devStr)
        {
            m_DeviceString = devStr;
            string path = devStr.ID;
            m_ExtensionString = "_" + Path.GetFileName(path.TrimEnd('/', '\\'));
            if (m_SimulatedHardware)
            {
                m_IsConnected = true;
                return this;
            }
            try
            {
                FileStream node = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                m_Handle = node.SafeFileHandle;
                m_IsConnected = true;
            }
            catch (Exception ex)
            {
                HardwareManager.ReportError(String.Format("{0}: can't open {1}: {2}", Name, path, ex.Message));
                m_IsConnected = false;
            }
            return this;
        }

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
            WinUsbDevice target = (WinUsbDevice)targetDevice;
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
            Latch latch = devLatches.OfType<Latch>().FirstOrDefault(l => l.Name == latchName.Value.Trim() + ExtensionString);
            int value = -1;
            return latch != null && latch.Get(ref value) && value == int.Parse(revision.Value.Trim());
        }
            #region I/O (WinUSB pipes)
        // No WinUSB driver is to be had here: the device behind the pipes is kept in memory. Text
        // sent on an OUT pipe is a command and its answer waits on the IN pipe of the same number
        // (0x80 | pipe). "KEY value" stores value under KEY and answers "OK"; "KEY?" answers what
        // is stored under KEY ("0" before anything is); the EEPROM commands work on a byte image:
        // "SYST:RD a?" answers the 64 bytes from address a, "SYST:RANGERD a,b?" bytes a to b,
        // "SYST:MAXENTRY?" the last address, in hex; "SYST:FULLWR n" and "SYST:RANGEWR n,m"
        // answer "OK" and take the next binary send as the data for 64-byte blocks n (to m).
        // A binary send is a command byte: alone it asks for what is stored under that byte, with
        // data after it it stores the data (and the answer echoes the data).
        private const int cm_EepromSize = 0x10000;
        private const int cm_BlockSize = 64;
        private readonly byte[] m_Eeprom = new byte[cm_EepromSize];
        private readonly Dictionary<string, string> m_Settings = new Dictionary<string, string>();
        private readonly Dictionary<byte, byte[]> m_Registers = new Dictionary<byte, byte[]>();
        private readonly Dictionary<byte, Queue<byte>> m_Replies = new Dictionary<byte, Queue<byte>>();
        private int m_PendingWriteAddress = -1;

        private Queue<byte> ReplyQueue(byte pipe)
        {
            byte inPipe = (byte)((pipe & 0x0F) | 0x80);
            Queue<byte> queue;
            if (!m_Replies.TryGetValue(inPipe, out queue))
            {
                queue = new Queue<byte>();
                m_Replies[inPipe] = queue;
            }
            return queue;
        }

        private void Answer(byte pipe, byte[] reply)
        {
            Queue<byte> queue = ReplyQueue(pipe);
            foreach (byte b in reply)
            {
                queue.Enqueue(b);
            }
        }

        private void Answer(byte pipe, string reply)
        {
            Answer(pipe, System.Text.Encoding.ASCII.GetBytes(reply));
        }

        private byte[] EepromBytes(int first, int count)
        {
            byte[] bytes = new byte[Math.Max(0, Math.Min(count, cm_EepromSize - first))];
            Array.Copy(m_Eeprom, first, bytes, 0, bytes.Length);
            return bytes;
        }

        public bool Send(string command, int length, byte pipe, WaitHandle abortHandle = null)
        {
            if (!m_IsConnected)
            {
                return false;
            }
            string text = command.Substring(0, Math.Min(length, command.Length)).Trim();
            string[] parts = text.TrimEnd('?').Split(new[] { ' ' }, 2);
            string key = parts[0].ToUpperInvariant();
            string[] args = parts.Length > 1 ? parts[1].Split(',') : new string[0];
            if (key == "SYST:RD" && text.EndsWith("?"))
            {
                Answer(pipe, EepromBytes(Convert.ToInt32(args[0], 16), 64));
            }
            else if (key == "SYST:RANGERD" && text.EndsWith("?"))
            {
                int first = Convert.ToInt32(args[0], 16);
                Answer(pipe, EepromBytes(first, Convert.ToInt32(args[1], 16) - first + 1));
            }
            else if (key == "SYST:MAXENTRY" && text.EndsWith("?"))
            {
                Answer(pipe, (cm_EepromSize - 1).ToString("X"));
            }
            else if (key == "SYST:FULLWR" || key == "SYST:RANGEWR")
            {
                m_PendingWriteAddress = Convert.ToInt32(args[0], 16) * cm_BlockSize;
                Answer(pipe, "OK");
            }
            else if (text.EndsWith("?"))
            {
                string value;
                Answer(pipe, m_Settings.TryGetValue(text.TrimEnd('?').Trim(), out value) ? value : "0");
            }
            else
            {
                int split = text.LastIndexOf(' ');
                if (split > 0)
                {
                    m_Settings[text.Substring(0, split)] = text.Substring(split + 1);
                }
                Answer(pipe, "OK");
            }
            return true;
        }

        public bool Send(byte[] buffer, int length, byte pipe, WaitHandle abortHandle = null)
        {
            return Send(new ArraySegment<byte>(buffer, 0, Math.Min(length, buffer.Length)), length, pipe, abortHandle);
        }

        public bool Send(ArraySegment<byte> buffer, int length, byte pipe, WaitHandle abortHandle = null)
        {
            if (!m_IsConnected)
            {
                return false;
            }
            int count = Math.Min(length, buffer.Count);
            if (m_PendingWriteAddress >= 0)
            {
                Array.Copy(buffer.Array, buffer.Offset, m_Eeprom, m_PendingWriteAddress,
                           Math.Min(count, cm_EepromSize - m_PendingWriteAddress));
                m_PendingWriteAddress = -1;
                return true;
            }
            if (count == 0)
            {
                return true;
            }
            byte command = buffer.Array[buffer.Offset];
            if (count == 1)
            {
                byte[] value;
                Answer(pipe, m_Registers.TryGetValue(command, out value) ? value : new byte[0]);
            }
            else
            {
                byte[] value = new byte[count - 1];
                Array.Copy(buffer.Array, buffer.Offset + 1, value, 0, value.Length);
                m_Registers[command] = value;
                Answer(pipe, value);
            }
            return true;
        }

        public bool Receive(ArraySegment<byte> buffer, int length, out int received, byte pipe, WaitHandle abortHandle = null)
        {
            received = 0;
            if (!m_IsConnected)
            {
                return false;
            }
            Queue<byte> queue = ReplyQueue(pipe);
            int count = Math.Min(Math.Min(length, buffer.Count), queue.Count);
            for (; received < count; ++received)
            {
                buffer.Array[buffer.Offset + received] = queue.Dequeue();
            }
            return true;
        }

        public bool Receive(byte[] buffer, int length, out int received, byte pipe, WaitHandle abortHandle = null)
        {
            return Receive(new ArraySegment<byte>(buffer), length, out received, pipe, abortHandle);
        }

        public bool Receive(out string reply, int length, out int received, byte pipe, WaitHandle abortHandle = null)
        {
            byte[] buffer = new byte[length];
            bool result = Receive(buffer, length, out received, pipe, abortHandle);
            reply = System.Text.Encoding.ASCII.GetString(buffer, 0, received);
            return result;
        }

        /// <summary>
        /// The overlapped form: with nothing waiting it blocks until one of the handles is
        /// signalled, then answers what has arrived.
        /// </summary>
        public bool Receive(out string reply, int length, out int received, byte pipe, WaitHandle abortHandle,
                            IntPtr overlapped, WaitHandle[] waitHandles)
        {
            if (m_IsConnected && ReplyQueue(pipe).Count == 0)
            {
                WaitHandle.WaitAny(waitHandles);
            }
            return Receive(out reply, length, out received, pipe, abortHandle);
        }

        /// <summary>
        /// Drops the answers not yet taken.
        /// </summary>
        public void CancelIo()
        {
            foreach (Queue<byte> queue in m_Replies.Values)
            {
                queue.Clear();
            }
        }
        #endregion
    }
}
