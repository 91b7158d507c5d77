using System;

namespace PelraRel.Physics
{
    /// <summary>
    /// One place hardware discovery is to look: a bus instance, or a PCI bus and device.
    /// </summary>
    public class HardwareDiscoveryRequirementsSpecifier
    {
        public HardwareDiscoveryRequirementsSpecifier(UInt32 instance)
        {
            Type = ConstructionSpecifier.SpecifierType.Instance;
            Instance = instance;
        }

        public HardwareDiscoveryRequirementsSpecifier(UInt16 pciBus, UInt16 pciDevice)
        {
            Type = ConstructionSpecifier.SpecifierType.PciAddress;
            PciBus = pciBus;
            PciDevice = pciDevice;
        }

        public ConstructionSpecifier.SpecifierType Type { get; private set; }
        public UInt32 Instance { get; private set; }
        public UInt16 PciBus { get; private set; }
        public UInt16 PciDevice { get; private set; }
    }
}
