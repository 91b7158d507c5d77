/*
 * Keeps a single manager that turns queued IQ capture commands into IQPairs requests on the
 * analyzer and returns the captured samples, either over TCP or through shared memory. Register
 * builds the request and attaches its Complete, BaseComplete and AbortComplete callbacks. A
 * scheduled timer callback then takes the first idle command from IQCMDList and starts RequestData
 * or TakeSweepInMemory, depending on DataManager.IsSharedMemory. On completion, Completed hands
 * the result to UpdateDataBase, which unpacks the samples into m_iqPoints, sends or stores them,
 * drops the finished command and starts the next queued one. IsExecuting, m_lockobject and the
 * autoReset event link these paths: the timer starts nothing while IsExecuting is true, and
 * AbortRequest waits on autoReset for a running request to report back.
 */
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.ResourceLock;
using PelraRel.SAPhysics.SweptBuckets;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Threading;
using System.Threading.Tasks;
using ObreTra.Common;
using ObreTra.Log;
using ObreTra.Manager;
using ObreTra.Utils;
using CompleteEventArgs = PelraRel.SAPhysics.IQPairs.CompleteEventArgs;
using DataFormat = PelraRel.SAPhysics.IQPairs.DataFormat;
using DataSource = PelraRel.Physics.DataSource;

namespace ObreTra.Device.CPAAnalyzer
{
    /// <summary>
    /// 连续扫描IQ数据管理
    /// </summary>
    public class CPAAnalyzerIQManager
    {
        #region 属性

        // Sweep 指令缓存
        public List<CPAAnalyzerCMDEntity> IQCMDList { get; set; }

        /// <summary>
        /// Guards only the lazy creation in GetInstance; command and result handling use
        /// m_lockobject instead.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// 执行CPAAnalyzer
        /// </summary>
        public CPAAnalyzer CPAAnalyzerDevice;

        /// <summary>
        /// 连接信号
        /// </summary>
        private AutoResetEvent autoReset;

        /// <summary>
        /// IQPairs Request
        /// </summary>
        PelraRel.Physics.PhysicsRequestFactory m_requestFactory;
        /// <summary>
        /// One IQPairs request is reused for every capture. RequestData, TakeSweepInMemory and
        /// PreviewSettings each overwrite its parameters in place, so any setting a path does not
        /// assign keeps whatever the previous call left.
        /// </summary>
        public IQPairsRequest m_IQPairsRequest;
        /// <summary>
        /// Shim-wrapped callbacks are created once per Init and attached to the request. Completed
        /// handles results, and BaseCompleted only releases autoReset.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.CompleteEventHandler m_CompleteEventHandler;
        private BaseCompleteEventHandler m_BaseCompleteEventHandler;

        /// <summary>
        /// abortCompleted is reset by AbortRequest before calling Abort and set by OnAbortComplete,
        /// so AbortRequest blocks until the library answers the abort.
        /// </summary>
        private AbortCompleteEventHandler abortCompleteEventhandler;
        protected ManualResetEvent abortCompleted = new ManualResetEvent(false);

        /// <summary>
        /// Holds the handle from a successful ResourceLock acquisition. It stays Guid.Empty until
        /// ResourceCompleted stores one; after that, RequestData and TakeSweepInMemory reuse it
        /// instead of locking again.
        /// </summary>
        private Guid m_ResourceHandle;
        /// <summary>
        /// Lets the thread that started a ResourceLock request block until ResourceCompleted runs,
        /// whether or not the acquisition succeeded.
        /// </summary>
        private AutoResetEvent m_CompleteAutoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// 返回的数据实体
        /// </summary>
        private IQSignal m_iqPoints;
        private IQSignal m_fftBuffer = new IQSignal();
        private TimeRecordSignal m_fftMagSignal = new TimeRecordSignal();
        /// <summary>
        /// Sample interval of the last completion; PowerAndPlotIQ multiplies it by the point index
        /// to build the time axis.
        /// </summary>
        private double m_sampleTime;
        private bool m_newdata_count;
        /// <summary>
        /// Selects how UpdateDataBase fills m_iqPoints: resize and copy when true, AssignDataBuffer
        /// when false.
        /// </summary>
        private bool continuousSweep = false;

        /// <summary>
        /// 获取执行时间
        /// </summary>
        private CodeTimer m_CodeTimer = new CodeTimer();
        /// <summary>
        /// Point count of the last completion that carried a nonzero count.
        /// </summary>
        private int m_numIqPoints = 0;

        /// <summary>
        /// 判断线程是否正常执行
        /// </summary>
        public bool IsExecuting { get; set; } = false;

        /// <summary>
        /// 数据采集是否为第一次
        /// </summary>
        public bool IsFirstRec { get; set; } = true;
        /// <summary>
        /// Started once by Init. Its body only registers the timer schedule in OnStartSend and then
        /// returns.
        /// </summary>
        Thread thread = null;

        /// <summary>
        /// 判断是否处于连续 IQ 中，若处理则下次指令来时强制终止
        /// </summary>
        public bool IsNewRequest { get; set; }

