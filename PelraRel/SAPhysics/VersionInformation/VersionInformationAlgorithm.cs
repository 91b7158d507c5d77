using System;
using System.Collections;
using System.Collections.Generic;
using HwMgr.Devices;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.VersionInformation
{
    /// <summary>
    /// Reads the identification headers of the instrument's assemblies from the hardware manager
    /// (every readable EEPROM header, then the local bus boards that have none). ReadAssemblies
    /// returns them as HardwareAssembly objects with their bus location; UpdateAssembly first
    /// writes the header of UpdatedAssembly to the EEPROM its location names, then reads them all
    /// again. Complete carries the list.
    /// </summary>
    public class VersionInformationAlgorithm : PhysicsAlgorithm, IVersionInformationEventsAlgorithm
    {
        private readonly Dictionary<Guid, CompleteHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteHandler>();

        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public VersionInformationAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            m_CompleteArgs = new CompleteEventArgs();

            VersionInformationParameters versionParameters = parameters as VersionInformationParameters;
            if (versionParameters == null)
                return;

            if (versionParameters.Command == CommandEnum.UpdateAssembly)
                WriteHeader(versionParameters.UpdatedAssembly);

            m_CompleteArgs.SetHardwareAssemblies(ReadAssemblies(versionParameters.EnablePciLocations));
        }

        /// <summary>
        /// One HardwareAssembly per assembly the hardware manager knows. A board without a header
        /// gets the plain location, so it is not taken for one with a standard header; PCI
        /// locations are given only when enabled.
        /// </summary>
        private static ArrayList ReadAssemblies(bool enablePciLocations)
        {
            ArrayList assemblies = new ArrayList();
            List<ManagedEepromHeader> headers = HwMgr.HardwareManager.Instance.GetLocalBusAssemblies();
            if (headers == null)
                return assemblies;

            foreach (ManagedEepromHeader header in headers)
            {
                HardwareAssembly assembly = new HardwareAssembly();
                assembly.EnablePciBusLocations = enablePciLocations;
                AssemblyEepromHeader identification = new AssemblyEepromHeader();
                identification.HeaderString = header.HeaderString ?? string.Empty;
                assembly.IdentificationInformation = identification;

                if (string.IsNullOrEmpty(header.HeaderString))
                {
                    assembly.LocationInformation = new AssemblyLocation();
                }
                else if (header.BusType == "Serial")
                {
                    SerialBusLocation location = new SerialBusLocation();
                    location.Bus = header.Bus;
                    location.Slot = header.Slot;
                    location.SubAddress = header.SubAddress;
                    assembly.LocationInformation = location;
                }
                else if (header.BusType == "Usb")
                {
                    UsbLocation location = new UsbLocation();
                    location.DeviceName = header.AssemblyName;
                    location.Instance = header.Bus;
                    assembly.LocationInformation = location;
                }
                else if (enablePciLocations)
                {
                    PciBusLocation location = new PciBusLocation();
                    location.DeviceName = header.AssemblyName;
                    location.Instance = header.Bus;
                    assembly.LocationInformation = location;
                }
                else
                {
                    assembly.LocationInformation = new AssemblyLocation();
                }
                assemblies.Add(assembly);
            }
            return assemblies;
        }

        /// <summary>
        /// Writes the assembly's header string to its EEPROM: by slot and sub-address on the
        /// serial bus, by device name and instance on USB and PCI.
        /// </summary>
        private void WriteHeader(HardwareAssembly assembly)
        {
            if (assembly == null || assembly.IdentificationInformation == null)
            {
                insertError(ReportEnumType.PE_INVALID_PARAMETER, "VersionInformationAlgorithm: no assembly header to write");
                return;
            }

            string data = assembly.IdentificationInformation.HeaderString;
            bool written = false;
            SerialBusLocation serial = assembly.LocationInformation as SerialBusLocation;
            UsbLocation usb = assembly.LocationInformation as UsbLocation;
            PciBusLocation pci = assembly.LocationInformation as PciBusLocation;
            if (serial != null)
                written = HwMgr.HardwareManager.Instance.EeHeaderWrite(serial.Slot, serial.SubAddress, data);
            else if (usb != null)
                written = HwMgr.HardwareManager.Instance.EeHeaderWrite(usb.DeviceName, data, usb.Instance);
            else if (pci != null)
                written = HwMgr.HardwareManager.Instance.EeHeaderWrite(pci.DeviceName, data, pci.Instance);

            if (!written)
                insertError(ReportEnumType.HARDWARE_SETUP_ERROR, "VersionInformationAlgorithm: the assembly header could not be written");
        }

        public override void FireComplete()
        {
            CompleteEventArgs args = m_CompleteArgs ?? new CompleteEventArgs();
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            CompleteHandler handler;
            lock (m_CompleteHandlers)
            {
                m_CompleteHandlers.TryGetValue(m_RunGuid, out handler);
            }
            if (handler != null)
                handler(this, args);
        }

        #region IVersionInformationEventsAlgorithm

        public void AddCompleteEventHandler(CompleteHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        #endregion
    }
}
