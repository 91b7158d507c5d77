using System;

namespace PelraRel.Physics
{
  /// <summary>
  /// This class provides information on the construction of a COM or .Net physics algorithm
  /// </summary>
  public class ConstructionSpecifier
  {
    /// <summary>
    /// The Type tag says which fields apply. Instance is only meaningful for Instance, and
    /// PciBus/PciDevice/HardwareID only for PciAddress. Unused fields keep their defaults.
    /// </summary>
    private SpecifierType m_Type;
    private UInt32 m_Instance = 0;
    private UInt16 m_PciBus = 0;
    private UInt16 m_PciDevice = 0;
    /// <summary>
    /// Stays -1 unless the three-argument constructor sets it, so -1 means a PCI address was given
    /// without a hardware ID.
    /// </summary>
    private int m_HardwareID = -1;
    
    /// <summary>
    /// Identifies the card by instance number; the PCI fields stay 0.
    /// </summary>
    public ConstructionSpecifier(UInt32 instance)
    {
      m_Type = SpecifierType.Instance;
      m_Instance = instance;
    }

    public ConstructionSpecifier(UInt16 pciBus, UInt16 pciDevice)
    {
      m_Type = SpecifierType.PciAddress;
      m_PciBus = pciBus;
      m_PciDevice = pciDevice;
    }

    public ConstructionSpecifier(UInt16 pciBus, UInt16 pciDevice, int hardwareID)
    {
      m_Type = SpecifierType.PciAddress;
      m_PciBus = pciBus;
      m_PciDevice = pciDevice;
      m_HardwareID = hardwareID;
    }

    /// <summary>
    /// The type of specfier used to identify a card
    /// </summary>
    public SpecifierType Type
    {
      get
      {
        return m_Type;
      }
    }

    public UInt32 Instance
    {
      get
      {
        return m_Instance;
      }
    }

    public UInt16 PciBus
    {
      get
      {
        return m_PciBus;
      }
    }

    public UInt16 PciDevice
    {
      get
      {
        return m_PciDevice;
      }
    }

    public int HardwareID
    {
      get
      {
        return m_HardwareID;
      }
    }
    /// <summary>
    /// Specifiers for identifying construction parameters
    /// </summary>
    public enum SpecifierType
    {
      Instance,

      PciAddress
    }
    ;
  }
}