        /// <summary>
        /// 数据锁 
        /// </summary>
        public object m_lockobject = new object();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        private CPAAnalyzerIQManager()
        {
            m_newdata_count = true;
        }
        #endregion
        #region 初始化对象
        /// <summary>
        /// The private constructor plus this field make the class a process-wide singleton reached
        /// through GetInstance.
        /// </summary>
        static CPAAnalyzerIQManager instance;
        public static CPAAnalyzerIQManager GetInstance()
        {
            // The outer test skips the lock once the instance exists. The inner test stops two
            // threads that both saw null from each creating an instance.
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new CPAAnalyzerIQManager();
                    }
                }
            }
            return instance;
        }
        #endregion
        #region 创建IQPairsRequest请求
        /// <summary>
        /// 注册设备
        /// </summary>
        /// <param name="analyzer"></param>
        public void Register(CPAAnalyzer analyzer)
        {
            // Must run before the timer, AbortRequest or either request method is used. It creates
            // the request, the autoReset event and, through Init, the command list that all of
            // them dereference.
            this.CPAAnalyzerDevice = analyzer;
            // The event is created signaled, so the first wait on it in AbortRequest can pass
            // before any completion has arrived. Sets made while it is already signaled do not
            // accumulate.
            autoReset = new AutoResetEvent(true);

            //创建IQPairsRequest请求
            m_requestFactory = new PhysicsRequestFactory(analyzer.m_ConnectTo, false);
            // The factory is bound to the device's connection. The cast assumes the "IQPairs" name
            // yields an IQPairsRequest; any other type throws InvalidCastException here.
            m_IQPairsRequest = (IQPairsRequest)m_requestFactory.ConstructRequest("IQPairs");
            m_IQPairsRequest.DataSourceLocationType = DataSource.LocationType.ReadFromLocal;

            // 初始化 IQ
            Init();
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        private void Init()
        {
            // A later Register call replaces the queue, so any pending commands are dropped.
            IQCMDList = new List<CPAAnalyzerCMDEntity>();
            //监听数据回调
            m_CompleteEventHandler = PelraRel.SAPhysics.IQPairs.EventShim.Create(Completed);
            m_BaseCompleteEventHandler = PhysicsResultShim.Create((BaseCompleteEventHandler)BaseCompleted);
            abortCompleteEventhandler = PhysicsResultShim.Create((AbortCompleteEventHandler)OnAbortComplete);

            // Handlers go onto the request just built in Register. Each Register call constructs a
            // fresh request, so the same request never gets them twice.
            m_IQPairsRequest.Complete += m_CompleteEventHandler;
            m_IQPairsRequest.BaseComplete += m_BaseCompleteEventHandler;
            m_IQPairsRequest.AbortComplete += abortCompleteEventhandler;

            //数据实体
            m_iqPoints = new IQSignal();

            // Only the first Init starts the thread. After a later Register, the existing schedule
            // keeps running and reads the current IQCMDList and request fields.
            if (thread == null)
            {
                thread = new Thread(new ThreadStart(OnStartSend));
                thread.Start();
            }
        }

        /// <summary>
        /// Sets abortCompleted whatever IsAbortSuccessful reports, so AbortRequest resumes after
        /// failed aborts as well as successful ones.
        /// </summary>
        private void OnAbortComplete(object sender, object args)
        {
            PhysicsResultEventArgs physicsResultEventArgs = (PhysicsResultEventArgs)args;
            bool successful = IsAbortSuccessful(physicsResultEventArgs);
            this.abortCompleted.Set();
        }

        /// <summary>
        /// Finds the first result entry whose Number is 100 and counts the abort as successful only
        /// if that entry is Informational. An empty array or no such entry gives false. For
        /// example, entries numbered 5 and then 100 with any other severity: the loop passes 5,
        /// stops at 100 and returns false.
        /// </summary>
        private bool IsAbortSuccessful(PhysicsResultEventArgs args)
        {
            PhysicsInformation[] physicsInformations = args.ResultInformation;
            bool successful = false;
            foreach (PhysicsInformation information in physicsInformations)
            {
                if (information.Number == 100)
                {
                    if (information.Severity == InformationType.Informational)
                    {
                        successful = true;
                    }
                    break;
                }
            }
            return successful;
        }

        /// <summary>
        /// Runs on the thread from Init and only registers the callback with TimerManager at a 5000
        /// ms interval; the work happens inside the callback.
        /// </summary>
        private void OnStartSend()
        {
            TimerManager.Instance.AddSchedule(() =>
            {
                // Holding m_lockobject keeps this check-and-claim from overlapping the completion
                // handlers, which hold the same lock while they remove finished commands and start
                // the next one.
                lock (this.m_lockobject)
                {
                    // Nothing starts while a request is outstanding. IsExecuting is set just
                    // before Process and cleared at the start of UpdateDataBase or by
                    // AbortRequest.
                    if (IQCMDList.Count > 0 && !IsExecuting)
                    {
                        // Commands are served in list order. Marking one Executing lets the
                        // completion handler later recognise and remove it.
                        CPAAnalyzerCMDEntity cmdEntity = IQCMDList.FirstOrDefault(i => !i.Executing);
                        if (cmdEntity != null)
                        {
                            cmdEntity.Executing = true;
                            // Shared-memory mode reads parameters from the IqReqInMemory block;
                            // otherwise they come from the last TCP parameters.
                            if (DataManager.GetInstance().IsSharedMemory)
                            {
                                TakeSweepInMemory(false);
                            }
                            else
                            {
                                RequestData();
                            }
                        }
                    }
                }
            }, TimeSpan.FromMilliseconds(5000));
        }
        #endregion


        #region 实时IQ数据请求
        /// <summary>
        /// 实时请求数据(非内存)
        /// </summary>
        public void RequestData()
        {
            // While an alignment runs, the method sleeps one second and calls itself again, so it
            // returns only after alignment ends. A caller holding m_lockobject keeps it for that
            // whole time.
            if (AlignmentManager.GetInstance().m_alignmentRunning)
            {
                Thread.Sleep(1000);
                RequestData();
                return;
            }

            //1 设置请求IQ参数
            if (this.m_IQPairsRequest.AuxIFOutType != AuxIFOutType.Off)
            {
                // A resource lock is needed only when the auxiliary IF output is on. Once a handle
                // is acquired, it is reused for every later request.
                Guid resourceHandle = m_ResourceHandle;

                if (resourceHandle != Guid.Empty)
                {
                    this.m_IQPairsRequest.ResourceHandle = resourceHandle;
                }
                else
                {
                    // Create a ResourceLock Request
                    ResourceLockRequest req = (ResourceLockRequest)m_requestFactory.ConstructRequest("ResourceLock");

                    // Setup Event Handlers
                    req.Complete += ResourceLockShim.Create((PelraRel.SAPhysics.ResourceLock.CompleteEventHandler)ResourceCompleted);
                    req.Polling += ResourceLockShim.Create((PelraRel.SAPhysics.ResourceLock.PollingEventHandler)Polled);


                    // Setup ResourceLock Request
                    List<ResourcesToAcquireEnum> toAcquire = new List<ResourcesToAcquireEnum>() { ResourcesToAcquireEnum.ADC, ResourcesToAcquireEnum.ExtIFOut };
                    // Acquires the ADC and the external IF output together and releases nothing.
                    req.ResourcesToAcquire = toAcquire;
                    req.ResourcesToRelease = null;
                    req.AcquireResource = true;
                    req.ReleaseResource = false;

                    req.Process();

                    // Blocks until ResourceCompleted signals. On a failed acquisition it still
                    // signals, m_ResourceHandle stays Guid.Empty, and that empty handle is
                    // assigned to the request below.
                    m_CompleteAutoResetEvent.WaitOne();

                    m_IQPairsRequest.ResourceHandle = m_ResourceHandle;
                }
            }

            // If no TCP parameters have arrived, this whole block is skipped and the request is
            // processed with whatever settings it already holds.
            TcpServerRecIQData iQData = DataManager.GetInstance().CPAAnalyzerIQData;

            if (iQData != null)
            {
                // When this format is set, UpdateDataBase reads DataFloat and widens it to
                // doubles; the shared-memory path uses Raw instead.
                m_IQPairsRequest.DataFormat = DataFormat.Float;


                //初始化Request参数
                m_IQPairsRequest.CenterFrequency = iQData.Common.CenterFreq;
                m_IQPairsRequest.IFBW = iQData.Common.IFBW;
                m_IQPairsRequest.AcquisitionTime = iQData.Common.SamplingTime;
                m_IQPairsRequest.AcquisitionPoints = iQData.Common.SamplingCount;
                m_IQPairsRequest.MechAttenuation = iQData.Common.MechAttenuation;
                // Integers are cast straight to enums here and below. A C# enum cast does no range
                // check, so an undefined value passes through as-is.
                m_IQPairsRequest.PreAmpMode = (PreAmpMode)iQData.Common.PREAmpMode;
                m_IQPairsRequest.PreFilterBW = iQData.Common.PreFilterBW;
                m_IQPairsRequest.VideoDecimation = iQData.Common.VideoDecimation;
                m_IQPairsRequest.IFWideMax = iQData.Common.IFWideMax;
                m_IQPairsRequest.VideoDecimationMode = (AutoManual)iQData.Common.VideoDecimationMode;
                m_IQPairsRequest.IFType = (IFTypes)iQData.Common.IFType;
                m_IQPairsRequest.DodgeSpurs = iQData.Common.DodgeSpurs;
                m_IQPairsRequest.IFGain = iQData.Common.IFGain;
                m_IQPairsRequest.IFGainOffset = iQData.Common.IFGainOffset;
                m_IQPairsRequest.IQAccuracyMode = iQData.Common.IQAccuracyMode;

                //trigger
                m_IQPairsRequest.FrequencyMaskTriggerSetup = new FrequencyMaskTriggerSetup()
                {
                    //Set up frequency mask trigger
                    Size = 0,
                    Offset = 0,
                    TriggerCriteria = TriggerCriteriaEnum.Uptrend,
                    TriggerMask = TriggerMaskEnum.None,
                    FFTWindow = FFTWindowType.Hanning,
                    FFTWindowLength = 1024
                };
                m_IQPairsRequest.TriggerSource = (PelraRel.Physics.TriggerSource)iQData.Trigger.TriggerSource;
                m_IQPairsRequest.TriggerLevel = iQData.Trigger.TriggerLevel;
                m_IQPairsRequest.TriggerSlope = (PelraRel.Physics.TriggerSlope)iQData.Trigger.TriggerSlope;
                m_IQPairsRequest.TriggerDelay = iQData.Trigger.TriggerDelay;
                m_IQPairsRequest.TriggerHoldoff = iQData.Trigger.TriggerHoldoff;
                // This value is replaced further down, where FrameTriggerPeriod is set to 0.02
                // after the trigger block.
                m_IQPairsRequest.FrameTriggerPeriod = iQData.Trigger.FrameTrigPeriod;
                //Offset Trigger Once
                m_IQPairsRequest.FrameTrigOffsetOnce = iQData.Trigger.FrameTrigOffsetOnce;
                m_IQPairsRequest.FrameTriggerSync = (PelraRel.Physics.PeriodTrigSyncSource)iQData.Trigger.FrameTrigSync;
                m_IQPairsRequest.GateMethod = (PelraRel.Physics.GateMethod)iQData.Trigger.GateMethod;
                m_IQPairsRequest.GateType = (PelraRel.Physics.GateType)iQData.Trigger.GateType;
                m_IQPairsRequest.GateSource = (PelraRel.Physics.GateSource)iQData.Trigger.GateSource;
                m_IQPairsRequest.GateLevel = iQData.Trigger.GateLevel;
                m_IQPairsRequest.GateSlope = (PelraRel.Physics.GateSlope)iQData.Trigger.GateSlope;
                m_IQPairsRequest.GateDelay = iQData.Trigger.GateDelay;
                m_IQPairsRequest.GateDuration = iQData.Trigger.GateDuration;
                m_IQPairsRequest.GateHoldOffMode = (PelraRel.Physics.GateHoldOffMode)iQData.Trigger.GateHoldOffMode;
                m_IQPairsRequest.GateHoldOff = iQData.Trigger.GateHoldOff;
                m_IQPairsRequest.GateRecoveryMode = (PelraRel.Physics.GateRecoveryMode)iQData.Trigger.GateRecoveryMode;
                m_IQPairsRequest.GateRecovery = iQData.Trigger.GateRecovery;

                m_IQPairsRequest.Trigger1Output = TriggerOutType.None;
                m_IQPairsRequest.Trigger2Output = TriggerOutType.None;

                // The frequency reference comes from DataManager.Detected, not from the received
                // parameters.
                m_IQPairsRequest.FrequencyReferenceSource = DataManager.GetInstance().Detected;
                m_IQPairsRequest.SignalInput = (SignalInput)iQData.Signal.Input;

                //SweptBuckets
                SweptBucketsRequest sweptBucketsRequest = CPAAnalyzerManager.GetInstance().m_sweptbuckets_request;

                // Dither follows the swept-buckets request held by CPAAnalyzerManager, with Auto
                // turned into Off by GetADCDitherMode.
                m_IQPairsRequest.ADCDither = GetADCDitherMode(sweptBucketsRequest);
                // LO mode, pre-filter enable and time corrections are fixed on this path, whatever
                // the received parameters say.
                m_IQPairsRequest.LOMode = LOMode.ForceLO;

                m_IQPairsRequest.PreFilterEnable = PreFilterEnable.Auto;
                m_IQPairsRequest.TimeCorrections = OnOff.Off;
                // Overwrites the FrameTrigPeriod copied above, so on this path the received frame
                // trigger period has no effect.
                m_IQPairsRequest.FrameTriggerPeriod = 0.02;

                m_IQPairsRequest.TriggerTimeout = 0.0;
                m_IQPairsRequest.CustomUserPortEnabled = true;

                //IOB输出控制，5432 对应 IOB1,IOB2,IOB3,IOB4,IOB5
                //这里 00011111 5个端口都打开
                m_IQPairsRequest.IOBCustomOutput = 31;
                m_IQPairsRequest.SignalPathOptimization = SignalPathOptimizationMode.Auto;
            }

            // IsNewRequest is a one-shot flag, cleared before the file work so the state is saved
            // at most once per new request. Saving happens only when the RecordFile app setting
            // converts to 1.
            if (IsNewRequest)
            {
                IsNewRequest = false;
                //请求文件路径
                string r_path = AppDomain.CurrentDomain.BaseDirectory + "\\file";
                if (!Directory.Exists(r_path))
                {
                    Directory.CreateDirectory(r_path);
                }

                // Each file name carries the local time to the millisecond, so saves within the
                // same second still get distinct names. Hyphens stand in for colons, which Windows
                // file names cannot hold.
                string r_filepath = AppDomain.CurrentDomain.BaseDirectory + "\\file\\" +
                    DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff") + " m_IQPairsRequest.state";

                // Convert.ToInt32 returns 0 for a null setting, so a missing key disables saving.
                // A non-numeric value throws FormatException out of this method.
                int recordfile = Convert.ToInt32(LocalConfigManager.GetAppSettingValue("RecordFile"));
                //存储文件
                if (recordfile == 1)
                {
                    m_IQPairsRequest.Save(r_filepath);
                }
            }

            //执行Request
            // Set before Process, so a completion arriving before Process returns clears it. Until
            // UpdateDataBase clears it, the timer will not start another command.
            IsExecuting = true;
            // Results come back through the Complete event handled by Completed, not as a return
            // value.
            m_IQPairsRequest.Process();
            LogHelper.Info("Server IQPairsRequest Process");
        }


        /// <summary>
        /// 实时请求数据(基于内存)
        /// </summary>
        public SendIQPreviewData TakeSweepInMemory(bool IsPreview)
        {
            // Preview data is returned only on the preview path; the capture path and the
            // alignment retry both return null.
            SendIQPreviewData iQPreviewData = null;
            // Previews skip the alignment wait. Captures sleep and retry like RequestData, and the
            // result of the retry is discarded.
            if (AlignmentManager.GetInstance().m_alignmentRunning && !IsPreview)
            {
                Thread.Sleep(1000);
                TakeSweepInMemory(IsPreview);
                return null;
            }

            // Same resource-lock acquisition as in RequestData, sharing m_ResourceHandle and
            // m_CompleteAutoResetEvent.
            if (this.m_IQPairsRequest.AuxIFOutType != AuxIFOutType.Off)
            {
                Guid resourceHandle = m_ResourceHandle;

                if (resourceHandle != Guid.Empty)
                {
                    this.m_IQPairsRequest.ResourceHandle = resourceHandle;
                }
                else
                {
                    // Create a ResourceLock Request
                    ResourceLockRequest req = (ResourceLockRequest)m_requestFactory.ConstructRequest("ResourceLock");

                    // Setup Event Handlers
                    req.Complete += ResourceLockShim.Create((PelraRel.SAPhysics.ResourceLock.CompleteEventHandler)ResourceCompleted);
                    req.Polling += ResourceLockShim.Create((PelraRel.SAPhysics.ResourceLock.PollingEventHandler)Polled);

                    // Setup ResourceLock Request
                    List<ResourcesToAcquireEnum> toAcquire = new List<ResourcesToAcquireEnum>() { ResourcesToAcquireEnum.ADC, ResourcesToAcquireEnum.ExtIFOut };
                    req.ResourcesToAcquire = toAcquire;
                    req.ResourcesToRelease = null;
                    req.AcquireResource = true;
                    req.ReleaseResource = false;

                    req.Process();

                    m_CompleteAutoResetEvent.WaitOne();
                    // Now setup the MeasOps to use the acquired resource.
                    m_IQPairsRequest.ResourceHandle = m_ResourceHandle;
                }
            }

            //从共享内存中获取请求参数
            IqReqInMemory iqReq = DataManager.GetInstance().IqReqData;
            // With Raw format, UpdateDataBase takes the completion's Data array, and
            // PowerAndPlotIQForMemory writes the signal buffer to shared memory.
            m_IQPairsRequest.DataFormat = DataFormat.Raw;
            //初始化Request参数
            m_IQPairsRequest.CenterFrequency = iqReq.CenterFrequency;
            m_IQPairsRequest.IFBW = iqReq.IFBW;
            m_IQPairsRequest.AcquisitionTime = iqReq.AcquisitionTime;
            m_IQPairsRequest.AcquisitionPoints = iqReq.AcquisitionPoints;
            // For a numeric flag, Convert.ToBoolean gives true for any nonzero value and false for
            // zero.
            m_IQPairsRequest.DodgeSpurs = Convert.ToBoolean(iqReq.DodgeSpurs);
            m_IQPairsRequest.IFGain = iqReq.IFGain;
            m_IQPairsRequest.IFGainOffset = iqReq.IFGainOffset;
            m_IQPairsRequest.IFType = (IFTypes)iqReq.IFType;
            m_IQPairsRequest.IFWideMax = Convert.ToBoolean(iqReq.IFWideMax);
            m_IQPairsRequest.IQAccuracyMode = Convert.ToBoolean(iqReq.IQAccuracyMode);
            m_IQPairsRequest.MechAttenuation = iqReq.MechAttenuation;
            m_IQPairsRequest.PreAmpMode = (PreAmpMode)iqReq.PreAmpMode;
            m_IQPairsRequest.PreFilterBW = iqReq.PreFilterBW;
            m_IQPairsRequest.PreFilterEnable = (PreFilterEnable)iqReq.PreFilterEnable;
            m_IQPairsRequest.TimeCorrections = (OnOff)iqReq.TimeCorrections;
            m_IQPairsRequest.VideoDecimation = iqReq.VideoDecimation;
            m_IQPairsRequest.VideoDecimationMode = (AutoManual)iqReq.VideoDecimationMode;

            // Unlike RequestData, this path sets no gate parameters, so gate settings stay as the
            // last TCP request left them.
            m_IQPairsRequest.TriggerLevel = iqReq.TriggerLevel;
            m_IQPairsRequest.TriggerDelay = iqReq.TriggerDelay;
            m_IQPairsRequest.TriggerHoldoff = iqReq.TriggerHoldoff;
            m_IQPairsRequest.TriggerTimeout = iqReq.TriggerTimeOut;

            m_IQPairsRequest.FrameTrigOffsetOnce = iqReq.FrameTrigOffsetOnce;
            m_IQPairsRequest.FrameTriggerPeriod = iqReq.FrameTriggerPeriod;
            m_IQPairsRequest.FrameTriggerSync = (PeriodTrigSyncSource)iqReq.FrameTriggerSync;
            m_IQPairsRequest.TriggerSlope = (TriggerSlope)iqReq.TriggerSlope;
            m_IQPairsRequest.TriggerSource = (TriggerSource)iqReq.TriggerSource;

            m_IQPairsRequest.Trigger1Output = TriggerOutType.None;
            m_IQPairsRequest.Trigger2Output = TriggerOutType.None;

            m_IQPairsRequest.FrequencyReferenceSource = DataManager.GetInstance().Detected;
            m_IQPairsRequest.SignalInput = (SignalInput)iqReq.SignalInput;

            // The frequency mask trigger is rebuilt with the same fixed setup as on the TCP path.
            m_IQPairsRequest.FrequencyMaskTriggerSetup = new FrequencyMaskTriggerSetup()
            {
                //Set up frequency mask trigger
                Size = 0,
                Offset = 0,
                TriggerCriteria = TriggerCriteriaEnum.Uptrend,
                TriggerMask = TriggerMaskEnum.None,
                FFTWindow = FFTWindowType.Hanning,
                FFTWindowLength = 1024
            };

            //SweptBuckets
            SweptBucketsRequest sweptBucketsRequest = CPAAnalyzerManager.GetInstance().m_sweptbuckets_request;

            // ADC settings come straight from shared memory here, with no Auto-to-Off mapping.
            m_IQPairsRequest.ADCDirect = Convert.ToBoolean(iqReq.ADCDirect);
            m_IQPairsRequest.ADCDither = (ADCDitherMode)iqReq.ADCDither;
            m_IQPairsRequest.LOMode = (LOMode)iqReq.LOMode;
            // Replaces the TriggerTimeOut read from shared memory above, so the request always
            // runs with 0.0.
            m_IQPairsRequest.TriggerTimeout = 0.0;
            m_IQPairsRequest.CustomUserPortEnabled = true;

            //IOB输出控制，5432 对应 IOB1,IOB2,IOB3,IOB4,IOB5
            //这里 00011111 5个端口都打开
            m_IQPairsRequest.IOBCustomOutput = 31;
            m_IQPairsRequest.SignalPathOptimization = SignalPathOptimizationMode.Auto;

            //判断IQPreview请求还是IQPairs请求
            if (IsPreview)
            {
                //IQPairsPreview请求
                LogHelper.Info("Server send IQ PreviewSettings");
                // PreviewSettings returns its result to this call. This branch neither sets
                // IsExecuting nor calls Process, so no queued command is consumed.
                CompleteEventArgs previewSettingsCompleteEvent_args = m_IQPairsRequest.PreviewSettings();

                if (previewSettingsCompleteEvent_args != null)
                {
                    iQPreviewData = new SendIQPreviewData()
                    {
                        ActualIFBW = previewSettingsCompleteEvent_args.ActualIFBW,
                        SampleInterval = previewSettingsCompleteEvent_args.SampleInterval
                    };

                    // The preview struct is tagged with the current IQTimerStamp as its Id, then
                    // serialized to bytes and written into the IQPreview region of shared memory.
                    IQPreview iQPreview = new IQPreview()
                    {
                        Id = DataManager.GetInstance().IQTimerStamp,
                        ActualIFBW = previewSettingsCompleteEvent_args.ActualIFBW,
                        SampleInterval = previewSettingsCompleteEvent_args.SampleInterval
                    };
                    byte[] sendData = ByteUtil.StructToBytes(iQPreview);
                    SharedMemoryManager.GetInstance().WriteArrayToMemory(DataManager.GetInstance().IQPreview, sendData, 0, 0);
                    LogHelper.Info($"Server send IQ PreviewSettings ActualIFBW：{previewSettingsCompleteEvent_args.ActualIFBW} SampleInterval：{previewSettingsCompleteEvent_args.SampleInterval}");
                }
            }
            else
            {
                //IQPairsRequest请求
                if (IsNewRequest)
                {
                    // Same one-shot state save as in RequestData. A preview call leaves
                    // IsNewRequest set, so the next capture still saves.
                    IsNewRequest = false;
                    //请求文件路径
                    string r_path = AppDomain.CurrentDomain.BaseDirectory + "\\file";
                    if (!Directory.Exists(r_path))
                    {
                        Directory.CreateDirectory(r_path);
                    }

                    string r_filepath = AppDomain.CurrentDomain.BaseDirectory + "\\file\\" +
                        DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff") + " m_IQPairsRequest.state";

                    int recordfile = Convert.ToInt32(LocalConfigManager.GetAppSettingValue("RecordFile"));
                    //存储文件
                    if (recordfile == 1)
                    {
                        m_IQPairsRequest.Save(r_filepath);
                    }
                }


                //执行Request
                IsExecuting = true;
                // IsExecuting is raised before Process, so the timer will not claim another
                // command until UpdateDataBase or AbortRequest clears it.
                m_IQPairsRequest.Process();
                LogHelper.Info("Server IQPairsRequest Process");
            }
            return iQPreviewData;
        }

        /// <summary>
        /// Maps Auto to Off and returns any other mode unchanged. For example, Auto gives Off. A
        /// null request throws NullReferenceException on the first line.
        /// </summary>
        public ADCDitherMode GetADCDitherMode(SweptBucketsRequest sweptBucketsRequest)
        {
            ADCDitherMode aDCDitherMode;
            if (sweptBucketsRequest.ADCDither == ADCDitherMode.Auto)
            {
                aDCDitherMode = ADCDitherMode.Off;
            }
            else
            {
                aDCDitherMode = sweptBucketsRequest.ADCDither;
            }
            return aDCDitherMode;
        }

        /// <summary>
        /// Refreshes only the common and trigger settings from the TCP parameters before asking for
        /// a preview. DodgeSpurs, IF gain, IF gain offset and IQ accuracy keep their previous
        /// values, and with no TCP parameters the preview uses the request as it stands.
        /// </summary>
        public SendIQPreviewData PreviewSettings()
        {
            SendIQPreviewData iQPreviewData = null;
            //从共享内存中获取请求参数
            TcpServerRecIQData iQData = DataManager.GetInstance().CPAAnalyzerIQData;

            if (iQData != null)
            {
                //初始化Request参数
                m_IQPairsRequest.CenterFrequency = iQData.Common.CenterFreq;
                m_IQPairsRequest.IFBW = iQData.Common.IFBW;
                m_IQPairsRequest.AcquisitionTime = iQData.Common.SamplingTime;
                m_IQPairsRequest.AcquisitionPoints = iQData.Common.SamplingCount;
                m_IQPairsRequest.MechAttenuation = iQData.Common.MechAttenuation;
                m_IQPairsRequest.PreAmpMode = (PreAmpMode)iQData.Common.PREAmpMode;
                m_IQPairsRequest.PreFilterBW = iQData.Common.PreFilterBW;
                m_IQPairsRequest.VideoDecimation = iQData.Common.VideoDecimation;
                m_IQPairsRequest.IFWideMax = iQData.Common.IFWideMax;
                m_IQPairsRequest.VideoDecimationMode = (AutoManual)iQData.Common.VideoDecimationMode;
                m_IQPairsRequest.IFType = (IFTypes)iQData.Common.IFType;

                //trigger
                m_IQPairsRequest.FrequencyMaskTriggerSetup = new FrequencyMaskTriggerSetup()
                {
                    //Set up frequency mask trigger
                    Size = 0,
                    Offset = 0,
                    TriggerCriteria = TriggerCriteriaEnum.Uptrend,
                    TriggerMask = TriggerMaskEnum.None,
                    FFTWindow = FFTWindowType.Hanning,
                    FFTWindowLength = 1024
                };
                m_IQPairsRequest.TriggerSource = (PelraRel.Physics.TriggerSource)iQData.Trigger.TriggerSource;
                m_IQPairsRequest.TriggerLevel = iQData.Trigger.TriggerLevel;
                m_IQPairsRequest.TriggerSlope = (PelraRel.Physics.TriggerSlope)iQData.Trigger.TriggerSlope;
                m_IQPairsRequest.TriggerDelay = iQData.Trigger.TriggerDelay;
                m_IQPairsRequest.TriggerHoldoff = iQData.Trigger.TriggerHoldoff;
                m_IQPairsRequest.FrameTriggerPeriod = iQData.Trigger.FrameTrigPeriod;
                //Offset Trigger Once
                m_IQPairsRequest.FrameTrigOffsetOnce = iQData.Trigger.FrameTrigOffsetOnce;
                m_IQPairsRequest.FrameTriggerSync = (PelraRel.Physics.PeriodTrigSyncSource)iQData.Trigger.FrameTrigSync;
                m_IQPairsRequest.GateMethod = (PelraRel.Physics.GateMethod)iQData.Trigger.GateMethod;
                m_IQPairsRequest.GateType = (PelraRel.Physics.GateType)iQData.Trigger.GateType;
                m_IQPairsRequest.GateSource = (PelraRel.Physics.GateSource)iQData.Trigger.GateSource;
                m_IQPairsRequest.GateLevel = iQData.Trigger.GateLevel;
                m_IQPairsRequest.GateSlope = (PelraRel.Physics.GateSlope)iQData.Trigger.GateSlope;
                m_IQPairsRequest.GateDelay = iQData.Trigger.GateDelay;
                m_IQPairsRequest.GateDuration = iQData.Trigger.GateDuration;
                m_IQPairsRequest.GateHoldOffMode = (PelraRel.Physics.GateHoldOffMode)iQData.Trigger.GateHoldOffMode;
                m_IQPairsRequest.GateHoldOff = iQData.Trigger.GateHoldOff;
                m_IQPairsRequest.GateRecoveryMode = (PelraRel.Physics.GateRecoveryMode)iQData.Trigger.GateRecoveryMode;
                m_IQPairsRequest.GateRecovery = iQData.Trigger.GateRecovery;

                m_IQPairsRequest.Trigger1Output = TriggerOutType.None;
                m_IQPairsRequest.Trigger2Output = TriggerOutType.None;

                m_IQPairsRequest.FrequencyReferenceSource = DataManager.GetInstance().Detected;
                m_IQPairsRequest.SignalInput = (SignalInput)iQData.Signal.Input;
            }
            // Neither Process nor the command queue is involved. The result is returned to the
            // caller and not written to shared memory as in TakeSweepInMemory.
            CompleteEventArgs previewSettingsCompleteEvent_args = m_IQPairsRequest.PreviewSettings();

            // A null library result yields a null return.
            if (previewSettingsCompleteEvent_args != null)
            {
                iQPreviewData = new SendIQPreviewData()
                {
                    ActualIFBW = previewSettingsCompleteEvent_args.ActualIFBW,
                    SampleInterval = previewSettingsCompleteEvent_args.SampleInterval
                };
            }
            return iQPreviewData;
        }

        /// <summary>
        /// 停止带扫描
        /// </summary>
        public void AbortRequest()
        {
            // The event is reset before Abort so that a signal left from an earlier abort cannot
            // release the wait below early.
            this.abortCompleted.Reset();
            m_IQPairsRequest.Abort();
            // The wait has no timeout; if AbortComplete never fires, this call does not return.
            this.abortCompleted.WaitOne();
            // If the request was still running, this also waits for autoReset, which BaseCompleted
            // or the finally blocks of UpdateData and UpdateDataLocked set. Because autoReset can
            // already hold an earlier signal, this wait may return immediately.
            if (IsExecuting)
            {
                autoReset.WaitOne();
            }

            // The flag is cleared in every case. The command marked Executing stays in IQCMDList;
            // the timer only claims unmarked commands, and the next completion removes it.
            IsExecuting = false;
        }

        private void Polled(object sender, object outputs)
        {

        }

        /// <summary>
        /// Runs when a ResourceLock request finishes. On success, the handle goes to both
        /// m_ResourceHandle and the shared request. Either way the event is set, so the thread
        /// blocked in RequestData or TakeSweepInMemory continues.
        /// </summary>
        public void ResourceCompleted(object sender, object outputs)
        {
            PelraRel.SAPhysics.ResourceLock.CompleteEventArgs completeArgs = (PelraRel.SAPhysics.ResourceLock.CompleteEventArgs)outputs;

            // Locks on this instance, which is separate from m_lockobject.
            lock (this)
            {
                if (completeArgs.SuccessfulAcquire)
                {
                    m_IQPairsRequest.ResourceHandle = m_ResourceHandle = completeArgs.ResourcesAcquiredHandle;
                }
            }
            this.m_CompleteAutoResetEvent.Set();
        }

        /// <summary>
        /// 事件回调方法（主动上传数据实体）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="iqOutputs"></param>
        private void Completed(object sender, object iqOutputs)
        {
            try
            {
                LogHelper.Info("IQ CompleteEvent");
                // Serializes result handling with the timer callback and with the next request,
                // which the handlers start from inside this lock.
                lock (this.m_lockobject)
                {
                    // A sender that is a .NET Remoting transparent proxy goes to UpdateDataLocked,
                    // which locks m_lockobject again. Monitor locks are re-entrant on the same
                    // thread, so the nested lock does not block.
                    if (RemotingServices.IsTransparentProxy(sender))
                    {
                        this.UpdateDataLocked((PhysicsResultEventArgs)iqOutputs);
                    }
                    else
                    {
                        UpdateData((PhysicsResultEventArgs)iqOutputs);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed so none reaches the library's callback. A
                // failed cast of iqOutputs happens before either inner method runs, so autoReset
                // is not set in that case.
                LogHelper.Fatal(e.ToString());
            }
        }

        /// <summary>
        /// Releases the AbortRequest wait on autoReset; the arguments are not inspected.
        /// </summary>
        private void BaseCompleted(object sender, object args)
        {
            autoReset.Set();
        }

        /// <summary>
        /// Takes m_lockobject itself, so it also serializes when called from outside Completed.
        /// autoReset is set in finally even when unpacking throws.
        /// </summary>
        public void UpdateDataLocked(PhysicsResultEventArgs iqOutputs)
        {
            try
            {
                lock (this.m_lockobject)
                {
                    this.UpdateDataBase(iqOutputs);
                }
            }
            catch (Exception e)
            {
                LogHelper.Fatal(e.ToString());
            }
            finally
            {
                //数据执行完成
                autoReset.Set();
            }
        }

        private void UpdateDataBase(PhysicsResultEventArgs iqOutputs)
        {
            // IsExecuting is cleared first so the timer can start the next command even if
            // unpacking throws. The chained request at the end of PowerAndPlotIQ sets it again.
            IsExecuting = false;
            if (iqOutputs.ResultInformation.Length != 0)
            {
                if (iqOutputs.ResultInformation[0].Number == 5)
                {

                }
            }

            // Only IQPairs completion arguments are unpacked. Any other result type ends here with
            // IsExecuting cleared.
            if (iqOutputs is CompleteEventArgs)
            {
                // IQ数据解析步骤
                #region 1 获取IQ数据
                // Deep Capture / Segmented Capture Case
                LogHelper.Info("Server Rec IQ CompleteEvent");

                // Deep or segmented captures go to ProcessDeepCaptureRequest and skip every step
                // below, including sending the data and starting the next command.
                if (this.m_IQPairsRequest.DeepCapture || this.m_IQPairsRequest.SegmentedCapture)
                {
                    this.ProcessDeepCaptureRequest((CompleteEventArgs)iqOutputs);
                }
                else
                {
                    /// 获取IQ数据
                    double[] iqData = null;

                    //获取IQ 数据
                    int acquisitionPoints = ((CompleteEventArgs)iqOutputs).AcquisitionPoints;

                    // Float results are widened into a new double array of paired values, twice
                    // the point count long; for example, 1024 points give 2048 entries. If
                    // DataFloat holds fewer, indexing throws and the caller logs it.
                    if ((m_IQPairsRequest.DataFormat == PelraRel.SAPhysics.IQPairs.DataFormat.Float) && (((CompleteEventArgs)iqOutputs).DataFloat != null))
                    {
                        iqData = new double[acquisitionPoints * 2]; // IQ Paired Data

                        for (int i = 0; i < (acquisitionPoints * 2); i++)
                        {
                            iqData[i] = ((CompleteEventArgs)iqOutputs).DataFloat[i];
                        }
                    }
                    else
                    {
                        // Otherwise the completion's Data array is used as is, and it may be null.
                        iqData = ((CompleteEventArgs)iqOutputs).Data;
                    }

                    // When no array came back, m_iqPoints keeps the previous capture, and the
                    // steps below still run on it.
                    if (iqData != null)
                    {
                        // Clamps the point count to the pairs actually present. For example, 1000
                        // reported points with a 1500-value array become 750, and an error is
                        // logged.
                        if (acquisitionPoints > (iqData.Length / 2))
                        {
                            acquisitionPoints = (iqData.Length / 2);
                            LogHelper.Error("ERROR, IQ Paris Test: Number of points incorrect");
                        }

                        // In continuous mode the signal is resized and filled from the array.
                        // Otherwise AssignDataBuffer gives the signal the array with the clamped
                        // count.
                        if (continuousSweep && (iqOutputs is CompleteEventArgs))
                        {
                            this.m_iqPoints.Resize(acquisitionPoints);
                            this.m_iqPoints.CopyFrom(iqData, acquisitionPoints);
                        }
                        else
                        {
                            this.m_iqPoints.AssignDataBuffer(iqData, acquisitionPoints);
                        }
                    }

                    #endregion

                    #region 2 IQ读取数据
                    if (iqOutputs is CompleteEventArgs)
                    {
                        // Point count and sample period are updated only for a nonzero count; a
                        // zero count leaves the previous values in place.
                        if ((this.m_iqPoints != null) && (acquisitionPoints != 0))
                        {
                            m_numIqPoints = acquisitionPoints;
                            // The sample interval becomes the signal's period and the step of the
                            // time axis in PowerAndPlotIQ.
                            m_sampleTime = ((CompleteEventArgs)iqOutputs).SampleInterval;
                            m_iqPoints.SamplePeriod = m_sampleTime;
                        }


                        // The output path is chosen from IsSharedMemory at completion time, not
                        // from its value when the request was sent.
                        if (DataManager.GetInstance().IsSharedMemory)
                        {
                            PowerAndPlotIQForMemory(iqOutputs);
                        }
                        else
                        {
                            PowerAndPlotIQ(iqOutputs);
                        }
                    }
                    #endregion
                }
            }

        }

        /// <summary>
        /// IQ 数据处理，显示和发送
        /// </summary>
        private void PowerAndPlotIQ(PhysicsResultEventArgs iqOutputs)
        {
            InterfaceEntity obj = new InterfaceEntity();

            //构建参数
            int numPoints = this.m_iqPoints.NumberOfPoints;

            double[] x = new double[numPoints];
            double[] iData = new double[numPoints];
            double[] qData = new double[numPoints];

            for (int i = 0; i < numPoints; i++)
            {
                // Point i sits at i times the sample interval; for example, with 1e-6 and i = 3 it
                // is 3e-6.
                x[i] = i * this.m_sampleTime;
            }
            TimeRecordSignal timeRecord = new TimeRecordSignal(numPoints);

            double noiseFloor;

            try
            {
                noiseFloor = -150.0;
            }
            catch (FormatException formatException)
            {
                noiseFloor = -174.0;
            }

            // Compute the power and assign back to the signal
            double power = MeasOpsManager.ComputePower(this.m_iqPoints, timeRecord, noiseFloor);

            LogHelper.Info("start get idata && qdata");
            DataBuffer<double> buffer = this.m_iqPoints.DefaultData;

            // Each iteration writes only its own index in iData and qData, so the parallel loop
            // needs no locking.
            Parallel.For(0, numPoints, (int i) =>
            {
                double I = buffer[i, IndexerType.I];
                double Q = buffer[i, IndexerType.Q];
                iData[i] = I;
                qData[i] = Q;
            });
            LogHelper.Info("end get idata && qdata");

            if (iqOutputs is CompleteEventArgs completeEventArgs)
            {
                // Bit 1 of CpaStatus mirrors this completion's ADC over-range flag and is set or
                // cleared each time.
                DataManager.GetInstance().CpaStatus =
                    BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 1, completeEventArgs.ADCOverRange);

                if (m_newdata_count)
                {
                    m_newdata_count = false;
                }

                //设置IQ数据返回参数
                obj = BuildEntity(iData, qData, completeEventArgs);

                // The data is sent only while some command is still marked Executing and the
                // entity ID equals the current IQTimerStamp. BuildEntity read that stamp just
                // before, so the ID test fails only if the stamp changes in between.
                LogHelper.Info("end BuildEntity WaitingSendData");

                //确保线程的执行指令正常返回
                if (obj != null && IQCMDList?.FirstOrDefault(i => i.Executing) != null && ((SendIQData)obj.Data).ID == DataManager.GetInstance().IQTimerStamp)
                {
                    TcpServerManager.GetInstance().Send(obj);
                    LogHelper.Info($"Server Rec IQ CompleteEvent Send IQData id:{((SendIQData)obj.Data).ID}");
                }
                // Every command marked Executing is removed whether or not the data was sent, so a
                // result is consumed at most once.
                IQCMDList?.RemoveAll(i => i.Executing);

                //判断是否请求IQ
                CPAAnalyzerCMDEntity cpaAnalyzerCMDEntity = IQCMDList?.FirstOrDefault(i => !i.Executing);
                // The next queued command starts right away from inside the completion, while
                // m_lockobject is still held, instead of waiting for the timer; that call sets
                // IsExecuting again.
                if (cpaAnalyzerCMDEntity != null)
                {
                    cpaAnalyzerCMDEntity.Executing = true;
                    if (DataManager.GetInstance().IsSharedMemory)
                    {
                        TakeSweepInMemory(false);
                    }
                    else
                    {
                        RequestData();
                    }
                }
            }
        }

        /// <summary>
        /// IQ 数据处理，存储到共享内存
        /// </summary>
        private void PowerAndPlotIQForMemory(PhysicsResultEventArgs iqOutputs)
        {
            // Same steps as PowerAndPlotIQ, except that the samples go into shared memory as the
            // signal's raw buffer. The TCP message carries only the length and timing.
            InterfaceEntity obj = new InterfaceEntity();

            //构建参数
            int numPoints = this.m_iqPoints.NumberOfPoints;

            double[] x = new double[numPoints];
            double[] iData = new double[numPoints];
            double[] qData = new double[numPoints];

            for (int i = 0; i < numPoints; i++)
            {
                x[i] = i * this.m_sampleTime;
            }
            TimeRecordSignal timeRecord = new TimeRecordSignal(numPoints);

            double noiseFloor;

            try
            {
                noiseFloor = -150.0;
            }
            catch (FormatException formatException)
            {
                noiseFloor = -174.0;
            }

            // Compute the power and assign back to the signal
            double power = MeasOpsManager.ComputePower(this.m_iqPoints, timeRecord, noiseFloor);

            LogHelper.Info("start get idata && qdata");

            // The whole default buffer, cast to double[], is written into the Data region before
            // the message is sent, so the samples are already in place when the message goes out.
            SharedMemoryManager.GetInstance()
                .WriteArrayToMemory(DataManager.GetInstance().Data, (double[])m_iqPoints.DefaultData.Buffer, 0, 0);
            LogHelper.Info("Server Rec IQ CompleteEvent Send IQData SharedMemory");
            if (iqOutputs is CompleteEventArgs completeEventArgs)
            {
                DataManager.GetInstance().CpaStatus =
                    BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 1, completeEventArgs.ADCOverRange);

                if (m_newdata_count)
                {
                    m_newdata_count = false;
                }

                //设置IQ数据返回参数
                obj = BuildEntityForMemeory(numPoints, completeEventArgs);

                // Same send condition and queue handling as PowerAndPlotIQ. The message holds only
                // the point count, ID and timing.
                LogHelper.Info("end BuildEntity WaitingSendData ForMemeory");

                //确保线程的执行指令正常返回
                if (obj != null && IQCMDList?.FirstOrDefault(i => i.Executing) != null && ((SendIQData)obj.Data).ID == DataManager.GetInstance().IQTimerStamp)
                {
                    TcpServerManager.GetInstance().Send(obj);
                    LogHelper.Info($"Server Rec IQ CompleteEvent Send IQData id:{((SendIQData)obj.Data).ID}");
                }
                IQCMDList?.RemoveAll(i => i.Executing);

                //判断是否请求IQ
                CPAAnalyzerCMDEntity cpaAnalyzerCMDEntity = IQCMDList?.FirstOrDefault(i => !i.Executing);
                // IsSharedMemory is read again here, so the next command can take either path.
                if (cpaAnalyzerCMDEntity != null)
                {
                    cpaAnalyzerCMDEntity.Executing = true;
                    if (DataManager.GetInstance().IsSharedMemory)
                    {
                        TakeSweepInMemory(false);
                    }
                    else
                    {
                        RequestData();
                    }
                }
            }
        }

        private void ProcessDeepCaptureRequest(PelraRel.SAPhysics.IQPairs.CompleteEventArgs iqOutputs)
        {

        }
        #endregion

        /// <summary>
        /// Non-proxy completions arrive here already holding the m_lockobject taken in Completed.
        /// autoReset is set in finally even when unpacking throws, so AbortRequest is not left
        /// waiting.
        /// </summary>
        private void UpdateData(PhysicsResultEventArgs iqOutputs)
        {
            try
            {
                UpdateDataBase(iqOutputs);
            }
            catch (Exception e)
            {
                LogHelper.Fatal(e.ToString());
            }
            finally
            {
                //数据执行完成
                autoReset.Set();
            }
        }



        private InterfaceEntity BuildEntity(double[] iData, double[] qData, PelraRel.SAPhysics.IQPairs.CompleteEventArgs iqOutputs)
        {
            return new InterfaceEntity()
            {
                Code = (int)TcpInterfaceCodeEnum.ServerIQDataResponse,
                Data = new SendIQData()
                {
                    Length = iData.Length,
                    ID = DataManager.GetInstance().IQTimerStamp,
                    ActualAcqTime = iqOutputs.ActualAcqTime,
                    SampleInterval = iqOutputs.SampleInterval,
                    IData = iData,
                    QData = qData,
                }
            };
        }

        /// <summary>
        /// 构建共享内存参数
        /// </summary>
        /// <param name="length"></param>
        /// <param name="iqOutputs"></param>
        /// <returns></returns>
        private InterfaceEntity BuildEntityForMemeory(int length, PelraRel.SAPhysics.IQPairs.CompleteEventArgs iqOutputs)
        {
            // Same message without sample arrays; Length is the point count passed in.
            return new InterfaceEntity()
            {
                Code = (int)TcpInterfaceCodeEnum.ServerIQDataResponse,
                Data = new SendIQData()
                {
                    Length = length,
                    ID = DataManager.GetInstance().IQTimerStamp,
                    ActualAcqTime = iqOutputs.ActualAcqTime,
                    SampleInterval = iqOutputs.SampleInterval,
                }
            };
        }

        /// <summary>
        /// Copies the smaller of the two lengths from the start of source into target and returns
        /// that same array. For example, 5 into 3 copies 3, and 3 into 5 copies 3 and leaves the
        /// last 2 unchanged. Equal lengths take the second branch and copy all.
        /// </summary>
        private double[] GetArray(double[] source, double[] target)
        {
            if (target.Length > source.Length)
            {
                for (int i = 0; i < source.Length; i++)
                {
                    target[i] = source[i];
                }
            }
            else
            {
                for (int i = 0; i < target.Length; i++)
                {
                    target[i] = source[i];
                }
            }
            return target;
        }
    }
}
