using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using PelraRel.Physics;
using PelraRel.Physics.Logging;



namespace HADS
{
    /// <summary>
    /// Manages the logical hardware objects and latches of the instrument.
    /// </summary>
    public sealed class HardwareManager
    {
        /// <summary>
        /// Temporary static storage for overriding shutdown methods called by factory reset methods
        /// </summary>
        private static bool m_DeferShutdown;

        private bool m_HardwareVerified;            // did HW pass verification tests
        private bool m_SimulatedHardware;           // HW is simulated running off ANR files
        private HardwareElementList<Latch> m_Latches;   // keep track of all latches

        /// <summary>
        /// List of LHWOs
        /// </summary>
        private HardwareElementList<LogicalMeasHW> m_LogicalHardwareObjects;

        private RegistryAccess m_RegistryAccess;          // Registry access

        private string m_DefaultSuffix;    // Current suffix to try when getting an LHWO

        private Regex m_BoardNameSuffixRegex = new Regex("^(?<prefix>\\w+)_(?<suffix>\\w+)");

        private HwMgr.HardwareManager m_HwManager;

        /// <summary>
        /// Constructor
        /// </summary>
        public HardwareManager()
        {
            m_RegistryAccess = RegistryAccess.Instance;
            m_SimulatedHardware = false;
            m_HardwareVerified = false;
            m_Latches = new HardwareElementList<Latch>();
            m_LogicalHardwareObjects = new HardwareElementList<LogicalMeasHW>();
        }

        /// <summary>
        /// Only has an effect in Factory Mode, sets whether or not this HWM will shutdown the hardware during close and reset
        /// </summary>
        public static bool DeferShutdown
        {
            get { return m_DeferShutdown; }
            set { m_DeferShutdown = value; }
        }

        /// <summary>
        /// Access to internal Latches
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public HardwareElementList<Latch> Latches
        {
            get { return m_Latches;}
        }

        /// <summary>
        /// Access to internal LogicalHardwareObjects
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public HardwareElementList<LogicalMeasHW> LogicalHardwareObjects
        {
            get { return m_LogicalHardwareObjects;}
        }

        /// <summary>
        /// Temporary storage for Hardware verification passed/didn't pass flag
        /// </summary>
        public bool HardwareVerified
        {
            get { return m_HardwareVerified; }
            set { m_HardwareVerified = value; }
        }

        /// <summary>
        /// Indicates if the hardware is simulated
        /// </summary>
        public bool SimulatedHardware
        {
            get { return m_SimulatedHardware; }
        }


        /// <summary>
        /// Build the logical hardware layer - pass PelraRel.Physics.HardwareDiscoveryRequirementsFactory
        /// </summary>
        /// <param name="path">Path to xml files</param>
        /// <param name="model">Instrument model from the registry</param>
        public void BuildHardware( string path, string model, string[] options, HardwareDiscoveryRequirementsFactory requirementsFactory, int debugLevel )
        {
            // The registry flag is read before the file name is built, because simulated and real
            // hardware load different description files: "simulatedDevices.<model>.xml" instead of
            // "devices.<model>.xml".
            m_SimulatedHardware = m_RegistryAccess.GetBoolSAPhysicsRegistryValue("SimulatedHardware");

            if ( m_SimulatedHardware )
            {
                // The path is appended to as it stands, so the caller must pass it with its
                // trailing separator; for example "C:\\cfg\\" and model "X1" give
                // "C:\\cfg\\devices.X1.xml".
                path += "simulatedDevices." + model + ".xml";
            }
            else
            {
                path += "devices." + model + ".xml";
            }

            m_HwManager = HwMgr.HardwareManager.Instance;
            m_HwManager.Build( path, options, m_SimulatedHardware, requirementsFactory, debugLevel );

            // Build errors are traced as critical but do not stop the build, so the latch list
            // below is still refreshed from whatever was built.
            foreach ( string msg in m_HwManager.ErrorList )
                PhysicsTrace.Trace( System.Diagnostics.TraceEventType.Critical, msg );

            // The latch wrappers must be rebuilt after every Build, since they hold the latch
            // objects of the current build.
            UpdateHardware();
        }


