/*
 * Keeps the process-wide list of approved signal sources and finds matching instruments over VISA.
 * The static constructor loads the approved entries from ApprovedSources.xml and reads the
 * simulated-hardware registry flag. From these it derives two CompatibleSource arrays, one without
 * and one with hidden entries. Probing opens a VISA session, sends *idn? and *opt?, and accepts
 * the instrument when the reply matches an entry of the full array. Found sources are kept in a
 * table keyed by VISA address, which CheckCompatibleSource consults first and every scan replaces.
 */
namespace PelraRel.SAPhysics.ExternalSourceDriver
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using Ivi.Visa.Interop;
    using PelraRel.Physics;
    using System.Collections;
	
/// <summary>
/// Column indices of BaseSourceDriver.SourceInfoParameterTable. Reordering members changes their
/// integer values.
/// </summary>
public enum SourceInfoParameterIndex
{
    /// <summary>
    /// Model is index 0 and each later member is one higher, so SupportsNoPreset is 10.
    /// </summary>
    Model,
    SetupRetraceOff,
    RetraceAbort,
    RetraceTSW,
    RetraceTSWError,
    UseStatusReg,
    EXTSettleTimePerPointSecs,
    SWSettleTimePerPointSecs,
    MechAttenHoldThreshold,
    SupportsSuppressStatus,
    SupportsNoPreset
}

    public class SourceInfoUtility
    {
        /// <summary>
        /// When true, GetCompatibleSources builds each source with the longer constructor, which
        /// also takes the fixed address and serial strings in its else branch.
        /// </summary>
        private static bool m_simulatedHardware=false;
        private static SourceInfo[] m_sourcesInfo;
        private static CompatibleSource[] m_CompatibleSources;
        private static CompatibleSource[] m_AllCompatibleSources;
        /// <summary>
        /// Cache from VISA address to matched source. CheckCompatibleSource creates it lazily and
        /// adds to it; each scan assigns a new table, dropping earlier entries.
        /// </summary>
        private static Hashtable m_sourcesHt;

        /// <summary>
        /// Any failure here, such as a missing file, malformed XML or an unknown interface name,
        /// surfaces as a TypeInitializationException on first use of the class, and later uses fail
        /// the same way.
        /// </summary>
        static SourceInfoUtility()
        {
            m_sourcesHt = null;
            // The file name is appended directly, so the path must already end with a directory
            // separator.
            string appFolder = PelraRel.Physics.PhysicsPath.Instance.Path;
            StreamReader approvedSourcesReader = new StreamReader(appFolder + @"ApprovedSources.xml");
            // attrs and xRoot are never handed to the serializer. The XML root is whatever the
            // cached serializer for SourceInfo[] expects.
            XmlAttributes attrs = new XmlAttributes();
            XmlRootAttribute xRoot = new XmlRootAttribute();
            attrs.XmlRoot = xRoot;
            XmlSerializer serializer = XmlSerializerCache.Current.GetSerializer(typeof(SourceInfo[]));
            m_sourcesInfo = (SourceInfo[])serializer.Deserialize(approvedSourcesReader);
            approvedSourcesReader.Close();
            // Must be read before the two calls below, because GetCompatibleSources branches on
            // it.
            m_simulatedHardware = RegistryAccess.Instance.GetBoolSAPhysicsRegistryValue("SimulatedHardware");
            m_CompatibleSources = GetCompatibleSources(false);
            // The full array must exist before any probe, because ApprovedSource matches replies
            // only against it; hidden entries therefore still match real instruments.
            m_AllCompatibleSources = GetCompatibleSources(true);
        }

        public static SourceInfo[] SourcesInfo
        {
            get
            {
                return m_sourcesInfo;
            }
        }

        public static CompatibleSource[] CompatibleSources
        {
            get
            {
                return m_CompatibleSources;
            }
        }

        public static CompatibleSource[] AllCompatibleSources
        {
            get
            {
                return m_AllCompatibleSources;
            }
        }
        
        /// <summary>
        /// Not cached: each read runs a full scan, opens a session to every matching resource and
        /// resets the address cache.
        /// </summary>
        public static CompatibleSource[] ScanSources
        {
            get
            {
                return GetScannedSources();
            }
        }
        //------------------------------------------------------------------------------------------------
        // 		Method:		CheckCompatibleSource
        //      Purpose:    Checks whether the instrument at the VISA address is a compatible source
        //------------------------------------------------------------------------------------------------
        public static CompatibleSource CheckCompatibleSource(string visaAddress)
        {
            CompatibleSource source = null;
            // Created on the first call if no scan has run yet.
            if (m_sourcesHt == null) m_sourcesHt = new Hashtable();
            // Only successful matches are cached, so an address that failed or was not approved is
            // probed again on every call.
            if (m_sourcesHt.ContainsKey(visaAddress))
            {
                source = m_sourcesHt[visaAddress] as CompatibleSource;
            }
            else
            {
                // Case-insensitive prefix check before any I/O; an address that starts with none
                // of the four interface names returns null without opening a session.
                System.Text.RegularExpressions.Regex regularExpression = new Regex(@"^(GPIB|ASRL|TCPIP|USB)", RegexOptions.IgnoreCase);
                if (regularExpression.Match(visaAddress).Success == true)
                {
                    IVisaSession visaSession = null;
                    ResourceManager rm = new ResourceManager();
                    FormattedIO488 msg = new FormattedIO488();
                    try
                    {
                        // 3000 is the open timeout in milliseconds, and NO_LOCK takes no exclusive
                        // lock on the instrument.
                        visaSession = rm.Open(visaAddress, Ivi.Visa.Interop.AccessMode.NO_LOCK, 3000, "");
                        msg.IO = (IMessage)visaSession;
                        msg.WriteString("*idn?", true);
                        string identity = msg.ReadString();
                        msg.WriteString("*opt?", true);
                        string options = msg.ReadString();
                        // Any exception during open, I/O or matching skips the caching line and
                        // the method returns null; the session is closed either way.
                        source = ApprovedSource(identity, visaAddress, visaSession.HardwareInterfaceType, options);
                        if (source != null) m_sourcesHt.Add(visaAddress, source);
                    }
                    catch { }
                    finally { if (visaSession != null) visaSession.Close(); }
                }
            }
            return source;
        }
        //------------------------------------------------------------------------------------------------
        // 		Method:		GetSourceCapability
        //      Purpose:    Looks up the source in the SourceInfo[] array that was deserialized from the XML file
        //------------------------------------------------------------------------------------------------
        public static SourceCapability GetSourceCapability(CompatibleSource source)
        {
            // Matching here is exact and case-sensitive on both strings, and the first entry wins.
            // ApprovedSource passes the approved entry's own strings to CompatibleSource rather
            // than the reply text. A null source throws NullReferenceException.
            for (int i = 0; i < m_sourcesInfo.Length; i++)
            {
                if (m_sourcesInfo[i].Manufacturer == source.Manufacturer && m_sourcesInfo[i].Model == source.Model)
                {
                    SourceCapability sourceCapability = new SourceCapability();
                    sourceCapability.CompatibleSource = source;
                    sourceCapability.FrequencyMinimum = m_sourcesInfo[i].FreqMin;
                    sourceCapability.FrequencyMaximum = m_sourcesInfo[i].FreqMax;
                    sourceCapability.FrequencyResolution = m_sourcesInfo[i].FreqRes;
                    sourceCapability.AmplitudeMinimum = m_sourcesInfo[i].AmplMin;
                    sourceCapability.AmplitudeMaximum = m_sourcesInfo[i].AmplMax;
                    sourceCapability.AmplitudeResolution = m_sourcesInfo[i].AmplRes;
                    sourceCapability.StepSweepCapable = m_sourcesInfo[i].StepSweep;
                    sourceCapability.StepSweepPointsMaximum = m_sourcesInfo[i].StepSweepPointsMax;
                    sourceCapability.SweepReverseCapable = m_sourcesInfo[i].SweepReverse;
                    sourceCapability.StepSweepLogCapable = m_sourcesInfo[i].StepSweepLog;
                    sourceCapability.ListSweepCapable = m_sourcesInfo[i].ListSweep;
                    sourceCapability.ListSweepPointsMaximum = m_sourcesInfo[i].ListSweepPointsMax;
                    sourceCapability.BusTriggerCapable = m_sourcesInfo[i].BusTrigger;
                    sourceCapability.ExtTriggerCapable = m_sourcesInfo[i].ExtTrigger;
                    return sourceCapability;
                }
            }
            // Reached when no entry has the same manufacturer and model.
            return null;
        }
        //------------------------------------------------------------------------------------------------
        // 		Method:		GetCompatibleSources
        //      Purpose:    Builds the compatible sources from the approved sources
        //------------------------------------------------------------------------------------------------
        private static CompatibleSource[] GetCompatibleSources(bool showHidden)
        {
            ArrayList list = new ArrayList();
            // Reads m_sourcesInfo and m_simulatedHardware, so it may only run after the static
            // constructor has set both.
            for (int i = 0; i < m_sourcesInfo.Length; i++)
            {
                if (showHidden || !m_sourcesInfo[i].Hidden)
                {
                    // One enum value per listed name: an entry listing GPIB and TCPIP yields a
                    // two-element array, and an entry with no list throws.
                    VisaInterfaceType[] visaInterfaces = new VisaInterfaceType[m_sourcesInfo[i].VisaInterfaceTypes.Length];
                    for (int j = 0; j < m_sourcesInfo[i].VisaInterfaceTypes.Length; j++)
                    {
                        // Enum.Parse is case-sensitive here and throws ArgumentException on an
                        // unknown name.
                        visaInterfaces[j] = (VisaInterfaceType)Enum.Parse(typeof(VisaInterfaceType), m_sourcesInfo[i].VisaInterfaceTypes[j]);
                    }
                    CompatibleSource newSource = null;
                    if (!m_simulatedHardware)
                    {
                        newSource = new CompatibleSource(m_sourcesInfo[i].Manufacturer, m_sourcesInfo[i].Model,
                            m_sourcesInfo[i].SourceType, visaInterfaces);
                    }
                    else
                    {
                        newSource = new CompatibleSource(m_sourcesInfo[i].Manufacturer, m_sourcesInfo[i].Model,
                            m_sourcesInfo[i].SourceType, visaInterfaces, "TCPIP0::999.999.999.999::INSTR", "XX00000000");
                    }
                    // The result keeps the order of the entries in the XML file.
                    list.Add(newSource);
                }
            }
            return (CompatibleSource[])list.ToArray(typeof(CompatibleSource));
        }

        public static CompatibleSource[] ScanUSBSources()
        {
            // Each single-interface scan discards the whole cache, including sources found on
            // other interfaces.
            m_sourcesHt = new Hashtable();
            // In a VISA resource pattern "?" matches one character and "*" repeats the preceding
            // item, so "?*" means one or more characters; only board 0 of USB is searched.
            FindSources(@"USB0::?*INSTR", m_sourcesHt);
            return ConvertListToArray(m_sourcesHt);
        }

        public static CompatibleSource[] ScanGpibSources()
        {
            m_sourcesHt = new Hashtable();
            // "GPIB?" accepts any single board digit, while the USB and LAN patterns name board 0
            // only.
            FindSources(@"GPIB?::?*INSTR", m_sourcesHt);
            return ConvertListToArray(m_sourcesHt);
        }

        public static CompatibleSource[] ScanLanSources()
        {
            m_sourcesHt = new Hashtable();
            FindSources(@"TCPIP0::?*INSTR", m_sourcesHt);
            return ConvertListToArray(m_sourcesHt);
        }
        //------------------------------------------------------------------------------------------------
        // 		Method:		GetScannedSources
        //      Purpose:    Scans the LAN, USB and GPIB interfaces for compatible sources
        //------------------------------------------------------------------------------------------------
        private static CompatibleSource[] GetScannedSources()
        {
            // LAN is searched first, then USB, then GPIB; FindSources skips any address already in
            // the table.
            m_sourcesHt = new Hashtable();
            FindSources(@"TCPIP0::?*INSTR", m_sourcesHt);
            FindSources(@"USB0::?*INSTR", m_sourcesHt);
            FindSources(@"GPIB?::?*INSTR", m_sourcesHt);
            return ConvertListToArray(m_sourcesHt);
        }

        // returns null if the hashtable is null or empty.
        private static CompatibleSource[] ConvertListToArray(Hashtable sources)
        {
            if (sources != null)
            {
                // Hashtable order is unspecified, so the array does not follow scan order.
                CompatibleSource[] compatibleSource = new CompatibleSource[sources.Count];
                sources.Values.CopyTo(compatibleSource, 0);
                if (compatibleSource == null || compatibleSource.Length == 0) return null;
                return compatibleSource;
            }
            return null;
        }

        private static void FindSources(string searchPattern, Hashtable foundSourcesHt)
        {
            ResourceManager rm = new ResourceManager();
            FormattedIO488 msg = new FormattedIO488();
            // The initial one-element array is never read when the search throws, since numDevices
            // then stays 0.
            string[] resourceNames = { "" };
            int numDevices = 0;
            try
            {
                resourceNames = rm.FindRsrc(searchPattern);
                numDevices = resourceNames.Length;
            }
            catch
            {
                // If the search throws, no resources are probed and the table is left unchanged.
                numDevices = 0;
            }
            for (int i = 0; i < numDevices; i++)
            {
                // Skips addresses found by an earlier pattern in the same scan, so the Add below
                // cannot hit a duplicate key.
                if (foundSourcesHt.ContainsKey(resourceNames[i])) continue; // already found
                IVisaSession visaSession = null;
                try
                {
                    // Resource names containing localhost, in any letter case, are not opened.
                    if (!resourceNames[i].ToLower().Contains("localhost"))
                    {
                        visaSession = rm.Open(resourceNames[i], Ivi.Visa.Interop.AccessMode.NO_LOCK, 3000, "");
                        // The same FormattedIO488 is attached to each new session in turn.
                        msg.IO = (IMessage)visaSession;
                        msg.WriteString("*idn?", true);
                        string identity = msg.ReadString();
                        msg.WriteString("*opt?", true);
                        string options = msg.ReadString();
                        // A failure on one resource is swallowed and the loop moves on to the
                        // next; the session is closed in finally.
                        CompatibleSource source = ApprovedSource(identity, resourceNames[i], visaSession.HardwareInterfaceType, options);
                        if (source != null)
                        {
                            foundSourcesHt.Add(resourceNames[i], source);
                        }
                    }
                }
                catch { }
                finally { if (visaSession != null) visaSession.Close(); }
            }
        }
        //------------------------------------------------------------------------------------------------
        // 		Method:		ApprovedSource
        //      Purpose:    Create CompatibleSource from the identity string if it matches an approved source
        //------------------------------------------------------------------------------------------------
        private static CompatibleSource ApprovedSource(string idn, string visaAddress, short hardwareInterfaceType, string options)
        {
            // An *idn? reply is comma-separated: manufacturer, model, serial number, then further
            // fields.
            string[] fields = idn.Split(',');      //Get the Model No.
            if (fields.Length == 0)
            {
                return null;
            }
            // A reply with fewer than two fields throws here; both callers catch it and treat the
            // resource as not compatible.
            string model = fields[1].Trim();
            for (int j = 0; j < m_AllCompatibleSources.Length; j++)
            {
                // Case-insensitive substring test on both fields, and the first approved entry
                // wins. For example, a reply "MAKER CORP,X100A" matches an entry with manufacturer
                // "Maker" and model "X100". An earlier entry with model "X10" would match it too.
                if (fields[0].ToUpper().IndexOf(m_AllCompatibleSources[j].Manufacturer.ToUpper()) > -1 && fields[1].ToUpper().IndexOf(m_AllCompatibleSources[j].Model.ToUpper()) > -1)//might contain extra information
                {
                    // The serial number is the third field; a reply without it throws, which the
                    // callers treat as not compatible.
                    string serialNumber = idn.Split(',')[2].Trim();
                    VisaInterfaceType visaInterface = new VisaInterfaceType();
                    switch (hardwareInterfaceType)
                    {
                        // The codes 1 and 6 are compared against the session's
                        // HardwareInterfaceType. Every value other than 1 maps to
                        // VisaInterfaceType.TCPIP.
                        case 1 /*GPIB*/:
                            visaInterface = VisaInterfaceType.GPIB;
                            break;
                        case 6 /*USB*/:
                            visaInterface = VisaInterfaceType.TCPIP;
                            break;
                        default:
                            visaInterface = VisaInterfaceType.TCPIP;
                            break;
                    }
                    // The result lists only the interface the instrument was reached on.
                    // Manufacturer, Model and SourceType come from the approved entry, not from
                    // the reply.
                    VisaInterfaceType[] inter = new VisaInterfaceType[] { visaInterface };
                    return new CompatibleSource(m_AllCompatibleSources[j].Manufacturer,
                        m_AllCompatibleSources[j].Model, m_AllCompatibleSources[j].SourceType,
                        inter, visaAddress, serialNumber, options);
                }
            }
            return null;
        }

        public static void WriteXmlFile(SourceInfo[] sources, string filename)
        {
            // Any serialization error reaches the caller; the writer is closed either way.
            TextWriter tw = new StreamWriter(filename);
            try
            {
                // XmlInclude on SourceInfo lets HiddenSourceInfo elements be written with their
                // type, so they reload as hidden.
                XmlSerializer ser = new XmlSerializer(typeof(SourceInfo[]));
                ser.Serialize(tw, sources);
            }
            catch (Exception e) { string error = e.Message; throw; }
            finally { tw.Close(); }
        }

        public static SourceInfo[] ReadXmlFile(string filename)
        {
            SourceInfo[] sources = null;
            // FileMode.Open throws if the file does not exist. The returned array is not stored,
            // so the lists loaded at startup stay unchanged.
            FileStream fs = new FileStream(filename, FileMode.Open);
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(SourceInfo[]));
                sources = (SourceInfo[])ser.Deserialize(fs);
            }
            finally { fs.Close(); }
            return sources;
        }
    }
}
