/*
 * Hosts a spectrum-analyzer physics server, publishes it over .NET Remoting, and builds the
 * request objects and managers that talk to it. The constructor parses the "host:port" target into
 * m_ConnectTo and m_port, optionally loads a construction config and registers TCP server
 * channels, then starts a worker thread that runs CreatePhysics. CreatePhysics, or StartHads,
 * which builds from the loaded config instead, constructs and publishes the server, then registers
 * the request factory with several managers and this object with CPAAnalyzerManager. The settings
 * classes below share an Init/SetParam pair that seeds defaults and copies incoming values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PelraRel.Physics;
using PelraRel.SAPhysics.HWCapability;
using PelraRel.SAPhysics.PhysicsStatus;
using PelraRel.SAPhysics.ResourceLock;
using PelraRel.SAPhysics.ServerConstruction;
using PelraRel.SAPhysics.SweptBuckets;
using HADS;
using Newtonsoft.Json;
using ObreTra.Communication;
using ObreTra.Log;
using ObreTra.Manager;

namespace ObreTra.Device.CPAAnalyzer
{
    /// <summary>
    /// Every request object comes from requestFactory, so SetupHotPlug and GetRequestLimitData need
    /// CreatePhysics, StartHads or SetupRequests to have assigned it first.
    /// </summary>
    public class CPAAnalyzer
    {
        private ServerConstruction serverConstructor;
        private SAHardwareControlFactory controlFactory;
        private PhysicsServer server;
        private ConstructHadsConfig configs;
        /// <summary>
        /// Hardware-info path passed to ServerConstruction.Construct in StartHads.
        /// </summary>
        private string m_hadshwpath;

        /// <summary>
        /// Target in "host:port" form once SetConnectToGlobals has run; a bare host gets the port
        /// appended. Every PhysicsRequestFactory and RequestTypesList here is built from it.
        /// </summary>
        public string m_ConnectTo;
        /// <summary>
        /// Port for the remoting channels and for server.Port; the constructor's retry loop raises
        /// it when channel registration fails.
        /// </summary>
        private int m_port;
        private bool constructHads;
        private HardwareManager hwManager;
        private bool json;
        /// <summary>
        /// The connectTo argument kept exactly as given.
        /// </summary>
        private string connectTo;
        private PhysicsRequestFactory requestFactory;
        private Thread thread;
        /// <summary>
        /// Created once by SetupRequests or SetupHotPlug; ResourceLockComplete writes the acquired
        /// handle into it.
        /// </summary>
        public SweptBucketsRequest sweptBucketsRequest;
        private ResourceLockRequest ResourceLockRequest;
        private PelraRel.SAPhysics.ResourceLock.CompleteEventHandler m_ResourceLockCompleteEventHandler;
        /// <summary>
        /// Used only when the target has no port. It is overwritten from the "Port" app setting
        /// when that exists, and the constructor does this before SetConnectToGlobals reads it.
        /// </summary>
        private int m_defaultPort = 3574;
        private object completeLock = new object();
        private AutoResetEvent m_IQWait = new AutoResetEvent(false);
        /// <summary>
        /// Handle from the last successful resource lock; keeps its initial value until
        /// ResourceLockComplete sees a successful acquire.
        /// </summary>
        Guid ResourceLock = Guid.Empty;
        /// <summary>
        /// Set by ResourceLockComplete after each completion, whether or not the lock was acquired.
        /// </summary>
        private AutoResetEvent waitForResource = new AutoResetEvent(false);
        /// <summary>
        /// Prefix matched in GetFullyQualifiedHostName; a host address containing it makes that
        /// method return the bare host name.
        /// </summary>
        const string m_selfAssigned = "169.254";

        /// <summary>
        /// Reads the port setting before parsing connectTo, so a bare host picks up the configured
        /// default. A null connectTo makes SetConnectToGlobals throw, and that exception leaves the
        /// constructor.
        /// </summary>
        public CPAAnalyzer(bool showNotifyIcon, string hadshwpath, string connectTo, bool constructHads, bool json)
        {
            this.connectTo = connectTo;
            this.json = json;
            string port = LocalConfigManager.GetAppSettingValue("Port");
            if (port != null)
                m_defaultPort = Convert.ToInt32(port);
            this.constructHads = constructHads;

            SetConnectToGlobals(connectTo);
            this.m_hadshwpath = hadshwpath;
            if (constructHads)
            {
                DebugShow.Instance.Init(true, true);

                string FileName = "PhysicsTestConfig.xml";
                // The config starts with default values and is filled from disk only when the file
                // exists in the current directory.
                configs = new ConstructHadsConfig() { FileName = FileName };
                if (File.Exists(FileName))
                {
                    configs.FileName = FileName; configs.Deserialize();
                }
                // With the dialog flag set or no file present, ExitNow decides whether
                // construction stops. Otherwise the selection check below applies only when more
                // than one configuration is stored.
                if ((configs.ShowConfigDialogAtStartup) || (File.Exists(FileName) == false))
                {
                    if (configs.ExitNow)
                    {
                        Console.WriteLine("configs.ShowConfigDialogAtStartup");
                        Console.ReadKey();
                        // Returning here leaves the object with no remoting channels and no worker
                        // thread, although m_ConnectTo and m_port are already set.
                        return;
                    }
                }
                else
                {
                    if (configs.NumberOfConfigurations > 1)
                    {
                        if (configs.ShowConfigSelectionDialogAtStartup)
                        {
                            if (configs.ExitNow)
                            {
                                Console.WriteLine("configs.NumberOfConfigurations");
                                Console.ReadKey();
                                return;
                            }
                        }
                    }
                }
                // Tries successive ports until the loopback channel registers; for example, if
                // 3574 fails, the next attempt uses 3575. Channels are registered only on this
                // constructHads path.
                while (true)
                {
                    if (RegisterIpv4Ipv6ServerChannels("PhysicsServer", m_port))
                    {
                        break;
                    }
                    Console.WriteLine($"RegisterIpv4Ipv6ServerChannels Failed m_port:{m_port}");
                    ++m_port;
                }
            }
            try
            {
                // The worker gets the physics culture, so culture-sensitive work in CreatePhysics,
                // such as sorting options, follows it. This catch covers only creating and
                // starting the thread, because CreatePhysics handles its own exceptions.
                thread = new Thread(CreatePhysics);
                thread.CurrentCulture = PhysicsCulture.DefaultCulture;
                thread.CurrentUICulture = PhysicsCulture.DefaultCulture;

                thread.Start();
            }
            catch (Exception ex)
            {
                LogHelper.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds the server from the loaded ConstructHadsConfig instead of fixed options, then
        /// does the same request-factory and manager registration as CreatePhysics. Server
        /// construction happens only when the constructor ran with constructHads; the factory and
        /// registrations happen either way. Any exception stops the remaining steps and is only
        /// logged.
        /// </summary>
        protected void StartHads()
        {
            try
            {
                if (constructHads)
                {
                    LogHelper.Info("Start StartHads");
                    // Option codes are collected in a fixed order: the two free-text options when
                    // they are non-empty, then each enabled flag in turn.
                    ArrayList opts = new ArrayList();
                    if (configs.option != "") opts.Add(configs.option);
                    if (configs.optEPn != "") opts.Add(configs.optEPn);
                    if (configs.optMPB == true) opts.Add("MPB");
                    if (configs.optLNP == true) opts.Add("LNP");
                    if (configs.optP03 == true) opts.Add("P03");
                    if (configs.optP04 == true) opts.Add("P04");
                    if (configs.optP06 == true) opts.Add("P06");
                    if (configs.optP07 == true) opts.Add("P07");
                    if (configs.optP08 == true) opts.Add("P08");
                    if (configs.optP13 == true) opts.Add("P13");
                    if (configs.optP14 == true) opts.Add("P14");
                    if (configs.optP26 == true) opts.Add("P26");
                    if (configs.optP32 == true) opts.Add("P32");
                    if (configs.optP40 == true) opts.Add("P40");
                    if (configs.optP43 == true) opts.Add("P43");
                    if (configs.optP44 == true) opts.Add("P44");
                    if (configs.optP50 == true) opts.Add("P50");
                    if (configs.optB25 == true) opts.Add("B25");
                    if (configs.optD25 == true) opts.Add("D25");
                    if (configs.optB40 == true) opts.Add("B40");
                    if (configs.optS40 == true) opts.Add("S40");
                    if (configs.optEA3 == true) opts.Add("EA3");
                    if (configs.optFSA == true) opts.Add("FSA");
                    if (configs.optBBA == true) opts.Add("BBA");
                    if (configs.optB85 == true) opts.Add("B85");
                    if (configs.optB1A == true) opts.Add("B1A");
                    if (configs.optB1X == true) opts.Add("B1X");
                    if (configs.optB1Y == true) opts.Add("B1Y");
                    if (configs.optB2X == true) opts.Add("B2X");
                    if (configs.optB5X == true) opts.Add("B5X");
                    if (configs.optH1G == true) opts.Add("H1G");
                    if (configs.optB1G == true) opts.Add("B1G");
                    if (configs.optEDC == true) opts.Add("EDC");
                    if (configs.optWF1 == true) opts.Add("WF1");
                    if (configs.optR13 == true) opts.Add("R13");
                    if (configs.optALB == true) opts.Add("ALB");
                    if (configs.optEXM == true) opts.Add("EXM");
                    if (configs.optMPA == true) opts.Add("MPA");
                    if (configs.optFS1 == true) opts.Add("FS1");
                    if (configs.optFS2 == true) opts.Add("FS2");
                    if (configs.optNF2 == true) opts.Add("NF2");
                    if (configs.optRT1 == true) opts.Add("RT1");
                    if (configs.optRT2 == true) opts.Add("RT2");
                    if (configs.optRB1 == true) opts.Add("RB1");
                    if (configs.optRBE == true) opts.Add("RBE");
                    if (configs.optWT1 == true) opts.Add("WT1");
                    if (configs.optWT2 == true) opts.Add("WT2");
                    if (configs.optFT1 == true) opts.Add("FT1");
                    if (configs.optFT2 == true) opts.Add("FT2");
                    if (configs.optFP1 == true) opts.Add("FP1");
                    if (configs.optFP2 == true) opts.Add("FP2");
                    if (configs.optDCF == true) opts.Add("DCF");
                    if (configs.optDP2 == true) opts.Add("DP2");
                    if (configs.optDP4 == true) opts.Add("DP4");
                    if (configs.optPB1 == true) opts.Add("PB1");
                    if (configs.optPB2 == true) opts.Add("PB2");
                    if (configs.optPAA == true) opts.Add("PAA");
                    if (configs.optLNA == true) opts.Add("LNA");
                    if (configs.optCRW == true) opts.Add("CRW");
                    if (configs.opt107 == true) opts.Add("107");
                    // Collects the model name and chosen options into a description, with a
                    // hardware-verification note added after construction.
                    StringBuilder builder = new StringBuilder(configs.ProductFamilyMember.GetModelName() + " ");
                    foreach (string option in opts) builder.Append(" " + option);
                    LogHelper.Info($"new ServerConstruction");
                    this.serverConstructor = new ServerConstruction();
                    List<ConstructionSpecifier> specifiers = new List<ConstructionSpecifier>();
                    LogHelper.Info($"new ConstructionSpecifier");
                    // A single specifier built from the configured PCI and device addresses.
                    specifiers.Add(new ConstructionSpecifier(configs.PciAddress, configs.DeviceAddress));
                    LogHelper.Info($"PhysicsServer m_server init Start");
                    server =
                        (PhysicsServer)
                        serverConstructor.Construct(m_hadshwpath, configs.ProductFamilyMember.GetModelNumber(), configs.Model,
                            (String[])opts.ToArray(typeof(string)), configs.SerialNumber,
                            specifiers, 0);
                    LogHelper.Info($"PhysicsServer m_server init Success");
                    // Init runs before Port is assigned and before the server is published, so
                    // remote callers reach an initialised instance.
                    this.server.Init();
                    this.server.Port = m_port;
                    // Publishes the server under the full type name of IPhysicsServer as its
                    // object URI, on whatever channels the constructor registered.
                    RemotingServices.Marshal(server, typeof(IPhysicsServer).ToString());
                    controlFactory = SAHardwareControlFactory.Instance;
                    hwManager = controlFactory.HardwareManager;
                    DebugShow.Instance.innerForm().SetServer(this.server);
                    if (hwManager.HardwareVerified) builder.Append(" Local Hardware Verified");
                    else builder.Append(" No Local Hardware ");
                }
                // Created on both paths, from m_ConnectTo and the json flag.
                requestFactory = new PhysicsRequestFactory(m_ConnectTo, json);

                VersionInfoManager.GetInstance().Register(requestFactory);
                PhysicsStatusManager.GetInstance().Register(requestFactory);
                FrequencyCountManager.GetInstance().Register(requestFactory);

                LogHelper.Info($"Register AlignmentManager m_requestFactory");
                // The alignment manager receives the factory before DoWorkPowerUpAlignment is
                // called. CPAAnalyzerManager is registered last, once that call has returned.
                AlignmentManager.GetInstance().Register(requestFactory);
                LogHelper.Info($"DoWorkPowerUpAlignment");
                AlignmentManager.GetInstance().DoWorkPowerUpAlignment();
                LogHelper.Info($"Register CPAAnalyzerManager");
                CPAAnalyzerManager.GetInstance().Register(this);
            }
            catch (Exception ex)
            {
                LogHelper.Fatal(ex.StackTrace);
            }


        }

        /// <summary>
        /// Worker-thread start-up. Constructs hardware control with a fixed model, family and
        /// option set, wraps its algorithm builders in a PhysicsServer, publishes it, and registers
        /// a request factory with the managers. Any exception ends the sequence at that step and is
        /// only logged, so every later registration is skipped.
        /// </summary>
        protected void CreatePhysics()
        {
            try
            {
                string allConfigs =
                    "526,EP2,B25,PFR,P26";
                string[] options = allConfigs.Split(',');
                string fullHadsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Basicsconfig\HardwareInfo\");
                string physicsFamily = "Genova";
                string modelNumber = "N9020A";
                List<string> sortedOptions = new List<string>(options);
                // List.Sort compares the strings with the thread's current culture, which the
                // constructor set to PhysicsCulture.DefaultCulture.
                sortedOptions.Sort();
                options = sortedOptions.ToArray();
                // The singleton fetch and Construct both run as thread-pool tasks while this
                // thread blocks on Result and Wait. An exception inside Construct arrives wrapped
                // in an AggregateException and is handled by the catch below.
                controlFactory = Task<SAHardwareControlFactory>.Factory.StartNew(() => SAHardwareControlFactory.Instance).Result;

                Task.Factory.StartNew(() => controlFactory.Construct(fullHadsPath, modelNumber, physicsFamily, options, 0)).Wait();
                // Construction errors are logged only when hardware was verified, and start-up
                // continues in either case.
                if (controlFactory.HardwareVerified && !string.IsNullOrEmpty(controlFactory.ConstructionErrors))
                {
                    LogHelper.Error(controlFactory.ConstructionErrors);
                }
                Hashtable constructed = controlFactory.AlgorithmBuilders;
                // The server is built from the factory's AlgorithmBuilders table, then
                // initialised, given m_port and published in the same order as in StartHads.
                server = new PhysicsServer(constructed);
                this.server.Init();
                this.server.Port = m_port;
                RemotingServices.Marshal(server, typeof(IPhysicsServer).ToString());
                requestFactory = new PhysicsRequestFactory(m_ConnectTo, json);
                VersionInfoManager.GetInstance().Register(requestFactory);
                PhysicsStatusManager.GetInstance().Register(requestFactory);
                FrequencyCountManager.GetInstance().Register(requestFactory);

                LogHelper.Info($"Register AlignmentManager m_requestFactory");
                AlignmentManager.GetInstance().Register(requestFactory);
                LogHelper.Info($"DoWorkPowerUpAlignment");
                AlignmentManager.GetInstance().DoWorkPowerUpAlignment();
                LogHelper.Info($"Register CPAAnalyzerManager");
                CPAAnalyzerManager.GetInstance().Register(this);
            }
            catch (Exception ex)
            {
                LogHelper.Fatal(ex.StackTrace);
            }

        }

        /// <summary>
        /// Replaces requestFactory with a new one for m_ConnectTo on every call. The swept-buckets
        /// and resource-lock requests are built only once, while sweptBucketsRequest is still null,
        /// so later calls keep the earlier requests bound to the earlier factory.
        /// </summary>
        protected void SetupRequests()
        {
            try
            {
                requestFactory = new PhysicsRequestFactory(m_ConnectTo, json);
                if (sweptBucketsRequest == null)
                {
                    sweptBucketsRequest = (SweptBucketsRequest)requestFactory.ConstructRequest("SweptBuckets");
                    sweptBucketsRequest.DataSourceLocation = "N/A";
                    sweptBucketsRequest.DataSourceLocationType = PelraRel.Physics.DataSource.LocationType.Local;
                    sweptBucketsRequest.DataSourceSimulationType = PelraRel.Physics.DataSource.SimulationType.Normal;
                    ResourceLockRequest = (ResourceLockRequest)requestFactory.ConstructRequest("ResourceLock");
                    // ResourceLockComplete is wrapped by ResourceLockShim before it is subscribed,
                    // and the wrapper is kept in a field alongside the request.
                    m_ResourceLockCompleteEventHandler = ResourceLockShim.Create((PelraRel.SAPhysics.ResourceLock.CompleteEventHandler)ResourceLockComplete);
                    ResourceLockRequest.Complete += m_ResourceLockCompleteEventHandler;
                    sweptBucketsRequest.TGState = false;
                    sweptBucketsRequest.InternalTGState = false;
                    sweptBucketsRequest.TGTriggerSource = PelraRel.Physics.SourceTriggerSource.Video;
                    sweptBucketsRequest.TGAmplitudeStart = -10;
                    sweptBucketsRequest.TGAmplitudeStop = -10;
                }
                // An exception from listing request types is logged like the others; the requests
                // set up above stay in place.
                RequestTypesList requestTypesList = new RequestTypesList(m_ConnectTo, json);
                string[] names = requestTypesList.List;
                Array.Sort(names);

            }
            catch (Exception ex)
            {
                LogHelper.Fatal(ex.StackTrace);
            }

        }

        /// <summary>
        /// Completion callback for ResourceLockRequest. On a successful acquire it stores the
        /// handle on the sweep request and in ResourceLock. It then sets waitForResource either
        /// way, so a waiter must check ResourceLock after waking. If outputs is not ResourceLock
        /// CompleteEventArgs, the cast throws, the exception is logged and the event stays unset.
        /// </summary>
        private void ResourceLockComplete(object sender, object outputs)
        {
            try
            {
                PelraRel.SAPhysics.ResourceLock.CompleteEventArgs args = (PelraRel.SAPhysics.ResourceLock.CompleteEventArgs)outputs;
                if (args.SuccessfulAcquire)
                {
                    sweptBucketsRequest.ResourceHandle = args.ResourcesAcquiredHandle;
                    ResourceLock = args.ResourcesAcquiredHandle;
                }
                waitForResource.Set();
            }
            catch (Exception ex)
            {
                LogHelper.Fatal(ex.StackTrace);
            }


        }




        /// <summary>
        /// Performs the same one-time request setup as SetupRequests but reuses the existing
        /// requestFactory instead of creating one. A start-up path or SetupRequests must therefore
        /// have assigned the factory first.
        /// </summary>
        protected void SetupHotPlug()
        {
            if (sweptBucketsRequest == null)
            {
                sweptBucketsRequest = (SweptBucketsRequest)requestFactory.ConstructRequest("SweptBuckets");
                sweptBucketsRequest.DataSourceLocation = "N/A";
                sweptBucketsRequest.DataSourceLocationType = PelraRel.Physics.DataSource.LocationType.Local;
                sweptBucketsRequest.DataSourceSimulationType = PelraRel.Physics.DataSource.SimulationType.Normal;
                ResourceLockRequest = (ResourceLockRequest)requestFactory.ConstructRequest("ResourceLock");
                m_ResourceLockCompleteEventHandler = ResourceLockShim.Create((PelraRel.SAPhysics.ResourceLock.CompleteEventHandler)ResourceLockComplete);
                ResourceLockRequest.Complete += m_ResourceLockCompleteEventHandler;
                sweptBucketsRequest.TGState = false;
                sweptBucketsRequest.InternalTGState = false;
                sweptBucketsRequest.TGTriggerSource = PelraRel.Physics.SourceTriggerSource.Video;
                sweptBucketsRequest.TGAmplitudeStart = -10;
                sweptBucketsRequest.TGAmplitudeStop = -10;
            }
        }

        private void HotPlugHandler(object sender, EventArgs connectionEventArgs)
        {
            var connectionStatus = connectionEventArgs as ConnectionEventArgs;
            if (!connectionStatus.DiscoveringHardware)
            {
            }
        }



        private bool RegisterIpv4Ipv6ServerChannels(string name, int port)
        {
            String machineName = GetFullyQualifiedHostName();
            IPAddress[] hostAddresses = null;
            try
            {
                hostAddresses = Dns.GetHostAddresses(machineName);
            }
            catch (SocketException)
            {
                LogHelper.Fatal($"RegisterIpv4Ipv6ServerChannels fatal");
                // When resolving the full name fails, the first DNS label is tried instead;
                // "lab1.corp.net" becomes "lab1", and that shorter name also becomes the channel
                // machineName.
                var arr = machineName.Split(".".ToCharArray());
                string partOfName;
                if (arr.Length > 1)
                {
                    partOfName = arr[0];
                    machineName = partOfName;
                }
                else
                {
                    partOfName = "";
                }
                try
                {
                    hostAddresses = Dns.GetHostAddresses(partOfName);
                }
                catch (SocketException)
                {
                    // If the second lookup fails too, hostAddresses stays null, the loop below
                    // runs over an empty array, and only the loopback channel is registered.
                    LogHelper.Fatal($"RegisterIpv4Ipv6ServerChannels fatal second");
                }
            }
            // ind numbers the channel names and advances for every address, including skipped
            // ones, so a name reflects the address's position in the list.
            int ind = 1;
            ListDictionary props = new ListDictionary();
            props["port"] = port;
            // Every channel shares these settings: full type filtering, no version info, the
            // resolved machine name and secure off.
            props["typeFilterLevel"] = "Full";
            props["includeVersions"] = false;
            props["machineName"] = machineName;
            props["secure"] = "False";
            // The formatter sink takes only its own keys (Mono rejects the channel keys such as "port").
            ListDictionary formatterProps = new ListDictionary();
            formatterProps["typeFilterLevel"] = props["typeFilterLevel"];
            formatterProps["includeVersions"] = props["includeVersions"];
            // Example: with a global IPv6 address followed by an IPv4 address on an IPv6-capable
            // OS, the IPv6 entry is skipped and ind becomes 2, so the IPv4 channel is named
            // "PhysicsServer2_v4".
            foreach (IPAddress hostAddress in hostAddresses ?? new IPAddress[0])
            {
                // Non-link-local IPv6 addresses are skipped when the OS supports IPv6. Link-local
                // IPv6 addresses fall through, fail the IPv4 test and only advance ind.
                if (hostAddress.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    if (hostAddress.IsIPv6LinkLocal == false)
                    {
                        if (Socket.OSSupportsIPv6)
                        {
                            ++ind;
                            continue;
                        }
                    }
                }
                if (hostAddress.AddressFamily == AddressFamily.InterNetwork)
                {
                    try
                    {
                        // props is shared across iterations; name and bindTo are overwritten for
                        // each address while the other keys stay the same.
                        props["name"] = name + ind + "_v4";
                        props["bindTo"] = hostAddress.ToString();
                        BinaryServerFormatterSinkProvider bsfsp =
                        new BinaryServerFormatterSinkProvider(formatterProps, null);
                        TcpServerChannel tsc = new TcpServerChannel(props, bsfsp);
                        ChannelServices.RegisterChannel(tsc, false);
                    }
                    catch (Exception ex1)
                    {
                        String text =
                            @"The following error occured during channel creation (application may still run OK): " +
                            ex1.Message;
                        Console.WriteLine(text);
                        LogHelper.Fatal(text);
                    }
                }
                ++ind;
            }
            // Loopback channel, named for example "PhysicsServerlocal_v4"; its registration alone
            // decides the return value.
            props["name"] = (name + "local_v4");
            props["bindTo"] = "127.0.0.1";
            try
            {
                BinaryServerFormatterSinkProvider bsfsp = new BinaryServerFormatterSinkProvider(formatterProps, null);
                TcpServerChannel tsc = new TcpServerChannel(props, bsfsp);
                ChannelServices.RegisterChannel(tsc, false);
            }
            catch (Exception ex1)
            {
                String text =
                                @"The following error occured during channel creation (application may still run OK): " +
                                ex1.Message;
                Console.WriteLine(text);
                LogHelper.Fatal(text);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the host name used for DNS lookup and channel naming. It tries, in order: the DNS
        /// host name plus the DNS suffix of the first up interface that has one; the bare host name
        /// when any of its addresses contains m_selfAssigned; otherwise the host entry name. It
        /// falls back to Environment.MachineName when Dns.GetHostName or the host entry lookup
        /// throws.
        /// </summary>
        private string GetFullyQualifiedHostName()
        {
            string hostName = null;
            try
            {
                hostName = Dns.GetHostName();
            }
            catch
            {
                hostName = Environment.MachineName;
                LogHelper.Error("Dns.GetHostName error");
                return hostName;
            }
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in networkInterfaces)
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties ipInterfaceproperties = networkInterface.GetIPProperties();
                    if (!string.IsNullOrWhiteSpace(ipInterfaceproperties.DnsSuffix))
                    {
                        // Example: host "lab1" with suffix "corp.net" gives "lab1.corp.net". Only
                        // the first up interface with a non-blank suffix counts.
                        hostName += '.' + ipInterfaceproperties.DnsSuffix;
                        return hostName;
                    }
                }
            }
            IPAddress[] hostAddresses = null;
            try
            {
                hostAddresses = Dns.GetHostAddresses(hostName);
                foreach (IPAddress hostAddress in hostAddresses)
                {
                    if (hostAddress.ToString().Contains(m_selfAssigned))
                    {
                        return hostName;
                    }
                }
            }
            catch
            {
                // A lookup failure here is only logged, and the host entry step still runs.
                LogHelper.Error($"Dns.GetHostAddresses error");
            }
            try
            {
                string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                IPHostEntry hostEntry = Dns.GetHostEntry(string.Empty);
                hostName = hostEntry.HostName;
            }
            catch
            {
                hostName = Environment.MachineName;
                LogHelper.Error("Dns.GetHostEntry error");
            }
            return hostName;
        }

        /// <summary>
        /// Parses "host" or "host:port" into m_ConnectTo and m_port. "lab1:4000" gives m_port 4000
        /// and leaves m_ConnectTo unchanged. "lab1" gives m_port = m_defaultPort, and m_ConnectTo
        /// becomes "lab1:3574" under the built-in default. A port that fails to parse is logged;
        /// m_port keeps its previous value and m_ConnectTo stays as passed.
        /// </summary>
        private void SetConnectToGlobals(string hostnameAndPort)
        {
            if (hostnameAndPort == null)
            {
                throw new ArgumentNullException("HostnameAndPort");
            }
            String[] parts = hostnameAndPort.Split(new char[] { ':' });
            m_ConnectTo = hostnameAndPort;
            try
            {
                if (parts.Length > 1)
                {
                    m_port = Int32.Parse(parts[1]);
                }
                else
                {
                    m_port = m_defaultPort;
                }
            }
            catch (FormatException)
            {
                LogHelper.Error("Port component of string parameter not a valid integer numeric");
            }
            catch (OverflowException)
            {
                LogHelper.Error("Port component of string parameter too large");
            }
            if (parts.Length == 1)
            {
                m_ConnectTo += ":" + m_port;
            }
        }

        /// <summary>
        /// Builds a HWCapability request from requestFactory, previews its settings and copies
        /// MaxIQPoints into a new LimitData; every other LimitData member keeps its default. It
        /// throws when requestFactory has not been created yet.
        /// </summary>
        public LimitData GetRequestLimitData()
        {

            HWCapabilityRequest hwCapabilityRequest = (HWCapabilityRequest)requestFactory.ConstructRequest("HWCapability");
            PelraRel.SAPhysics.HWCapability.CompleteEventArgs hwCapability = hwCapabilityRequest.PreviewSettings();
            LimitData limitData = new LimitData();
            limitData.MaxIQPoint = hwCapability.MaxIQPoints;

            return limitData;
        }

        private delegate void SetAlignmentHistoryTextCallback(string text, bool starting);

        private delegate void SetPopErrorGridCallback();

        private delegate void SetPreselectorAdjustCallback(string text);

        private delegate void UpdateRequestMenusDelegate();

        private delegate void UpdateTimeTextDelegate();
    }


    /// <summary>
    /// Plain holder for a command's source, IP address text, command code and executing flag; it
    /// has no behaviour of its own.
    /// </summary>
    public class CPAAnalyzerCMDEntity
    {
        public int Source { get; set; }

        public string IPAddress { get; set; }

        public int CMDCode { get; set; }

        public bool Executing { get; set; }
    }

    /// <summary>
    /// Contract for a settings section: Init resets it to defaults and SetParam copies values from
    /// another instance. Each SetParam below uses an as-cast and a null check, so an argument of
    /// another type is ignored.
    /// </summary>
    public abstract class CPAAnalyzerBaseEntity
    {

        public abstract void Init();
        public abstract void SetParam(CPAAnalyzerBaseEntity entity);

    }

    /// <summary>
    /// Groups one instance of each settings section; each property stays null until it is assigned.
    /// </summary>
    public class TcpServerReceiveData
    {
        public FreqData Freq { get; set; }
        public AmptData Ampt { get; set; }
        public BandWidthData BandWidth { get; set; }
        public SweepData Sweep { get; set; }
        public TraceData Trace { get; set; }
        public TriggerData Trigger { get; set; }
        public SignalData Signal { get; set; }
    }


    /// <summary>
    /// Groups the common, trigger and signal sections; each property stays null until it is
    /// assigned.
    /// </summary>
    public class TcpServerRecIQData
    {
        public CommonData Common { get; set; }
        public TriggerData Trigger { get; set; }
        public SignalData Signal { get; set; }
    }








    /// <summary>
    /// Start and stop are the stored inputs, and SetParam derives center and span from them,
    /// ignoring the incoming CenterFreq and Span.
    /// </summary>
    public class FreqData : CPAAnalyzerBaseEntity
    {
        /// <summary>
        /// Serialized by Newtonsoft.Json as "Start" and "Stop" instead of the property names.
        /// </summary>
        [JsonProperty("Start")]
        public double StartFreq { get; set; }
        public double CenterFreq { get; set; }
        [JsonProperty("Stop")]
        public double StopFreq { get; set; }
        public double Span { get; set; }


        /// <summary>
        /// The defaults agree with SetParam's derivation: (26500000000 + 10000000) / 2 =
        /// 13255000000 and 26500000000 - 10000000 = 26490000000.
        /// </summary>
        public override void Init()
        {
            this.CenterFreq = 13255000000;
            this.Span = 26490000000;
            this.StartFreq = 10000000;
            this.StopFreq = 26500000000;
        }

        public override void SetParam(CPAAnalyzerBaseEntity entity)
        {
            FreqData sample = entity as FreqData;
            if (sample != null)
            {
                this.StopFreq = sample.StopFreq;
                this.StartFreq = sample.StartFreq;
                // Example: start 1e9 and stop 3e9 give center 2e9 and span 2e9. A stop below the
                // start yields a negative span.
                this.CenterFreq = (sample.StopFreq + sample.StartFreq) / 2;
                this.Span = (sample.StopFreq - sample.StartFreq);
            }
        }
    }

    public class AmptData : CPAAnalyzerBaseEntity
    {
        public double ReferenceLevel { get; set; }

        public double MechAttenuation { get; set; }

        public int PREAmpMode { get; set; }


        public override void Init()
        {
            this.ReferenceLevel = 0;
            this.MechAttenuation = 0;
            this.PREAmpMode = 0;
        }

        /// <summary>
        /// Copies all three values as they are, with no range check.
        /// </summary>
        public override void SetParam(CPAAnalyzerBaseEntity entity)
        {
            AmptData sample = entity as AmptData;
            if (sample != null)
            {
                this.ReferenceLevel = sample.ReferenceLevel;
                this.MechAttenuation = sample.MechAttenuation;
                this.PREAmpMode = sample.PREAmpMode;
            }
        }
    }

    public class BandWidthData : CPAAnalyzerBaseEntity
    {
        public double ResolutionBW { get; set; }

        public double VideoBW { get; set; }

        public int RBWFilterType { get; set; }

        public int BWFilter { get; set; }

        public int VBWAverageType { get; set; }

        public override void Init()
        {
            this.ResolutionBW = 3000000;
            this.VideoBW = 3000000;
            this.RBWFilterType = 0;
            this.BWFilter = 0;
            this.VBWAverageType = 0;
        }

        /// <summary>
        /// Copies all five values as they are; the filter and average types stay raw ints.
        /// </summary>
        public override void SetParam(CPAAnalyzerBaseEntity entity)
        {
            BandWidthData sample = entity as BandWidthData;
            if (sample != null)
            {
                this.ResolutionBW = sample.ResolutionBW;
                this.VideoBW = sample.VideoBW;
                this.RBWFilterType = sample.RBWFilterType;
                this.BWFilter = sample.BWFilter;
                this.VBWAverageType = sample.VBWAverageType;
            }
        }
    }

    public class SweepData : CPAAnalyzerBaseEntity
    {

        public double SweepTime { get; set; }

        public int AutoSweep { get; set; }

        public int AutoSweepTimeRule { get; set; }

        public int DataAmount { get; set; }

        public double UpdateInterval { get; set; }

        /// <summary>
        /// Init sets DataAmount without touching NewRecData, so the buffer is resized only when
        /// SetParam sees a different count.
        /// </summary>
        public override void Init()
        {
            this.AutoSweep = 0;
            this.SweepTime = 0.011201866667;
            this.AutoSweepTimeRule = 0;
            this.DataAmount = 4001;
            this.UpdateInterval = 0;
        }

        /// <summary>
        /// Copies SweepTime, AutoSweepTimeRule and DataAmount; AutoSweep and UpdateInterval keep
        /// their current values.
        /// </summary>
        public override void SetParam(CPAAnalyzerBaseEntity entity)
        {
            SweepData sample = entity as SweepData;
            if (sample != null)
            {
                this.SweepTime = sample.SweepTime;
                this.AutoSweepTimeRule = sample.AutoSweepTimeRule;

                // A changed point count replaces CPAAnalyzerManager's NewRecData with a zeroed
                // buffer of the new length; going from 4001 to 1001 points gives a 1001-element
                // array. An unchanged count keeps the existing buffer. A negative count throws
                // here, after SweepTime and the rule are already copied but before DataAmount is
                // updated.
                if (this.DataAmount != sample.DataAmount)
                {
                    CPAAnalyzerManager.GetInstance().NewRecData = new double[sample.DataAmount];
                }
                this.DataAmount = sample.DataAmount;
            }
        }
    }

    public class TraceData : CPAAnalyzerBaseEntity
    {
        public int NumDetectors { get; set; }
        /// <summary>
        /// first detector first trace
        /// </summary>
        public int DetectorMode1 { get; set; }
        /// <summary>
        /// second detector sec trace
        /// </summary>
        public int DetectorMode2 { get; set; }
        /// <summary>
        /// third detector third trace
        /// </summary>
        public int DetectorMode3 { get; set; }

        /// <summary>
        /// Resets to one detector with every mode set to DetectorMode.Normal.
        /// </summary>
        public override void Init()
        {
            this.NumDetectors = 1;
            this.DetectorMode1 = (int)DetectorMode.Normal;
            this.DetectorMode2 = (int)DetectorMode.Normal;
            this.DetectorMode3 = (int)DetectorMode.Normal;
        }

        /// <summary>
        /// Copies NumDetectors, then stores the first NumDetectors modes sorted in descending
        /// numeric order; two detectors with modes 1 and 3 give DetectorMode1 = 3 and DetectorMode2
        /// = 1. Modes beyond NumDetectors keep their old values. A count other than 1, 2 or 3
        /// updates NumDetectors but leaves every mode unchanged.
        /// </summary>
        public override void SetParam(CPAAnalyzerBaseEntity entity)
        {
            TraceData sample = entity as TraceData;
            if (sample != null)
            {
                this.NumDetectors = sample.NumDetectors;
                int[] mode;
                switch (NumDetectors)
                {
                    case 1:
                        mode = new int[] { sample.DetectorMode1 };
                        this.DetectorMode1 = mode[0];
                        break;
                    case 2:
                        mode = new int[] { sample.DetectorMode1, sample.DetectorMode2 };
                        Array.Sort(mode);
                        Array.Reverse(mode);
                        this.DetectorMode1 = mode[0];
                        this.DetectorMode2 = mode[1];
                        break;
                    case 3:
                        mode = new int[] { sample.DetectorMode1, sample.DetectorMode2, sample.DetectorMode3 };
                        Array.Sort(mode);
                        Array.Reverse(mode);
                        this.DetectorMode1 = mode[0];
                        this.DetectorMode2 = mode[1];
                        this.DetectorMode3 = mode[2];
                        break;
                }
            }
        }
    }

    public class SignalData : CPAAnalyzerBaseEntity
    {
        public int Input { get; set; }

        public int FrequencyReferenceType { get; set; }

        /// <summary>
        /// Defaults to the front-panel main RF input and the internal frequency reference, stored
        /// as ints.
        /// </summary>
        public override void Init()
        {
            this.Input = (int)PelraRel.Physics.SignalInput.FpMainRf;
            this.FrequencyReferenceType = (int)PelraRel.Physics.FrequencyReferenceType.Internal;
        }

        /// <summary>
        /// Copies both values as raw ints without checking them against the enums.
        /// </summary>
        public override void SetParam(CPAAnalyzerBaseEntity entity)
        {
            SignalData sample = entity as SignalData;
            if (sample != null)
            {
                this.Input = sample.Input;
                this.FrequencyReferenceType = sample.FrequencyReferenceType;
            }
        }
    }
}
