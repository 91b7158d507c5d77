using System;

namespace HwMgr.Devices
{
    /// <summary>
    /// Base of every device the hardware manager builds addresses on: a named assembly, whether
    /// its hardware was found and its latches built, and whether it only simulates hardware.
    /// The extension string is appended to the names of the latches built on the device.
    /// </summary>
    public abstract class HardwareDevice
    {
        /// <summary>
        /// Kind of device, taken from the device file's extension type ("pcibus", "serialbus",
        /// "nontransparentbridge", "ivi"); a missing or unknown type is Pci.
        /// </summary>
        public enum DeviceType
        {
            Pci,
            SerialBus,
            NonTransparentBridge,
            Ivi,
            Usb
        }

        private string m_Name;
        private string m_AssemblyId;
        protected bool m_SimulatedHardware;
        protected bool m_HardwareFound;
        protected DeviceType m_DeviceType;

        public HardwareDevice(string nameIn, string assemblyIdIn)
        {
            m_Name = nameIn;
            m_AssemblyId = assemblyIdIn;
            m_SimulatedHardware = false;
            m_HardwareFound = false;
            m_DeviceType = DeviceType.Pci;
            HardwareId = -1;
            BoardRevision = -1;
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string AssemblyId
        {
            get { return m_AssemblyId; }
            set { m_AssemblyId = value; }
        }

        public DeviceType Type
        {
            get { return m_DeviceType; }
        }

        /// <summary>
        /// Appended to latch names built on this device; plain devices add nothing.
        /// </summary>
        public virtual string ExtensionString
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// True once the device answered at its address on the bus.
        /// </summary>
        public virtual bool HardwareFound
        {
            get { return m_HardwareFound; }
        }

        /// <summary>
        /// True once the device's latches were built from its description.
        /// </summary>
        public bool HardwareBuilt { get; set; }

        public bool SimulatedHardware
        {
            get { return m_SimulatedHardware; }
        }

        /// <summary>
        /// Base hardware id and board revision read from the assembly's EEPROM header (-1 until
        /// known).
        /// </summary>
        public int HardwareId { get; set; }
        public int BoardRevision { get; set; }

        /// <summary>
        /// From now on the device never reaches hardware; its addresses are swapped for their
        /// simulators by the hardware manager.
        /// </summary>
        public virtual void ForceSimulationMode()
        {
            m_SimulatedHardware = true;
        }
    }
}
