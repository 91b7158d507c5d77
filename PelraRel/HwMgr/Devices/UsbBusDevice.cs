/*
 * Turns one bus entry of the hardware XML into USB device objects and registers them with
 * UsbScanner.Instance. The constructor reads the entry's bustype and fixes which kind of device it
 * describes. LoadUsbScanner, called afterwards, picks the matching builder and runs it on each
 * usbdevice child. The Ftdi, WinUSB and HID builders make one device per usbdevice from its name
 * attribute and assemblyid element. The VISA instrument and RCal builders expand its deviceid into
 * one device per VID&PID pair. The XML path given to the constructor is handed unchanged to every
 * device created.
 */
using System;
using System.Xml.Linq;


namespace HwMgr.Devices
{
    public class UsbBusDevice : HardwareDevice
    {
        public enum UsbBusType
        {
            Ftdi,
            Win,
            HID,
            VISA_Instrument,
            RCal
        }

        /// <summary>
        /// Set once by the constructor and only read by LoadUsbScanner to choose the builder.
        /// </summary>
        private UsbBusType m_BusType;

        /// <summary>
        /// Passed through unchanged as the last argument of every device constructor the builders
        /// call.
        /// </summary>
        string m_XmlPath;
        /// <summary>
        /// The bus element itself; LoadUsbScanner walks its usbdevice children.
        /// </summary>
        XElement m_XmlDescription;

        /// <summary>
        /// The base gets no assembly id, since each usbdevice child supplies its own. A missing
        /// bustype element throws after the two XML fields are stored.
        /// </summary>
        public UsbBusDevice(string nameIn, XElement devXml, string xmlPath) : base(nameIn, null)
        {
            m_XmlPath = xmlPath;
            m_XmlDescription = devXml;

            XElement baseType = devXml.Element("bustype");
            if (baseType == null)
            {
                throw new Exception("Missing Usb Bus type: " + nameIn);
            }

            // Matching works on the upper-cased text, so "WinUsb" and "WINUSB" both select Win.
            // Any other value throws with the upper-cased text in the message.
            switch (baseType.Value.ToUpper())
            {
                case "FTDIBUS":
                    m_BusType = UsbBusType.Ftdi;
                    break;
                case "WINUSB":
                    m_BusType = UsbBusType.Win;
                    break;
                case "USBHID":
                    m_BusType = UsbBusType.HID;
                    break;
                case "USB_VISA_INSTRUMENT":
                    m_BusType = UsbBusType.VISA_Instrument;
                    break;
                case "RCAL_DLL":
                    m_BusType = UsbBusType.RCal;
                    break;
                default:
                    throw new Exception("Unsupported usb bus type: " + baseType.Value.ToUpper());
            }
        }

        /// <summary>
        /// Must run after construction, and it registers devices with the scanner as it goes. A bus
        /// with no usbdevice children adds nothing.
        /// </summary>
        public void LoadUsbScanner()
        {
            Action<XElement> buildFunc;
            // Get correct handler
            switch (m_BusType)
            {
                case UsbBusType.Ftdi:
                    buildFunc = BuildFtdiDevices;
                    break;
                case UsbBusType.Win:
                    buildFunc = BuildWinUsbDevices;
                    break;
                case UsbBusType.HID:
                    buildFunc = BuildHIDUsbDevice;
                    break;
                case UsbBusType.VISA_Instrument:
                    buildFunc = BuildInstrumentUsbDevices;
                    break;
                case UsbBusType.RCal:
                    buildFunc = BuildRCalUsbDevice;
                    break;
                default:
                    // The constructor only ever stores one of the five handled values, so this is
                    // reached only if the enum gains a member without a builder here.
                    throw new HardwareManagerException("UsbBusType not handled in UsbBusDevice.LoadUsbScanner");
            }

            // Run for each sub device
            foreach (XElement usbDevXml in m_XmlDescription.Elements("usbdevice"))
            {
                buildFunc(usbDevXml);
            }
        }


        /// <summary>
        /// Like the WinUSB and HID builders, this reads the name attribute and assemblyid element
        /// directly, so the access throws if either is missing.
        /// </summary>
        protected void BuildFtdiDevices(System.Xml.Linq.XElement xml)
        {
            // Create a device object
            FtdiUsbDevice device = new FtdiUsbDevice(xml.Attribute("name").Value, xml.Element("assemblyid").Value, xml, m_XmlPath);
            UsbScanner.Instance.AddDevice(device);
        }

        protected void BuildWinUsbDevices(System.Xml.Linq.XElement xml)
        {
            // Create a device object
            WinUsbDevice device = new WinUsbDevice(xml.Attribute("name").Value, xml.Element("assemblyid").Value, xml, m_XmlPath);
            UsbScanner.Instance.AddDevice(device);
        }

        protected void BuildInstrumentUsbDevices(System.Xml.Linq.XElement xml)
        {
            // The lambda lets the shared expansion routine build the concrete type. Each generated
            // VID&PID string becomes that device's name.
            BuildAndAddMultipleDeviceIDEntries(xml, (string s, XElement x, string p) => new InstrumentUSBDevice(s, x, p));
        }

