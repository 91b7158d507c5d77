using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HwMgr.Latches;

namespace HwMgr.Devices
{
    /// <summary>
    /// An accessory on the USB HID class (e.g. the front panel).
    /// It is listed with the USB scanner under its identifier (the "VID_xxxx&amp;PID_xxxx" of
    /// the device file) and connected when the program adds it as "USB\identifier\path": the
    /// path is the device node the operating system gives the device, opened for reading and
    /// writing. Latch names built on it end in "_" and that path's last part. A simulated device
    /// connects without a node.
    /// </summary>
    public class HidUsbDevice : UsbDevice
    {
        private readonly string m_Identifier;
        private readonly XElement m_Description;

        public HidUsbDevice(string nameIn, string assemblyIdIn, XElement xml, string xmlPath)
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
            HidUsbDevice target = (HidUsbDevice)targetDevice;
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
            #region I/O (HID output report)
        // No HID driver is to be had here: the LED output report last written is kept in memory.
        private UInt32 m_LedState;

        public void WriteLED(UInt32 value)
        {
            if (!m_IsConnected)
            {
                throw new HardwareManagerException(String.Format("{0} is not connected", Name));
            }
            m_LedState = value;
        }
        #endregion
    }
}
