/*
 * Builds and holds, as one process-wide instance, the set of hardware devices and named latches
 * described by an XML device file. Build loads that file, sorts each device entry into serial-bus
 * or PCI handling, and parses the latch files of each found or simulated device. Parsing turns
 * each address element into an address object, each latch element into a latch over an address
 * handle, and SaveLatches files the latches into two name-keyed sorted dictionaries. Lookup,
 * EEPROM header read/write and dynamic add/remove methods then work on those dictionaries and the
 * DeviceRegistry, so Build has to run before them. Problems are mostly collected as strings in a
 * static error list rather than thrown, though XML loading and number parsing can still throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;

using HwMgr.Devices;
using HwMgr.Latches;
using HwMgr.Addresses.Eeprom;
using HwMgr.Addresses;
using HwMgr.AddressHandles;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HwMgr
{
    /// <summary>
    /// Single shared manager reached through Instance. Every instance field is null until Build
    /// assigns it; methods that guard against that state return empty, null or false, and the
    /// others expect Build to have run.
    /// </summary>
    public class HardwareManager
    {
        /// <summary>
        /// Build, AddDynamicDevice and RemoveDynamicDevice each replace this list with a new one,
        /// so a reference taken earlier through ErrorList stops receiving later errors.
        /// </summary>
        private static List<string>         m_ErrorList;   // USED TO PASS ERRORS TO APPLICATION USING CLASS
        private static HardwareManager      m_Manager;     // ROOT INSTANCE OF THE SINGLETON CLASS

        /// <summary>
        /// Parsed device file kept from Build; the device queries in Build run against it.
        /// </summary>
        private XDocument                       m_DeviceFile;
        /// <summary>
        /// Directory of the device file. Every bus, latch and topology file named in the XML is
        /// resolved against it with Path.Combine, so those names are relative to the device file.
        /// </summary>
        private string                          m_XmlDirectory;
        /// <summary>
        /// Non-EEPROM latches keyed by full name, which is the XML name plus an extension string.
        /// SaveLatches adds entries and RemoveLatches deletes them; sorting makes Latches return
        /// them in name order.
        /// </summary>
        private SortedDictionary<string, Latch> m_LatchList;
        /// <summary>
        /// EEPROM latches keyed the same way; when a name repeats, SaveLatches keeps the first
        /// entry and only traces a warning.
        /// </summary>
        private SortedDictionary<string, EepromLatch> m_EepromLatchList;
        private string[]                        m_Options;
        /// <summary>
        /// One PciSlave per bit of the 16-bit slave mask, appended by PopulateSlaveExists. Build
        /// creates it empty once, and ParsePciDevice walks all of its entries.
        /// </summary>
        private List<PciSlave>                  m_SlaveExists;

        /// <summary>
        /// BuildAddressClass maps an address type string plus a device kind to a concrete Type
        /// through this table; it reports into the same error list.
        /// </summary>
        SupportedAddressClasses                 m_AddressClasses;       // Defines set of classes used for address segments described in Xml

        /// <summary>
        /// Handed to address classes whose constructor accepts an EventWaitHandle. AbortIO sets it,
        /// and as a manual-reset event it stays signalled until something resets it.
        /// </summary>
        ManualResetEvent                        m_AbortIo;              // Event to terminate long reads or writes
        /// <summary>
        /// Read throughout parsing: it forces simulation mode on devices, swaps address classes for
        /// their simulation types, skips revision gating and EEPROM revision checks, and lets
        /// devices register without hardware.
        /// </summary>
        bool                                    m_HardwareSimulated;    // If TRUE hardware is only simulated

        DeviceRegistry                          m_DevRegistry;          // Holds set of active HW Devices, i.e. devices successfully built in Hw mgr
        HardwareDiscoveryRequirementsFactory    m_RequirementsFactory;  // Used to pass further build parameters to Devices and associated libraries

        int                                     m_DebugLevel;

        /// <summary>
        /// Created at the end of Build from both latch dictionaries. The slot-based and
        /// assembly-based EeHeaderWrite overloads delegate to it and return false while it is null.
        /// </summary>
        InstrumentConfig                        m_InstConfig;           // Class for instrument configuration

        /// <summary>
        /// Filled by FindSerialDevices while a serial bus is probed. ParseSerialDevices parses the
        /// latch files of each entry and then clears the list for the next bus.
        /// </summary>
        List<Tuple<SerialDevice, XElement>>     m_SerialDeviceDescriptions; // Used to hold serial devices being assessed for availability prior to building HW
        /// <summary>
        /// Walked by ParsePCIDevicesTopology, which parses the latch files of each listed device.
        /// </summary>
        List<Tuple<PciDevice, XElement>>        m_PciDeviceDescriptions;// Used to hold PCI devices being assessed for availability prior to building HW

        /// <summary>
        /// Private, so Instance is the only way to get the object; no state is set up until Build
        /// runs.
        /// </summary>
        private HardwareManager()
        {

        }

        /// <summary>
        /// Creates the object on first access and returns that same object afterwards. Calling
        /// Build on it again resets all of its state.
        /// </summary>
        public static HardwareManager Instance
        {
            get
            {
                if (m_Manager == null)
                {
                    m_Manager = new HardwareManager();
                }
                return m_Manager;
            }
        }

        /// <summary>
        /// Null until Build has run.
        /// </summary>
        public string XmlDirectory
        {
            get {return m_XmlDirectory;}
        }

        public HardwareDiscoveryRequirementsFactory RequirementsFactory
        {
            get { return m_RequirementsFactory; }
        }

        /// <summary>
        /// Write-only; Build also overwrites it with its dbgLevel argument.
        /// </summary>
        public int DebugLevel
        {
            set { m_DebugLevel = value; }
        }


        /// <summary>
        /// Returns a new list of the stored latches in key order, so changing the list does not
        /// change the manager. Needs Build to have created the dictionary.
        /// </summary>
        public List<Latch> Latches
        {
            get { return m_LatchList.Values.ToList(); }
        }

        /// <summary>
        /// New list of EEPROM latches in key order; needs Build to have run.
        /// </summary>
        public List<EepromLatch> EepromLatches
        {
            get { return m_EepromLatchList.Values.ToList(); }
        }

        /// <summary>
        /// Returns the current static list itself, not a copy; it is null before Build.
        /// </summary>
        public List<string> ErrorList
        {
            get { return m_ErrorList; }
        }

        /// <summary>
        /// Turns one EEPROM header latch into an EeHeaderAccessInfo. It reads the header text, then
        /// fills fields by bus type. A latch not marked Header.True gives null. For a serial bus it
        /// gives null unless every setter returns true, and the &amp;&amp; chain stops at the first
        /// false. For USB and PCI the setter results are ignored and an object is always returned.
        /// </summary>
        public static EeHeaderAccessInfo ParseEeHeader(EepromLatch latch)
        {
            if (latch.IsHeader != EepromLatch.Header.True)
                return null;

            EeHeaderAccessInfo hwInfo = new EeHeaderAccessInfo();

            EepromHeader header = new EepromHeader(latch);
            string buffer;

            // A failed read does not stop the method; the header text becomes empty and every
            // setter below receives "".
            if (!header.ReadHeader(out buffer))
            {
                buffer = String.Empty;
            }

            switch (latch.GetBusType())
            {
                case EepromLatch.BusType.SerialBus:

                    // SlotValue holds slot and sub-address in one number, which the SerialAddress
                    // helpers split apart. This is the same encoding that SerialBusAddress builds
                    // in the slot-based header read and write methods.
                    if (hwInfo.SetSlot(Addresses.Serial.SerialAddress.SerialBusSlotAddress(latch.SlotValue())) &&
                        hwInfo.SetSubaddress(Addresses.Serial.SerialAddress.SerialBusSubAddress(latch.SlotValue())) &&
                        hwInfo.SetBus(latch.Name) &&
                        hwInfo.SetHeaderData(buffer) &&
                        hwInfo.SetHardwareIdRev(buffer))
                    {
                        hwInfo.BusType = "Serial";
                        hwInfo.LatchName = latch.Name;
                        hwInfo.AssemblyName = latch.AssemblyID;
                        return hwInfo;
                    }
                    break;

                case EepromLatch.BusType.Usb:
                    hwInfo.BusType = "Usb";
                    hwInfo.LatchName = latch.Name;
                    hwInfo.SetBus(latch.Name);
                    hwInfo.SetHeaderData(buffer);
                    hwInfo.SetHardwareIdRev(buffer);
                    hwInfo.AssemblyName = latch.AssemblyID;
                    return hwInfo;

                case EepromLatch.BusType.PciBus:
                // PciBus and any bus type not named above share this branch, so an unrecognised
                // bus type is reported as "Pci".
                default:
                    hwInfo.BusType = "Pci";
                    hwInfo.LatchName = latch.Name;
                    hwInfo.SetBus(latch.Name);
                    hwInfo.SetHeaderData(buffer);
                    hwInfo.SetHardwareIdRev(buffer);
                    hwInfo.AssemblyName = latch.AssemblyID;
                    hwInfo.VirtualHeader = latch.HeaderType == EepromLatch.Header.Virtual;
                    return hwInfo;
            }
            // Reached only when one of the serial-bus setters returned false.
            return null;

        }

        // Build global list of latches and hw access
        // Requires XML file that describes available devices
        public void Build(string path, string[] options, bool simulatedHardware, HardwareDiscoveryRequirementsFactory reqFactory, int dbgLevel)
        {
            // Every collection, the abort event and the static error list are created again here,
            // so a second call to Build discards earlier devices and latches instead of merging
            // with them.
            m_DevRegistry           = new DeviceRegistry();
            m_AbortIo               = new ManualResetEvent(false);
            m_ErrorList             = new List<string>();
            m_Options               = options;              // Options for application passed in from client application. Currently not used
            m_HardwareSimulated     = simulatedHardware;
            m_RequirementsFactory   = reqFactory;
            m_DebugLevel            = dbgLevel;
            
            // The address class table writes into the error list created just above, so its
            // messages show up through ErrorList too.
            m_AddressClasses        = new SupportedAddressClasses(m_ErrorList);
            m_LatchList             = new SortedDictionary<string, Latch>();
            m_EepromLatchList       = new SortedDictionary<string, EepromLatch>();
            m_SerialDeviceDescriptions = new List<Tuple<SerialDevice, XElement>>();
            m_PciDeviceDescriptions = new List<Tuple<PciDevice, XElement>>();
            m_SlaveExists           = new List<PciSlave>();

            // XDocument.Load throws for a missing or malformed file. Build does not catch it, so
            // the caller gets the exception after the collections above have already been reset.
            m_DeviceFile            = XDocument.Load(path);
            m_XmlDirectory          = Path.GetDirectoryName(path);

            // An entry is used only if it has a name attribute, assemblyid and revision elements,
            // and a driver or deviceid element. Entries without these are skipped with no error.
            var deviceItr   = m_DeviceFile.Descendants("device").Where(
                               device => device.Attribute("name") != null &&
                               device.Element("assemblyid") != null &&
                               device.Element("revision") != null &&
                               (device.Element("driver") != null || device.Element("deviceid") != null));

            // One PciDeviceAddressHelper is passed to every device built in the loop and is
            // disposed when the loop ends.
            using (var keeper = new PciDeviceAddressHelper())
			{
			    foreach (var device in deviceItr)
			    {
                    // PCI is the default when there is no extension element, no type attribute, or
                    // a type value not listed below.
                    HardwareDevice.DeviceType type = HardwareDevice.DeviceType.Pci;

                    // The extension type attribute is compared exactly and with case: "serialbus",
                    // "nontransparentbridge", "ivi" and "pcibus".
                    if (device.Element("extension") != null && device.Element("extension").Attribute("type") != null)
                    {
                        if (device.Element("extension").Attribute("type").Value == "serialbus")
                        {
                            type = HardwareDevice.DeviceType.SerialBus;
                        }
                        else
                            if (device.Element("extension").Attribute("type").Value == "nontransparentbridge")
                            {
                                type = HardwareDevice.DeviceType.NonTransparentBridge;
                            }
                            else
                                if (device.Element("extension").Attribute("type").Value == "ivi")
                                {
                                    type = HardwareDevice.DeviceType.Ivi;
                                }
                                else
                                    if (device.Element("extension").Attribute("type").Value == "pcibus")
                                    {
                                        type = HardwareDevice.DeviceType.Pci;
                                    }
                    }

					// The body runs once, with suffix 0, which is passed as the suffix argument of
					// each device constructor.
					for (uint suffix = 0; suffix < 1; ++suffix)
					{
						HardwareDevice dev = null;

						// Only SerialBus has its own case. NonTransparentBridge, Ivi and Pci all
						// take the default branch, which builds PciDevice objects.
						switch (type)
						{
							case HardwareDevice.DeviceType.SerialBus:
								// The bus buffer factor defaults to 0 when the element is missing;
								// int.Parse throws on text that is not an integer.
								int scratch = 0;
								if (device.Element("extension").Element("busbufferfactor") != null)
								{
									scratch = int.Parse(device.Element("extension").Element("busbufferfactor").Value);
								}
								dev = new SerialBusDevice(
									device.Attribute("name").Value,
									device.Element("driver").Value,
									suffix,
									device.Element("assemblyid").Value,
									int.Parse(device.Element("revision").Value),
									scratch,
									keeper);
								// Simulation is forced before HardwareFound is tested, so with no
								// hardware present the bus is still parsed and later registered.
								if (m_HardwareSimulated)
								{
									dev.ForceSimulationMode();
								}
								// ParseSerialDevices reads the topology file named in the
								// extension, probes the bus slots, registers the serial devices it
								// finds and saves their latches.
								if (dev.HardwareFound || m_HardwareSimulated)
								{
									ParseSerialDevices((SerialBusDevice)dev, device.Element("extension"));
								}
								break;

							default:
								// Two device names matched exactly get a PCI function number
								// before parsing: 1 for the first name and 2 for the second. Each
								// is otherwise built like any PCI entry.
								if ("Toronado Digital IF" == device.Attribute("name").Value)
								{
									dev = new PciDevice(
										device.Attribute("name").Value,
										device.Element("driver").Value,
										suffix,
										device.Element("assemblyid").Value,
										int.Parse(device.Element("revision").Value),
										keeper);
									((PciDevice)dev).Function = 1;
									if (m_HardwareSimulated)
									{
										dev.ForceSimulationMode();
									}
									if (dev.HardwareFound || m_HardwareSimulated)
									{
										ParsePciDevice((PciDevice)dev, device);
									}
								}
								else
								if ("Toronado Trigger" == device.Attribute("name").Value)
								{
									dev = new PciDevice(
										device.Attribute("name").Value,
										device.Element("driver").Value,
										suffix,
										device.Element("assemblyid").Value,
										int.Parse(device.Element("revision").Value),
										keeper);
									((PciDevice)dev).Function = 2;
									if (m_HardwareSimulated)
									{
										dev.ForceSimulationMode();
									}
									if (dev.HardwareFound || m_HardwareSimulated)
									{
										ParsePciDevice((PciDevice)dev, device);
									}
								}
								else
								{
									// Any other entry on this path is built only in simulation.
									// With real hardware dev stays null and nothing is registered
									// for the entry.
									if (m_HardwareSimulated)
									{
										dev = new PciDevice(
											device.Attribute("name").Value,
											device.Element("driver").Value,
											suffix,
											device.Element("assemblyid").Value,
											int.Parse(device.Element("revision").Value),
											keeper);
										if (m_HardwareSimulated)
										{
											dev.ForceSimulationMode();
										}
										if (dev.HardwareFound || m_HardwareSimulated)
										{
											ParsePciDevice((PciDevice)dev, device);
										}
									}
								}
								break;
						}

						// A device is registered when it was both found and built, or whenever
						// simulation is on. In simulation the break ends the suffix loop at once.
						if ((dev != null) && ((dev.HardwareFound && dev.HardwareBuilt) || m_HardwareSimulated))
						{
							m_DevRegistry.AddDevice(dev);
							if (m_HardwareSimulated)
							{
								break;
							}
						}
						else
							if ((dev is PciDevice) && dev.HardwareFound && !(((PciDevice)dev).DeviceRevision == -1))
						{
							m_DevRegistry.AddOfflineDevice(dev);
						}
					} // suffix loop
					
			    } // foreach descendent device with attribute hardwaremanager
			} // using block

            // USB devices come from a separate query: device elements with type="usb" and a
            // bustype element. They do not have to pass the filter used above.
            var arr = m_DeviceFile.Descendants("device").Where(
                               device => device.Attribute("name") != null &&
                               device.Attribute("type") != null && device.Attribute("type").Value == "usb" && device.Element("bustype") != null);

            foreach(var device in arr)
            {
                // Each USB device gets its XML element and the XML directory, and then loads its
                // scanner. It is not added to the registry here; AddDynamicDevice adds USB devices
                // when a connection succeeds.
                UsbBusDevice dev = new UsbBusDevice(device.Attribute("name").Value, device, m_XmlDirectory);
                if(m_HardwareSimulated)
                    dev.ForceSimulationMode();
                dev.LoadUsbScanner();
            }

            // Built only after all latches are stored, so it sees the complete dictionaries.
            m_InstConfig = new InstrumentConfig(m_LatchList, m_EepromLatchList);

            // PostInit runs last on the address handle of every non-EEPROM latch, once all devices
            // and latches exist; EEPROM latches are not included.
            foreach (var latch in m_LatchList)
                latch.Value.AddressHandle.PostInit();
        }

        /// <summary>
        /// Exact, case-sensitive lookup by full name, including the extension suffix. Returns null
        /// when the name is absent.
        /// </summary>
        public Latch GetLatch(string latchName)
        {
            Latch latch;
            if (m_LatchList.TryGetValue(latchName, out latch)) 
                return latch;
            return null;
        }

        /// <summary>
        /// Same lookup for EEPROM latches; null when the name is absent.
        /// </summary>
        public EepromLatch GetEepromLatch(string latchName)
        {
            EepromLatch latch;
            if (m_EepromLatchList.TryGetValue(latchName, out latch))
                return latch;
            return null;
    
        }

        /// <summary>
        /// Lists assemblies from readable EEPROM headers, then registered devices with a
        /// bus/slot/sub-address that no header covers, then IVI devices. An empty list comes back
        /// when Build has not run or no header parsed, and in that case no device or IVI entries
        /// are added either.
        /// </summary>
        public List<ManagedEepromHeader> GetLocalBusAssemblies()
        {
            List<ManagedEepromHeader> localBusInfo = new List<ManagedEepromHeader>();
            List<EeHeaderAccessInfo> accessInfo = new List<EeHeaderAccessInfo>();

            if (m_DevRegistry == null || !GetEeHeaderAccessInfo(accessInfo))
            {
                return localBusInfo;
            }

            // Add all reachable EepromHeaders
            foreach (EeHeaderAccessInfo info in accessInfo)
            {
                localBusInfo.Add(new ManagedEepromHeader(info));
            }

            foreach (HardwareDevice dev in m_DevRegistry.Devices)
            {
                // The extension string must be five characters: one leading character, a bus
                // digit, two slot digits and a sub-address digit. For example, characters two to
                // five "1032" give bus 1, slot 3 and sub-address 2. Convert.ToInt32 throws if
                // those characters are not digits.
                string temp = dev.ExtensionString;

                if (temp.Length == 5)   // If suffix could be correctly built
                {
                    bool discovered = false;    // Assume we haven't found it already

                    int bus = Convert.ToInt32(temp.Substring(1, 1));
                    int slot = Convert.ToInt32(temp.Substring(2, 2));
                    int subadrs = Convert.ToInt32(temp.Substring(4, 1));

                    // A device whose bus, slot and sub-address match a parsed header is already in
                    // the list from its header, so it is not added twice.
                    foreach (EeHeaderAccessInfo info in accessInfo)
                    {
                        if (info.Bus == bus && info.Slot == slot && info.Subaddress == subadrs)
                        {
                            discovered = true;
                            break;
                        }
                    }

                    if (!discovered)
                    {
                        // This is a local bus assembly
                        Int16 boardRev = (Int16)dev.BoardRevision;
                        Int16 hwId = (Int16)dev.HardwareId;

                        // temp, which held the extension string, is overwritten with the formatted
                        // hardware ID and revision text.
                        EeHeaderAccessInfo.FormatHdwIdAsString(hwId, boardRev, ref temp);

                        ManagedEepromHeader info = new ManagedEepromHeader();
                        info.Bus = bus;
                        info.Slot = slot;
                        info.SubAddress = subadrs;
                        // There is no header text or latch name, because the assembly was found
                        // from the registry and not from an EEPROM.
                        info.HeaderString = "";
                        info.HardwareIdString = temp;
                        info.BusType = "Serial";
                        info.AssemblyName = dev.AssemblyId;
                        info.LatchName = "";
                        localBusInfo.Add(info);
                    }
                }
            }

            // IVI entries are always added last, after header and registry entries.
            AddIviDeviceHeaders(localBusInfo);

            return localBusInfo;
        }

        /// <summary>
        /// Each entry is the assembly ID followed by the extension string; for example, assembly
        /// "A" with extension "x" gives "Ax". The fixed "VISA_INTERFACE_1" is always added last, so
        /// the result is never empty once Build has run.
        /// </summary>
        public string[] GetAssemblyIDs()
        {
            List<string> assyIDs = new List<string>();

            if (m_DevRegistry == null)
            {
                throw new Exception("HardwareManager.GetAssemblyIDs - Failed to retrieve HW information");
            }

            foreach (HardwareDevice dev in m_DevRegistry.Devices)
            {
                StringBuilder assemblyName = new StringBuilder();
                assemblyName.Append(dev.AssemblyId);
                assemblyName.Append(dev.ExtensionString);
                assyIDs.Add(assemblyName.ToString());
            }

            assyIDs.Add("VISA_INTERFACE_1");

            return assyIDs.ToArray();
        }


        /// <summary>
        /// Gives "DevicePath:Instance" for the matching device; for example, path P and instance 2
        /// give "P:2". Returns null when GetPciDevice finds nothing.
        /// </summary>
        public string GetFullDeviceFileName(string deviceName, string suffix)
        {
            PciDevice device = GetPciDevice(deviceName, suffix);

            if (device != null)
            {
                string path = device.DevicePath;
                uint offset = device.Instance;
                return String.Format("{0}:{1}", path, offset);
            }

            return null;
        }

        // This method is a brute force method to get around the problem that PCI drivers, add the instance name of the OS driver 
        // in the front of the driver string.
        public string GetDevicePathName(string deviceName, string suffix)
        {
            // Returns the bridge path only when the matched device carries a
            // NonTransparentBridgeDevice as its extension info; otherwise it returns null.
            PciDevice device = GetPciDevice(deviceName, suffix);

            if (device != null)
            {
                NonTransparentBridgeDevice bridge = device.ExtensionInfo as NonTransparentBridgeDevice;
                if (bridge != null)
                {
                    return bridge.PathName;
                }
            }
            return null;
        }


        /// <summary>
        /// Searches registered PCI and serial devices by exact assembly ID. A serial device is
        /// replaced by its SerialBus, so the result can be the bus host and not the serial device.
        /// The first match is kept as it is. A later match replaces it only if its extension, after
        /// the first character, equals the suffix. With a single match the suffix is therefore
        /// never checked, and with several matching suffixes the last one wins.
        /// </summary>
        public PciDevice GetPciDevice(string assembly, string suffix)
        {
            PciDevice device = null;

            foreach (HardwareDevice dev in m_DevRegistry.Devices)
            {
                if (!(dev is PciDevice || dev is SerialDevice))
                {
                    continue;
                }
                if (dev.AssemblyId == assembly)
                {
                    if (device == null)
                    {
                        if (dev is SerialDevice)
                        {
                            device = (dev as SerialDevice).SerialBus;
                        }
                        else
                        {
                            device = dev as PciDevice;
                        }
                        continue;
                    }

                    string extension = dev.ExtensionString;

                    // Compares at most Length-1 characters, starting at index 1 of the extension
                    // and index 0 of the suffix, culture-sensitively. For example, extension
                    // "x0123" matches suffix "0123", but not "01", since the shorter string sorts
                    // first.
                    if (String.Compare(extension, 1, suffix, 0, extension.Length - 1) == 0)
                    {
                        if (dev is SerialDevice)
                        {
                            device = (dev as SerialDevice).SerialBus;
                        }
                        else
                        {
                            device = dev as PciDevice;
                        }
                    }
                }
            }

            return device;
        }

        // If assembly is not a sub-system (i.e. SERIALSLOT) function will act exactly the same as GetPciDevice
        public HardwareDevice GetPciDeviceExtension(string assembly, string suffix)
        {
            // Null when no device matches; otherwise the device's ExtensionInfo, which may itself
            // be null.
            PciDevice device = GetPciDevice(assembly, suffix);
			if (device == null)
			{
                return null;
            }
            return device.ExtensionInfo;
        }

        /// <summary>
        /// Same selection rule as GetPciDevice, applied only to IVI devices: the first match is
        /// kept, and a later one replaces it only when its extension matches the suffix.
        /// </summary>
        public IviDevice GetIviDevice(string assembly, string suffix)
        {
            IviDevice device = null;

            foreach (HardwareDevice dev in m_DevRegistry.Devices)
            {
                if (!(dev is IviDevice))
                {
                    continue;
                }
                if (dev.AssemblyId == assembly)
                {
                    if (device == null)
                    {
                        device = (IviDevice)dev;
                        continue;
                    }

                    string extension = dev.ExtensionString;

                    if (String.Compare(extension, 1, suffix, 0, extension.Length - 1) == 0)
                    {
                        device = (IviDevice)dev;
                    }
                }
            }

            return device;
        }


        /// <summary>
        /// Same first-match and suffix-override rule, applied to devices that are UsbDevice.
        /// </summary>
        public UsbDevice GetUsbDevice(string assembly, string suffix)
        {
            UsbDevice device = null;

            foreach (HardwareDevice dev in m_DevRegistry.Devices)
            {
                UsbDevice usb = dev as UsbDevice;
                if (usb != null)
                {
                    if (usb.AssemblyId == assembly)
                    {
                        if (device == null)
                        {
                            device = usb;
                        }
                        else
                        {
                            string extension = usb.ExtensionString;

                            if (String.Compare(extension, 1, suffix, 0, extension.Length - 1) == 0)
                            {
                                device = usb;
                            }
                        }
                    }
                }
            }

            return device;
        }

        /// <summary>
        /// IVI devices in registry order; AddIviDeviceHeaders uses this list.
        /// </summary>
        private List<IviDevice> GetIviDevices()
        {
            List<IviDevice> iviList = new List<IviDevice>();
            foreach (HardwareDevice dev in m_DevRegistry.Devices)
            {
                if (!(dev is IviDevice))
                {
                    continue;
                }
                iviList.Add((IviDevice)dev);
            }

            return iviList;
        }

        /// <summary>
        /// Clears the caller's list and then fills it with one entry per EEPROM latch that
        /// ParseEeHeader accepts, in latch name order. Returns true only if at least one entry was
        /// added; it returns false when the dictionary is still null.
        /// </summary>
        public bool GetEeHeaderAccessInfo(List<EeHeaderAccessInfo> info)
        {
            info.Clear();

            if (m_EepromLatchList != null)
            {
                foreach (EepromLatch latch in m_EepromLatchList.Values)
                {
                    EeHeaderAccessInfo hwInfo = ParseEeHeader(latch);
                    if (hwInfo != null)
                    {
                        info.Add(hwInfo);   // A header already parsed and returned by device so its in the list
                    }
                }
            }

            if (info.Count > 0)
            {
                return true;
            }
            return false;
        }

        // Return a list of all headers on system
        public List<ManagedEepromHeader> GetEepromHeaders()
        {
            // Unlike GetLocalBusAssemblies, this returns null, not an empty list, when no header
            // parses. IVI headers are therefore listed only when at least one EEPROM header
            // exists.
            List<EeHeaderAccessInfo> accessInfo = new List<EeHeaderAccessInfo>();

            if (!GetEeHeaderAccessInfo(accessInfo))
            {
                return null;
            }

            List<ManagedEepromHeader> eeHeaderList = new List<ManagedEepromHeader>();

            foreach (EeHeaderAccessInfo info in accessInfo)
            {
                eeHeaderList.Add(new ManagedEepromHeader(info));
            }

            AddIviDeviceHeaders(eeHeaderList);

            return eeHeaderList;
        }

        /// <summary>
        /// Writes only through a latch marked Header.True. It returns false for an unknown name, a
        /// non-header or virtual-header latch, or before Build; otherwise it returns what
        /// WriteHeader reports.
        /// </summary>
        public bool EeHeaderWrite(string name, string data)
        {
            bool success = false;

            if (m_EepromLatchList != null)
            {
                if (m_EepromLatchList.ContainsKey(name))
                {
                    EepromLatch latch = m_EepromLatchList[name];

                    // Ensure this is a EEPROM Header latch before writing the header
                    if (latch.IsHeader == EepromLatch.Header.True)
                    {
                        EepromHeader header = new EepromHeader(latch);
                        success = header.WriteHeader(data);
                    }
                }
            }

            return success;
        }


        /// <summary>
        /// Packs slot and sub-address with SerialBusAddress, the encoding SlotValue is compared
        /// against when reading, and passes the write to InstrumentConfig. Returns false before
        /// Build.
        /// </summary>
        public bool EeHeaderWrite(int slot, int subAdrs, string data)
        {
            bool success = false;
            if (m_InstConfig != null)
            {
                int system = Addresses.Serial.SerialAddress.SerialBusAddress(slot, subAdrs);
                success = m_InstConfig.SetInfo(system, data);
            }
            return success;
        }

        /// <summary>
        /// Passes the write to InstrumentConfig by assembly name and instance; returns false before
        /// Build.
        /// </summary>
        public bool EeHeaderWrite(string assemblyName, string data, int instance)
        {
            bool success = false;
            if (m_InstConfig != null)
            {
                success = m_InstConfig.SetInfo(assemblyName, data, instance);
            }
            return success;
        }

        /// <summary>
        /// target starts empty. It changes only when a header latch with this exact name exists and
        /// its read runs; the result is whatever ReadHeader reports.
        /// </summary>
        public bool EeHeaderRead(string name, out string target)
        {
            bool success = false;
            target = string.Empty;

            if (m_EepromLatchList != null)
            {
                if (m_EepromLatchList.ContainsKey(name))
                {
                    EepromLatch latch = m_EepromLatchList[name];

                    if (latch.IsHeader == EepromLatch.Header.True)
                    {
                        EepromHeader header = new EepromHeader(latch);
                        success = header.ReadHeader(out target);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so a caller that changes it changes the
        /// manager's EEPROM latch set.
        /// </summary>
        public SortedDictionary<string, EepromLatch> GetLatchList()
        {
            return m_EepromLatchList;
        }

        /// <summary>
        /// Picks the first Header.True latch, in name order, whose SlotValue equals the packed slot
        /// and sub-address. The loop stops there even if that read fails.
        /// </summary>
        public bool EeHeaderRead(int slot, int subAddress, out string target)
        {
            bool success = false;
            target = string.Empty;
            int system = Addresses.Serial.SerialAddress.SerialBusAddress(slot, subAddress);

            if (m_EepromLatchList != null)
            {
                foreach (EepromLatch latch in m_EepromLatchList.Values)
                {
                    if (latch.IsHeader != EepromLatch.Header.True)      // Is this an EepromHeader?
                    {
                        continue;
                    }
                    if (latch.SlotValue() == system)
                    {
                        EepromHeader header = new EepromHeader(latch);
                        success = header.ReadHeader(out target);
                        break;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Builds a header for each IVI device from its properties, in the form
        /// "hwid,rev,model,serial,000,A,assembly,0,0". For example, ID 12, revision 3, model M,
        /// serial S and assembly X give "12,3,M,S,000,A,X,0,0" and hardware ID text "12.3". Bus,
        /// slot and sub-address are set to 0.
        /// </summary>
        private void AddIviDeviceHeaders(List<ManagedEepromHeader> headerList)
        {
            List<IviDevice> iviList = GetIviDevices();
            for(int i = 0; i < iviList.Count; ++i)
            {
                IviDevice dev           = iviList[i];
                StringBuilder sb    = new StringBuilder();
                sb.Append(dev.HardwareId);
                sb.Append(",");
                sb.Append(dev.BoardRevision);
                sb.Append(",");
                sb.Append(dev.Model);
                sb.Append(",");
                sb.Append(dev.Serial);
                sb.Append(",000,A,");
                sb.Append(dev.AssemblyId);
                sb.Append(",0,0");

                ManagedEepromHeader hdrInfoObj = new ManagedEepromHeader();
                hdrInfoObj.Bus = 0;
                hdrInfoObj.Slot = 0;
                hdrInfoObj.SubAddress = 0;
                hdrInfoObj.HeaderString = sb.ToString();
                hdrInfoObj.HardwareIdString = dev.HardwareId.ToString() + "." + dev.BoardRevision.ToString();
                hdrInfoObj.BusType = "Pci";
                hdrInfoObj.AssemblyName = dev.AssemblyId;
                hdrInfoObj.LatchName = "";
                headerList.Add(hdrInfoObj);
            }
        }

        /// <summary>
        /// Signals the shared event given to address classes built with an abort-aware constructor,
        /// and returns the result of Set. The event stays signalled afterwards.
        /// </summary>
        public bool AbortIO()
        {
            return m_AbortIo.Set();
        }

        /// <summary>
        /// Parses the device string and dispatches on its bus: "USB", "PCI_NTB" or "FPGA"; any
        /// other bus is reported as unsupported. The error list is replaced at the start, so the
        /// returned array holds only this call's errors, including any raised through ReportError
        /// along the way.
        /// </summary>
        public string[] AddDynamicDevice(string deviceString)
        {
            DeviceString dev = DeviceString.Construct(deviceString);

            m_ErrorList = new List<string>();

            if (dev.Bus == "USB")
            {
                // ConnectToDevice returns candidate attempts, and only the first attempt's
                // IsConnected decides whether to try them. Each attempt parses its latch files.
                // The first one whose CheckRevision accepts those latches is registered and its
                // latches saved. Otherwise the open connection moves to the next candidate, and an
                // error is added after the last one.
                var attemptList = UsbScanner.Instance.ConnectToDevice(dev);

                if (attemptList != null && attemptList[0].IsConnected)
                {
                    for (int i = 0; i < attemptList.Count; ++i)
                    {
                        var attempt = attemptList[i];
                        List<LatchBase> newLatches = new List<LatchBase>();
                        foreach (string lfile in attempt.LatchFiles)
                            newLatches.AddRange(ParseLatchFile(attempt, lfile, new object()));

                        if (attempt.CheckRevision(newLatches))
                        {
                            m_DevRegistry.AddDevice(attempt);
                            SaveLatches(newLatches);
                            break;
                        }
                        else if (i < attemptList.Count - 1)
                            attempt.MoveConnectionTo(attemptList[i + 1]);
                        else
                            m_ErrorList.Add("Unable to construct Usb device with this version: " + deviceString);
                    }
                }
                else if (!m_HardwareSimulated)
                {
                    m_ErrorList.Add("Unable to connect to Usb Device: " + deviceString);
                }
            }
            else if (dev.Bus == "PCI_NTB")
            {
                // The bridge is looked up among already registered PCI devices and is handled only
                // when its hotplug is not already active. An exception from ConnectNtbAndBind
                // counts as a failed build.
                PciDeviceString pciNtb = new PciDeviceString(dev);
                PciDevice device = PciNtbDeviceMapper.MapDevice(pciNtb, m_DevRegistry.Devices);
                if (device != null && !PciNtbDeviceMapper.HotPlugActive(device))
                {
                    try
                    {
                        device.HardwareBuilt = ConnectNtbAndBind(device);
                    }
                    catch (Exception)
                    {
                        device.HardwareBuilt = false;
                    }
                    if (device.HardwareBuilt)
                    {
                        m_DevRegistry.AddDevice(device);

                        // LatchFiles were stored on the bridge by ParsePciDevice as full paths, so
                        // they are parsed as they are.
                        foreach (string latchFile in (device.ExtensionInfo as NonTransparentBridgeDevice).LatchFiles)
                            SaveLatches(ParseLatchFile(device, latchFile, new object()));
                    }
                }
            }
            else if (dev.Bus == "FPGA")
                AddDynamicFPGA(dev);
            else
                m_ErrorList.Add(String.Format("Unsupported bus type: {0} - {1}", dev.Bus, deviceString));

            // ToArray copies the list, so later resets of the static list do not affect the
            // returned errors.
            return m_ErrorList.ToArray();
        }

        /// <summary>
        /// Only assigns LocalHeaderInfo on the named EEPROM latch; returns false when no latch has
        /// that name.
        /// </summary>
        public bool SetDeviceHeaderLocally(string headerLatchName, EepromHeader.EeHeader header)
        {
            bool ret = true;
            EepromLatch latch = GetEepromLatch(headerLatchName);

            if (latch == null)
            {
                ret = false;
            }
            else
            {
                latch.LocalHeaderInfo = header;       
            }

            return ret;
        }

        /// <summary>
        /// dev.ID must be an integer instance number. An offline device is brought online when its
        /// name and instance match, it has stored latches and a known revision, its latches are not
        /// yet loaded, and its EEPROM header revision equals DeviceRevision. For example,
        /// DeviceRevision 4 with header revision 4 goes online, while header revision 3 leaves it
        /// offline with no error.
        /// </summary>
        private void AddDynamicFPGA(DeviceString dev)
        {
            int instance;
            if (!int.TryParse(dev.ID, out instance))
                m_ErrorList.Add(String.Format("Bad device ID {0:s} for Dynamic FPGA", dev.ID));
            else
            {
                List<HardwareDevice> toOnline = new List<HardwareDevice>();
                foreach (var candidate in m_DevRegistry.OfflineDevices)
                {
                    if (candidate.Name == dev.Device)
                    {
                        PciDevice pci = candidate as PciDevice;
                        if (instance == pci.Instance)
                        {
                            if (pci.StoredLatches != null && pci.DeviceRevision != -1 && !pci.LatchesLoaded)
                            {
                                int boardRev = 0;
                                if (GetEepromRevision(pci.StoredLatches, out boardRev) && pci.DeviceRevision == boardRev)
                                {
                                    toOnline.Add(candidate);
                                    // Its latches reach the global dictionaries only now, and
                                    // LatchesLoaded keeps a later call from saving them twice.
                                    SaveLatches(pci.StoredLatches);
                                    pci.LatchesLoaded = true;
                                }
                            }
                        }
                    }
                }

                // Devices are collected first and moved online in one call, after the walk over
                // OfflineDevices is finished; an empty list is passed when nothing matched.
                m_DevRegistry.BringOnline(toOnline);
            }
        }

        /// <summary>
        /// For USB, the latches named in the device's files are removed, then the device itself,
        /// then its registry entry. For PCI_NTB, only hotplug is switched off on a hotplug-enabled
        /// bridge; its latches and registry entry stay. Any other bus does nothing and returns an
        /// empty array.
        /// </summary>
        public string[] RemoveDynamicDevice(string deviceString)
        {
            DeviceString dev = DeviceString.Construct(deviceString);

            m_ErrorList = new List<string>();

            if (dev.Bus == "USB")
            {
                UsbDevice device = m_DevRegistry.FindUsbDevice(dev);

                if (device != null)
                {
                    // RemoveLatches adds one error for each listed name that is in neither
                    // dictionary.
                    m_ErrorList.AddRange(RemoveLatches(device));
                    device.RemoveUsbDevice();
                    m_DevRegistry.RemoveDevice(device);
                }
                else
                {
                    m_ErrorList.Add("Device not found in active list: " + dev.ID);
                }
            }
            else if (dev.Bus == "PCI_NTB")
            {
                PciDeviceString pciNtb = new PciDeviceString(dev);
                PciDevice device = m_DevRegistry.FindNtbDevice(pciNtb);
                if (device != null)
                {
                    NonTransparentBridgeDevice ntbDevice = device.ExtensionInfo as NonTransparentBridgeDevice;
                    // A bridge without hotplug enabled gets the same "not found" message as a
                    // device that is missing.
                    if (ntbDevice != null && ntbDevice.IsHotplugEnabled())
                    {
                        ntbDevice.SetHotPlugState(false);
                    }
                    else
                    {
                        m_ErrorList.Add("Device not found in active list: " + dev.ID);
                    }
                }
                else
                {
                    m_ErrorList.Add("Device not found in active list: " + dev.ID);
                }
            }

            return m_ErrorList.ToArray();
        }

        /// <summary>
        /// Static, so code without the instance can report; it appends to whichever list is current
        /// and needs Build to have created one.
        /// </summary>
        internal static void ReportError(string error)
        {
            m_ErrorList.Add(error);
        }

        /// <summary>
        /// Collects the XmlTag of every XmlProperty attribute on the public properties of
        /// addressType, plus "latch". Each child element not in that set gives one error. For
        /// example, tags "offset" and "size" with children offset, size, latch and foo give a
        /// single error for foo. Matching is exact and case-sensitive.
        /// </summary>
        internal static string[] CheckForOrphanedElements(Type addressType, XElement addressInfo)
        {
            List<string> errorList = new List<string>();
            // Determine elements out of addressType
            ArrayList valid = new ArrayList();
            foreach (PropertyInfo property in addressType.GetProperties())
            {
                XmlProperty[] attributes = (XmlProperty[])property.GetCustomAttributes(typeof(XmlProperty), true);

                foreach (XmlProperty attribute in attributes)
                {
                    valid.Add(attribute.XmlTag);
                }
            }
            valid.Add("latch");

            foreach (XElement element in addressInfo.Elements())
            {
                if (!valid.Contains(element.Name.LocalName))
                {
                    errorList.Add(String.Format("Orphaned element {0} for address {1}", element.Name.LocalName, addressType.ToString()));
                }
            }
            return errorList.ToArray();
        }


        /// <summary>
        /// For each public property tagged with XmlProperty, every child element with that tag is
        /// converted with the TypeConverter of the setter's parameter type and assigned. Text
        /// conversion is tried first; for example, a uint property gets 16 from
        /// "&lt;offset&gt;16&lt;/offset&gt;". Otherwise the whole element is converted. Repeated
        /// tags call the setter again, so the last one wins. Conversion exceptions are not caught.
        /// </summary>
        internal static bool ParseXmlToProperty(object element, Type elementType, XElement elementInfo, out string[] errors)
        {
            List<string> errorList = new List<string>();
            foreach (PropertyInfo property in elementType.GetProperties())
            {
                XmlProperty[] attributes = (XmlProperty[])property.GetCustomAttributes(typeof(XmlProperty), true);

                foreach (XmlProperty attribute in attributes)
                {
                    foreach (XElement info in elementInfo.Elements(attribute.XmlTag))
                    {
                        MethodInfo setMethod = property.GetSetMethod();
                        ParameterInfo[] info2 = setMethod.GetParameters();
                        object convertedProperty;
                        if (System.ComponentModel.TypeDescriptor.GetConverter(info2[0].ParameterType).CanConvertFrom(
                                typeof(string)))
                        {
                            convertedProperty =
                                System.ComponentModel.TypeDescriptor.GetConverter(info2[0].ParameterType).ConvertFrom(
                                    info.Value);
                            setMethod.Invoke(element, new object[] {convertedProperty});
                        }
                        else
                            if (System.ComponentModel.TypeDescriptor.GetConverter(info2[0].ParameterType).CanConvertFrom(
                                    typeof(XElement)))
                            {
                                convertedProperty =
                                    System.ComponentModel.TypeDescriptor.GetConverter(info2[0].ParameterType).
                                        ConvertFrom(info);
                                setMethod.Invoke(element, new object[] {convertedProperty});
                            }
                            else
                            {
                                errorList.Add(String.Format("Can't convert string to {0}", info2[0].ParameterType.ToString()));
                            }
                    }
                }
            }
            // errors is null on success and an array on failure, so callers only read it after a
            // false result.
            if (errorList.Count > 0)
            {
                errors = errorList.ToArray();
                return false;
            }
            errors = null;
            return true;
        }
        
        /// <summary>
        /// Picks the header kind and the latch class for one EEPROM latch element. With no header
        /// element the kind is False. When virtualheader is present, it alone decides between
        /// Virtual and True, whatever header says. Otherwise header true gives True and false gives
        /// False. isHeader always mirrors the header element's own value.
        /// </summary>
        private static EepromLatch ParseAndCreateEepromLatch(IEepromAddress[] addresses, object lockObject, HardwareDevice devIn,
            XElement latchDefinition, out bool isHeader)
        {
            EepromLatch latch;
            isHeader = false;
            EepromLatch.Header latchtType = EepromLatch.Header.False;

            if (latchDefinition.Element("header") != null)
            {
                isHeader = Boolean.Parse(latchDefinition.Element("header").Value);
                if (latchDefinition.Element("virtualheader") != null)
                {
                    if (Boolean.Parse(latchDefinition.Element("virtualheader").Value))
                    {
                        latchtType = EepromLatch.Header.Virtual;
                    }
                    else
                    {
                        latchtType = EepromLatch.Header.True;
                    }
                }
                else
                {
                    if (isHeader)
                    {
                        latchtType = EepromLatch.Header.True;
                    }
                    else
                    {
                        latchtType = EepromLatch.Header.False;
                    }
                }
            }

            // First() throws if the element has no type attribute. "ShadowEeprom" and the third
            // EEPROM type string pick subclasses, and any other value, such as "Eeprom", builds a
            // plain EepromLatch.
            String type = latchDefinition.Attributes().Where(i => i.Name.LocalName == "type").First().Value;
            if (type == "ShadowEeprom")
            {
                EepromShadowLatch shadowLatch = new EepromShadowLatch(
                    latchDefinition.Element("name").Value.Trim() + devIn.ExtensionString,
                    addresses, 
                    uint.Parse(latchDefinition.Element("start").Value),
                    uint.Parse(latchDefinition.Element("width").Value), 
                    latchtType,
                    lockObject);
                // The shadow element is needed for this type; its text is stored without trimming.
                shadowLatch.ShadowName = latchDefinition.Element("shadow").Value;
                latch = shadowLatch;
            }
            else if (type == "GriffinEeprom")
            {
                GriffinEeLatch griffinLatch = new GriffinEeLatch(
                    latchDefinition.Element("name").Value.Trim() + devIn.ExtensionString,
                    addresses,
                    uint.Parse(latchDefinition.Element("start").Value),
                    uint.Parse(latchDefinition.Element("width").Value),
                    latchtType,
                    lockObject);
                // The RTCM latch name is optional and is set only when the element is present.
                if(latchDefinition.Element("RtcmLatchName") != null)
                    griffinLatch.RtcmLatchName = latchDefinition.Element("RtcmLatchName").Value;
                latch = griffinLatch;
            }
            else
            {
                // The name is the trimmed XML name plus the device's extension string, which keeps
                // latches of different device instances apart in the dictionaries.
                latch = new EepromLatch(
                    latchDefinition.Element("name").Value.Trim() + devIn.ExtensionString,
                    addresses,
                    uint.Parse(latchDefinition.Element("start").Value),
                    uint.Parse(latchDefinition.Element("width").Value),
                    latchtType,
                    lockObject);
            }

            return latch;
        }

        private void ParsePCIDevicesTopology(PciDevice hdwDevice, XElement extension)
        {
            // Acts only when the extension has a topologyfile element. After the file is handled,
            // the latch files of every entry in m_PciDeviceDescriptions are parsed and saved, all
            // sharing one lock object.
            if (extension.Element("topologyfile") != null)
            {
                String busFile = extension.Element("topologyfile").Value;
                ParseTopologyFile(hdwDevice, extension, Path.Combine(m_XmlDirectory, busFile));

                // Process the latch files for all the discovered serial devices
                object lockObject = new object();
                foreach (var serialDeviceDef in m_PciDeviceDescriptions)
                {
                    foreach (XElement latchfile in serialDeviceDef.Item2.Elements("latchfile"))
                    {
                        this.SaveLatches(ParseLatchFile(serialDeviceDef.Item1,
                            Path.Combine(m_XmlDirectory, latchfile.Value), lockObject));
                    }
                }
            }
        }

        // Function parses PCI topology block looking for defined serial devices
        private void ParseSerialDevices(SerialBusDevice hdwDevice, XElement extension)
        {
            // Triggered by a "topography" element. ParseTopologyFile probes the bus and
            // FindSerialDevices fills m_SerialDeviceDescriptions. The latches of all the serial
            // devices found are then built with one shared lock object.
            if (extension.Element("topography") != null)
            {
                String busFile = extension.Element("topography").Value;
                ParseTopologyFile(hdwDevice, extension, Path.Combine(m_XmlDirectory, busFile));

                // Process the latch files for all the discovered serial devices
                object lockObject = new object();
                foreach (var serialDeviceDef in m_SerialDeviceDescriptions)
                {
                    foreach (XElement latchfile in serialDeviceDef.Item2.Elements("latchfile"))
                    {
                        this.SaveLatches(ParseLatchFile(serialDeviceDef.Item1, 
                            Path.Combine(m_XmlDirectory, latchfile.Value), lockObject));
                    }
                }
                // Clear list, we are done
                m_SerialDeviceDescriptions.Clear();
            }
        }

        /// <summary>
        /// Replaces the caller's list with a new one and fills it from busfile elements. An element
        /// with both requiresLatch and requiresVersion is used, outside simulation, only if that
        /// latch reads the required value. The latch is looked up in the stored latches first, then
        /// among those parsed so far. For example, "REV" with "2" and extension "x0" needs latch
        /// "REVx0" to read 2.
        /// </summary>
        private void ParsePciLatchFile(PciDevice hdwDevice, XElement deviceXml, ref List<LatchBase> pciDeviceLatches)
        {
            pciDeviceLatches = new List<LatchBase>();
            foreach (XElement busFile in deviceXml.Elements("busfile"))
            {
                //only add the bus file if the required latch is the correct revision
                if (busFile.HasAttributes)
                {
                    XAttribute reqLatch = busFile.Attribute("requiresLatch");
                    XAttribute reqRev = busFile.Attribute("requiresVersion");
                    if (reqLatch != null && reqRev != null && !m_HardwareSimulated)
                    {
                        string latchName = reqLatch.Value + hdwDevice.ExtensionString;
                        int reqValue = -1;
                        try
                        {
                            reqValue = int.Parse(reqRev.Value);
                            Latch reqLatchRef = null;
                            if (m_LatchList.ContainsKey(latchName))
                            {
                                reqLatchRef = m_LatchList[latchName];
                            }
                            else
                            {
                                foreach (var latch in pciDeviceLatches)
                                {
                                    if (latch.Name.Equals(latchName))
                                    {
                                        reqLatchRef = (Latch)latch;
                                        break;
                                    }
                                }
                            }
                            // A required latch that cannot be found skips this file quietly,
                            // without an error.
                            if (reqLatchRef == null) continue;

                            int boardRev = -1;
                            reqLatchRef.Get(ref boardRev);
                            if (boardRev != reqValue) continue;
                        }
                        catch
                        {
                            m_ErrorList.Add("Invalid requires version");
                            continue;
                        }
                    }
                }
                pciDeviceLatches.AddRange(ParseLatchFile(hdwDevice, Path.Combine(m_XmlDirectory, busFile.Value), new object()));
            }
        }

        /// <summary>
        /// Looks at bits 0 to 15 only, one slave per bit, and always appends 16 entries. For
        /// example, 0x0005 marks slaves 0 and 2 present and the rest absent, and returns true.
        /// Returns false only if all 16 bits are clear.
        /// </summary>
        private bool PopulateSlaveExists(uint slaveExistsValue)
        {
            uint bitMask = 0x00000001;
            bool slaveCardPresent = false;

            for (int i = 0; i < 16; i++)
            {
                uint x = slaveExistsValue & bitMask;
                if (x != 0)
                {
                    m_SlaveExists.Add(new PciSlave(i, true));
                    slaveCardPresent = true;
                }
                else
                {
                    m_SlaveExists.Add(new PciSlave(i, false));
                }
                bitMask <<= 1;
            }
            return slaveCardPresent;
        }

        /// <summary>
        /// Acts only when MEMID reads 0, which means the identity comes from HWID. HWID is split
        /// into base hardware ID and board revision. The first identification under a pcidevicename
        /// child that matches both adds its latchfile latches, and the whole accumulated list
        /// becomes the device's StoredLatches. A non-zero MEMID leaves the list unchanged.
        /// </summary>
        private void DiscoverPciDevice(PciDevice hdwDevice, XElement deviceXml, Latch memId, Latch hwid, ref List<LatchBase> pciDeviceLatches)
        {
            int boardRev = -1;
            uint memoryID = (uint)memId.Value;
            if (memoryID == 0)
            {
                UInt16 val = 0;
                // Only the low 16 bits of the HWID latch are kept before they are split.
                val = (UInt16)hwid.Value;
                Int16 hwidVal = EepromHeader.ExtractBaseHdwId(val);
                Int16 boardRevVal = EepromHeader.ExtractBdRevision(val);
                var identificationElements = (from devices in deviceXml.Elements("pcidevicename")
                                             where devices.Element("identification") != null
                                             select devices).Elements("identification");

                foreach (XElement identification in identificationElements)
                {
                    if (CompareIdentification(identification, hwidVal, boardRevVal))
                    {
                        // Results for the main card and each slave pile up in one list, because
                        // the same ref list is passed on every call.
                        if(pciDeviceLatches != null)
                            pciDeviceLatches.AddRange(BuildLatchList(hdwDevice, identification));
                        else
                            pciDeviceLatches = BuildLatchList(hdwDevice, identification);

                        boardRev = int.Parse(identification.Element("revision").Value);
                        hdwDevice.StoredLatches = pciDeviceLatches;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one PCI device in one of two ways. With a busfile, bus latches are used only to
        /// identify the main card and its slave cards, and their matching latch files are kept.
        /// Without one, latches come from latchfile elements, with optional bridge binding and an
        /// EEPROM revision check. Both ways end by saving the latches and marking the device built.
        /// </summary>
        private void ParsePciDevice(PciDevice hdwDevice, XElement deviceXml)
        {
            List<LatchBase> pciDeviceLatches = null;

            XElement memWindow = deviceXml.Element("region");

            XElement pciMarkerList = deviceXml.Element("pcimarkers");

            int boardRev = -1;

            // Cleared first, so every early return leaves the device unbuilt and Build can then
            // place it offline or skip it.
            hdwDevice.HardwareBuilt = false;

			if (deviceXml.Element("busfile") != null)
			{
                // Bus latches live only in this local registry, used for probing; they are never
                // saved to the manager's dictionaries.
                LatchRegistry registry = new LatchRegistry();
				registry.Add(ParseLatchFile(hdwDevice, Path.Combine(m_XmlDirectory, deviceXml.Element("busfile").Value),
                                                    new object()));

                ParsePCIDevicesTopology(hdwDevice, deviceXml);

                if (memWindow != null)
				{
					if (memWindow.Element("size") == null ||
						memWindow.Element("offset") == null ||
						memWindow.Element("base") == null)
					{
						m_ErrorList.Add("Bad region specification for device " + hdwDevice.Name);
					}
					else
					{
						uint regSize = uint.Parse(memWindow.Element("size").Value);
						uint regionOffset = uint.Parse(memWindow.Element("offset").Value);
						uint regionBase = uint.Parse(memWindow.Element("base").Value);
						// Base, size and offset are parsed as decimal here, unlike the hexadecimal
						// pcimarkers values.
						hdwDevice.MapPciRegion(regionBase, regSize, regionOffset);
					}
				}

                // check if a PCI device has any slots
                Latch slaveExistsLatch = (Latch)registry.Find("SLAVE");
                // New entries are appended to the manager-wide slave list, and the loop below
                // walks the whole list.
                bool slaveCardPresent = PopulateSlaveExists((uint)slaveExistsLatch.Value);

                if (slaveCardPresent)
                {
                    // The slave bus file, which holds the per-slave ID latches, is parsed only
                    // when at least one slave bit is set.
                    if (deviceXml.Element("slavebusfile") != null)
                    {
                        registry.Add(ParseLatchFile(hdwDevice, Path.Combine(m_XmlDirectory, deviceXml.Element("slavebusfile").Value), 
                                                    new object()));
                    }
                }

                Latch pciMemIdLatch = (Latch)registry.Find("MEMID");
                Latch pciHwIdLatch = (Latch)registry.Find("HWID");

                DiscoverPciDevice(hdwDevice, deviceXml, pciMemIdLatch, pciHwIdLatch, ref pciDeviceLatches);

                // Each present slave is probed through latches named "SLAVE<n> MEMID" and
                // "SLAVE<n> HWID"; for example, slave 2 uses "SLAVE2 MEMID".
                foreach (PciSlave slaveCard in m_SlaveExists)
                {
                    if (slaveCard.SlaveExists)
                    {
                        int x = slaveCard.SlaveNumber;
                        String name = "SLAVE" + x.ToString();
                        pciMemIdLatch = (Latch)registry.Find(name + " MEMID");
                        pciHwIdLatch = (Latch)registry.Find(name + " HWID");

                        DiscoverPciDevice(hdwDevice, deviceXml, pciMemIdLatch, pciHwIdLatch, ref pciDeviceLatches);
                    }
                }

                // Did not find a device that is appropriate
                if (pciDeviceLatches == null)
                {
                    return;
                }
            }
			else
			{
				if (pciMarkerList != null)
				{
					if (pciMarkerList.Element("offset") == null || pciMarkerList.Element("count") == null)
					{
						m_ErrorList.Add("Bad pcimarkers specification for device " + hdwDevice.Name);
					}
					else
					{
                        // Count and offset are parsed as bare hexadecimal: "1F" gives 31, while a
                        // "0x" prefix throws FormatException.
                        hdwDevice.PciMarkerCount = uint.Parse(pciMarkerList.Element("count").Value, NumberStyles.AllowHexSpecifier);
                        hdwDevice.PciMarkerOffset = uint.Parse(pciMarkerList.Element("offset").Value, NumberStyles.AllowHexSpecifier);
					}
				}

				if (memWindow != null)
				{
					if (memWindow.Element("size") == null ||
						memWindow.Element("offset") == null ||
						memWindow.Element("base") == null)
					{
						m_ErrorList.Add("Bad region specification for device " + hdwDevice.Name);
					}
					else
					{
						uint regSize = uint.Parse(memWindow.Element("size").Value);
						uint regionOffset = uint.Parse(memWindow.Element("offset").Value);
						uint regionBase = uint.Parse(memWindow.Element("base").Value);
						hdwDevice.MapPciRegion(regionBase, regSize, regionOffset);
					}
				}

				if (deviceXml.Element("extension") != null &&deviceXml.Element("extension").Attribute("type") != null)
				{
					string[] errorStrings;
					// Extension errors are recorded, but building goes on.
					if (!hdwDevice.SetExtensionInfo(deviceXml.Element("extension"), out errorStrings))
                    {
						m_ErrorList.AddRange(errorStrings);
					}
				}

                // In simulation, a device whose name and instance match one already registered is
                // given Instance + 1 as its simulated PCI bus, so the two entries differ.
                if (m_HardwareSimulated)
                {
                    foreach (HardwareDevice existantDevice in m_DevRegistry.Devices)
                    {
                        if (existantDevice is PciDevice)
                        {
                            if (existantDevice.Name == hdwDevice.Name && ((PciDevice)existantDevice).Instance == hdwDevice.Instance)
                            {
                                hdwDevice.SetPciBusForSimulation(hdwDevice.Instance + 1);
                            }
                        }
                    }
                }

                // Latch files here follow the same requiresLatch and requiresVersion gating as bus
                // files, by way of BuildLatchList.
                pciDeviceLatches = BuildLatchList(hdwDevice, deviceXml);

                if (deviceXml.Element("revision") != null)
                {
                    // Build only passes elements that have a revision element, so DeviceRevision
                    // is normally the XML revision and not -1.
                    boardRev = int.Parse(deviceXml.Element("revision").Value);
                }

                hdwDevice.DeviceRevision = boardRev;

                if (hdwDevice.ExtensionInfo != null)
				{
					// For a bridge, the full latch file paths are stored on it for later dynamic
					// add and removal. Binding failure or any exception returns with the device
					// unbuilt and none of its latches saved.
					if (hdwDevice.ExtensionInfo is NonTransparentBridgeDevice)
					{
                        try
                        {
                            List<string> latchFiles = new List<string>();
                            foreach (XElement latchfile in deviceXml.Elements("latchfile"))
                            {
                                latchFiles.Add(Path.Combine(m_XmlDirectory, latchfile.Value));
                            }
                            (hdwDevice.ExtensionInfo as NonTransparentBridgeDevice).LatchFiles = latchFiles.ToArray();
                            if (!ConnectNtbAndBind(hdwDevice))
                                return;
                        }
                        catch
                        {
                            return;
                        }
					}
				}

                // An empty list means every latch file was gated out or none was listed, so the
                // device stays unbuilt.
                if (pciDeviceLatches.Count == 0)
                {
                    // Did not find a device that is appropriate
                    return;
                }

                // Outside simulation and with a known revision, the first EEPROM header in the
                // parsed latches must give the same board revision as the XML. For example, XML
                // revision 3 with header revision 2 keeps the latches only as StoredLatches, with
                // LatchesLoaded false. Build then puts the device offline and AddDynamicFPGA can
                // load it later.
                if (!(boardRev == -1 || m_HardwareSimulated))
                    {
                        if (GetEepromRevision(pciDeviceLatches, out boardRev))
                        {
                            if (boardRev != hdwDevice.DeviceRevision)
                            {
                                // Possibly the board is frozen. Just set up and return
                                hdwDevice.LatchesLoaded = false;
                                hdwDevice.StoredLatches = pciDeviceLatches;
                                return;
                            }
                        }
                        else
                        {
                            // Board might be frozen, so ignore and just set up and return
                            hdwDevice.LatchesLoaded = false;
                            hdwDevice.StoredLatches = pciDeviceLatches;
                            return;
                        }
                    }
            }

            // StoredLatches is overwritten only when a revision is known, which keeps whatever
            // DiscoverPciDevice stored on the busfile path.
            if(boardRev != -1)
                hdwDevice.StoredLatches = pciDeviceLatches;
            hdwDevice.HardwareBuilt = true;
            hdwDevice.LatchesLoaded = true;
            // Duplicate names are traced and dropped by SaveLatches, so a partial clash does not
            // stop the build.
            SaveLatches(pciDeviceLatches);
        }

        /// <summary>
        /// Parses latchfile elements into one list without saving them. A file carrying
        /// requiresLatch and requiresVersion is used, outside simulation, only when that latch
        /// exists and reads the required value. The latch can be found among stored latches or
        /// among latches parsed earlier in this call; an unparsable version or failed read adds an
        /// error and skips the file.
        /// </summary>
        private List<LatchBase> BuildLatchList(PciDevice hdwDevice, XElement deviceXml)
        {
            var resultList = new List<LatchBase>();
            foreach (XElement busFile in deviceXml.Elements("latchfile"))
            {
                //only add the bus file if the required latch is the correct revision
                if (busFile.HasAttributes)
                {
                    XAttribute reqLatch = busFile.Attribute("requiresLatch");
                    XAttribute reqRev = busFile.Attribute("requiresVersion");
                    if (reqLatch != null && reqRev != null && !m_HardwareSimulated)
                    {
                        string latchName = reqLatch.Value + hdwDevice.ExtensionString;
                        int reqValue = -1;
                        try
                        {
                            reqValue = int.Parse(reqRev.Value);
                            Latch reqLatchRef = null;
                            if (m_LatchList.ContainsKey(latchName))
                            {
                                reqLatchRef = m_LatchList[latchName];
                            }
                            else
                            {
                                foreach (var latch in resultList)
                                {
                                    if (latch.Name.Equals(latchName))
                                    {
                                        reqLatchRef = (Latch)latch;
                                        break;
                                    }
                                }
                            }
                            if (reqLatchRef == null) continue;

                            int boardRev = -1;
                            reqLatchRef.Get(ref boardRev);
                            if (boardRev != reqValue) continue;
                        }
                        catch
                        {
                            m_ErrorList.Add("Invalid requires version");
                            continue;
                        }
                    }
                }
                resultList.AddRange(ParseLatchFile(hdwDevice, Path.Combine(m_XmlDirectory, busFile.Value), new object()));
            }
            return resultList;
        }

        /// <summary>
        /// Parses every latchfile of the element, each with its own lock object, and saves the
        /// latches at once.
        /// </summary>
        private void ParseIviDevice(IviDevice iviDevice, XElement deviceXml)
        {
            var resultList = new List<LatchBase>();

            foreach (XElement busFile in deviceXml.Elements("latchfile"))
            {
                resultList.AddRange(ParseLatchFile(iviDevice, Path.Combine(m_XmlDirectory, busFile.Value), new object()));
            }

            SaveLatches(resultList);
        }

        // Doing nothing right now. Concept is that this topology file is specific
        // to boards supporting a PCI bus that buffers a local serial bus

        private void ParseTopologyFile(PciDevice hdwDevice, XElement busElement, string topologyFileName)
        {
            // Loading still throws for a missing or malformed file, so the named file has to exist
            // for the device to build.
            XDocument xmlFileRoot = XDocument.Load(topologyFileName);
        }

        // Function parses an XML file that describes a serial topology. It locates the serial master device, builds the latches for
        // that bus and then probes the bus to find available stuff.

        private void ParseTopologyFile(SerialBusDevice hdwDevice, XElement busElement, string topologyFileName)
        {
            // Steps run in this order: the baud rate is set before any probing, the probe latch
            // file and memory-ID map are read, an optional slot from the bus extension is
            // registered, and then each serialaddress slot in the topology file is probed.
            XDocument xmlFileRoot = XDocument.Load(topologyFileName);        // Root element level of properties

            String probeLatches = "";       // List of latches used to determine if a device is present

                                            // Acquire processing variables such as bus baud-rate used before completing build of serial master instance
            foreach (XElement xTest in xmlFileRoot.Descendants("busbaudrate"))
            {
                // Each busbaudrate element is applied in document order, so the last one stays in
                // effect.
                hdwDevice.SetBaudRate(uint.Parse(xTest.Value));
            }

            ArrayList memoryIdLatches = new ArrayList();        // Maps memory ID indexes to a filename that defines how to determine more info about a device

            foreach (XElement xTest in xmlFileRoot.Descendants("memoryid"))
            {
                if (xTest.Element("latchfile") != null)
                {
                    // With several memoryid blocks, the last latchfile found becomes the probe
                    // latch file for every slot.
                    probeLatches = Path.Combine(m_XmlDirectory, xTest.Element("latchfile").Value);
                }
                foreach (XElement info in xTest.Descendants("idvalue"))
                {
                    if (info.Element("latchfile") != null && info.Attribute("value") != null)
                    {
                        // ArrayList.Insert puts each file at the index given by value and shifts
                        // later entries; an index beyond Count throws. The index equals the memory
                        // ID only when entries are listed as 0, 1, 2 and so on in ascending order;
                        // listing 1 first into an empty list throws.
                        memoryIdLatches.Insert(int.Parse(info.Attribute("value").Value), Path.Combine(m_XmlDirectory, info.Element("latchfile").Value));
                    }
                }
            }

            // Looks at serialdevice children of the bus device's own extension element, not the
            // topology file.
            var serialAddrDef = from devices in busElement.Elements("serialdevice")
                                where devices.Element("serialaddress") != null && devices.Element("latchfile") != null
                                select devices;

            // If there is a serial address defined, assume its the slot for a super or mini serial card
            if (serialAddrDef.Count() != 0)
            {
                // Only the first such entry is used. Its slot device is named "slot" plus the
                // address and takes the bus device's extension string, and its latches are saved
                // directly without probing.
                XElement top = serialAddrDef.First();
                int serialAddr = int.Parse(top.Element("serialaddress").Value); 
                SerialDevice serialSlot = new SerialDevice("slot" + serialAddr.ToString(), hdwDevice, serialAddr, hdwDevice.ExtensionString);
                string latchFile = top.Element("latchfile").Value;
                latchFile = Path.Combine(m_XmlDirectory, latchFile);
                List<LatchBase> serialMasterLatches = ParseLatchFile(serialSlot, latchFile, new object());

                SaveLatches(serialMasterLatches);
            }



            // Every serialaddress element anywhere in the topology file that has a value attribute
            // is probed as one slot.
            foreach (XElement busAddress in xmlFileRoot.Descendants("serialaddress"))
            {
                if (busAddress.Attribute("value") != null)
                {
                    ProbeSerialBusSlot(hdwDevice, busElement, busAddress, probeLatches, memoryIdLatches);
                }
            }
        }

        /// <summary>
        /// Loads one latch file and builds latches for each address element directly under the
        /// root, without saving them. "EeArray" builds one compound EEPROM address from nested
        /// address elements, and any other type builds a single address through BuildAddressClass.
        /// An address element without a type attribute gives no latches and no error.
        /// </summary>
        private List<LatchBase> ParseLatchFile(HardwareDevice hdwDevice, String latchFileName, object lockObject)
        {
            List<LatchBase> resultList = new List<LatchBase>();

            XDocument xmlFileRoot = XDocument.Load(latchFileName);          // Root element level of properties

            XElement latchFileList = xmlFileRoot.Root;            // Get element which describes this file.

            // Based on the address type defined by the element, construct an object that supports a chunk of EEPROM

            foreach (XElement listElement2 in latchFileList.Elements("address"))            // Iterate through address and latch definitions within
            {
                IAddress dev = null;

                // Make a list of all address types in element and construct their type based on the element specification
                // Add discovered latches to latch list

                foreach (string addressType in
                    from addressType in listElement2.Attributes()
                    where addressType.Name.LocalName == "type"
                    select addressType.Value)
                {
                    if (addressType == "EeArray")
                    {
                        EeAddressArray subAddresses = BuildEEAddressArrayClass(hdwDevice, listElement2);
                        if (subAddresses != null)
                        {
                            resultList.AddRange(BuildEeAddressArrayLatches(subAddresses, listElement2, lockObject, hdwDevice));
                        }
                    }
                    else
                    {
                        dev = BuildAddressClass(hdwDevice, listElement2, addressType);
                        if (dev != null)
                        {
                            resultList.AddRange(BuildAddressLatches(dev, listElement2, lockObject, hdwDevice));
                        }
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Builds every nested address element as an EEPROM address and wraps them, in document
        /// order, in one EeAddressArray. A type starting with "Spie" loses those four characters
        /// first; for example, "SpieX" is looked up as "X".
        /// </summary>
        private EeAddressArray BuildEEAddressArrayClass(HardwareDevice hdwDevice, XElement addressInfo)
        {
            ArrayList eeAddressArray = new ArrayList();

            foreach (XElement listElement2 in addressInfo.Elements("address"))            // Iterate through address and latch definitions within
            {
                // Make a list of all address types in element and construct their type based on the element specification
                // Add discovered latches to latch list

                foreach (string addressType in
                    from addressType in listElement2.Attributes()
                    where addressType.Name.LocalName == "type"
                    select addressType.Value)
                {
                    string properAddressType;
                    if (addressType.StartsWith("Spie"))
                    {
                        properAddressType = addressType.Remove(0, 4);
                    }
                    else
                    {
                        properAddressType = addressType;
                    }

                    // The "as" cast gives null for address classes that are not IEepromAddress.
                    // Those are left out of the array even though they were already constructed
                    // and initialised.
                    IEepromAddress eeAddress = BuildAddressClass(hdwDevice, listElement2, properAddressType) as IEepromAddress;

                    if (eeAddress != null)
                    {
                        eeAddressArray.Add(eeAddress);
                    }
                }
            }

            EeAddressArray spieAddressArray =
                new EeAddressArray(hdwDevice, (IEepromAddress[])eeAddressArray.ToArray(typeof(IEepromAddress)));

            return spieAddressArray;
        }

        /// <summary>
        /// Chooses the device kind from the runtime type (Serial, Ivi, Usb, else Pci) and resolves
        /// the address class. It then constructs the address and, in simulation, may swap in the
        /// class named by SimulationType. XML properties are applied to whichever class is kept,
        /// and Init is called. Returns null and records an error when no class is registered for
        /// the string.
        /// </summary>
        private IAddress BuildAddressClass(HardwareDevice hdwDevice, XElement addressInfo, string addressTypeString)
        {

            string deviceType = "Pci";
            // Order matters: a device is tested as SerialDevice before IviDevice and UsbDevice,
            // and anything else counts as Pci.
            if (hdwDevice is SerialDevice)
            {
                deviceType = "Serial";
            }
            else if (hdwDevice is IviDevice)
            {
                deviceType = "Ivi";
            }
            else if (hdwDevice is UsbDevice)
            {
                deviceType = "Usb";
            }

            Type addressType = m_AddressClasses.GetAddressClass(addressTypeString, deviceType);
            IAddress lowLevelDevice = null;

            if (addressType != null)
            {
                // First look for a constructor that supports abort events

                ConstructorInfo info = addressType.GetConstructor(new Type[]{typeof(HardwareDevice), typeof(EventWaitHandle)});
                // GetConstructor needs an exact (HardwareDevice, EventWaitHandle) signature; only
                // those classes receive the abort event.
                if (info != null)
                {
                    lowLevelDevice = (IAddress)info.Invoke(new object[] {hdwDevice, m_AbortIo});
                }
                else
                {
                    // Constructing object that doesn't respond to abort events
                    lowLevelDevice = (IAddress)Activator.CreateInstance(addressType, new object[] { hdwDevice });
                }

                // Compiled only in DEBUG builds, because ReportOrphanedElements is marked
                // Conditional.
                ReportOrphanedElements(addressType, addressInfo);

                if (m_HardwareSimulated)
                {
                    SimulationType[] simAttributes = (SimulationType[])addressType.GetCustomAttributes(typeof(SimulationType), true);

                    // Zero or several SimulationType attributes give an error, and the real
                    // address object is kept even in simulation.
                    if (simAttributes.Length != 1)
                    {
                        m_ErrorList.Add("SimulationType not set correctly for AddressClass: " + addressTypeString);
                    }
                    else
                        if (simAttributes[0].SimType != addressType)
                        {
                            IAddress temp = null;
                            Type simAddress = simAttributes[0].SimType;

                            info = simAddress.GetConstructor(new Type[] {typeof(HardwareDevice), typeof(EventWaitHandle)});
                            if (info != null)
                            {
                                temp = (IAddress)info.Invoke(new object[] {hdwDevice, m_AbortIo});
                            }
                            else
                            {
                                temp = (IAddress)Activator.CreateInstance(simAddress, new object[] {hdwDevice});
                            }
                            // The simulated object takes Size and DefaultAccess from the real one
                            // before XML properties are applied, so size-dependent handle choices
                            // stay the same.
                            temp.Size = lowLevelDevice.Size;
                            temp.Access = lowLevelDevice.DefaultAccess;

                            // Property-set attributes are read from the real class and applied to
                            // the simulated class by property name.
                            SimulationPropertySet[] simProps = (SimulationPropertySet[])addressType.GetCustomAttributes(typeof(SimulationPropertySet), true);
                            foreach (SimulationPropertySet prop in simProps)
                            {
                                MethodInfo methodInfo = simAddress.GetProperty(prop.PropertyName).GetSetMethod();
                                if (methodInfo == null)
                                {
                                    ReportError(String.Format("{0}: SimulationPropertySet for \"{1}\" failed as set property is not found",
                                        simAddress.Name, prop.PropertyName));
                                    continue;
                                }
                                // Conversion is tried from both sides: the target property's
                                // converter converting from the value's type, then the value's
                                // converter converting to the property type. A failure only
                                // reports and skips that property.
                                if (TypeDescriptor.GetConverter(methodInfo.GetParameters()[0].ParameterType).CanConvertFrom(prop.PropertyValue.GetType()))
                                {
                                    var valueConverted =
                                        TypeDescriptor.GetConverter(methodInfo.GetParameters()[0].ParameterType).ConvertFrom(prop.PropertyValue);
                                    methodInfo.Invoke(temp, new object[] { valueConverted });
                                }
                                else if (TypeDescriptor.GetConverter(prop.PropertyValue.GetType()).CanConvertTo(methodInfo.GetParameters()[0].ParameterType))
                                {
                                    var valueConverted =
                                            TypeDescriptor.GetConverter(prop.PropertyValue.GetType()).ConvertTo(prop.PropertyValue, methodInfo.GetParameters()[0].ParameterType);
                                    methodInfo.Invoke(temp, new object[] { valueConverted });
                                }
                                else
                                {
                                    ReportError(String.Format("{0}: SimulationPropertySet for \"{1}\" failed as value can't be converted to correct type",
                                        simAddress.Name, prop.PropertyName));
                                    continue;
                                }
                            }

                            lowLevelDevice = temp;
                            // From here on addressType is the simulated class, so XML properties
                            // are matched against the simulated class's XmlProperty tags.
                            addressType = simAddress;
                        }
                }

                // Receives the type string as it was looked up, which for array members is the
                // string without its "Spie" prefix.
                lowLevelDevice.SetAddressTypeString(addressTypeString);

				string[] errorStrings;
                if (!ParseXmlToProperty(lowLevelDevice, addressType, addressInfo, out errorStrings))
				{
                    m_ErrorList.AddRange(errorStrings);
				}
                // Init runs only after every XML property has been set.
                lowLevelDevice.Init();
            }
            else
            {
                m_ErrorList.Add("Can't find address class " + addressTypeString);
            }

            return lowLevelDevice;
        }

        /// <summary>
        /// For each latch element that has a name, picks an EEPROM latch or a regular latch over an
        /// address handle. The handle is chosen from start/width, from mask, or from the whole
        /// address, by address kind and size. An optional initial value may then be written, and
        /// the latch is added to the returned list.
        /// </summary>
        private List<LatchBase> BuildAddressLatches(IAddress addr, XElement addressInfo, object lockObject, HardwareDevice hdwDevice)
        {
            List<LatchBase> latchList = new List<LatchBase>();

            foreach (XElement latchInfo in
                from latchInfo in addressInfo.Elements("latch")
                where latchInfo.Element("name") != null
                select latchInfo)
            {
                bool eepromLatch = false;
                foreach (string eepromValue in
                    from addressType in latchInfo.Attributes()
                    where addressType.Name.LocalName == "type"
                    select addressType.Value)
                {
                    // These three type strings mark EEPROM latches; any other type value builds a
                    // regular latch.
                    if (eepromValue == "Eeprom" ||
                        eepromValue == "ShadowEeprom" ||
                        eepromValue == "GriffinEeprom")
                    {
                        eepromLatch = true;
                        break;
                    }
                }
                if (eepromLatch)
                {
                    bool isHeader = false;
                    // The address is cast to IEepromAddress, which throws InvalidCastException
                    // when an EEPROM latch sits under a non-EEPROM address class.
                    EepromLatch latch = ParseAndCreateEepromLatch(new IEepromAddress[] { (IEepromAddress)addr }, lockObject,
                        hdwDevice, latchInfo, out isHeader);
                    latch.AssemblyID = hdwDevice.AssemblyId;

                    latchList.Add(latch);
                    continue;
                }

                AddressHandle addr_hdl = null;


                if (latchInfo.Element("start") != null && latchInfo.Element("width") != null)
                {
                    // Latch definitions that define pieces of a byte can only be used on QuadLadder addresses
                    if (addr is IDataStreamAddress)
                    {
                        // For data-stream addresses the width picks the handle's element type: 1–8
                        // gives byte, 9–16 UInt16, 17–32 UInt32 and 33–64 UInt64. For example,
                        // width 12 gives UInt16, while 0 or more than 64 gives no handle.
                        uint hwex = uint.Parse(latchInfo.Element("width").Value);
                        if (hwex == 0 || hwex > 64)
                            addr_hdl = null;
                        else if (hwex <= 8)
                            addr_hdl = new MaskedIntegerDataStreamAddressHandle<byte>(addr as IDataStreamAddress, int.Parse(latchInfo.Element("start").Value), int.Parse(latchInfo.Element("width").Value));
                        else if (hwex <= 16)
                            addr_hdl = new MaskedIntegerDataStreamAddressHandle<UInt16>(addr as IDataStreamAddress, int.Parse(latchInfo.Element("start").Value), int.Parse(latchInfo.Element("width").Value));
                        else if (hwex <= 32)
                            addr_hdl = new MaskedIntegerDataStreamAddressHandle<UInt32>(addr as IDataStreamAddress, int.Parse(latchInfo.Element("start").Value), int.Parse(latchInfo.Element("width").Value));
                        else if (hwex <= 64)
                            addr_hdl = new MaskedIntegerDataStreamAddressHandle<UInt64>(addr as IDataStreamAddress, int.Parse(latchInfo.Element("start").Value), int.Parse(latchInfo.Element("width").Value));

                        if (addr_hdl == null)
                        {
                            m_ErrorList.Add(String.Format("ERROR: {0} Illegal latch width: {1}",
                                latchInfo.Element("name").Value.Trim(), hwex));
                            // This break leaves the latch loop, so later latch elements under this
                            // address are not processed and only the latches built so far are
                            // returned.
                            break;
                        }
                    }
                    else
                        switch (addr.Size)
                        {
                            case 1:
                                addr_hdl = new MaskedAddressHandle<byte>(addr,
                                    uint.Parse(latchInfo.Element("start").Value), uint.Parse(latchInfo.Element("width").Value));
                                break;
                            case 2:
                                addr_hdl = new MaskedAddressHandle<ushort>(addr,
                                    uint.Parse(latchInfo.Element("start").Value), uint.Parse(latchInfo.Element("width").Value));
                                break;
                            case 4:
                                addr_hdl = new MaskedAddressHandle<uint>(addr,
                                    uint.Parse(latchInfo.Element("start").Value), uint.Parse(latchInfo.Element("width").Value));
                                break;
                            case 8:
                                addr_hdl = new MaskedAddressHandle<ulong>(addr,
                                    uint.Parse(latchInfo.Element("start").Value), uint.Parse(latchInfo.Element("width").Value));
                                break;
                            default:
                                if (addr is IJumboAddress)
                                    switch ((addr as IJumboAddress).ElementSize)
                                    {
                                        case 1:
                                            addr_hdl = new PassThruJumboAddressHandle<byte>(addr as IJumboAddress);
                                            break;
                                        case 2:
                                            addr_hdl = new PassThruJumboAddressHandle<ushort>(addr as IJumboAddress);
                                            break;
                                        case 4:
                                            addr_hdl = new PassThruJumboAddressHandle<uint>(addr as IJumboAddress);
                                            break;
                                        case 8:
                                            addr_hdl = new PassThruJumboAddressHandle<ulong>(addr as IJumboAddress);
                                            break;
                                        default:
                                            m_ErrorList.Add("Can't determine size of JumboAddress: " + (addr as IJumboAddress).ElementSize.ToString());
                                            break;
                                    }
                                else
                                {
                                    m_ErrorList.Add("Can't determine size of address: " + addr.Size.ToString());
                                }
                                break;
                        }
                }
                else if (latchInfo.Element("mask") != null)
                {
                    // The mask is bare hexadecimal and is cast down to the address size; for
                    // example, "1FF" on a 1-byte address becomes 0xFF.
                    UInt64 mask = UInt64.Parse(latchInfo.Element("mask").Value, System.Globalization.NumberStyles.AllowHexSpecifier);
                    switch (addr.Size)
                    {
                        case 1:
                            addr_hdl = new MaskedAddressHandle<byte>(addr, (byte)mask);
                            break;
                        case 2:
                            addr_hdl = new MaskedAddressHandle<ushort>(addr, (ushort)mask);
                            break;
                        case 4:
                            addr_hdl = new MaskedAddressHandle<uint>(addr, (uint)mask);
                            break;
                        case 8:
                            addr_hdl = new MaskedAddressHandle<ulong>(addr, mask);
                            break;
                        default:
                            m_ErrorList.Add(String.Format("ERROR: {0} Illegal address size: {1}",
                                latchInfo.Element("name").Value, addr.Size));
                            break;
                    }
                }
                else
                {
                    // Whole-address latches on data streams use a pass-through handle for element
                    // size 0 and a resizing handle for element sizes 1, 2, 4 or 8.
                    if (addr is IDataStreamAddress)
                        switch ((addr as IDataStreamAddress).GetStreamElementSize())
                        {
                            case 0:
                                addr_hdl = new PassThruDataStreamAddressHandle(addr as IDataStreamAddress);
                                break;
                            case 1:
                            case 2:
                            case 4:
                            case 8:
                                addr_hdl = new ResizeDataStreamAddressHandle(addr as IDataStreamAddress);
                                break;
                            default:
                                m_ErrorList.Add(String.Format("ERROR: {0} Illegal address size: {1}",
                                                latchInfo.Element("name").Value, addr.Size));
                                break;
                        }
                    else
                        switch (addr.Size)
                        {
                            case 1:
                                if (addr is IJumboAddress)
                                {
                                    addr_hdl = new PassThruJumboAddressHandle<byte>(addr as IJumboAddress);
                                }
                                else
                                {
                                    addr_hdl = new PassThruAddressHandle<byte>(addr);
                                }
                                break;
                            case 2:
                                addr_hdl = new PassThruAddressHandle<ushort>(addr);
                                break;
                            case 4:
                                // Addresses flagged UseFloatingPointValues get float handles at 4
                                // bytes and double handles at 8.
                                if (addr.UseFloatingPointValues)
                                {
                                    addr_hdl = new PassThruAddressHandle<float>(addr);
                                }
                                else if (addr is IJumboAddress)
                                    addr_hdl = new PassThruJumboAddressHandle<UInt32>(addr as IJumboAddress);
                                else
                                    addr_hdl = new PassThruAddressHandle<uint>(addr);
                                break;
                            case 8:
                                if (addr.UseFloatingPointValues)
                                {
                                    addr_hdl = new PassThruAddressHandle<double>(addr);
                                }
                                else
                                {
                                    addr_hdl = new PassThruAddressHandle<ulong>(addr);
                                }
                                break;
                            default:
                                if (addr is IJumboAddress)
                                    switch ((addr as IJumboAddress).ElementSize)
                                    {
                                        case 1:
                                            addr_hdl = new PassThruJumboAddressHandle<byte>(addr as IJumboAddress);
                                            break;
                                        case 2:
                                            addr_hdl = new PassThruJumboAddressHandle<ushort>(addr as IJumboAddress);
                                            break;
                                        case 4:
                                            addr_hdl = new PassThruJumboAddressHandle<uint>(addr as IJumboAddress);
                                            break;
                                        case 8:
                                            addr_hdl = new PassThruJumboAddressHandle<ulong>(addr as IJumboAddress);
                                            break;
                                        default:
                                            m_ErrorList.Add("Can't determine size of JumboAddress: " + (addr as IJumboAddress).ElementSize.ToString());
                                            break;
                                    }
                                else
                                {
                                    m_ErrorList.Add("Can't determine size of address: " + addr.Size.ToString());
                                }
                                break;
                        }
                }

                // reportErrors defaults to true. Convert.ToBoolean takes "true" or "false" in any
                // case and throws FormatException for other text.
                bool reportErrors = true;
                if (latchInfo.Element("reportErrors") != null)
                {
                    reportErrors = Convert.ToBoolean(latchInfo.Element("reportErrors").Value);
                }

                Latch newLatch = null;

                // type="control" gives a ControlLatch, and anything else a HdwLatch. The name gets
                // the address's extension string, whereas EEPROM latches take the device's.
                if (addr_hdl != null)
                {
                    if (latchInfo.Attribute("type") != null && latchInfo.Attribute("type").Value == "control")
                        newLatch = new ControlLatch(latchInfo.Element("name").Value.Trim() + addr.ExtensionString,
                            addr_hdl, lockObject, reportErrors);
                    else
                        newLatch = new HdwLatch(latchInfo.Element("name").Value.Trim() + addr.ExtensionString,
                            addr_hdl, lockObject, reportErrors);
                }
                else
                {
                    // Without a handle the latch is skipped. An unknown size has already recorded
                    // an error above, so it produces two messages.
                    m_ErrorList.Add("Failed to build address handle for latch " + latchInfo.Element("name").Value);
                    continue;
                }

                if (newLatch != null)
                {
                    // setvalue is parsed as a decimal ulong, written without forcing, and cast to
                    // the address size. For example, 300 on a 1-byte address writes (byte)300,
                    // which is 44.
                    if (latchInfo.Element("setvalue") != null)
                    {
                        ulong setValue;
                        if (!ulong.TryParse(latchInfo.Element("setvalue").Value, out setValue))
                        {
                            m_ErrorList.Add(String.Format("Unable to parse setvalue entry ({0}) of latch {1}",
                                latchInfo.Element("setvalue").Value, newLatch.Name));
                            // An unparsable setvalue skips the whole latch, not just the initial
                            // write.
                            continue;
                        }

                        switch (addr.Size)
                        {
                            case 1:
                                newLatch.Set((byte)setValue, bForceWrite: false);
                                break;
                            case 2:
                                newLatch.Set((ushort)setValue, bForceWrite: false);
                                break;
                            case 4:
                                newLatch.Set((uint)setValue, bForceWrite: false);
                                break;
                            case 8:
                                newLatch.Set(setValue, bForceWrite: false);
                                break;
                            default:
                                // For jumbo addresses with start and width, the width picks the
                                // cast, and width 0 falls into the byte case. Without them, the
                                // element size picks it. Other non-standard sizes get no write and
                                // no error.
                                if (addr is IJumboAddress)
                                {
                                    if (latchInfo.Element("start") != null && latchInfo.Element("width") != null)
                                    {
                                        int lhd_len = int.Parse(latchInfo.Element("width").Value);
                                        if (lhd_len < 0 || lhd_len > 64)
                                            m_ErrorList.Add(String.Format("ERROR: {0} Illegal latch width: {1}",
                                                newLatch.Name, lhd_len));
                                        else if (lhd_len <= 8)
                                            newLatch.Set((byte)setValue, bForceWrite: false);
                                        else if (lhd_len <= 16)
                                            newLatch.Set((ushort)setValue, bForceWrite: false);
                                        else if (lhd_len <= 32)
                                            newLatch.Set((uint)setValue, bForceWrite: false);
                                        else
                                            newLatch.Set(setValue, bForceWrite: false);
                                    }
                                    else
                                        switch ((addr as IJumboAddress).ElementSize)
                                        {
                                            case 1:
                                                newLatch.Set((byte)setValue, bForceWrite: false);
                                                break;
                                            case 2:
                                                newLatch.Set((ushort)setValue, bForceWrite: false);
                                                break;
                                            case 4:
                                                newLatch.Set((uint)setValue, bForceWrite: false);
                                                break;
                                            case 8:
                                                newLatch.Set(setValue, bForceWrite: false);
                                                break;
                                            default:
                                                m_ErrorList.Add(String.Format("ERROR: {0} Illegal address size: {1}",
                                                    newLatch.Name, addr.Size));
                                                break;
                                        }
                                }
                                break;
                        }
                    }
                }
                else
                {
                    m_ErrorList.Add("Error building latch: " + latchInfo.Element("name").Value);
                    continue;
                }

                latchList.Add(newLatch);
            }

            return latchList;
        }

        /// <summary>
        /// Only latch elements with name, start and width and an EEPROM type are built; all others
        /// are ignored quietly. Every latch spans all addresses of the array.
        /// </summary>
        private List<LatchBase> BuildEeAddressArrayLatches(EeAddressArray addresses, XElement addressInfo, object lockObject, HardwareDevice devIn)
        {
            List<LatchBase> latchList = new List<LatchBase>();

            var latches = from latchInfo in addressInfo.Elements("latch")
                where latchInfo.Element("name") != null && latchInfo.Element("start") != null && latchInfo.Element("width") != null
                select latchInfo;

            foreach (XElement latchInfo in latches)
            {
                foreach (string eepromValue in
                    from addressType in latchInfo.Attributes()
                    where addressType.Name.LocalName == "type"
                    select addressType.Value)
                {
                    if (eepromValue == "Eeprom" ||
                        eepromValue == "ShadowEeprom" ||
                        eepromValue == "GriffinEeprom")
                    {
                        bool isHeader = false;
                        EepromLatch latch = ParseAndCreateEepromLatch(addresses.Addresses, lockObject, devIn, latchInfo,
                            out isHeader);
                        latch.AssemblyID = devIn.AssemblyId;
                        // A header latch on a serial device that is not yet built gets the
                        // device's non-blank VirtualHeader text written as its header straight
                        // away.
                        if (isHeader && !devIn.HardwareBuilt && devIn is SerialDevice && !String.IsNullOrWhiteSpace(((SerialDevice)devIn).VirtualHeader))
                        {
                            EepromHeader virtualHeader = new EepromHeader(latch);
                            virtualHeader.WriteHeader(((SerialDevice)devIn).VirtualHeader);
                        }
                        latchList.Add(latch);
                    }
                }
            }

            return latchList;
        }
        
        /// <summary>
        /// Probes sub-addresses 0 to 7 of one slot. Each probe writes 1 to SAFE and reads MEMID.
        /// MEMID 0 identifies the card from HWID, and other IDs identify it from the EEHEAD header
        /// in the file mapped to that ID. A match is registered as a device; a card that cannot be
        /// identified still has its probe and ID latches saved.
        /// </summary>
        private void ProbeSerialBusSlot(SerialBusDevice bus, XElement busElement, XElement busAddress, String probeLatches, ArrayList memoryIdLatches)
        {
            // One lock object is shared by every latch created for this slot.
            object lockObject = new object();
            int subSlot = int.Parse(busAddress.Attribute("value").Value);

            // The same probe device is reused for all eight sub-addresses by setting SubAddress
            // before each probe.
            SerialDevice dev = new SerialDevice("slot" + subSlot.ToString(), bus, subSlot, "");

            LatchRegistry registry = new LatchRegistry();

            Latch safeLatch = null;
            Latch pciMemIdLatch = null;


            // Probe latches go only into a local registry and are used for reading, not saved.
            registry.Add(ParseLatchFile(dev, probeLatches, lockObject));

            // List of simulated results - These are read at simulation mode to simulate read from HW
            // indexed by memory while memory is read from LhsEeprom

            Dictionary<int, Tuple<byte, String>> simulatedDevices = new Dictionary<int, Tuple<byte, String>>();

            // Simulation entries come from children of this serialaddress element and are keyed by
            // sub-address; a later entry replaces an earlier one for the same key.
            foreach (XElement simInfo in busAddress.Descendants("simulation"))
            {
                ParseSimulatedDeviceInfo(simInfo, simulatedDevices);
            }

            safeLatch = (Latch)registry.Find("SAFE");
            pciMemIdLatch = (Latch)registry.Find("MEMID");

            // Without SAFE and MEMID latches in the probe file, the slot is not probed and no
            // error is recorded.
            if (safeLatch != null && pciMemIdLatch != null)
            {
                for (int subAddress = 0; subAddress < 8; ++subAddress)
                {
                    dev.SubAddress = subAddress;
                    if (m_HardwareSimulated)
                    {
                        // In simulation the virtual information is set before the reads, so they
                        // return the simulated memory ID and header.
                        dev.SetVirtualInformation(simulatedDevices);
                    }
                    safeLatch.Set((byte)1);       // writing a 1 means we will be accessing the slot
                    byte memoryID = 0;
                    pciMemIdLatch.Get(ref memoryID);
                    if (memoryID == 15)     // No device present at this sub address
                    {
                        continue;
                    }
                    if (memoryID == 0)   // MemId 0 maps to hw id and hw rev stored in EEPROM
                    {
                        LatchRegistry tempReg = new LatchRegistry();

                        // The latch file for memory ID 0 must be the first entry in the memory-ID
                        // map.
                        tempReg.Add(ParseLatchFile(
                                dev, (String)memoryIdLatches[memoryID],
                                lockObject));
                        
                        // HWID holds hardware ID and board revision in one 16-bit value, which the
                        // EepromHeader helpers split apart.
                        HdwLatch hwIdLatch = (HdwLatch)tempReg.Find("HWID");

                        ushort combinedVal = 0;
                        hwIdLatch.Get(ref combinedVal);

                        int hwidVal = EepromHeader.ExtractBaseHdwId(combinedVal);
                        int boardRevVal = EepromHeader.ExtractBdRevision(combinedVal);

                        // A new device object per identified card keeps its sub-address fixed
                        // after the probe device moves on to the next one.
                        SerialDevice tempDev = new SerialDevice("slot" + subSlot.ToString(), bus, subSlot, "");
                        tempDev.SubAddress = subAddress;
                        FindSerialDevices(tempDev, busElement, hwidVal, boardRevVal, lockObject);
                        // HardwareBuilt is set only by FindSerialDevices, when some identification
                        // matches.
                        if (tempDev.HardwareBuilt || m_HardwareSimulated)
                        {
                            if (m_HardwareSimulated)
                            {
                                tempDev.ForceSimulationMode();
                            }
                            m_DevRegistry.AddDevice(tempDev);
                        }
                        else
                        {
                            // An unidentified card keeps its probe and ID latches under its own
                            // device, so they remain reachable by name.
                            List<LatchBase> latchesToSave = new List<LatchBase>();
                            latchesToSave.AddRange(ParseLatchFile(tempDev, probeLatches, lockObject));
                            latchesToSave.AddRange(ParseLatchFile(
                                    tempDev, (String)memoryIdLatches[memoryID],
                                    lockObject));
                            SaveLatches(latchesToSave);
                        }

                    }
                    else
                    if (memoryID < memoryIdLatches.Count && memoryIdLatches[memoryID] != null)
                    {
                        LatchRegistry tempReg = new LatchRegistry();

                        tempReg.Add(ParseLatchFile(
                                dev, (String)memoryIdLatches[memoryID],
                                lockObject));

                        // The mapped latch file must define EEHEAD as an EEPROM latch, because the
                        // cast is unchecked.
                        EepromLatch headerLatch = ((EepromLatch)tempReg.Find("EEHEAD"));
                        if (headerLatch.IsHeader == EepromLatch.Header.True)
                        {
                            EepromHeader eeHeader = new EepromHeader(headerLatch);
                            int baseHwId;
                            int bdRev;

                            // Both header fields must read successfully to identify the card;
                            // otherwise it is treated as unidentified below.
                            if (eeHeader.HeaderBaseHdwId(out baseHwId) &&
                                eeHeader.HeaderBdRevision(out bdRev))
                            {
                                SerialDevice tempDev = new SerialDevice("slot" + subSlot.ToString(), bus, subSlot, "");
                                tempDev.SubAddress = subAddress;
                                FindSerialDevices(tempDev, busElement, baseHwId, bdRev, lockObject);
                                if (tempDev.HardwareBuilt || m_HardwareSimulated)
                                {
                                    if (m_HardwareSimulated)
                                    {
                                        tempDev.ForceSimulationMode();
                                    }
                                    m_DevRegistry.AddDevice(tempDev);
                                }
                                else
                                {
                                    List<LatchBase> latchesToSave = new List<LatchBase>();
                                    latchesToSave.AddRange(ParseLatchFile(tempDev, probeLatches, lockObject));
                                    latchesToSave.AddRange(ParseLatchFile(
                                            tempDev, (String)memoryIdLatches[memoryID],
                                            lockObject));
                                    SaveLatches(latchesToSave);
                                }
                            }
                            else
                            {
                                SerialDevice tempDev = new SerialDevice("slot" + subSlot.ToString(), bus, subSlot, "");
                                tempDev.SubAddress = subAddress;
                                if (m_HardwareSimulated)
                                {
                                    tempDev.SetVirtualInformation(simulatedDevices);
                                }
                                List<LatchBase> latchesToSave = new List<LatchBase>();
                                latchesToSave.AddRange(ParseLatchFile(tempDev, probeLatches, lockObject));
                                latchesToSave.AddRange(ParseLatchFile(
                                        tempDev, (String)memoryIdLatches[memoryID],
                                        lockObject));
                                SaveLatches(latchesToSave);
                            }
                        }
                        else
                        {
                            m_ErrorList.Add("Bad EEHEAD latch found. It is not a header latch");
                        }

                    }
                    else
                    {
                        m_ErrorList.Add(String.Format("Can't find latch definition for memory id {0:d}", memoryID));
                    }
                }
            }
        }

        /// <summary>
        /// Searches every serialdevice element under the extension, at any depth, that has a
        /// latchfile and whose identification matches. Each match overwrites the device's name, IDs
        /// and assembly and marks it built, then queues the pair for latch parsing. Several matches
        /// queue the same object more than once, with the last name applied.
        /// </summary>
        private void FindSerialDevices(SerialDevice dev, XElement busElement, int hdwId, int bdRev, object lockObject)
        {
            var foundDevices = from serialDevice in busElement.Descendants("serialdevice")
                               where serialDevice.Element("latchfile") != null
                                && serialDevice.Element("identification") != null
                                && CompareIdentification(serialDevice.Element("identification"), hdwId, bdRev)
                               select serialDevice;

            foreach (XElement serialDevice in foundDevices)
            {
                XElement identification = serialDevice.Element("identification");

                // Each matching serialdevice needs a name attribute.
                dev.Name        = serialDevice.Attribute("name").Value;
                dev.HardwareId = hdwId;
                dev.BoardRevision = bdRev;
                dev.HardwareBuilt = true;
                if (identification.Element("assemblyid") != null)
                {
                    // The assembly ID changes only when the identification has an assemblyid
                    // element.
                    dev.AssemblyId = identification.Element("assemblyid").Value;
                }
                m_SerialDeviceDescriptions.Add(new Tuple<SerialDevice, XElement>(dev, serialDevice));
            }
        }

        /// <summary>
        /// Stores a (memory ID, header text) entry for one sub-address. Only eeheader stores that
        /// text. Non-negative hardwareid and revision without eeheader store "hwid,rev"; for
        /// example, 12 and 3 give "12,3". Any other combination stores an empty string. Byte.Parse
        /// throws if memoryid is missing or not between 0 and 255.
        /// </summary>
        private void ParseSimulatedDeviceInfo(XElement simulatedInfo, Dictionary<int, Tuple<byte, String>> deviceHeaders)
        {
            int subaddress;

            if (!Int32.TryParse(simulatedInfo.Element("subaddress").Value, out subaddress))
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Missing <subaddress> or <memoryid> specifier");
                return;
            }

            byte memid          = Byte.Parse(simulatedInfo.Element("memoryid").Value);
            int hdwId           = -1;
            int rev             = -1;
            String eeHeader     = null;


            if (simulatedInfo.Element("hardwareid") != null)
            {
                hdwId = Int32.Parse(simulatedInfo.Element("hardwareid").Value);
            }
            if (simulatedInfo.Element("revision") != null)
            {
                rev = Int32.Parse(simulatedInfo.Element("revision").Value);
            }
            if (simulatedInfo.Element("eeheader") != null)
            {
                eeHeader = simulatedInfo.Element("eeheader").Value;
            }
            if (hdwId == -1 && rev == -1 && eeHeader != null)
            {
                deviceHeaders[subaddress] = new Tuple<byte, string>(memid, eeHeader);
            }
            else if (hdwId >= 0 && rev >= 0 && eeHeader == null)
            {
                deviceHeaders[subaddress] = new Tuple<byte, string>(memid, String.Format("{0},{1}", hdwId, rev));
            }
            else
            {
                deviceHeaders[subaddress] = new Tuple<byte, string>(memid, "");
            }
        }

        /// <summary>
        /// Calls to this method, and the evaluation of their arguments, are dropped from builds
        /// without DEBUG defined.
        /// </summary>
        [Conditional("DEBUG")]
        private void ReportOrphanedElements(Type addressType, XElement addressInfo)
        {
            m_ErrorList.AddRange(CheckForOrphanedElements(addressType, addressInfo));
        }


        /// <summary>
        /// Requires an equal hardwareid. Then either a revision element equal to bdRev, or no
        /// revision element with bdRev equal to -1. For example, hardwareid 12 with no revision
        /// matches (12, -1) but not (12, 3).
        /// </summary>
        private bool CompareIdentification(XElement identification, int hdwId, int bdRev)
        {
            if (identification.Element("hardwareid") != null)
            {
                if (int.Parse(identification.Element("hardwareid").Value) == hdwId)
                {
                    if (identification.Element("revision") != null)
                    {
                        if (int.Parse(identification.Element("revision").Value) == bdRev)
                        {
                            return true;
                        }
                    }
                    else if (bdRev == -1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A hotplug-enabled bridge is bound only when its device is present, with hotplug set on
        /// first. When absent, hotplug is set off and false is returned without binding. Bridges
        /// without hotplug are always bound. Exceptions are left to the caller.
        /// </summary>
        private bool ConnectNtbAndBind(PciDevice hdwDevice)
        {
            NonTransparentBridgeDevice dev = hdwDevice.ExtensionInfo as NonTransparentBridgeDevice;

            if (dev.IsHotplugEnabled())
            {
                if (dev.HotplugDevicePresent(hdwDevice.DeviceId, m_HardwareSimulated))
                {
                    dev.SetHotPlugState(true);
                }
                else
                {
                    dev.SetHotPlugState(false);
                    return false;
                }
            }

            dev.BindToChannel(hdwDevice.DeviceId, m_HardwareSimulated);

            return true;
        }

        /// <summary>
        /// Latch entries use Add, and a duplicate name throws ArgumentException, which is caught
        /// and traced so the first latch stays. EEPROM latches are checked before adding. Any other
        /// LatchBase type is not stored.
        /// </summary>
        private void SaveLatches(IList<LatchBase> newLatches)
        {
            foreach (var latch in newLatches)
            {
                try
                {
                    if (latch is Latch)
                        m_LatchList.Add(latch.Name, latch as Latch);
                    else if (latch is EepromLatch)
                    {
                        if (!m_EepromLatchList.ContainsKey(latch.Name))
                        {
                            m_EepromLatchList.Add(latch.Name, latch as EepromLatch);
                        }
                        else
                        {
                            PhysicsTrace.Trace(TraceEventType.Error, "Warning - Duplicate latch name: " + latch.Name);
                        }
                    }
                }
                catch (ArgumentException)
                {
                    PhysicsTrace.Trace(TraceEventType.Error, "Warning - Duplicate latch name: " + latch.Name);
                }
            }
        }

        /// <summary>
        /// Reads each of the device's latch files again, whose root must be latchlist. It collects
        /// the names of latches directly under each top-level address element, adds the device's
        /// extension string, and removes each name from whichever dictionary holds it; missing
        /// names become errors.
        /// </summary>
        private string[] RemoveLatches(IHotplugDevice dev)
        {
            List<String> errors = new List<string>();

            List<String> latchStrings = new List<string>();
            foreach (String file in dev.LatchFiles)
            {
                XDocument xmlFileRoot = XDocument.Load(file);
                XElement latchFileList = xmlFileRoot.Element("latchlist");
                foreach (XElement listElement in latchFileList.Elements("address"))
                {
                    foreach (string name in from latches in listElement.Elements("latch")
                                            where latches.Element("name") != null
                                            select latches.Element("name").Value)
                    {
                        latchStrings.Add(name.Trim() + dev.ExtensionString);
                    }
                }
            }

            foreach (String name in latchStrings)
            {
                if (m_LatchList.ContainsKey(name))
                {
                    m_LatchList.Remove(name);
                }
                else if (m_EepromLatchList.ContainsKey(name))
                {
                    m_EepromLatchList.Remove(name);
                }
                else
                {
                    errors.Add("Latch not found to remove: " + name);
                }
            }

            return errors.ToArray();
        }

        /// <summary>
        /// Uses the first Header.True latch in the list. Because &amp;&amp; binds tighter than ||,
        /// it returns true when both revision and hardware ID read, or in simulation whenever a
        /// header latch exists. In simulation boardRev is whatever the revision read left it as.
        /// Without a header latch, boardRev is 0 and the result is false.
        /// </summary>
        private bool GetEepromRevision(IList<LatchBase> latches, out int boardRev)
        {
            EepromLatch latch = null;
            foreach (var l in latches)
            {
                if (l is EepromLatch && ((EepromLatch)l).IsHeader == EepromLatch.Header.True)
                {
                    latch = l as EepromLatch;
                    break;
                }
            }

            if (latch != null)
            {
                EepromHeader eeHdr = new EepromHeader(latch);

                int hdwId;
                if (eeHdr.HeaderBdRevision(out boardRev) && eeHdr.HeaderBaseHdwId(out hdwId) || m_HardwareSimulated)
                {
                    return true;
                }
            }
            boardRev = 0;
            return false;
        }

    }
}
