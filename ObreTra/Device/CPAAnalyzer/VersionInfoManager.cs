/*
 * Collects firmware and hardware version details through two requests and publishes them. Register
 * builds both requests and hooks their handlers, then Process runs them in turn, blocking on one
 * AutoResetEvent per request. The assembly-update handler runs first and records FPGA details. The
 * version handler then adds the header-string fields. With shared memory enabled, both handlers
 * fill the same VersionsInfoMemory structure, which is then written to shared memory. Otherwise
 * the FPGA details wait in the Versions list until the version handler merges them into a message
 * sent over TCP.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.VersionInformation;
using ServiceHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ObreTra.Common;
using ObreTra.Log;
using ObreTra.Manager;
using ObreTra.Utils;
namespace ObreTra.Device.CPAAnalyzer
{
    /// <summary>
    /// 版本寄存器和AssemblyUpdateRequest管理类
    /// </summary>
    public class VersionInfoManager
    {
        private static VersionInfoManager instance;

        private AutoResetEvent autoResetEvent = new AutoResetEvent(false);

        private PhysicsRequestFactory physicsRequestFactory;

        const string RequestName = "VersionInformation";

        const string AssemblyRequestName = "AssemblyUpdate";

        private PelraRel.SAPhysics.VersionInformation.VersionInformationRequest request;

        private PelraRel.SAPhysics.AssemblyUpdate.AssemblyUpdateRequest assemblyUpdateRequest;

        private AutoResetEvent assemblyRequestAutoResetEvent = new AutoResetEvent(false);

        private static readonly object locker = new object();

        private List<Version> Versions;

        private string _serialNumber = null;

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once an instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        public static VersionInfoManager GetInstance()
        {
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new VersionInfoManager();
                    }
                }
            }

            return instance;
        }

        public string SerialNumber
        {
            get
            {
                // Queried only while the cached value is null or empty; an empty result is
                // replaced by a fixed fallback, so later reads are not repeated.
                if (string.IsNullOrEmpty(_serialNumber))
                {
                    _serialNumber = PhysicsModelFamilyConverter.Instance.GetModelSerialNumber();
                    if (string.IsNullOrEmpty(_serialNumber)) _serialNumber = "CPA0000000";
                }
                return _serialNumber;
            }
        }

        private string _Physicsversion = null;

        public string PhysicsVersion
        {
            get
            {
                // Unlike SerialNumber there is no fallback, so an empty result is queried again on
                // the next read.
                if (string.IsNullOrEmpty(_Physicsversion))
                {
                    _Physicsversion = PhysicsModelFamilyConverter.Instance.GetVersion();
                }
                return _Physicsversion;
            }
        }

        /// <summary>
        /// Must run before Process, which uses both requests. It ends by calling Process, so it
        /// blocks until the first full version read is done.
        /// </summary>
        public void Register(PhysicsRequestFactory requestFactory)
        {
            Versions = new List<Version>();
            physicsRequestFactory = requestFactory;
            request = (PelraRel.SAPhysics.VersionInformation.VersionInformationRequest)physicsRequestFactory.ConstructRequest(RequestName);

            assemblyUpdateRequest = (PelraRel.SAPhysics.AssemblyUpdate.AssemblyUpdateRequest)physicsRequestFactory.ConstructRequest(AssemblyRequestName);

            request.Complete += VersionInformationShim.Create(VersionInformationRequestCompleted);
            assemblyUpdateRequest.Complete += PelraRel.SAPhysics.AssemblyUpdate.AssemblyUpdateShim.Create(AssemblyUpdateRequestCompleted);

            // The attached handler has an empty body.
            assemblyUpdateRequest.BaseComplete += PelraRel.Physics.PhysicsResultShim.Create((BaseCompleteEventHandler)AssemblyUpdateRequestBaseCompleted);

            Process();
        }

        public void Process()
        {
            // Clears results from an earlier run before the assembly handler appends to the list
            // again, so the list is in place before the request can complete.
            Versions = new List<Version>();

            // The assembly request must finish first: in the non-shared path the version handler
            // looks up FPGA fields in Versions, which this request fills.
            assemblyUpdateRequest.Command = PelraRel.SAPhysics.AssemblyUpdate.CommandEnum.GetTargetAssemblies;
            assemblyUpdateRequest.Process();

            assemblyRequestAutoResetEvent.WaitOne();
            request.Process();
            autoResetEvent.WaitOne();
        }

        private void VersionInformationRequestCompleted(object sender, object e)
        {
            // The signal is raised before the rest runs, so Process can return while this handler
            // is still parsing, writing or sending.
            autoResetEvent.Set();
            CompleteEventArgs completeEvent = (CompleteEventArgs)e;

            // With no assemblies the handler returns here, and nothing is written to shared memory
            // or sent.
            if (completeEvent.HardwareAssemblies == null)
            {
                LogHelper.Error("VersionInformationRequest 获取数据失败！HardwareAssemblies为null");
                return;
            }

            SendVersionData sendVersionData = new SendVersionData();
            sendVersionData.Server = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            sendVersionData.SN = SerialNumber;
            sendVersionData.Physics = PhysicsVersion;
            sendVersionData.Versions = new List<Version>();

            DataManager dataManager = DataManager.GetInstance();

            if (dataManager.IsSharedMemory)
            {
                foreach (object obj in completeEvent.HardwareAssemblies)
                {
                    HardwareAssembly hardwareAssembly = (HardwareAssembly)obj;
                    // 判断读出来的数据是否为空和是否有StdHeaderAssembly头
                    if (hardwareAssembly != null && HwAssemblyHasStdHeader(hardwareAssembly))
                    {
                        // 解析StdHeaderAssembly结构体
                        // HeaderString format "ModelNumber,BoardRev,PartName,SerialNum,MaterialRev,OFRev,HWId"
                        string[] headlist = hardwareAssembly.IdentificationInformation.HeaderString.Split(',');
                        // A malformed header ends the whole handler, so later assemblies are
                        // skipped, along with the slot-0 update and the shared-memory write.
                        if (headlist.Length != 7)
                        {
                            LogHelper.Error("VersionInformationRequest 获取数据失败！数据长度不为7");
                            return;
                        }
                        // The HWId field must name a VersionsInformation member; its numeric value
                        // picks the slot in Versions, the same slot the assembly handler filled
                        // with FPGA data.
                        VersionsInformation versionsInformation = (VersionsInformation)Enum.Parse(typeof(VersionsInformation), headlist[6]);
                        dataManager.VersionsInfoMemory.Versions[(int)versionsInformation].Assembly = headlist[6];
                        dataManager.VersionsInfoMemory.Versions[(int)versionsInformation].Part = headlist[2];
                        dataManager.VersionsInfoMemory.Versions[(int)versionsInformation].HWID = headlist[6];
                        dataManager.VersionsInfoMemory.Versions[(int)versionsInformation].Serial = headlist[3];
                        // Major, Minor and Patch are taken from header fields 4, 1 and 5
                        // (MaterialRev, BoardRev, OFRev); Convert.ToUInt64 throws if a field is
                        // not numeric.
                        dataManager.VersionsInfoMemory.Versions[(int)versionsInformation].Major = Convert.ToUInt64(headlist[4]);
                        dataManager.VersionsInfoMemory.Versions[(int)versionsInformation].Minor = Convert.ToUInt64(headlist[1]);
                        dataManager.VersionsInfoMemory.Versions[(int)versionsInformation].Patch = Convert.ToUInt64(headlist[5]);
                    }
                }

                // Slot 0 describes this server rather than any hardware assembly.
                dataManager.VersionsInfoMemory.Versions[0].Assembly = "CPA";
                dataManager.VersionsInfoMemory.Versions[0].Serial = SerialNumber;
                dataManager.VersionsInfoMemory.Versions[0].Part = PhysicsVersion;

                string[] serverVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
                dataManager.VersionsInfoMemory.Versions[0].Major = Convert.ToUInt64(serverVersion[0]);
                dataManager.VersionsInfoMemory.Versions[0].Minor = Convert.ToUInt64(serverVersion[1]);
                dataManager.VersionsInfoMemory.Versions[0].Patch = Convert.ToUInt64(serverVersion[3]);

                byte[] data = ByteUtil.StructToBytes(dataManager.VersionsInfoMemory);

                // The whole structure is serialised, so the FPGA fields from the assembly handler
                // go out in the same write.
                SharedMemoryManager.GetInstance().WriteArrayToMemory(dataManager.Information, data, 0, 0);
            }
            else
            {
                foreach (object obj in completeEvent.HardwareAssemblies)
                {
                    HardwareAssembly hardwareAssembly = (HardwareAssembly)obj;
                    // 判断读出来的数据是否为空和是否有StdHeaderAssembly头
                    if (hardwareAssembly != null && HwAssemblyHasStdHeader(hardwareAssembly))
                    {
                        // 解析StdHeaderAssembly结构体
                        // HeaderString format "ModelNumber,BoardRev,PartName,SerialNum,MaterialRev,OFRev,HWId"
                        string[] entries = hardwareAssembly.IdentificationInformation.HeaderString.Split(',');
                        if (entries.Length != 7)
                        {
                            LogHelper.Error("VersionInformationRequest 获取数据失败！数据长度不为7");
                            return;
                        }

                        // FPGA fields come from the first Versions entry with the same assembly
                        // name; with no match they are left empty.
                        if (Versions.Where(x => x.AssemblyName == entries[6]).Count() > 0)
                        {
                            sendVersionData.Versions.Add(new Version() { AssemblyName = entries[6], PartName = entries[2], SerialNum = entries[3], MaterialRev = entries[4], BoardRev = entries[1], OFRev = entries[5], HWId = entries[6], FPGAAddress = Versions.Where(x => x.AssemblyName == entries[6]).First().FPGAAddress, FPGACurrent = Versions.Where(x => x.AssemblyName == entries[6]).First().FPGACurrent, FPGAHWID = Versions.Where(x => x.AssemblyName == entries[6]).First().FPGAHWID });
                        }
                        else
                        {
                            sendVersionData.Versions.Add(new Version() { AssemblyName = entries[6], PartName = entries[2], SerialNum = entries[3], MaterialRev = entries[4], BoardRev = entries[1], OFRev = entries[5], HWId = entries[6], FPGAAddress = "", FPGACurrent = "", FPGAHWID = "" });
                        }
                    }
                }
                // An empty list means no assembly had a usable header, and then no message is
                // sent.
                if (sendVersionData != null && sendVersionData.Versions.Count > 0)
                {
                    InterfaceEntity entity = new InterfaceEntity()
                    {
                        Code = (int)TcpInterfaceCodeEnum.ServerVersionResponse,
                        Data = sendVersionData
                    };
                    TcpServerManager.GetInstance().Send(entity);
                }
            }

            LogHelper.Info($"VersionInformationRequest 获取数据成功");
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff") + " " + $"VersionInformationRequest 获取数据成功");
        }

        private void AssemblyUpdateRequestCompleted(object sender, object e)
        {
            PelraRel.SAPhysics.AssemblyUpdate.CompleteEventArgs completeEventArgs = (PelraRel.SAPhysics.AssemblyUpdate.CompleteEventArgs)e;

            // A reported error is only logged; any target assemblies are still processed.
            if (completeEventArgs.ResultInformation.Length != 0)
            {
                LogHelper.Error($"AssemblyUpdateRequest 获取数据失败！errrorMessage:{completeEventArgs.ResultInformation[0]}");
            }

            // Signals before returning so that Process does not block forever.
            if (completeEventArgs.TargetAssemblies == null || completeEventArgs.TargetAssemblies.Count < 1)
            {
                LogHelper.Error("AssemblyUpdateRequest 获取数据失败！TargetAssemblies error");
                assemblyRequestAutoResetEvent.Set();
                return;
            }

            try
            {
                foreach (object obj in completeEventArgs.TargetAssemblies)
                {
                    PelraRel.SAPhysics.AssemblyUpdate.TargetAssembly targetAssembly = (PelraRel.SAPhysics.AssemblyUpdate.TargetAssembly)obj;

                    // These entries are skipped and leave no record in either path.
                    if (targetAssembly.TargetDescription == "LO" && targetAssembly.TargetRevision == "00.00.00.00")
                    {
                        continue;
                    }

                    if (DataManager.GetInstance().IsSharedMemory)
                    {
                        // TargetDescription must name a VersionsInformation member, otherwise
                        // Enum.Parse throws.
                        VersionsInformation versionsInformation = (VersionsInformation)Enum.Parse(typeof(VersionsInformation), targetAssembly.TargetDescription);
                        DataManager.GetInstance().VersionsInfoMemory.Versions[(int)versionsInformation].FpgaAdd = targetAssembly.TargetSpecifier;
                        DataManager.GetInstance().VersionsInfoMemory.Versions[(int)versionsInformation].FpgaCurr = targetAssembly.TargetRevision;
                        DataManager.GetInstance().VersionsInfoMemory.Versions[(int)versionsInformation].Assembly = targetAssembly.TargetDescription;
                        DataManager.GetInstance().VersionsInfoMemory.Versions[(int)versionsInformation].FpgaHWID = targetAssembly.TargetHardwareIdRev;
                    }
                    else
                    {
                        // Kept only for the version handler's FPGA lookup; Process clears this
                        // list at the start of each run.
                        Versions.Add(new Version() { FPGAAddress = targetAssembly.TargetSpecifier, FPGACurrent = targetAssembly.TargetRevision, AssemblyName = targetAssembly.TargetDescription, FPGAHWID = targetAssembly.TargetHardwareIdRev });
                    }
                }
            }
            finally
            {
                // Runs even if Enum.Parse or a cast throws, so Process is always released.
                assemblyRequestAutoResetEvent.Set();
            }
        }

        private void AssemblyUpdateRequestBaseCompleted(object sender, object e)
        {
        }

        private bool HwAssemblyHasStdHeader(PelraRel.SAPhysics.VersionInformation.HardwareAssembly assembly)
        {
            // Only assemblies on a serial bus, PCI bus or USB location count as having the header;
            // the version handler ignores all others.
            return ((assembly.LocationInformation is PelraRel.SAPhysics.VersionInformation.SerialBusLocation) || (assembly.LocationInformation is PelraRel.SAPhysics.VersionInformation.PciBusLocation)) || assembly.LocationInformation is PelraRel.SAPhysics.VersionInformation.UsbLocation;
        }
    }
}
