using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using HwMgr.Latches;

namespace HwMgr.Devices
{
    /// <summary>
    /// An instrument on the USB test-and-measurement class, commanded in SCPI.
    /// It is listed with the USB scanner under its identifier (the "VID_xxxx&amp;PID_xxxx" of
    /// the device file) and connected when the program adds it as "USB\identifier\path": the
    /// path is the device node the operating system gives the device, opened for reading and
    /// writing. Latch names built on it end in "_" and that path's last part. A simulated device
    /// connects without a node.
    /// </summary>
    public class InstrumentUSBDevice : UsbDevice
    {
        private readonly string m_Identifier;
        private readonly XElement m_Description;

        public InstrumentUSBDevice(string identifierIn, XElement xml, string xmlPath)
            : base(xml.Attribute("name").Value, xml.Element("assemblyid").Value)
        {
            m_Identifier = identifierIn;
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
            InstrumentUSBDevice target = (InstrumentUSBDevice)targetDevice;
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
            #region I/O (SCPI)
        // No USB test-and-measurement driver is to be had here: the instrument is kept in memory.
        // A command "KEY value" stores value under KEY, a query "KEY?" answers it ("0" before
        // anything is stored). A definite-length block sent with DoCommandIEEEBlock is stored
        // under its command and a block query "KEY?" answers it, or "KEY? start,count" the count
        // elements from the 1-based start.
        private readonly Dictionary<string, string> m_Settings = new Dictionary<string, string>();
        private readonly Dictionary<string, byte[]> m_Blocks = new Dictionary<string, byte[]>();

        private void CheckConnected()
        {
            if (!m_IsConnected)
            {
                throw new HardwareManagerException(String.Format("{0} is not connected", Name));
            }
        }

        public void DoCommand(string command)
        {
            CheckConnected();
            string text = command.Trim();
            int split = text.LastIndexOf(' ');
            if (split > 0)
            {
                m_Settings[text.Substring(0, split).Trim()] = text.Substring(split + 1);
            }
        }

        public StringBuilder DoQueryString(string query)
        {
            CheckConnected();
            string value;
            return new StringBuilder(m_Settings.TryGetValue(query.Trim().TrimEnd('?').Trim(), out value) ? value : "0");
        }

        public double DoQueryNumber(string query)
        {
            return Double.Parse(DoQueryString(query).ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void DoCommandIEEEBlock(string command, byte[] block)
        {
            CheckConnected();
            m_Blocks[command.Trim()] = (byte[])block.Clone();
        }

        private byte[] QueryBlock(string query, int elementSize)
        {
            CheckConnected();
            string[] parts = query.Trim().Split(new[] { '?' }, 2);
            byte[] block;
            if (!m_Blocks.TryGetValue(parts[0].Trim(), out block))
            {
                block = new byte[0];
            }
            string range = parts.Length > 1 ? parts[1].Trim() : String.Empty;
            if (range.Length == 0)
            {
                return block;
            }
            string[] startCount = range.Split(',');
            int first = (int.Parse(startCount[0]) - 1) * elementSize;
            int count = int.Parse(startCount[1]) * elementSize;
            byte[] slice = new byte[Math.Max(0, Math.Min(count, block.Length - first))];
            Array.Copy(block, first, slice, 0, slice.Length);
            return slice;
        }

        public int DoQueryIEEEBlock_Bytes(string query, out byte[] values)
        {
            values = QueryBlock(query, 1);
            return values.Length;
        }

        public int DoQueryIEEEBlock_Words(string query, out short[] values)
        {
            byte[] block = QueryBlock(query, 2);
            values = new short[block.Length / 2];
            Buffer.BlockCopy(block, 0, values, 0, values.Length * 2);
            return values.Length;
        }
        #endregion
    }
}
