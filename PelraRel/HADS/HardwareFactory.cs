/*
 * Builds the logical hardware objects from an XML hardware description and keeps them in one
 * process-wide instance. Bind, PreInit, Init, Shutdown and Update then forward to the deserialized
 * HardwareManager, and Bind, PreInit, Init and Shutdown turn its exceptions into construction
 * reports instead of throwing. Build must run before the other members. It loads
 * PhysicsHdw.<model>.xml, deserializes the manager, refreshes the installed board lists and
 * prepares the Keys serializer and the exported type list. It then keeps each active key's
 * hardware templates whose requirements the installed boards meet, clones them with board suffixes
 * into a new document and adds the builder's objects to the manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using SAHardwareControl;

namespace HADS
{
    /// <summary>
    /// Singleton class that builds and updates all HAL objects
    /// </summary>
    public sealed class HardwareFactory
    {
        /// <summary>
        /// How a verified template is copied: First uses the first satisfied board's suffix,
        /// Multiple makes one copy per satisfied board, Single makes one copy with names unchanged,
        /// and Custom asks a named handler for the suffix pairs.
        /// </summary>
        private enum ConstructionPolicy
        {
            First,
            Single,
            Multiple,
            Custom
        };

        /// <summary>
        /// Volatile so the unlocked null check in Instance never sees a half-built object.
        /// </summary>
        private static volatile HardwareFactory m_Instance;
        private static object m_SyncRoot = new object();

        /// <summary>
        /// Stays null until Build deserializes it, so every forwarding method depends on Build
        /// having run.
        /// </summary>
        private HardwareManager m_HardwareManager;

        private StatusReporter m_StatusReporter;
        private HadsErrorBuilder m_HadsErrorBuilder;

        /// <summary>
        /// Used as a plain string prefix for PhysicsHdw and KeyXml file names, so it must end with
        /// a path separator.
        /// </summary>
        private string m_Path;
        private string m_Family;
        private string m_Model;
        private string[] m_Options;

        /// <summary>
        /// These two lists run in parallel, with the same count and order, so a requirement index
        /// found against the simple names can address the suffixed name. Both stay null until
        /// UpdateAssemblies runs.
        /// </summary>
        private List<string> m_InstalledBoardsSimple = null;
        private List<string> m_InstalledBoardsSuffixed = null;

        /// <summary>
        /// Because \w also matches '_', the greedy prefix backtracks to the last underscore, and
        /// the suffix keeps that underscore: "Board_2" gives prefix "Board" and suffix "_2". A name
        /// with no underscore does not match.
        /// </summary>
        private Regex m_BoardNameUnderScoreSuffixRegex = new Regex(@"^(?<prefix>\w+)(?<suffix>_\w+)");
        /// <summary>
        /// Same split without the underscore in the suffix: "Board_2" gives prefix "Board" and
        /// suffix "2".
        /// </summary>
        private Regex m_BoardNameSuffixRegex = new Regex(@"^(?<prefix>\w+)_(?<suffix>\w+)");

        /// <summary>
        /// Built in Build and used by DiscoverLogicalHardware; UnknownElementHandler compares the
        /// sender against it to name the document in its report.
        /// </summary>
        private XmlSerializer m_keysSerializer;

        /// <summary>
        /// Exported types of the LogicalMeasHW assembly, gathered in Build and passed to the
        /// builder by ConstructLogicalHardware.
        /// </summary>
        private Type[] m_HadsTypes;

        private LhwoBuilder m_Builder;

        /// <summary>
        /// Singleton accessor
        /// </summary>
        public static HardwareFactory Instance
        {
            // Double-checked locking: the second null check inside the lock stops two threads that
            // both saw null from creating two instances.
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new HardwareFactory();
                        } 
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Only captures the shared reporters and creates the builder; no hardware is loaded until
        /// Build.
        /// </summary>
        private HardwareFactory()
        {
            
            m_StatusReporter = StatusReporter.Instance;
            m_HadsErrorBuilder = HadsErrorBuilder.Instance;

            
            m_Builder = new LhwoBuilder();
        }

        /// <summary>
        /// Current Hardware Manager object
        /// </summary>
        public HardwareManager HardwareManager
        {
            get
            {
                return m_HardwareManager;
            }
        }

        /// <summary>
        /// Returns a list of installed boards
        /// </summary>
        public string[] InstalledBoards
        {
            // Throws before Build has called UpdateAssemblies, because the list is still null.
            get
            {
                return m_InstalledBoardsSimple.ToArray();
            }
        }

        /// <summary>
        /// Binds all LHWOs to their physical device drivers
        /// </summary>
        public void Bind()
        {
            // A missing manager shows up here as a caught exception and is reported as a binding
            // failure, like any other failure; nothing is rethrown.
            try
            {
                m_HardwareManager.BindHardware();
            }
            catch (Exception e)
            {
                m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.BindingFailure, e.Message);
            }
        }

        /// <summary>
        /// Does a pre-initialize of all LHWOs
        /// </summary>
        public void PreInit()
        {
            try
            {
                m_HardwareManager.PreInitHardware();
            }
            catch (Exception e)
            {
                m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.PreInitFailure, e.Message );
            }
        }

        /// <summary>
        /// Initializes all LHWOs
        /// </summary>
        public void Init()
        {
            try
            {
                m_HardwareManager.InitHardware();
            }
            catch (Exception e)
            {
                m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.ConstructionFailure, e.Message );
            }
        }

        /// <summary>
        /// Shut downs all LHWOs
        /// </summary>
        public void Shutdown()
        {
            try
            {
                m_HardwareManager.ShutdownHardware();
            }
            catch (Exception e)
            {
                m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.ShutDownFailure, e.Message);
            }
        }

        /// <summary>
        /// Builds all HAL objects
        /// </summary>
        /// <param name="path">path to serialized physics data</param>
        /// <param name="family">PelraRel model family</param>
        /// <param name="model">PelraRel model number</param>
        /// <param name="options">list of PelraRel options</param>
        public void Build(string path, string family, string model, string[] options,List<ConstructionSpecifier> constructionSpecifiers , int debugLevel)
        {

            // The path parameter is replaced by the registry value, so m_Path and every file
            // location below come from the registry.
            path = RegistryAccess.Instance.GetStringSAPhysicsRegistryValue("HardwarePath");
            System.Diagnostics.Debug.WriteLine("构造硬件信息");
            m_Path = path;
            m_Family = family;
            m_Model = model;
            m_Options = options;


            // Loaded before the try block, so a missing or malformed file throws straight to the
            // caller.
            XmlDocument physicsHwDoc = LoadPhysicsHdwXml();

            try
            {
                //硬件发现,constructionSpecifiers提供查找的框架（比如有bus， 位置等信息）
                var discoveryFactory = new HardwareDiscoveryRequirementsFactory("HardwareDiscovery", BuildDiscoverySpecifiers(constructionSpecifiers));
                discoveryFactory.Build();
                discoveryFactory.Bind(new string[] { }, new string[] { }, PhysicsModelFamilyConverter.Instance.GetFamilyFromModel(m_Family), options);

                //LHWO创建管理器，用来创建硬件对象LHWO
                XmlNodeReader hwNodeReader = new XmlNodeReader(physicsHwDoc.SelectSingleNode("/Physics/HardwareManager"));
                XmlSerializer serializer = XmlSerializerCache.Current.GetSerializer(typeof(HardwareManager));
                // Replaces any earlier manager, so each Build starts from a fresh manager built
                // from the file.
                m_HardwareManager = (HardwareManager)serializer.Deserialize(hwNodeReader);

                // The manager receives the discovery factory built just above.
                m_HardwareManager.BuildHardware(path, model, options,discoveryFactory,debugLevel);

                

                // Must run before DiscoverLogicalHardware, which reads both board lists.
                UpdateAssemblies();

                //创建一个对象，用于序列化和反序列化
                XmlAttributes keyItemAttributes = new XmlAttributes();
                keyItemAttributes.XmlElements.Add(new XmlElementAttribute("Key", typeof(Key)));
                XmlAttributeOverrides keyAttributeOverrides = new XmlAttributeOverrides();
                keyAttributeOverrides.Add(typeof(Keys), "Items", keyItemAttributes);

                //继续创建XML Key结构 
                //这个是PhysicsHdw里面的Keys节点， 
                m_keysSerializer = XmlSerializerCache.Current.GetSerializer(typeof(Keys), keyAttributeOverrides);
                // Unknown elements in the Keys section do not stop deserialization; the handler
                // reports them instead.
                m_keysSerializer.UnknownElement += new XmlElementEventHandler(UnknownElementHandler);

                //查找LogicalMeasHW抽象类（均以此为基类，抽象类）
                List<Type> allExportedTypes = new List<Type>();
                allExportedTypes.AddRange(LogicalMeasHW.GetAssembly().GetExportedTypes());
                m_HadsTypes = allExportedTypes.ToArray();

                // Reports each abstract LogicalMeasHW subclass that no exported type derives from.
                // Such a type is only reported; the build goes on.
                for (int i = 0; i < m_HadsTypes.Length; i++)
                {
                    Type t = m_HadsTypes[i];

                    if (t.IsSubclassOf(typeof(LogicalMeasHW)))
                    {
                        if (t.IsAbstract)
                        {
                            bool hasSubClass = false;
                            for (int j = 0; j < m_HadsTypes.Length; j++)
                            {
                                if (m_HadsTypes[j].IsSubclassOf(t))
                                {
                                    hasSubClass = true;
                                    break;
                                }
                            }
                            if (!hasSubClass)
                            {
                                m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.ConstructionFailure, "Abstract LogicalMeasHW found and not exported: " + t.Name);
                            }
                        }
                    }
                }
            }
            catch (AggregateException ex)
            {
                // Only aggregate exceptions are flattened here; any other exception from this
                // block reaches the caller unchanged.
                throw ex.Flatten();
            }

            // Yields the document of verified, suffixed templates that the builder turns into
            // objects.
            XmlNode verifiedHwNode = DiscoverLogicalHardware(physicsHwDoc);

            LogicalMeasHW[] hwObjects = ConstructLogicalHardware(verifiedHwNode);

            StringBuilder errorReports = new StringBuilder();
            // The manager writes per-object problems into errorReports; they are reported together
            // as one construction failure.
            m_HardwareManager.AddHardware(hwObjects, errorReports);

            if (errorReports.Length != 0)
            {
                m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.ConstructionFailure, errorReports.ToString());
            }
        }

        /// <summary>
        /// Turns the caller's construction records into discovery specifiers, keeping their order.
        /// </summary>
        private List<HardwareDiscoveryRequirementsSpecifier> BuildDiscoverySpecifiers(List<ConstructionSpecifier> inputSpecifiers)
        {
            List<HardwareDiscoveryRequirementsSpecifier> discoverySpecifiers = new List<HardwareDiscoveryRequirementsSpecifier>();

            // Only Instance and PciAddress records produce specifiers, and other types are dropped. A
            // null list throws.
            foreach (var constructionRecord in inputSpecifiers)
            {
                if (constructionRecord.Type == ConstructionSpecifier.SpecifierType.Instance)
                {
                    discoverySpecifiers.Add(new HardwareDiscoveryRequirementsSpecifier(constructionRecord.Instance));
                }
                else if(constructionRecord.Type == ConstructionSpecifier.SpecifierType.PciAddress)
                {
                    discoverySpecifiers.Add(new HardwareDiscoveryRequirementsSpecifier(constructionRecord.PciBus, constructionRecord.PciDevice));
                }
            }
            return discoverySpecifiers;
        }
        /// <summary>
        /// Constructs LHWOs using given information
        /// </summary>
        /// <param name="verifiedHwNode">Hw discovered node</param>
        /// <returns>List of LHWOs</returns>
        public LogicalMeasHW[] ConstructLogicalHardware(XmlNode verifiedHwNode)
        {
            // Depends on m_HadsTypes from Build; called before Build, the builder gets a null type
            // list.
            return (m_Builder.ConstructHardwareObjects(verifiedHwNode, m_HadsTypes));
        }

        /// <summary>
        /// Reports installed hardware onto graph
        /// </summary>
        /// <returns></returns>
        public XmlNode DiscoverLogicalHardware()
        {
            // Rereads the hardware file, but still needs the Keys serializer and board lists that
            // Build sets up.
            XmlDocument physicsHdwDoc = LoadPhysicsHdwXml();
            return (DiscoverLogicalHardware(physicsHdwDoc));
        }

        /// <summary>
        /// Removes the named LHWOs from the hardware manager
        /// </summary>
        /// <param name="hwObjectNames">names of the LHWOs to remove</param>
        public void RemoveLogicalHardware(string[] hwObjectNames)
        {
            StringBuilder errorReports = new StringBuilder();
            // Same report pattern as Build, filed as a shutdown failure.
            m_HardwareManager.RemoveHardware(hwObjectNames, errorReports);

            if (errorReports.Length != 0)
            {
                m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.ShutDownFailure, errorReports.ToString());
            }
        }

        /// <summary>
        /// Updates the current hardware manager
        /// </summary>
        public void Update()
        {
            // The board lists are refreshed after the manager update, so later discovery sees the
            // current boards.
            m_HardwareManager.UpdateHardware();
            UpdateAssemblies();
        }

        /// <summary>
        /// Walks every active key, checks each hardware template against the installed boards, and
        /// copies the ones that pass into a new HardwareBuilder document.
        /// </summary>
        private XmlNode DiscoverLogicalHardware(XmlDocument physicsHwDoc)
        {
            XmlNodeReader keyReader = new XmlNodeReader(physicsHwDoc.SelectSingleNode("/Physics/Keys"));
            Keys keyDatabase = (Keys)m_keysSerializer.Deserialize(keyReader);
            // Sets the shared model, family, board and option values that BuildActiveKeys uses to
            // choose the active keys.
            Key.SetStandards(m_Model, m_Family, m_InstalledBoardsSuffixed.ToArray(), m_Options);

            keyDatabase.BuildActiveKeys();

            // The entire collection of validated Lhwo configurations
            XmlDocument verifiedHwDoc = new XmlDocument();
            verifiedHwDoc.LoadXml("<HardwareBuilder></HardwareBuilder>");
            XmlNode verifiedHwNode = verifiedHwDoc.SelectSingleNode("HardwareBuilder");

            // Assumed true until a non-silent failure is confirmed missing from the verified
            // document below.
            m_HardwareManager.HardwareVerified = true;

            // The complete list of failed board configutations used for creating an error report
            Dictionary<string, string> failedTable = new Dictionary<string, string>();

            string[] boardArray = m_InstalledBoardsSuffixed.ToArray();
            string[] leanArray = m_InstalledBoardsSimple.ToArray();
            // Maps each definition file name to its loaded document, so a file shared by several
            // keys is read from disk only once per call.
            Hashtable keyCache = new Hashtable();

            foreach (Key key in keyDatabase.ActiveKeys)
            {
                if (key.DefinitionFile != null)
                {
                    XmlDocument doc = null;

                    if (!keyCache.ContainsKey(key.DefinitionFile))
                    {
                        // For example, a DefinitionFile of "K.xml" is read from m_Path +
                        // "KeyXml\K.xml".
                        string fileName = m_Path + @"KeyXml\" + key.DefinitionFile;
                        XmlDocument keyDoc = new XmlDocument();
                        keyDoc.Load(fileName);
                        keyCache.Add(key.DefinitionFile, keyDoc);
                        doc = keyDoc;
                    }
                    else
                    {
                        doc = (XmlDocument)keyCache[key.DefinitionFile];
                    }

                    // The key's Name selects its element under HardwareBuilder, and each
                    // non-comment child of that element is one hardware template.
                    XmlNode def = doc.SelectSingleNode("HardwareBuilder/" + key.Name);

                    foreach (XmlNode hwNode in def.ChildNodes)
                    {
                        if (hwNode.NodeType == XmlNodeType.Comment)
                        {
                            // Ignore comments
                            continue;
                        }

                        XmlNode reqNode = hwNode.SelectSingleNode("Requires");
                        // A missing Requires element gives an empty requirement string, which is
                        // still passed to the verifier.
                        string installReq = reqNode != null ? reqNode.InnerText.Trim() : "";

                        int[] satisfiedRequirements = new int[] { };

                        string customVerifierKey = null;

                        CustomLogicalHardwareRequirementsHandler handler;
                        bool verified;

                        bool silentVerified = false;
                        // A Silent value that bool.Parse rejects is reported and treated as false,
                        // so the template's failure still counts.
                        if (reqNode != null && reqNode.Attributes["Silent"] != null)
                        {
                            try
                            {
                                silentVerified = bool.Parse(reqNode.Attributes["Silent"].InnerText);
                            }
                            catch
                            {
                                m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.ParseFailure, "Failed to Parse Silent attribute on requires tag for " + hwNode.Name);
                                silentVerified = false;
                            }
                        }

                        // A CustomVerifier attribute replaces the standard check and also receives
                        // the suffixed board names. The standard check only sees the simple names.
                        if (reqNode != null && reqNode.Attributes["CustomVerifier"] != null)
                        {
                            customVerifierKey = reqNode.Attributes["CustomVerifier"].InnerText;
                            handler = new CustomLogicalHardwareRequirementsHandler(customVerifierKey);
                            verified = handler.Verify(installReq, boardArray, leanArray, ref satisfiedRequirements);
                        }
                        else
                        {
                            // On success, satisfiedRequirements holds indices into the board lists
                            // that the later suffix lookups rely on.
                            verified = Requirements.Verify(installReq,leanArray, ref satisfiedRequirements);

                        }

                        if (!verified)
                        {
                            string lhwName = hwNode.SelectSingleNode("Name").InnerText;

                            // Only the first failing requirement string per name is kept, and
                            // silent templates never enter the table.
                            if (silentVerified == false && !failedTable.ContainsKey(lhwName))
                            {
                                failedTable.Add(lhwName, installReq);
                            }
                        }
                        else
                        {
                            // Thinned to one board per distinct device file before the
                            // construction policy is chosen.
                            satisfiedRequirements = FilterSuffixes(satisfiedRequirements);

                            ConstructionPolicy policy;

                            // Default policy: First when at least one board index remains,
                            // otherwise Single with no suffix.
                            if (satisfiedRequirements.Length > 0)
                            {
                                policy = ConstructionPolicy.First;
                            }
                            else
                            {
                                policy = ConstructionPolicy.Single;
                            }

                            // A construction attribute overrides the default. It is parsed
                            // case-insensitively, and a value that does not parse leaves the
                            // default in place.
                            if (hwNode.Attributes["construction"]!=null)
                            {
                                string constructionAttribute = hwNode.Attributes["construction"].Value;
                                ConstructionPolicy customPolicy;
                                if (Enum.TryParse(constructionAttribute,true,out customPolicy)){
                                    policy = customPolicy;
                                }
                            }         

                            switch (policy)
                            {
                                case ConstructionPolicy.First:
                                    // A board name with no underscore fails the regex, so its
                                    // suffix is the empty string and the names are copied
                                    // unchanged.
                                    string boardName = m_InstalledBoardsSuffixed[satisfiedRequirements[0]];
                                    Match match = m_BoardNameUnderScoreSuffixRegex.Match(boardName);
                                    string suffix = match.Groups["suffix"].Value;
                                    ImportNode(hwNode, verifiedHwNode, suffix);
                                    break;
                                case ConstructionPolicy.Multiple:
                                    // One copy per satisfied board: boards "B_1" and "B_2" give
                                    // copies suffixed "_1" and "_2".
                                    foreach (int boardIdx in satisfiedRequirements)
                                    {
                                        string mBoardName = m_InstalledBoardsSuffixed[boardIdx];
                                        match = m_BoardNameUnderScoreSuffixRegex.Match(mBoardName);
                                        suffix = match.Groups["suffix"].Value;
                                        ImportNode(hwNode, verifiedHwNode, suffix);
                                    }
                                    break;
                                case ConstructionPolicy.Single:
                                    ImportNode(hwNode, verifiedHwNode);
                                    break;
                                case ConstructionPolicy.Custom:

                                    bool foundCustomConstructor = false;

                                    //Get the customConstructor attribute, if it exists.
                                    XmlNode customConstructorAttribute = hwNode.Attributes.GetNamedItem("customConstructor");

                                    // Without a customConstructor attribute, the template is not
                                    // copied and an indeterminate failure is reported.
                                    if (customConstructorAttribute != null){
                                        //Get the type of Handler object to use
                                        CustomConstructionPolicyHandler handler2 = new CustomConstructionPolicyHandler(customConstructorAttribute.InnerText);

                                        if (handler2 != null){
                                            List<CustomConstructionInfo> ccInfo = handler2.GetSuffixes(m_InstalledBoardsSuffixed, satisfiedRequirements);

                                            foreach (CustomConstructionInfo ccInfoItem in ccInfo){
                                                // The handler returns suffixes without a leading
                                                // underscore, so one is added to each. The two
                                                // suffixes can differ, which makes ImportNode add a
                                                // HardwareSuffix element.
                                                ImportNode(hwNode, verifiedHwNode, "_" + ccInfoItem.LHWOSuffix, "_" + ccInfoItem.LatchSuffix);
                                            }

                                            foundCustomConstructor = true;
                                        }
                                    }

                                    if (foundCustomConstructor == false)
                                    {
                                        m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.IndeterminateFailure, "Failed to find custom constructor for " + hwNode.Name);
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // A failure is forgiven when some verified template's Name contains the failed name.
            foreach (KeyValuePair<string, string> kvp in failedTable)
            {
                string lhwName = kvp.Key;
                string reqString = kvp.Value;

                bool found = false;

                foreach (XmlNode node in verifiedHwNode)
                {
                    XmlNode nameNode = node.SelectSingleNode("Name");
                    // This is a substring test, so a verified "Lhwo_1" satisfies a failed "Lhwo",
                    // and so does any other name that merely contains it.
                    if ((nameNode != null) && (nameNode.InnerText.IndexOf(lhwName) >= 0))
                    {
                        found = true;
                        break;
                    }
                }

                // One unresolved failure is enough to clear HardwareVerified for the whole set.
                if (!found)
                {
                    m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.HardwareVerifyFailure, lhwName + "failed its requirements: " + reqString);
                    m_HardwareManager.HardwareVerified = false;
                }
            }

            return (verifiedHwNode);
        }

        /// <summary>
        /// Keeps at most one board per distinct device file returned by the hardware manager, in
        /// input order.
        /// </summary>
        private int[] FilterSuffixes(int[] suffixIndices)
        {
            // Zero or one index is returned unchanged, even when that board's name has no
            // underscore.
            if (suffixIndices.Length <= 1)
            {
                return suffixIndices;
            }

            List<string> dllMatches = new List<string>();
            List<int> filteredIndices = new List<int>();
            foreach (int i in suffixIndices)
            {
                // With two or more indices, boards whose names fail the regex are dropped.
                Match match = m_BoardNameSuffixRegex.Match(m_InstalledBoardsSuffixed[i]);
                if (match.Success)
                {
                    string boardType = match.Groups["prefix"].Value;
                    string dllFn = HwMgr.HardwareManager.Instance.GetFullDeviceFileName(boardType, match.Groups["suffix"].Value);
                    // Boards with no device file are always kept. Otherwise only the first board
                    // for each file survives: if "A_1" and "A_2" return the same file, only "A_1"
                    // is kept.
                    if (dllFn == null)
                    {
                        filteredIndices.Add(i);
                    }
                    else if (!dllMatches.Contains(dllFn))
                    {
                        dllMatches.Add(dllFn);
                        filteredIndices.Add(i);
                    }
                }
            }

            return filteredIndices.ToArray();
        }

        private void UpdateAssemblies()
        {
            // Rebuilds both lists from the hardware manager's assembly IDs, keeping their order so
            // indices line up.
            m_InstalledBoardsSuffixed = new List<string>(HwMgr.HardwareManager.Instance.GetAssemblyIDs());
            m_InstalledBoardsSimple = new List<string>(m_InstalledBoardsSuffixed.Count);

            foreach (string boardNameSuffixed in m_InstalledBoardsSuffixed)
            {
                // "Board_2" adds "Board"; a name with no underscore is added whole.
                Match match = m_BoardNameUnderScoreSuffixRegex.Match(boardNameSuffixed);
                if (match.Success)
                {
                    m_InstalledBoardsSimple.Add(match.Groups["prefix"].Value);
                }
                else
                {
                    m_InstalledBoardsSimple.Add(boardNameSuffixed);
                }
            }
        }

        /// <summary>
        /// Copies a template under parentNode, optionally suffixing its names. A null suffix copies
        /// the template unchanged.
        /// </summary>
        private static void ImportNode( XmlNode templateNode, XmlNode parentNode, string suffix = null, string latchSuffix = null)
        {
            // Works on a clone, so the cached key document keeps its original names for later keys
            // and copies.
            XmlNode node = templateNode.Clone();

            if (suffix != null)
            {
                // If latch suffix was not declared, we assume 1:1 mapping of device suffix to latch suffix
                if (latchSuffix == null)
                {
                    latchSuffix = suffix;
                }

                // After node is cloned, it needs to be appended with the appropriate numeric suffix:
                // 1) LhwoType node
                XmlNode lhwoTypeNode = node.SelectSingleNode("Name");
                if (lhwoTypeNode != null)
                {
                    lhwoTypeNode.InnerText = lhwoTypeNode.InnerText + suffix;
                }

                // 2) Name of all child elements.
                foreach (XmlNode ioNode in node.ChildNodes)
                {
                    XmlNode ioNameNode = ioNode.SelectSingleNode("Name");

                    if (ioNameNode != null)
                    {
                        ioNameNode.InnerText = ioNameNode.InnerText + latchSuffix;
                    }
                }

                // Find ALL elements that have the attribute 'appendSuffix'.
                // If the value of the attribute is 'true', the InnerText of that node gets the Suffix attached.
                FixupAppendSuffix(node, latchSuffix);


                // With suffix "_1" and latch "_3", Name becomes "Lhwo_1", child names end in "_3",
                // and a HardwareSuffix of "3" is added, with the leading character removed by
                // Substring(1).
                if (suffix.CompareTo(latchSuffix) != 0)
                {
                    //Add a Hardware Suffix, used instead of the hardware suffix for finding the device name in Hardware Manager.
                    XmlDocument suffixDoc = new XmlDocument();
                    suffixDoc.LoadXml("<HardwareSuffix>" + latchSuffix.Substring(1) + "</HardwareSuffix>");
                    XmlNode suffixNode = node.OwnerDocument.ImportNode(suffixDoc.DocumentElement, true);
                    node.AppendChild(suffixNode);
                }
            }

            XmlDocument doc = parentNode.OwnerDocument;
            // The clone belongs to the key document, so it must be imported before it can be
            // appended to the verified document.
            parentNode.AppendChild(doc.ImportNode(node, true));
        }

        /// <summary>
        /// Depth-first walk that appends the suffix to every element, at any depth below node,
        /// marked appendSuffix.
        /// </summary>
        private static void FixupAppendSuffix(XmlNode node, string suffix)
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Attributes != null)
                {
                    XmlAttributeCollection childAttributes = childNode.Attributes;

                    // Only the exact lowercase text "true" counts; "True" is ignored.
                    if ( (childAttributes["appendSuffix"] != null) && (childAttributes["appendSuffix"].InnerText == "true") )
                    {
                        childNode.InnerText = childNode.InnerText + suffix;
                    } 
                }
                FixupAppendSuffix(childNode, suffix);
            }
        }

        /// <summary>
        /// 加载硬件配置
        /// </summary>
        /// <returns></returns>
        private XmlDocument LoadPhysicsHdwXml()
        {
            XmlDocument physicsHwDoc = new XmlDocument();
            // For model "M", the file read is m_Path + "PhysicsHdw.M.xml".
            physicsHwDoc.Load(m_Path + @"PhysicsHdw." + m_Model + ".xml");

            return physicsHwDoc;
        }

        private void UnknownElementHandler(object sender, XmlElementEventArgs e)//创建xml序列化时的 未知节点处理
        {
            string document;

            // Names the document in the report; only the Keys serializer has this handler attached
            // here.
            if ((XmlSerializer)sender == m_keysSerializer)
            {
                document = "keys";
            }
            else
            {
                document = "unknown XML";
            }

            string errString = String.Format("Unexpected element \"{0}\" encountered while deserializing {1} ({2})",
                  e.Element.Name,
                  document,
                  e.Element.OuterXml);

            // Stops under a debugger in debug builds. Release builds only file the report below,
            // and deserialization continues.
            Debug.Assert(false, "Unknown XML Element encountered", errString);

            m_HadsErrorBuilder.insertConstructionReport(ReportEnumType.ConstructionFailure, errString);
        }
    }
}