        /// <summary>
        /// Initialize all the hardware - called once
        /// </summary>
        public void BindHardware()
        {
            StringBuilder bindStatus = new StringBuilder();

            // Loop thru all i/o devices to pass a list for use in ILBControl
            LogicalMeasHW[] ilbObjsList = GetHardwareArray("ILBControl");
            // The ILB controllers are handed over before any object binds, so binds that need an
            // ILB can already find it.
            LogicalMeasHW.SetILBs( ilbObjsList );

            // Loop thru all i/o devices
            foreach (LogicalMeasHW lhwo in m_LogicalHardwareObjects )
            {
                try
                {
                    // GetHardware without a suffix looks things up under this value, so an object
                    // being bound finds the siblings on its own board first.
                    m_DefaultSuffix = lhwo.Suffix;

                    lhwo.SimulatedHardware = m_SimulatedHardware;
                    lhwo.Bind(this);
                }
                catch( Exception exc )
                {
                    bindStatus.Append(lhwo.Name);
                    bindStatus.Append(": ");
                    bindStatus.Append(exc.Message);
                    bindStatus.Append(",");
                }
            }

            // Every object gets its chance to bind; the failures are gathered into one comma
            // separated message and thrown only after the loop.
            if  ( bindStatus.Length > 0 )
            {
                throw new Exception(bindStatus.ToString());
            }

            // Latch data is sent only when every bind has succeeded, because the throw above
            // leaves the method first.
            HwMgr.LatchCache.Instance.sendAAllData();

        }   // BindHardware


        /// <summary>
        /// Routine to rebind hardware 
        /// </summary>
        public void ReBindHardware()
        {
            StringBuilder reBindStatus = new StringBuilder();

            // Loop thru all i/o devices
            foreach (LogicalMeasHW lhwo in m_LogicalHardwareObjects )
            {
                try
                {
                    m_DefaultSuffix = lhwo.Suffix;

                    lhwo.ReBindObject(this);
                }
                catch( Exception exc )
                {
                    reBindStatus.Append(lhwo.Name);
                    reBindStatus.Append(": ");
                    reBindStatus.Append(exc.Message);
                    reBindStatus.Append(",");
                }
            }

            if  ( reBindStatus.Length > 0 )
                throw new Exception(reBindStatus.ToString());
        }   // ReBindHardware


        /// <summary>
        /// Routine to pre-initialize all the hardware
        /// </summary>
        public void PreInitHardware()
        {
            StringBuilder preInitStatus = new StringBuilder();

            // Loop thru all i/o devices
            foreach (LogicalMeasHW lhwo in m_LogicalHardwareObjects )
            {
                try
                {
                    lhwo.PreInitObject(preInitStatus);
                }
                catch( Exception exc )
                {
                    preInitStatus.Append(lhwo.Name);
                    preInitStatus.Append(": ");
                    preInitStatus.Append(exc.Message);
                    preInitStatus.Append(",");
                }
            }

            if  ( preInitStatus.Length > 0 )
                throw new Exception(preInitStatus.ToString());
        }


        /// <summary>
        /// Routine to initialize all the hardware
        /// </summary>
        public void InitHardware()
        {
            StringBuilder initStatus = new StringBuilder();

            // Loop thru all i/o devices
            foreach (LogicalMeasHW lhwo in m_LogicalHardwareObjects )
            {
                try
                {
                    int before = initStatus.Length;
                    lhwo.InitObject( initStatus );

                    // What InitObject wrote into the shared builder for this object's children is
                    // taken out and thrown, and the catch appends it after this object's name.
                    if  ( initStatus.Length > before )
                    {
                        string childStatus = initStatus.ToString(before, initStatus.Length - before);
                        initStatus.Length = before;
                        throw new Exception(childStatus);
                    }
                }
                catch( Exception exc )
                {
                    initStatus.Append(lhwo.Name);
                    initStatus.Append(": ");
                    initStatus.Append(exc.Message);
                    initStatus.Append(",");
                }
            }

            // Latch data is sent even when some objects failed, so the objects that did init still
            // reach the hardware before the combined error is thrown.
            HwMgr.LatchCache.Instance.sendAAllData();

            if  ( initStatus.Length > 0 )
                throw new Exception(initStatus.ToString());

        }   // InitHardware


        /// <summary>
        /// Shut down all the devices
        /// </summary>
        public void ShutdownHardware()
        {
            // shutdown specified logical i/o devices
            StringBuilder shutdownStatus = new StringBuilder();

            try
            {
                // Pending I/O is aborted first, and any failure is ignored so that every object
                // still gets its Shutdown call.
                m_HwManager.AbortIO();
            }
            catch
            {
            }

            // Loop thru all i/o devices
            foreach (LogicalMeasHW lhwo in m_LogicalHardwareObjects )
            {
                try
                {
                    lhwo.Shutdown();
                }
                catch( Exception exc )
                {
                    shutdownStatus.Append(lhwo.Name);
                    shutdownStatus.Append(": ");
                    shutdownStatus.Append(exc.Message);
                    shutdownStatus.Append(",");
                }
            }

            if  ( shutdownStatus.Length > 0 )
                throw new Exception(shutdownStatus.ToString());

        }   // ShutdownHardware


