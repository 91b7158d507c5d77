/*
 * Maps between a full EEPROM header and the USB chip's own descriptor and user area. Init loads an
 * XML file into an extension table that links each hardware ID to USB settings and a template
 * header. write takes a full header, programs the chip's USB descriptor from the matching entry,
 * and stores only a compact header holding the hardware ID in the user area. read and GetStatus
 * fetch that compact header back and, when its ID is in the table, rebuild a full header from the
 * template plus the device serial number. Init must run before write, read or GetStatus, because
 * all three use the table it builds. Hardware IDs are kept in network byte order in headers and
 * swapped to host order for table lookups.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Text;

using HwMgr.Devices;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Eeprom
{
    /// <summary>
    /// This class represent a set of more detailed pid/extension pairs based upon the Hardware_ID
    /// Certain experiments have and HDW that range in multiple PIDs. This set allows for that extended
    /// feature.
    /// </summary>
    public class FtdiHeaderExtensionTable
    {
        public FtdiHeaderExtensionTable()
        {}

        /// <summary>
        /// One row of the table: a template header whose Hardware_Id is kept in network byte order,
        /// plus the USB product ID, descriptor text, power value and self-powered flag that
        /// ConfigureDevice programs into the chip.
        /// </summary>
        public class Entry
        {
            public EepromHeader.EeHeader TemplateHeader;
            public string Description;
            public ushort UsbPID;
            public ushort Power;
            public bool SelfPowered;
            
            /// <summary>
            /// The defaults mark an unfilled entry: hardware ID 0xFFFF, product ID 0xFFFF, empty
            /// description, power 500 and self-powered. Init overwrites all of these, but leaves
            /// the template's part number at its default when the XML value is too long.
            /// </summary>
            public Entry()
            {
                this.TemplateHeader = new EepromHeader.EeHeader();
                this.TemplateHeader.Hardware_Id = 0xFFFF;
                this.Description = String.Empty;
                this.UsbPID = 0xFFFF;
                this.Power = 500;
                this.SelfPowered = true;
            }
        };

        /// <summary>
        /// Keyed by base hardware ID only, with the revision bits stripped; used when no exact
        /// revisioned key matches.
        /// </summary>
        Dictionary<ushort, Entry> m_BaseTable = new Dictionary<ushort,Entry>();
        /// <summary>
        /// Keyed by the full host-order hardware ID including revision bits. It is checked before
        /// the base table, so a revision-specific entry wins.
        /// </summary>
        Dictionary<ushort, Entry> m_RevisionTable = new Dictionary<ushort,Entry>();

        /// <summary>
        /// Returns the revisioned entry on an exact ID match, otherwise the base entry for the ID's
        /// base part, or null when neither table has it. Callers pass host-order IDs.
        /// </summary>
        public Entry this[ushort HardwareID]
        {
            get
            {
                Entry item = null;

                if (m_RevisionTable.ContainsKey(HardwareID))
                {
                    item = m_RevisionTable[HardwareID];
                }
                else
                {
                    ushort key = (ushort)EepromHeader.ExtractBaseHdwId(HardwareID);
                    if (m_BaseTable.ContainsKey(key))
                    {
                        item = m_BaseTable[key];
                    }
                }
                return item;
            }
        }

        public bool Add(Entry newEntry, bool revisioned)
        {
            Dictionary<ushort, Entry> targetTable;
            // Template IDs are stored in network order (see Init), so the key is swapped back to
            // host order. It must match the host-order IDs that the indexer and Contains receive.
            ushort hardwareId = (ushort)IPAddress.NetworkToHostOrder((short)newEntry.TemplateHeader.Hardware_Id);
            
            if (revisioned)
            {
                targetTable = m_RevisionTable;
            }
            else
            {
                targetTable = m_BaseTable;
                // Base entries drop the revision bits, so any revision of the board finds them
                // through the indexer's fallback.
                hardwareId = (ushort)EepromHeader.ExtractBaseHdwId(hardwareId);
            }

            // Assigning by key replaces an earlier entry with the same key, so a later duplicate
            // in the XML wins. The method always returns true.
            targetTable[hardwareId] = newEntry;
            
            return true;
        }

        /// <summary>
        /// Same two-step test as the indexer, returning whether an entry exists instead of the
        /// entry itself.
        /// </summary>
        public bool Contains(ushort HardwareID)
        {
            if ( m_RevisionTable.ContainsKey( HardwareID ))
            {
                return true;
            } 
            else if ( m_BaseTable.ContainsKey( (ushort)EepromHeader.ExtractBaseHdwId(HardwareID) ) )
             {
                 return true;
            }
            return false;
        }
    }

    /// <summary>
    /// This addressing class is a derivative of the EepromAddress class. It is designed to interface
    /// using only the USB power and USB interfaces. It sources its information from the FTDI DLL, using
    /// the FT_EE_UARead function.
    /// </summary>
    [XmlType("FT4232hHeaderEepromAddress")]
    public class FT4232hHeaderEepromAddress : EepromAddress
    {
        /// <summary>
        /// Vendor ID that ConfigureDevice writes into the chip's descriptor.
        /// </summary>
        protected const UInt16 AGILENT_PID = 0x957;			// Vendor ID

        /// <summary>
        /// Set with an as-cast in the constructor; every USB call in this class goes through it.
        /// </summary>
        protected FtdiUsbDevice m_UsbDevice;
        /// <summary>
        /// Null until a serial number is known. CacheSerialNumber fills it when a header is
        /// written, or ReadSerialNumber fills it on first read; after that it is reused without
        /// querying the device.
        /// </summary>
        private string m_SerialNumber;

        #region SeriesCode Definitions
        /// <summary>
        /// Built by Init; write, read, GetStatus and Compact2Header all look up IDs here.
        /// </summary>
        private FtdiHeaderExtensionTable m_InfoTable;

        #endregion

        /// <summary>
        /// The CompactHeader struct only contains the Hardware ID field and the PCI maintenance
        /// code. It is the minimalist required data for the Device Driver to locate the correct
        /// USB parameters.
        /// </summary>
        private struct CompactHeader
        {
            /// <summary>
            /// Network byte order, copied straight from the full header. This is the only field
            /// Header2Compact sets and the only one read back.
            /// </summary>
            public ushort hardware_Id; 
            public byte[] pciMatlHwRev;
            public byte ofRevision;
        };

        public FT4232hHeaderEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
		{
            // Brute force this for the time being, until more abstration is 
            // available from the FTDI driver set.
            m_UsbDevice = devIn as FtdiUsbDevice;
            m_SerialNumber = null;
            m_BusType = BusType.Usb;
        }

        [XmlProperty("extensions")]
        public string Extensions { get; set; }

        /// <summary>
        /// Last valid byte index of a full header, derived from its marshaled size: a header of N
        /// bytes gives N - 1.
        /// </summary>
        public override int MaxAddress
        {
            get { return System.Runtime.InteropServices.Marshal.SizeOf(typeof(EepromHeader.EeHeader)) - 1; }
        }

        public override int SlotValue
        {
            get { return 0; }
        }

        /// <summary>
        /// Loads the extensions XML named by the Extensions property from the hardware manager's
        /// XML directory and fills a new table; a load failure is rethrown with the path. Each
        /// entry element needs hwid, partnum, assembly, description, pid, power and selfpowered
        /// children, because each is read through .Value without a null check.
        /// </summary>
        public override void Init()
        {
            base.Init();
            string filePath = System.IO.Path.Combine(HardwareManager.Instance.XmlDirectory, Extensions);
            XDocument xDoc;
            try
            {
                xDoc = XDocument.Load(filePath);
            }
            catch (Exception e)
            {
                throw new Exception("Unable to open Extensions file: " + filePath, e);
            }
            m_InfoTable = new FtdiHeaderExtensionTable();

            foreach (XElement entryXml in xDoc.Descendants("entry"))
            {
                UInt16 revision = 0;
                bool hasRevision = false;
                if (entryXml.Element("hwid").Attribute("revision") != null)
                {
                    revision = Convert.ToUInt16(entryXml.Element("hwid").Attribute("revision").Value);
                    hasRevision = true;
                    // A revision above 0x1F is only traced as critical; the value is still encoded
                    // below.
                    if ((revision & ~0x1F) != 0)
                    {
                        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, 
                                 string.Format("revision cannot be greater than {0}", 
                                               0x1F));
                    }
                }

                FtdiHeaderExtensionTable.Entry newInfo = new FtdiHeaderExtensionTable.Entry();

                // preload the hardware ID.
                ushort hardwareId = 0;
                // The ID is built in host order, base ID first and revision on top only when the
                // attribute is present, then swapped to network order for the template.
                EepromHeader.EncodeBaseHdwId(Convert.ToUInt16(entryXml.Element("hwid").Value), ref hardwareId);
                if (hasRevision)
                {
                    EepromHeader.EncodeBdRevision(revision, ref hardwareId);
                }
                newInfo.TemplateHeader.Hardware_Id = (UInt16)IPAddress.HostToNetworkOrder((Int16)hardwareId);

                string tmpString = entryXml.Element("partnum").Value; 
                // A part number of 10 or more characters is traced and not stored, so the template
                // keeps its default part number.
                if ( tmpString.Length < 10)
                {
                    newInfo.TemplateHeader.PartNumber = tmpString;
                }
                else
                {
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical,
                        string.Format("<{0}> content is too long. Content must be under {1} characters.",
                                       "partnum", 10));
                }

                tmpString = entryXml.Element("assembly").Value;
                // The assembly text is only length-checked; it is not copied into the entry.
                if ( tmpString.Length >= 26)
                {
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical,
                        string.Format("<{0}> content is too long. Content must be under {1} characters.",
                                       "assembly", 26));
                }

                newInfo.Description = entryXml.Element("description").Value;
                // pid is parsed as hexadecimal, so "0A1B" gives 0x0A1B. power is parsed as
                // decimal, and selfpowered as a boolean string such as "true".
                newInfo.UsbPID = Convert.ToUInt16(entryXml.Element("pid").Value, 16);
                newInfo.Power = ushort.Parse(entryXml.Element("power").Value);
                newInfo.SelfPowered = Convert.ToBoolean(entryXml.Element("selfpowered").Value);

                // Entries with a revision attribute go to the revisioned table, the rest to the
                // base table.
                m_InfoTable.Add(newInfo, hasRevision);
            }
        }

        /// <summary>
        /// Acts only when byteCount equals the full header size; other counts and startOffset are
        /// ignored. The chip's descriptor is programmed first, and the compact header is then
        /// written to the user area only if the user area reports room for it.
        /// </summary>
        public override void write(int byteCount, byte[] srcPtr, int startOffset)
        {
            if (System.Runtime.InteropServices.Marshal.SizeOf(typeof(EepromHeader.EeHeader)) == byteCount)
            {
                EepromHeader.EeHeader newHeader = new EepromHeader.EeHeader(srcPtr);
                FtdiHeaderExtensionTable.Entry entryInfo;

                ushort hardwareId = (ushort)IPAddress.NetworkToHostOrder((Int16)newHeader.Hardware_Id);
                // An ID with no exact or base entry throws, so nothing is programmed for unknown
                // hardware.
                entryInfo = m_InfoTable[hardwareId];
                if (null != entryInfo)
                {
                    this.ConfigureDevice(ref newHeader, ref entryInfo);
                }
                else
                {
                    short BHwId, Bdrev;
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    BHwId = EepromHeader.ExtractBaseHdwId(hardwareId);
                    Bdrev = EepromHeader.ExtractBdRevision(hardwareId);
                    sb.Append("FT4232hHeaderEepromAddress::write. ");
                    sb.Append("No USB parameters exist for ");
                    sb.AppendFormat("HWID {0}, Rev {1}", hardwareId, Bdrev);

                    throw new Exception(sb.ToString());
                }

                CompactHeader compactHeader = new CompactHeader();
                this.Header2Compact(newHeader, out compactHeader);

                uint bytesAvailable, status = 0;
                // The user-area write is skipped when the size query returns a nonzero status or
                // the area is smaller than the compact header.
                status = m_UsbDevice.FT_Ee_UASize(out bytesAvailable);
                if ((0 == status)
                    && System.Runtime.InteropServices.Marshal.SizeOf(typeof(CompactHeader)) <= bytesAvailable)
                {
                    // pmPtr supplies a pointer to the compact header's data for the native write.
                    using (AutoPin pmPtr = new AutoPin(compactHeader))
                    {
                        status = m_UsbDevice.FT_Ee_UAWrite(pmPtr.Ptr, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(CompactHeader)));
                    }
                }
            }
        }

        /// <summary>
        /// Serves only a request for exactly one full header. The result always starts at index 0
        /// of trgtPtr, whatever startOffset is.
        /// </summary>
        public override void read(int byteCount, byte[] trgtPtr, int startOffset)
        {
            if (System.Runtime.InteropServices.Marshal.SizeOf(typeof(EepromHeader.EeHeader)) == byteCount)
            {
                CompactHeader compactHeader = new CompactHeader();
                UInt32 dataRead = 0;
                UInt32 status = 0;
                using (AutoPin pmPtr = new AutoPin(compactHeader))
                {
                    status = m_UsbDevice.FT_Ee_UARead(pmPtr.Ptr, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(CompactHeader)), out dataRead);
                    // The driver writes into the memory behind the pointer, so the struct is
                    // rebuilt from that memory afterwards.
                    compactHeader = (CompactHeader)System.Runtime.InteropServices.Marshal.PtrToStructure(pmPtr.Ptr, typeof(CompactHeader));
                }
                // A header is returned only when the read succeeded, returned exactly the compact
                // size and names an ID known to the table. Anything else fills every requested
                // byte with 0xFF.
                if ((status == 0) && (System.Runtime.InteropServices.Marshal.SizeOf(typeof(CompactHeader)) == dataRead)
                    && m_InfoTable.Contains((UInt16)IPAddress.NetworkToHostOrder((Int16)compactHeader.hardware_Id)))
                {
                    EepromHeader.EeHeader fullHeader = new EepromHeader.EeHeader();

                    Compact2Header(compactHeader, out fullHeader);

                    Buffer.BlockCopy(fullHeader.ByteBuffer, 0, trgtPtr, 0, byteCount);
                }
                else
                {
                    for (int index = 0; index < byteCount; index++)
                    {
                        trgtPtr[index] = 0xFF;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same user-area read and test as read. A known hardware ID reports
        /// StatusDefault; anything else, including a failed or short read, reports
        /// StatusUnprogrammed.
        /// </summary>
        public override EepromAddress.Status GetStatus()
        {

            CompactHeader compactHeader = new CompactHeader();
            UInt32 dataRead = 0;
            UInt32 status = 0;
            using (AutoPin pmPtr = new AutoPin(compactHeader))
            {
                status = m_UsbDevice.FT_Ee_UARead(pmPtr.Ptr, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(CompactHeader)), out dataRead);
                compactHeader = (CompactHeader)System.Runtime.InteropServices.Marshal.PtrToStructure(pmPtr.Ptr, typeof(CompactHeader));
            }
            if ((status == 0) && (System.Runtime.InteropServices.Marshal.SizeOf(typeof(CompactHeader)) == dataRead)
                && m_InfoTable.Contains((UInt16)IPAddress.NetworkToHostOrder((Int16)compactHeader.hardware_Id)))
                return Status.StatusDefault;
            return Status.StatusUnprogrammed;
        }

        /// <summary>
        /// Reads the chip's current program data first so fields not set here keep their present
        /// values. It then overwrites the vendor and product IDs, descriptor strings, power and
        /// flag fields from the entry. The serial number comes from the header being written and is
        /// cached first, so a later read reports it without a device query.
        /// </summary>
        protected void ConfigureDevice(ref EepromHeader.EeHeader header, ref FtdiHeaderExtensionTable.Entry extensions)
        {
            UInt32 status = 0;

            HwMgr.Devices.FtdiUsbDevice.Ft_Program_Data FtData = new HwMgr.Devices.FtdiUsbDevice.Ft_Program_Data();

            string manufacturer = new String(new Char[8]);
            string manufacturerID = new String(new Char[3]);
            string description = new String(new Char[50]);

            this.CacheSerialNumber(header.SerialNumber);
            FtData.Signature1 = 0x00000000;
            FtData.Signature2 = 0xffffffff;
            FtData.Version = 0x04;
            FtData.Manufacturer = manufacturer;
            FtData.ManufacturerId = manufacturerID;
            FtData.Description = description;
            FtData.SerialNumber = new String(new Char[12]);

            status = m_UsbDevice.FT_EERead(ref FtData);

            // Set the VendorId
            FtData.VendorId = AGILENT_PID;
            FtData.ProductId = extensions.UsbPID;


            FtData.Manufacturer = "AGILENT";
            FtData.ManufacturerId = "AG";
            FtData.Description = extensions.Description;
            FtData.SerialNumber = m_SerialNumber;
            FtData.MaxPower = extensions.Power;
            FtData.PnP = 1;

            FtData.SelfPowered = (UInt16)(extensions.SelfPowered ? 1 : 0);

            FtData.SerNumEnable8 = 1;
            FtData.USBVersionEnable = 1;
            FtData.USBVersion = 512;

            // Erases before programming; the erase status is not checked, a failed program throws.
            status = m_UsbDevice.FT_EraseEe();
            status = m_UsbDevice.FT_EeProgram(FtData);
            if (0 != status)
            {
                throw new Exception("FT4232hHeaderEepromAddress::ConfigureDevice. Programming failed, status " + status);
            }
            return;
        }

        // This function unpacks the PCI max, PCI typ, Revision components into
        // a 32 bit number
        private void Compact2Header(CompactHeader compact, out EepromHeader.EeHeader header)
        {
            FtdiHeaderExtensionTable.Entry extensions = m_InfoTable[(UInt16)IPAddress.NetworkToHostOrder((Int16)compact.hardware_Id)];
            header = new EepromHeader.EeHeader( extensions.TemplateHeader.ByteBuffer);
            header.Hardware_Id = compact.hardware_Id;
            string serialNumber;
            this.ReadSerialNumber( out serialNumber );
            header.SerialNumber = serialNumber;
            
            // To take advantage of the parsing of headers from ASCII strings, leverage the HeaderToString method
            string tmpString;
            EepromHeader.HeaderToString(header, out tmpString);
            // return the value in structure format
            EepromHeader.StringToHeader(tmpString, out header);
        }

        // This function stores the PCI max, PCI typ, Revision components into
        // a 32 bit number
        private void Header2Compact(EepromHeader.EeHeader header, out CompactHeader compact)
        {
            // Only the hardware ID is carried; the other compact fields stay at their defaults.
            compact = new CompactHeader();

            compact.hardware_Id = header.Hardware_Id;
            
        }

        /// <summary>
        /// Queries the device only when nothing is cached. It takes 11 ASCII bytes from the 64-byte
        /// serial buffer and drops the last character, leaving 10 characters, which are then
        /// cached.
        /// </summary>
        private void ReadSerialNumber(out string serialNumber)
        {
            if (null == m_SerialNumber)
            {
                byte[] tmpSN = new byte[64];
                UInt32 tmpDevType = 0, tmpID = 0;

                m_UsbDevice.FTGetDeviceInfo(ref tmpDevType, ref tmpID, tmpSN, null);
                m_SerialNumber = Encoding.ASCII.GetString(tmpSN, 0, Math.Min(64, 11));
                m_SerialNumber = m_SerialNumber.Substring(0, m_SerialNumber.Length - 1);
            }
            serialNumber = m_SerialNumber;
        }

        /// <summary>
        /// Stores the header's serial number so ConfigureDevice programs it and later reads return
        /// it.
        /// </summary>
        private void CacheSerialNumber(string serialNumber)
        {
            m_SerialNumber = serialNumber;
        }
    }
}