        protected void BuildHIDUsbDevice(System.Xml.Linq.XElement xml)
        {
            // Create a device object
            HidUsbDevice device = new HidUsbDevice(xml.Attribute("name").Value, xml.Element("assemblyid").Value, xml, m_XmlPath);
            UsbScanner.Instance.AddDevice(device);
        }

        protected void BuildRCalUsbDevice(System.Xml.Linq.XElement xml)
        {
            BuildAndAddMultipleDeviceIDEntries(xml, (string s, XElement x, string p) => new RCalUsbDevice(s, x, p));
        }

        /// <summary>
        /// Expects a deviceid child. If it has child elements, it needs a vid and registers one
        /// device per PID from every pidrange and from the pidlist. If it has none, its text is the
        /// single device name. Every device made here is switched to simulation when
        /// m_SimulatedHardware is set, before it reaches the scanner.
        /// </summary>
        protected void BuildAndAddMultipleDeviceIDEntries(System.Xml.Linq.XElement xml, Func<string, XElement, string, UsbDevice> DeviceConstructor)
        {
            // Here is 1 or more
            System.Xml.Linq.XElement devID = xml.Element("deviceid");
            
            if(devID.HasElements) // PID Range or PID List, + VID
            {
                // This always exists
                string vid = devID.Element("vid").Value;
                // The comparison ignores case, so the vid may be written with or without its
                // prefix: "04D8" becomes "VID_04D8", while "vid_04D8" is left as it is.
                if (!vid.StartsWith("VID_", StringComparison.CurrentCultureIgnoreCase))
                {
                    vid = "VID_" + vid;
                }

                // Check pidrange, if exists
                var pids = new System.Collections.Generic.List<string>();
                System.Collections.Generic.IEnumerable<XElement> ranges = devID.Elements("pidrange");
                foreach (var range in ranges)
                {
                    string rangeVal = (string)range;
                    string[] split = rangeVal.Split("-".ToCharArray());
                    // A range that '-' does not split into exactly two parts is skipped silently,
                    // as is one whose ends fail to parse.
                    if(split.Length != 2)
                    {
                        continue;
                    }

                    ushort begin;
                    string[] beginSplit = split[0].Split("_".ToCharArray());
                    // Each end may carry a prefix: "PID_0100" splits into two parts and the second
                    // is parsed, while a bare "0100" is parsed whole. The text is read as hex, so
                    // "00FF" is 255.
                    if (ushort.TryParse(beginSplit[ ((beginSplit.Length == 2) ? 1 : 0) ], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out begin))
                    {
                        ushort end;
                        string[] endSplit = split[1].Split("_".ToCharArray());
                        if (ushort.TryParse(endSplit[((endSplit.Length == 2) ? 1 : 0)], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out end))
                        {
                            // Inclusive range, so "0100-0102" registers PIDs 0100, 0101 and 0102.
                            // The counter is an int so an end of FFFF still terminates; if end is
                            // below begin, nothing is registered.
                            for(int num = begin; num <= end; num++)
                            {                    
                                // X4 pads to four digits and upper-cases, so with a vid of 04D8
                                // the value 255 gives "VID_04D8&PID_00FF".
                                string val = vid + "&PID_" + num.ToString("X4");
                                UsbDevice dev = DeviceConstructor(val, xml, m_XmlPath);
                                if (m_SimulatedHardware)
                                {
                                    dev.ForceSimulationMode();
                                }
                                UsbScanner.Instance.AddDevice(dev);
                            }
                        }
                    }
                }

                // Check pidlist
                XElement pidList = devID.Element("pidlist");
                if (pidList != null)
                {
                    // Only string elements inside pidlist are read, and entries that fail the hex
                    // parse are dropped.
                    foreach (var pid in pidList.Elements("string"))
                    {
                        string[] split = pid.Value.Split("_".ToCharArray());

                        ushort val;
                        if(ushort.TryParse(split[((split.Length == 2) ? 1 : 0)], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out val))
                        {
                            // The name uses the list entry's text without any PID prefix, so
                            // "PID_1234" becomes "VID_xxxx&PID_1234"; the parse only decides
                            // whether the entry is kept.
                            string name = vid + "&PID_" + split[((split.Length == 2) ? 1 : 0)];
                            // Unlike range entries, the text keeps its own case and width, so an
                            // entry "1a" yields a name ending in "&PID_1a".
                            UsbDevice dev = DeviceConstructor(name, xml, m_XmlPath);
                            if(m_SimulatedHardware)
                            {
                                dev.ForceSimulationMode();
                            }
                            UsbScanner.Instance.AddDevice(dev);
                        }   
                    }
                }
            }
            else
            {
                // Else, just the one vid&pid, we are done!
                UsbDevice dev = DeviceConstructor(devID.Value, xml, m_XmlPath);
                // In this branch the deviceid text, such as "VID_04D8&PID_0100", is used verbatim
                // as the name. As in the other branches, simulation is forced before the device is
                // registered.
                if (m_SimulatedHardware)
                {
                    dev.ForceSimulationMode();
                }
                UsbScanner.Instance.AddDevice(dev);
            }
        }
    }
}