        /// <summary>
        /// Add some hardware to the list
        /// </summary>
        /// <param name="items">List of items</param>
        /// <param name="errorList">StringBuilder used to build a list of errors encountered</param>
        public void AddHardware(LogicalMeasHW[] items, StringBuilder errorList)
        {
            for (int idx = 0; idx < items.Length; ++idx)
            {
                // A duplicate name is reported only with real hardware. When simulated, the
                // duplicate goes to Add, and any exception from it is caught below.
                if(m_LogicalHardwareObjects.Contains(items[idx].Name) && SimulatedHardware==false)
                {
                    errorList.AppendLine("HardwareManager.AddHardware() - Duplicate logical hardware object found: " + items[idx].Name);
                }
                else
                {
                    try
                    {
                        m_LogicalHardwareObjects.Add(items[idx].Name, items[idx]);
                    }
                    catch (Exception exc)
                    {
                        errorList.AppendLine("HardwareManager.AddHardware() - Exception occurred while adding logical hardware object: " + items[idx].Name);
                        errorList.AppendLine(exc.ToString());
                    }
                }
            }
        }   // AddHardware


        /// <summary>
        /// Remove some hardware from the layer
        /// </summary>
        /// <param name="names">Names of the devices to remove</param>
        /// <param name="errorList">Error log</param>
        public void RemoveHardware(string[] names, StringBuilder errorList)
        {
            for (int idx = 0; idx < names.Length; ++idx)
            {
                if(!m_LogicalHardwareObjects.Contains(names[idx]))
                {
                    errorList.AppendLine("HardwareManager.RemoveHardware() - Could not find and remove logical hardware object: " + names[idx]);
                }
                else
                {
                    try
                    {
                        m_LogicalHardwareObjects.Remove(names[idx]);
                    }
                    catch (Exception exc)
                    {
                        errorList.AppendLine("HardwareManager.RemoveHardware() - Exception occurred while removing logical hardware object: " + names[idx]);
                        errorList.AppendLine(exc.ToString());
                    }
                }
            }
        }   // RemoveHardware


        /// <summary>
        /// Update the HardwareElementList<Latch> list with any new Latches
        /// </summary>
        public void UpdateHardware()
        {
            // The list is cleared first so that latches which are gone from the new build do not
            // stay behind.
            m_Latches.Clear();  // clear any old latch info

            // loop thru HW Manager latches and store the name
            List<HwMgr.Latches.Latch> HMLatches = m_HwManager.Latches;

            foreach (HwMgr.Latches.Latch hmlatch in HMLatches)
            {
                string name = hmlatch.Name;
                m_Latches.Add( name, new Latch(name, hmlatch) );
            }
        }   // UpdateHardware


        /// <summary>
        /// Returns the named LogicalMeasHW object
        /// </summary>
        /// <param name="name">The name of the LogicalMeasHW object to look up</param>
        /// <returns></returns>
        public LogicalMeasHW GetHardware( string name )
        {
            return m_LogicalHardwareObjects.Get(name, m_DefaultSuffix);
        }   // GetHardware


        /// <summary>
        /// Returns the named LogicalMeasHW object
        /// </summary>
        /// <param name="name">The name of the LogicalMeasHW object to look up</param>
        /// <returns></returns>
        public LogicalMeasHW GetHardware( string name, string suffix )
        {
            return m_LogicalHardwareObjects.Get( name, suffix );
        }   // GetHardware


        /// <summary>
        /// GetHardwareList - Returns a List of the named objects of type T
        /// </summary>
        /// <param name="name">The name of the LogicalMeasHW object to look up</param>
        public List<T> GetHardwareList<T>( string name ) where T : LogicalMeasHW
        {
            List<LogicalMeasHW> list = m_LogicalHardwareObjects.GetList(name);
            if ( list != null )
            {
                List<T> copy = new List<T>();

                foreach ( var item in list )
                {
                    if ( item is T )
                        copy.Add( item as T );
                }

                return copy;
            }
            else return null;
        }   // GetHardwareList


        /// <summary>
        /// Get value of the board name suffix in the device name in physics.xml
        /// </summary>
        /// <param name="lhwo">The logical hardware object</param>
        /// <param name="regex">Regular expression used to match the suffix</param>
        /// <returns>The numeric value of the board address</returns>
        private uint GetBusAddressValue(LogicalMeasHW lhwo, Regex regex)
        {
            uint value;
            // The suffix is the part after the first underscore in the name; only 4 or 1
            // characters are accepted.
            string busSlot = regex.Match(lhwo.Name).Result("${suffix}");

            if (busSlot.Length == 4)
            {
                regex = new Regex("^(?<prefix>\\w+)_(?<bus>\\d)(?<slot>\\w\\w)(?<subchnl>\\w)");
                String bus = regex.Match(lhwo.Name).Result("${bus}");
                String slot = regex.Match(lhwo.Name).Result("${slot}");
                String subchnl = regex.Match(lhwo.Name).Result("${subchnl}");
                // A 4 character suffix is read as bus digit, two slot characters and a subchannel
                // character, all of which must parse as decimal. For example "_1023" gives (1 <<
                // 8) | (2 << 3) | 3 = 256 + 16 + 3 = 275.
                value = ( ( uint.Parse(bus) << (int)BusAddressConstants.BusUpshift ) |
                ( uint.Parse(slot) << (int)BusAddressConstants.SlotUpshift ) |
                uint.Parse(subchnl) ) ;
            }
            else if (busSlot.Length == 1)
            {
                // A 1 character suffix gives the bus alone, for example "_2" gives 2 << 8 = 512.
                value = (uint.Parse(busSlot) << (int)BusAddressConstants.BusUpshift ) ;
            }
            else
            {
                throw new Exception("HardwareManager.GetBusAddressValue() - Invalid suffix length for LHWO");
            }
            return value;
        }   // GetBusAddressValue


        /// <summary>
        /// Returns LHWOs for a certain type on specifed bus
        /// </summary>
        /// <param name="name">The name of the LogicalMeasHW object to look up</param>
        public LogicalMeasHW[] GetHardwareArray(string name)
        {
            LogicalMeasHW[] lhwoArray = null;
            List<LogicalMeasHW> lhwoList = new List<LogicalMeasHW>();       // LHWO List
            List<uint> busAddrList = new List<uint>();   // Keep track of LHWO bus addresses
            uint busAddr = 0;   // Binary bus address

            // Loop thru all lhwo objects
            foreach (LogicalMeasHW lhwo in m_LogicalHardwareObjects )
            {
                busAddr = 0;
                // Look for specifed LHWO
                if ( String.Compare( lhwo.Name, name ) == 0 )
                {
                    // An exact name match returns that one object alone and stops the scan, even
                    // if prefix matches were already collected.
                    lhwoList.Insert((int)busAddr, lhwo);
                    break;
                }

                // Test if LHWO matches specified prefix with suffix - prefix_suffix
                if (m_BoardNameSuffixRegex.IsMatch(lhwo.Name))
                {
                    string prefix = m_BoardNameSuffixRegex.Match(lhwo.Name).Result("${prefix}");

                    // Test that prefix matches specifed name
                    if (String.Compare(prefix, name) == 0)
                    {
                        // Add all matching LHWOs onto list
                        busAddr = GetBusAddressValue(lhwo, m_BoardNameSuffixRegex);

                        // LHWOs stored in ascending bus order
                        int ix = 0;
                        // The insertion point is found by a linear search, so equal addresses keep
                        // their order of discovery and both lists stay in step.
                        for (; ix < busAddrList.Count; ++ix)
                        {
                            if (busAddr < busAddrList[ix])
                                break;
                        }

                        // add LHWO & bus address in num order
                        busAddrList.Insert(ix, busAddr);
                        lhwoList.Insert(ix, lhwo);
                    }
                }
            }

            // Null is returned rather than an empty array when nothing matches.
            if (lhwoList.Count > 0)
            {
                lhwoArray = lhwoList.ToArray();
            }
            return lhwoArray;
        }   // GetHardwareArray


        /// <summary>
        /// Method that gets the hardware ILBControl object for a specified suffix
        /// </summary>
        /// <param name="suffix">Suffix of card requiring ILBControl object</param>
        /// <returns>LogicalHardwareObjects[x] if found, null otherwise</returns>
        public LogicalMeasHW GetIlbController(string suffix)
        {
            ILBControl ilbObj = null;

            // Test for valid table/reference
            if ( suffix != null && m_LogicalHardwareObjects != null )
            {
                // Check valid suffix like G7AA-D1, only get bus
                if ( suffix.Length == 4 )
                {
                    Regex regex = new Regex("^(?<bus>\\d)(?<card>\\w\\w)(?<subaddr>\\w)");
                    string bus = regex.Match(suffix).Result("${bus}");

                    // Loop thru searching for matching ILBControl object
                    foreach (LogicalMeasHW lhwo in m_LogicalHardwareObjects )
                    {
                        ilbObj = lhwo as ILBControl;

                        // If ILBControl object, check bus
                        if ( ilbObj != null )
                        {
                            // Is it the right ILB, then found it
                            if ( String.Compare( ilbObj.Suffix, bus ) == 0 )
                                break;

                            // Clear if mismatch
                            ilbObj = null;
                        }
                    }
                }
            }

            return ilbObj;

        }   // GetIlbController


        /// <summary>
        /// Returns the latch
        /// </summary>
        public Latch GetLatch(string latchName)
        {
            Latch latch = m_Latches.Get(CheckLatchName(latchName), null);

            if (latch != null)
            {
                return latch;
            }
            else
            {
                throw new Exception("HardwareManager.GetLatch() - Invalid latch name \" " + latchName + " \"");
            }
        }   // GetLatch


        /// <summary>
        /// Check if latch name exists, and return latch name to use
        /// </summary>
        /// <param name="latchName">The Latch to look up</param>
        /// <returns>Auto latch bank name to use</returns>
        public string CheckLatchName(string latchName)
        {
            // An unknown name yields an empty string rather than null, so GetLatch does a second
            // lookup with it and that lookup fails.
            string latchBankName = "";
            Latch latch = m_Latches.Get(latchName, null);

            if (latch != null)
            {
                latchBankName = latch.Name;
            }

            return latchBankName;
        }


        /// <summary>
        /// Returns the names of the LogicalMeasHW devices in the manager
        /// </summary>
        public string[] GetHardwareNames()
        {
            int idx = 0;
            string[] names = new string[m_LogicalHardwareObjects.Count];

            foreach (LogicalMeasHW obj in m_LogicalHardwareObjects)
            {
                names[idx++] = obj.Name;
            }

            return names;
        }   // GetHardwareNames


        /// <summary>
        /// Returns the types of the LogicalMeasHW devices in the manager as strings
        /// </summary>
        public string[] GetHardwareTypesAsStrings()
        {
            int idx = 0;
            string[] types = new string[m_LogicalHardwareObjects.Count];

            foreach (LogicalMeasHW obj in m_LogicalHardwareObjects)
            {
                types[idx++] = obj.GetType().FullName;
            }

            return types;
        }   // GetHardwareTypesAsStrings



        /// <summary>
        /// Print all latches to a csv file for help in debugging
        /// </summary>
        /// <param name="outFile">Path and file name where the csv file is to go</param>
        public void PrintLatches(string outFile)
        {
            StringBuilder buildLatch = new StringBuilder();

            foreach (Latch latch in Latches)
            {
                if (latch.NumberOfElements <= 1)
                {
                    buildLatch.AppendLine(String.Format("{0},{1}", latch.Name, latch.Value));
                }
                else
                {
                    if (latch.ContinuousDataStream)
                    {
                        // Continuous streams are dumped as 64 bit words, rounded up; for example
                        // 12 bytes give (12 + 7) / 8 = 2 words.
                        ulong[] vals = new ulong[(latch.NumberOfBytes +7) / 8];
                        latch.Get(vals);
                        if (1 == vals.Length)
                        {
                            buildLatch.AppendLine(String.Format("{0},{1}", latch.Name, vals[0]));
                        }
                        else
                        {
                            buildLatch.Append(latch.Name);
                            foreach (ulong val in vals)
                                buildLatch.Append("," + val.ToString());
                            buildLatch.AppendLine();
                        }
                    }
                    else
                    {
                        ulong[] vals = new ulong[latch.NumberOfElements];
                        latch.Get(vals);
                        if (1 == vals.Length)
                        {
                            buildLatch.AppendLine(String.Format("{0},{1}", latch.Name, vals[0]));
                        }
                        else
                        {
                            buildLatch.Append(latch.Name);
                            foreach (ulong val in vals)
                                buildLatch.Append("," + val.ToString());
                            buildLatch.AppendLine();
                        }
                    }
                }
            }

            // Write errors are swallowed, because this dump exists only to help with debugging.
            try
            {
                using (StreamWriter writer = new StreamWriter(outFile))
                {
                    writer.Write(buildLatch.ToString());
                }
            }
            catch (Exception)
            {
            }

        }   // PrintLatches


        /// <summary>
        /// Constants for decoding bus addressing
        /// </summary>
        private enum BusAddressConstants
        {
            MaxSuffixValue = 0xfff,
            BusUpshift = 8,
            SlotUpshift = 3,
        }

    }   // Class HardwareManager
}
