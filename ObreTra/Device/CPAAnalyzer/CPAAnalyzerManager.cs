/*
 * Runs swept analyzer measurements and delivers their trace data in chunks. Register builds the
 * sweep and resource-lock requests from a factory bound to the analyzer connection, hooks their
 * events, and starts a thread that sets up a 5 s schedule; each tick starts a sweep for the first
 * queued command not yet executing, taking settings from TCP-received data (TakeSweep) or from
 * shared memory (TakeSweepInSharedMemory). New-data and complete events run ReceiveCPAAnalyzerData
 * under m_lockobject, which slices the client-side buffers at DataIndex, sends each chunk over TCP
 * or writes it to shared memory, then advances or resets DataIndex. A clean completion removes the
 * executing command and starts the next one. IsExecuting, m_Aborted, DataIndex and autoResetEvent
 * are shared by the timer, the event callbacks and AbortRequest, and Register must run before any
 * sweep.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ResourceLock;
using PelraRel.SAPhysics.SweptBuckets;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ObreTra.Common;
using ObreTra.Log;
using ObreTra.Manager;
using ObreTra.Utils;
using NewDataEventArgs = PelraRel.SAPhysics.SweptBuckets.NewDataEventArgs;
using CompleteEventArgs = PelraRel.SAPhysics.SweptBuckets.CompleteEventArgs;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using DataSource = PelraRel.Physics.DataSource;

namespace ObreTra.Device.CPAAnalyzer
{
    public class CPAAnalyzerManager
    {
        /// <summary>
        /// Created on first use by GetInstance, which checks twice around a lock on locker so that
        /// concurrent first calls build one instance only.
        /// </summary>
        private static CPAAnalyzerManager instance;
        private static readonly object locker = new object();

        /// <summary>
        /// Queue of pending commands. The timer tick and the completion path flag an entry as
        /// Executing when they start its sweep, and RemoveAll(Executing) drops it after a clean
        /// completion; both sides touch the list under m_lockobject.
        /// </summary>
        public List<CPAAnalyzerCMDEntity> AnalyzerCMDList { get; set; }

        /// <summary>
        /// Sized to DataManager's DataCount at construction. HandleDataIndex replaces it with a
        /// fresh array whenever a sweep completes or a chunk would run past DataCount.
        /// </summary>
        public double[] NewRecData { get; set; }


        /// <summary>
        /// Offset of the next chunk within the current sweep. It is the Skip offset into the client
        /// buffers, the Index sent with each chunk, and the shared-memory write offset;
        /// HandleDataIndex advances it by each chunk's length and resets it to 0 on completion.
        /// </summary>
        public int DataIndex { get; set; }

        /// <summary>
        /// When true, the next non-preview sweep clears it and may save the request state to a file
        /// before processing; frequency-count sweeps take that path regardless of this flag.
        /// </summary>
        public bool IsNewRequest { get; set; }

        /// <summary>
        /// Copied from the IsFreqCount argument of each sweep setup. While true, chunks go to
        /// FreqCountCallback and are not sent over TCP.
        /// </summary>
        public bool IsFreqCountRequest { get; set; }

        /// <summary>
        /// Replaced by a new list for every client-side chunk, so a reader holding an earlier list
        /// keeps that chunk's items.
        /// </summary>
        public List<ReturnDataItem> ReturnDataItemList { get; set; }

        /// <summary>
        /// True from sweep setup until a chunk reaches DataAmount, a complete event arrives, a
        /// preview finishes, setup throws, or AbortRequest ends. The timer starts no new command
        /// while it is true.
        /// </summary>
        public bool IsExecuting { get; set; } = false;

        /// <summary>
        /// Invoked with the chunk's ReturnDataItemList, passed as object, once per chunk of a
        /// frequency-count sweep.
        /// </summary>
        public Action<object> FreqCountCallback { get; set; }


        /// <summary>
        /// Built in Register from the analyzer's m_ConnectTo and used to construct the SweptBuckets
        /// and ResourceLock requests by name.
        /// </summary>
        PhysicsRequestFactory requestfactory;

        /// <summary>
        /// Shim-wrapped delegate attached to the sweep request's Complete event in Register; it
        /// routes to Completed.
        /// </summary>
        PelraRel.SAPhysics.SweptBuckets.CompleteEventHandler completeEventhandler;

        /// <summary>
        /// Shim-wrapped delegate attached to BaseComplete; it routes to BaseCompleted, which only
        /// signals autoResetEvent.
        /// </summary>
        BaseCompleteEventHandler basecompleteEventhandler;

        /// <summary>
        /// Shim-wrapped delegate attached to NewData; it routes to NewData, which processes chunks
        /// under m_lockobject.
        /// </summary>
        PelraRel.SAPhysics.SweptBuckets.NewDataEventHandler newdataEventhandler;

        PelraRel.SAPhysics.SourceCapability.SourceCapabilityRequest sourceCapabilityRequest;

        /// <summary>
        /// Attached to the resource-lock request's Complete event; it routes to
        /// ResourceLockComplete.
        /// </summary>
        PelraRel.SAPhysics.ResourceLock.CompleteEventHandler resourcelockCompleteEventhandler;

        /// <summary>
        /// Attached to the sweep request's AbortComplete event; it routes to OnAbortComplete, which
        /// releases AbortRequest.
        /// </summary>
        AbortCompleteEventHandler abortCompleteEventhandler;
        /// <summary>
        /// Rebuilt by SetupClientSideBuffers for every sweep and handed to the request, which fills
        /// its ClientBuffers; the chunk handlers read those buffers at DataIndex.
        /// </summary>
        DataMarshallingObject dataMarshallingObject;

        /// <summary>
        /// Keyed by detector index 0 to 2, trace mode and image trace. Built once in Register by
        /// BuildTraceDic; SetupClientSideBuffers walks its keys to choose which buffers to
        /// allocate.
        /// </summary>
        Dictionary<Tuple<int, PelraRel.Physics.ImageProtectedTraceMode, PelraRel.SAPhysics.DataMarshalling.ClientSideBuffer.ImageTraceEnum>, String> traceDictionary;

        /// <summary>
        /// Per-detector accumulation for DoubleData events, keyed 1 to 3. Each sweep setup replaces
        /// it with three empty lists, so samples never carry over between sweeps.
        /// </summary>
        private Dictionary<int, List<double>> bufferDic;
        /// <summary>
        /// Set from the noise bandwidth returned by each preview.
        /// </summary>
        public double RBWNoiseBandwidth { get; set; }
        /// <summary>
        /// DataManager's DataCount is read here, so it must be set before the first GetInstance
        /// call.
        /// </summary>
        private CPAAnalyzerManager()
        {
            AnalyzerCMDList = new List<CPAAnalyzerCMDEntity>();
            NewRecData = new double[DataManager.GetInstance().DataCount];
            DataIndex = 0;
            RBWNoiseBandwidth = 0;
        }

        public static CPAAnalyzerManager GetInstance()
        {

            // The outer check skips the lock once the instance exists; the inner check stops a
            // second thread that waited on the lock from building another one.
            if (instance == null)
            {
                lock (locker)
                {

                    if (instance == null)
                    {
                        instance = new CPAAnalyzerManager();
                    }
                }
            }


            return instance;
        }
        // 取样扫描控制类
        public SweptBucketsRequest m_sweptbuckets_request;

        public SweptBucketsRequest newSweptBucketsRequest;

        /// <summary>
        /// Its Complete event supplies the resource handle that ResourceLockComplete copies into
        /// the sweep request.
        /// </summary>
        public ResourceLockRequest m_resourcelock_request;

        public EMCMonitorSpectrumRequest m_MCMonitorSpectrumRequest;

        public double Span;
        public CPAAnalyzer CPAAnalyzerDevice;
        /// <summary>
        /// Serializes command-list changes and event processing: the timer tick, NewData and
        /// Completed all hold it. Sweeps started from those paths then take m_lockobject2, so the
        /// lock order is always this lock first.
        /// </summary>
        private readonly object m_lockobject = new object();

        /// <summary>
        /// Held through every sweep setup in TakeSweep and TakeSweepInSharedMemory, so two setups
        /// never interleave their writes to the shared request.
        /// </summary>
        public readonly object m_lockobject2 = new object();
        // 资源锁的标识符
        Guid m_ResourceLock = Guid.Empty;
        // 等待资源占用的变量
        AutoResetEvent m_waitfor_resource = new AutoResetEvent(false);


        //等待完成标识
        public AutoResetEvent autoResetEvent;
        /// <summary>
        /// Runs OnStartSend; it is created only on the first Register call.
        /// </summary>
        Thread thread = null;
        /// <summary>
        /// Set by AbortRequest and cleared at the start of each sweep setup; while it is true
        /// ReceiveCPAAnalyzerData discards incoming data.
        /// </summary>
        private bool m_Aborted = false;
        /// <summary>
        /// Checked together with m_Aborted; while it is true, incoming sweep data is discarded.
        /// </summary>
        private bool m_closing = false;
        /// <summary>
        /// 注册 采样扫描控制类
        /// </summary>
        /// <param name="analyzer"></param>
        public void Register(CPAAnalyzer analyzer)
        {
            // The analyzer reference and factory must be set before the requests below are built
            // from the factory.
            CPAAnalyzerDevice = analyzer;
            requestfactory = new PhysicsRequestFactory(analyzer.m_ConnectTo);
            // Created signaled, so a first WaitOne returns at once; BaseCompleted and the end of
            // every ReceiveCPAAnalyzerData call signal it again.
            autoResetEvent = new AutoResetEvent(true);

            // The IQ manager is registered with the same analyzer before the sweep requests are
            // set up.
            CPAAnalyzerIQManager.GetInstance().Register(analyzer);
            // Must run before any sweep, since SetupClientSideBuffers iterates traceDictionary to
            // allocate buffers.
            BuildTraceDic();
           
            // Requests are built only when missing, so a later Register call reuses the existing
            // request objects.
            if (newSweptBucketsRequest == null)
            {
                newSweptBucketsRequest = (SweptBucketsRequest)requestfactory.ConstructRequest("SweptBuckets");
            }
            if (m_sweptbuckets_request == null)
            {
                m_sweptbuckets_request = (SweptBucketsRequest)requestfactory.ConstructRequest("SweptBuckets");
            }
            //生成一个用于完成的事件
            completeEventhandler = PelraRel.SAPhysics.SweptBuckets.EventShim.Create((PelraRel.SAPhysics.SweptBuckets.CompleteEventHandler)Completed);
            //生成一个用于完成的事件
            basecompleteEventhandler = PhysicsResultShim.Create((BaseCompleteEventHandler)BaseCompleted);
            //生成一个用于完成的事件
            newdataEventhandler = PelraRel.SAPhysics.SweptBuckets.EventShim.Create((PelraRel.SAPhysics.SweptBuckets.NewDataEventHandler)NewData);

            // The abort handler releases the wait in AbortRequest once the request reports its
            // abort as finished.
            abortCompleteEventhandler = PhysicsResultShim.Create((AbortCompleteEventHandler)OnAbortComplete);

            // 挂载事件
            m_sweptbuckets_request.Complete += completeEventhandler;

            // The base-complete handler only signals autoResetEvent; it does not touch the data
            // path.
            m_sweptbuckets_request.BaseComplete += basecompleteEventhandler;

            m_sweptbuckets_request.NewData += newdataEventhandler;

            m_sweptbuckets_request.AbortComplete += abortCompleteEventhandler;
            // 基础设置
            m_sweptbuckets_request.ADCDither = ADCDitherMode.ADCDitherAutomatic;
            //当我们CW的时候，触发等待， autoTriggerMode 这个参数。触发超时。去测试过一个超时时间 0.1秒
            //这个没有设置之前的时候，默认100ms  我们测试的时候，我们测试了所有的系列。 可以设置这个数值的时候，必须是100以上。 
            //这个默认值是 100 是个整数 0代表无穷大。 1~10000
            m_sweptbuckets_request.AutoTriggerTime = 0.1;
            // TakeSweep overwrites AutoTriggerTime, AutoTriggerMode, FrameTrigPeriod, GateSource,
            // AutoSweepTime and TVTriggerLine from received settings on every sweep.
            // TakeSweepInSharedMemory leaves GateSource and TVTriggerLine at their earlier values.
            m_sweptbuckets_request.AutoTriggerMode = false;

            //周期触发器
            m_sweptbuckets_request.FrameTrigPeriod = 0.02;



            //增益源
            m_sweptbuckets_request.GateSource = GateSource.Immediate;
            //时钟源
            m_sweptbuckets_request.FrequencyReferenceSource = FrequencyReferenceType.InternalRefFromOutputConnector;

            // 电缆校准,老版本一直都有这个参数。但是这个参数基本没用。  
            //只作为 各种记录的时候，会有个外号标记。 
            m_sweptbuckets_request.DataSourceLocation = "N/A";

            // The data-source location and simulation type are set only here and stay fixed for
            // every later sweep.
            m_sweptbuckets_request.DataSourceLocationType = DataSource.LocationType.Cable;

            m_sweptbuckets_request.DataSourceSimulationType = DataSource.SimulationType.Normal;

            // 自动扫描时间类型  自动准确模式
            m_sweptbuckets_request.AutoSweepTime = AutoSweepTimeRule.Accuracy;

            // 触发器线  (5X2048)  消隐要截取的数据扣了，从5X2048的结尾开始 往前截取2048个数据作为最终的扫描数据。
            //扣除掉消隐的时间的数据。前提是消隐时间肯定要比 暂态的时间长，才能取得出正确的数据。 这个是实际100MS获取所有扫描数据的做法。
            m_sweptbuckets_request.TVTriggerLine = 17;



            if (sourceCapabilityRequest != null)
            {
                // 构建资源锁
                sourceCapabilityRequest = (PelraRel.SAPhysics.SourceCapability.SourceCapabilityRequest)requestfactory.ConstructRequest("SourceCapability");
            }
            // The resource-lock request is built on every Register call; its completion result is
            // delivered through ResourceLockComplete.
            m_resourcelock_request = (ResourceLockRequest)requestfactory.ConstructRequest("ResourceLock");
            //构建资源锁用于传递成功构建资源锁的完成事件。// 为资源锁添加事件，锁定资源// 构建资源锁

            resourcelockCompleteEventhandler = ResourceLockShim.Create((PelraRel.SAPhysics.ResourceLock.CompleteEventHandler)ResourceLockComplete);
            // 为资源锁添加事件，锁定资源
            m_resourcelock_request.Complete += resourcelockCompleteEventhandler;

            //跟踪生成器  
            m_sweptbuckets_request.TGState = false;
            // The tracking generator state, trigger source and start amplitude are set only here;
            // later sweeps change only the generator's frequency range.
            m_sweptbuckets_request.InternalTGState = false;
            m_sweptbuckets_request.TGTriggerSource = SourceTriggerSource.Immediate;
            m_sweptbuckets_request.TGAmplitudeStart = -10;


            // Passing -1 for both limits selects the built-in default range in
            // UpdateTGSourceFrequencies.
            UpdateTGSourceFrequencies(-1, -1);

            // The thread is created only once, so a repeated Register does not add a second
            // schedule.
            if (thread == null)
            {
                thread = new Thread(OnStartSend);
                thread.Start();
            }
        }

        /// <summary>
        /// Registers the 5 s schedule on TimerManager; the closure then runs at each tick, not on
        /// this thread.
        /// </summary>
        void OnStartSend()
        {
            TimerManager.Instance.AddSchedule(() => {
                // This runs every 5 s. It starts a new command only when none is executing. The
                // command is marked Executing before the sweep starts, so the completion handler
                // can later remove it and the next tick does not pick it up again.
                // The completion handler changes the list under the same lock.
                lock (m_lockobject)
                {
                    // IsExecuting is checked as well as the list so that a tick arriving mid-sweep
                    // leaves the queue alone.
                    if (AnalyzerCMDList.Count > 0&&!IsExecuting)
                    {

                    CPAAnalyzerCMDEntity entity = AnalyzerCMDList.FirstOrDefault(i => i.Executing == false);
                    if (entity != null)
                    {
                        entity.Executing = true;
              
                            // Settings come from shared memory or from the TCP-received data,
                            // chosen by DataManager's IsSharedMemory.
                            if(DataManager.GetInstance().IsSharedMemory)
                            {
                                TakeSweepInSharedMemory(false, false);
                            }
                            else
                            {
                                TakeSweep(false, false);
                            }
        
                    }
                    }
                }
               
            }, TimeSpan.FromMilliseconds(5000));
        
        }

        #region 更新扫描频率的接口

        /// <summary>
        /// The default range applies only when both limits are -1: for example (-1, -1) gives 10
        /// MHz to 26.5 GHz, (1e9, 2e9) is used as given, and (-1, 5e9) passes both values through
        /// unchanged.
        /// </summary>
        private void UpdateTGSourceFrequencies(double start = -1, double stop = -1)
        {

            string validationMessage = string.Empty;


            if (start == stop && start == -1)
            {
                m_sweptbuckets_request.TGFrequencyStart = 10000000;
                m_sweptbuckets_request.TGFrequencyStop = 26.5e9;
            }
            else
            {

                m_sweptbuckets_request.TGFrequencyStart = start;
                m_sweptbuckets_request.TGFrequencyStop = stop;
            }
        }
        #endregion
        /// <summary>
        /// 资源锁的完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="outputs"></param>
        private void ResourceLockComplete(object sender, object outputs)
        {
            // The outputs object must be a resource-lock CompleteEventArgs or this cast throws.
            PelraRel.SAPhysics.ResourceLock.CompleteEventArgs args = (PelraRel.SAPhysics.ResourceLock.CompleteEventArgs)outputs;
            // 获取资源锁的锁的标识，并且让扫描构建请求资源锁去使用
            if (args.SuccessfulAcquire)
            {
                // The handle is stored in the request and kept in m_ResourceLock only when
                // acquisition succeeded.
                m_sweptbuckets_request.ResourceHandle = args.ResourcesAcquiredHandle;
                m_ResourceLock = args.ResourcesAcquiredHandle;
            }
            // 释放信号量
            m_waitfor_resource.Set();
        }
        //中断完成事件
        protected ManualResetEvent abortCompleted = new ManualResetEvent(false);
        // 中断请求
        private void OnAbortComplete(object sender, object args)
        {
            // abortCompleted is set whether or not the abort succeeded, so AbortRequest always
            // resumes once this event fires.
            PelraRel.Physics.PhysicsResultEventArgs outputs = (PelraRel.Physics.PhysicsResultEventArgs)args;

            bool wasAbortSuccessful = IsAbortSuccessful(outputs);

            abortCompleted.Set();
        }
        //中断是否成功
        private bool IsAbortSuccessful(PelraRel.Physics.PhysicsResultEventArgs args)
        {
            // Scans the result entries for the first one numbered 100 and returns true only if its
            // severity is Information. Later entries are ignored after that match, and an empty
            // array gives false.
            PelraRel.Physics.PhysicsInformation[] info = args.ResultInformation;
            bool bAbortSuccessfull = false;

            foreach (PelraRel.Physics.PhysicsInformation item in info)
            {
                //The number below represents the abort request complete information. It is equal to 100. 
                if (item.Number == 100)
                {
                    if (item.Severity == PelraRel.Physics.InformationType.Information)
                    {
                        bAbortSuccessfull = true;
                    }
                    break;
                }
            }
            return bAbortSuccessfull;
        }

        /// <summary>
        /// Runs under m_lockobject, the same lock as Completed and the timer tick, so chunks are
        /// processed one at a time and DataIndex updates never interleave.
        /// </summary>
        private void NewData(object sender, object args)
        {
            lock (m_lockobject)
            {
                ReceiveCPAAnalyzerData(args);

            }

        }

        /// <summary>
        /// Releases a waiter in AbortRequest without processing any data.
        /// </summary>
        private void BaseCompleted(object sender, object args)
        {
            autoResetEvent.Set();
        }
        /// <summary>
        /// 事件完成对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Completed(object sender, object args)
        {
            // Complete events go through the same handler as new-data events, under the same lock.
            lock (m_lockobject)
            {
                ReceiveCPAAnalyzerData(args);

            }

        }

        #region 扫描取样控制类

        /// <summary>
        /// 中断扫描的功能
        /// </summary>
        public void AbortRequest()
        {
            //添加锁，表示在中断的情况下，重置完成标识
            abortCompleted.Reset();
            // The reset comes before Abort so an earlier signal cannot release the wait early, and
            // m_Aborted is set first so that any data arriving meanwhile is discarded.
            m_Aborted = true;
            //在扫描存在的时候，进行中断
            m_sweptbuckets_request?.Abort();
            //阻塞等待，完成标识等待
            abortCompleted.WaitOne();
            //若当前请求在执行，那么必须让autoResetEvent，等待完成后再中断请求，否则会出现扫描保存，和异常的情况
            if (IsExecuting)
            {
                // The wait ends when ReceiveCPAAnalyzerData finishes an event or BaseComplete
                // fires; since this is an AutoResetEvent, a signal still pending from an earlier
                // event also ends it at once.
                autoResetEvent.WaitOne();
            }
            //重置
            IsExecuting = false;
        }

        /// <summary>
        /// 主机取样扫描数据的方法，目前用在开机后，第一次扫描的地方
        /// </summary>
        /// <returns>采样扫描结果</returns>
        public double TakeSweep(bool IsPreview,bool IsFreqCount, DetectorMode detectorMode = DetectorMode.Normal, double startFreq = -1, double stopFreq = -1, double time = -1,int DataAmount = -1)
        {
            // Returns the preview's auto sweep time for preview calls and 0 for real sweeps or
            // when setup throws.
            double autoSweepTime = 0.0;
            try
            {
            // Every request property below is written under this lock so that concurrent setups
            // cannot mix their values.
            lock (m_lockobject2)
            {
                // While alignment runs, the call sleeps 1 s and calls itself again. The monitor is
                // reentrant, so the recursive call re-acquires m_lockobject2, and the caller keeps
                // holding every lock it had, including m_lockobject when called from the timer or
                // an event.
                if (AlignmentManager.GetInstance().m_alignmentRunning)
                {
                    LogHelper.Info(string.Format("AlignmentManager alignmentRunning"));
                    Thread.Sleep(1000);
                    return TakeSweep(IsPreview, IsFreqCount, detectorMode, startFreq, stopFreq,time,DataAmount);
                }

                    // m_Aborted is cleared here so that data from the new sweep is accepted after
                    // an earlier abort.
                    IsFreqCountRequest = IsFreqCount;
                m_Aborted = false;             
                IsExecuting = true;

                LogHelper.Info(string.Format("IsPreview:{0} IsFreqCount:{1} SweptBucketsRequest Package", IsPreview,IsFreqCount));
                #region 包请求（未优化，可以在上次的基础上进行部分修改）
                //要的 CenterFrequency
                TcpServerReceiveData receiveData=DataManager.GetInstance().CPAAnalyzerData;
                // An explicit range is used only when both limits are given: start 1e9 and stop
                // 3e9 give center 2e9 and span 2e9; otherwise center and span come from the
                // received frequency settings.
                m_sweptbuckets_request.CenterFrequency = startFreq != -1 && stopFreq != -1 ? (stopFreq + startFreq) / 2 : receiveData.Freq.CenterFreq;
                m_sweptbuckets_request.Span = startFreq != -1 && stopFreq != -1 ? stopFreq - startFreq : receiveData.Freq.Span;
                //要的值
                //默认值 0   -50  50 
                m_sweptbuckets_request.RefLevel = receiveData.Ampt.ReferenceLevel;
                // 设置衰减值
                m_sweptbuckets_request.MechAttenuation = receiveData.Ampt.MechAttenuation;

                // 默认值 0 
                //目前设置的值  0
                m_sweptbuckets_request.PreAmpMode = (PreAmpMode)receiveData.Ampt.PREAmpMode;


                //设置扫描输入 射频
                //默认值 0
                //目前设置的值  0
                m_sweptbuckets_request.SignalInput = (PelraRel.Physics.SignalInput)receiveData.Signal.Input;

                //默认值 实际上不是百万赫兹，获取的时候，会除以1000000转换成兆赫。 
                //目前设置的值是150赫兹
                //目前限制了 值，必须大于100。 因为我们是根据 测试的 值来的 
                //我们认为小于100 的RBW就没有意义了。天线一般更新的慢。我们的切换也比较慢，小于100的话，就那么容易影响数值变化
                m_sweptbuckets_request.ResolutionBW = receiveData.BandWidth.ResolutionBW;

                //视频带宽  视频滤波
                m_sweptbuckets_request.VideoBW1 = receiveData.BandWidth.VideoBW;
                // The one received video bandwidth is applied to all three traces.
                m_sweptbuckets_request.VideoBW2 = receiveData.BandWidth.VideoBW;
                m_sweptbuckets_request.VideoBW3 = receiveData.BandWidth.VideoBW;


                //视频平均滤波类型
                //默认值  1
                //set的值 1
                m_sweptbuckets_request.VBWAverageType1 = (VBWAverageType)receiveData.BandWidth.VBWAverageType;
                // The one received averaging type is applied to all three traces.
                m_sweptbuckets_request.VBWAverageType2 = (VBWAverageType)receiveData.BandWidth.VBWAverageType;
                m_sweptbuckets_request.VBWAverageType3 = (VBWAverageType)receiveData.BandWidth.VBWAverageType;

                //RBW 滤波类型
                // 默认值 1
                // 设置值 1
                m_sweptbuckets_request.RBWType = (RBWType)receiveData.BandWidth.RBWFilterType;

                //设置扫描时间
                //默认值是0.1秒
                //设置值是205.134256ms  
                //老的值是0.08 
                m_sweptbuckets_request.SweepTime = receiveData.Sweep.SweepTime;

                // FrequencyCountManager 扫描请求
                //操作扫描  guid 值和 几台出厂机器都不一样的数字。
                m_sweptbuckets_request.SweepIdentifier = Guid.NewGuid();

                // 扫描点数 默认11
                m_sweptbuckets_request.DataAmount = DataAmount != -1 ? DataAmount : receiveData.Sweep.DataAmount;



                //扫描更新频率时间

                //根据不同情况取不同的请求频率
                if (IsFreqCount)
                {
                    // Frequency-count sweeps use an update interval of 0.
                    m_sweptbuckets_request.UpdateInterval = 0;
                }
                else
                {
                    if (time != -1)
                    {
                        m_sweptbuckets_request.UpdateInterval = time;
                    }
                    else
                    {

                        // With no explicit time, a received span of 0 gives 0.1; otherwise a sweep
                        // time of 0.02 gives 0.01 and 0.2 gives 0.05. The received span is used
                        // here even when start and stop override the request's span.
                        m_sweptbuckets_request.UpdateInterval = receiveData.Freq.Span == 0 ? 0.1 : receiveData.Sweep.SweepTime < 0.05 ? 0.01 : 0.05;
                    }
                }

                //一次性传输数据 其实就是读取扫描数据的格式 
                m_sweptbuckets_request.DataFormat = PelraRel.SAPhysics.SweptBuckets.DataFormat.ClientSide;
                // 扫描精度模式
                m_sweptbuckets_request.SweepAccuracyMode = receiveData.Sweep.AutoSweepTimeRule == (int)SwpTimeAutoRule.Acccuracy;
                //扫描响应
                m_sweptbuckets_request.StimulusResponse = receiveData.Sweep.AutoSweepTimeRule == (int)SwpTimeAutoRule.StimulusResponse;
                //扫描时间  自动扫描 模式  
                m_sweptbuckets_request.AutoSweepTime = AutoSweepTimeRule.Accuracy;

                //检波模式
                //1 检波模式 正常，刷新速度更快，但是准确度不如精度
                //2 检波模式 取样，只取样间隔中的一个样本。 在视频带宽为手动和RBW不为自动的情况下。真峰值线被捕获。本机信号的包络被仍然除外。
                //3 检波模式 取真峰值，精度 但是刷新速度更慢
                m_sweptbuckets_request.DetectorMode1 = (DetectorMode)((IsPreview | IsFreqCount) ? (int)detectorMode : receiveData.Trace.DetectorMode1);
                // Preview and count sweeps use the detectorMode argument for all three detectors;
                // normal sweeps use each trace's own received mode.
                m_sweptbuckets_request.DetectorMode2 = (DetectorMode)((IsPreview | IsFreqCount) ? (int)detectorMode : receiveData.Trace.DetectorMode2);
                m_sweptbuckets_request.DetectorMode3 = (DetectorMode)((IsPreview | IsFreqCount) ? (int)detectorMode : receiveData.Trace.DetectorMode3);

                // 设置检波线程数  1~3
                m_sweptbuckets_request.NumDetectors = receiveData.Trace.NumDetectors;


                // 触发器源   内部
                m_sweptbuckets_request.TriggerSource = (TriggerSource)receiveData.Trigger.TriggerSource;
                // 触发器的触发电平
                m_sweptbuckets_request.TriggerLevel = receiveData.Trigger.TriggerLevel;
                // 触发器的边缘模式  上升
                m_sweptbuckets_request.TriggerSlope = (TriggerSlope)receiveData.Trigger.TriggerSlope;
                // 触发器延时
                m_sweptbuckets_request.TriggerDelay = receiveData.Trigger.TriggerDelay;
                // Delay and holdoff modes are copied as received, without conversion.
                m_sweptbuckets_request.TriggerDelayMode = receiveData.Trigger.TriggerDelayMode;
                m_sweptbuckets_request.TriggerHoldoffMode = receiveData.Trigger.TriggerHoldoffMode;
                // 触发器保持时间
                m_sweptbuckets_request.TriggerHoldoff = receiveData.Trigger.TriggerHoldoff;
                // 自动触发模式  不自动触发
                m_sweptbuckets_request.AutoTriggerMode = receiveData.Trigger.AutoTriggerMode;
                // 自动触发时间
                m_sweptbuckets_request.AutoTriggerTime = receiveData.Trigger.AutoTriggerTime;
                // 帧触发周期
                m_sweptbuckets_request.FrameTrigPeriod = receiveData.Trigger.FrameTrigPeriod;
                //周期触发器偏移
                m_sweptbuckets_request.FrameTrigOffsetOnce = receiveData.Trigger.FrameTrigOffsetOnce;

                //周期触发器同步源
                m_sweptbuckets_request.FrameTrigSync = (PeriodTrigSyncSource)receiveData.Trigger.FrameTrigSync;
                //TVTriggerLine 当前设置值5.设置值6 不是2048的倍数就会出现不一样的数据 数据丢失 添加获取数据的时候要求时间排序是有先后顺序的判断
                m_sweptbuckets_request.TVTriggerLine = receiveData.Trigger.TVTriggerLine;
                // TVTriggerField 默认值是1
                m_sweptbuckets_request.TVTriggerField = (TVTriggerField)receiveData.Trigger.TVTriggerField;
                // TVTriggerStandard 默认值 0
                m_sweptbuckets_request.TVTriggerStandard = (TVTriggerStandard)receiveData.Trigger.TVTriggerStandard;


                // This TV trigger source is set only in TakeSweep; the shared-memory path leaves
                // it unchanged.
                m_sweptbuckets_request.TVTriggerSource = (TVTriggerSource)receiveData.Trigger.TVTriggerSource;

                // GateMethod   默认值 0
                m_sweptbuckets_request.GateMethod = (GateMethod)receiveData.Trigger.GateMethod;

                //GateType 默认值0
                m_sweptbuckets_request.GateType = (GateType)receiveData.Trigger.GateType;

                //GateSource 默认值 0 
                m_sweptbuckets_request.GateSource = (GateSource)receiveData.Trigger.GateSource;

                //GateLevel 默认值 0
                m_sweptbuckets_request.GateLevel = receiveData.Trigger.GateLevel;

                //GateSlope 默认值 0  上升
                m_sweptbuckets_request.GateSlope = (GateSlope)receiveData.Trigger.GateSlope;

                //GateDelay 默认值 0  上升
                m_sweptbuckets_request.GateDelay = receiveData.Trigger.GateDelay;



                //GateDuration = 
                m_sweptbuckets_request.GateDuration = receiveData.Trigger.GateDuration;

                //GateHoldOffMode 
                m_sweptbuckets_request.GateHoldOffMode = (GateHoldOffMode)receiveData.Trigger.GateHoldOffMode;

                //GateHoldOff 默认值 1
                m_sweptbuckets_request.GateHoldOff = receiveData.Trigger.GateHoldOff;

                //GateRecoveryMode = 默认值 1
                m_sweptbuckets_request.GateRecoveryMode = (GateRecoveryMode)receiveData.Trigger.GateRecoveryMode;

                //GateRecovery 默认值 0.15
                m_sweptbuckets_request.GateRecovery = receiveData.Trigger.GateRecovery;

                // set the gate compensation mode to compensate for gate/trigger delay
                m_sweptbuckets_request.GateCompensationMode = (GateCompensationMode)receiveData.Trigger.GateCompensationMode;

                //TriggerOut1 
                m_sweptbuckets_request.Trigger1Output = TriggerOutType.DigitalIf;
                //TriggerOut2
                m_sweptbuckets_request.Trigger2Output = TriggerOutType.DigitalIf;


                // ScalePerDiv 默认值10 
                m_sweptbuckets_request.ScalePerDiv = 10;
                // 默认值 true 循环扫描
                m_sweptbuckets_request.Repeat = true;

                // 自动抖动
                m_sweptbuckets_request.ADCDither = ADCDitherMode.ADCDitherAutomatic;

                // 自定义口用户配置 的口输出值   00010111 对应二进制 勾选情况
                //1） AntennaSelect2 AntennaSelect1 AntennaSelect0 ExternalGain1 ExternalGain0
                //2） AntennaSelect2 AntennaSelect1 AntennaSelect0 ExternalGain1
                //3） AntennaSelect2 AntennaSelect1 AntennaSelect0 ExternalGain0
                //4） AntennaSelect2 AntennaSelect1 AntennaSelect0 
                //5） AntennaSelect2 AntennaSelect1 ExternalGain1 ExternalGain0
                //6） AntennaSelect2 ExternalGain1 ExternalGain0
                //7） AntennaSelect2 ExternalGain0
                //8） ExternalGain1 ExternalGain0 AntennaSelect1 AntennaSelect0
                //9） ExternalGain1 AntennaSelect1 AntennaSelect0
                //10） ExternalGain0 AntennaSelect1 AntennaSelect0
                //11） ExternalGain1 ExternalGain0



                m_sweptbuckets_request.IOBCustomOutput = 0x0F << 0 | 0x01 << 4;
                // The custom output value and port enable are fixed for every sweep rather than
                // taken from settings.
                m_sweptbuckets_request.CustomUserPortEnabled = true;



                //对应旧机型的 att 天线自动增益 auto

                //设置频率增益 0 解决开关天线后的增益偏移。
                m_sweptbuckets_request.AutoFeGain = 0;
                //LOMode （Auto  Accuracy ）
                m_sweptbuckets_request.LOMode = MappingLOMode(m_sweptbuckets_request);

                //设置时钟源
                m_sweptbuckets_request.FrequencyReferenceSource = DataManager.GetInstance().Detected;
                //SetupClientSideBuffers 这个方法就是初始化 底层提供给上层的方法。
                //获取扫描数据的  获取大量底层简要是用这种方法，会涉及内存池变化。通过引用传递获取。

                if (m_sweptbuckets_request.DataFormat == PelraRel.SAPhysics.SweptBuckets.DataFormat.ClientSide)
                {
                    // The condition is always true because DataFormat was just set to ClientSide.
                    // The buffers are sized from a PreviewSettings call, so this must come after
                    // every setting above, including the LO mode and reference source.
                    SetupClientSideBuffers();
                }

                //生成一个控制台能用的多线程值队列
                bufferDic = new Dictionary<int, List<double>>
                {
                    { 1,new List<double>()},

                    { 2,new List<double>()},

                    { 3,new List<double>()},

                };
                #endregion
                //包请求(改)Package
                
                if (IsPreview)
                {

                    //获取 SweptBucketsRequest 的 autoSweepTimeSec 
                    CompleteEventArgs previewResult = m_sweptbuckets_request.PreviewSettings();
                    // A preview only computes settings: Process is not called, and IsExecuting is
                    // cleared again here.
                    autoSweepTime = previewResult.AutoSweepTimeSec;
                   
                    IsExecuting = false;
                    RBWNoiseBandwidth = previewResult.RBWNoiseBandwidth;
                }
                else
                {

                    // State is saved for a flagged new request or for any count sweep, and
                    // IsNewRequest is cleared first so later sweeps skip this.
                    if (IsNewRequest || IsFreqCount)
                    {
                        IsNewRequest = false;

                        // Relative to the application base directory; the folder is created when
                        // it does not exist.
                        string spectrumPath = AppDomain.CurrentDomain.BaseDirectory + "\\file"; 
                        if (!Directory.Exists(spectrumPath))
                        {
                            Directory.CreateDirectory(spectrumPath);
                        }
                        // The millisecond timestamp in the name gives each saved state its own
                        // file.
                        string spectrumFileName = AppDomain.CurrentDomain.BaseDirectory + "\\file\\" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff") + " m_sweptbuckets_request.state";

                        //保存频谱
                        int recordFile = Convert.ToInt32(LocalConfigManager.GetAppSettingValue("RecordFile"));
                        // A missing setting converts to 0, so nothing is saved; a non-numeric
                        // value throws, the catch below logs it, and Process is never reached.
                        if(recordFile == 1)
                        {
                            m_sweptbuckets_request.Save(spectrumFileName);
                        }
                       
                    }
                    //模态指向 socket 那么会直接发送 执行这个方法带的socket
                    m_sweptbuckets_request.Process();
                    // Process starts the sweep; its results then arrive through the NewData and
                    // Complete handlers.
                    LogHelper.Info(string.Format("IsPreview:{0} IsFreqCount:{1} SweptBucketsRequest Process", IsPreview, IsFreqCount));

                }

            }
            }
            catch (Exception e)
            {
                // Only the stack trace is logged; the exception is not rethrown, and the caller
                // gets the default return value.
                LogHelper.Error(e.StackTrace);
                // No sweep runs after a failure, so none is left marked as executing.
                IsExecuting = false;
            }

            // For a non-preview sweep this stays 0.0.
            return autoSweepTime;

        }
        /// <summary>
        /// Works like TakeSweep but reads SwParamData. The range is centered on its start and stop
        /// frequencies, a preview scales a Gaussian RBW and writes its result to shared memory,
        /// count sweeps use the time argument as sweep time with one detector, and the tracking
        /// generator range follows the requested limits.
        /// </summary>
        public double TakeSweepInSharedMemory(bool IsPreview, bool IsFreqCount, DetectorMode detectorMode = DetectorMode.Normal, double startFreq = -1, double stopFreq = -1, double time = -1, int DataAmount = -1)
        {
            double autoSweepTime = 0.0;
            try
            {
            // Same lock as TakeSweep, so shared-memory and TCP setups never overlap.
            lock (m_lockobject2)
            {
                // Same alignment retry as TakeSweep: it sleeps 1 s while holding its locks, then
                // calls itself again.
                if (AlignmentManager.GetInstance().m_alignmentRunning)
                {
                    LogHelper.Info(string.Format("AlignmentManager alignmentRunning"));
                    Thread.Sleep(1000);
                    return TakeSweepInSharedMemory(IsPreview, IsFreqCount, detectorMode, startFreq, stopFreq, time, DataAmount);
                }

                IsFreqCountRequest = IsFreqCount;
                m_Aborted = false;
                IsExecuting = true;

                LogHelper.Info(string.Format("IsPreview:{0} IsFreqCount:{1} SweptBucketsRequest Package", IsPreview, IsFreqCount));
                #region 包请求（未优化，可以在上次的基础上进行部分修改）
                //要的 CenterFrequency
                SwParamInMemory swParam=DataManager.GetInstance().SwParamData;  
                // Without explicit limits, a stored start of 1e9 and stop of 3e9 give center 2e9
                // and span 2e9.
                m_sweptbuckets_request.CenterFrequency = startFreq != -1 && stopFreq != -1 ? (stopFreq + startFreq) / 2 : ((swParam.StartFrequency +swParam.StopFrequency)/2);
                m_sweptbuckets_request.Span = startFreq != -1 && stopFreq != -1 ? stopFreq - startFreq : swParam.StopFrequency - swParam.StartFrequency;
                //要的值
                //默认值 0   -50  50 
                m_sweptbuckets_request.RefLevel = swParam.RefLevel;
                // 设置衰减值
                m_sweptbuckets_request.MechAttenuation = swParam.MechAttenuation;

                // 默认值 0 
                //目前设置的值  0
                m_sweptbuckets_request.PreAmpMode = (PreAmpMode)swParam.PreAmpMode;


                //设置扫描输入 射频
                //默认值 0
                //目前设置的值  0
                m_sweptbuckets_request.SignalInput = (PelraRel.Physics.SignalInput)swParam.SignalInput;

                //默认值 实际上不是百万赫兹，获取的时候，会除以1000000转换成兆赫。 
                //目前设置的值是150赫兹
                //目前限制了 值，必须大于100。 因为我们是根据 测试的 值来的 
                //我们认为小于100 的RBW就没有意义了。天线一般更新的慢。我们的切换也比较慢，小于100的话，就那么容易影响数值变化
                double resolutionBW;
                // Only previews scale the RBW: a Gaussian filter at 1000 Hz previews at 370 Hz,
                // while real sweeps send the unscaled value. Count sweeps take the RBW from
                // FrequencyCountManager.
                if(IsPreview)
                {
                    resolutionBW = EffectiveRbwx((RBWType)swParam.RbwShape, IsFreqCount ? FrequencyCountManager.GetInstance().FreqCountRBW : swParam.ResolutionBW);
                }
                else
                {
                    resolutionBW= IsFreqCount ? FrequencyCountManager.GetInstance().FreqCountRBW : swParam.ResolutionBW;
                }
                m_sweptbuckets_request.ResolutionBW = resolutionBW;

                //视频带宽  视频滤波
                m_sweptbuckets_request.VideoBW1 = swParam.VideoBW1;
                // Each trace has its own stored video bandwidth here, unlike TakeSweep.
                m_sweptbuckets_request.VideoBW2 = swParam.VideoBW2;
                m_sweptbuckets_request.VideoBW3 = swParam.VideoBW3;


                //视频平均滤波类型
                //默认值  1
                //set的值 1
                m_sweptbuckets_request.VBWAverageType1 = (VBWAverageType)swParam.VbwAvgType1;
                // Each trace has its own stored averaging type here.
                m_sweptbuckets_request.VBWAverageType2 = (VBWAverageType)swParam.VbwAvgType2;
                m_sweptbuckets_request.VBWAverageType3 = (VBWAverageType)swParam.VbwAvgType3;

                //RBW 滤波类型
                // 默认值 1
                // 设置值 1
                m_sweptbuckets_request.RBWType = (RBWType)swParam.RbwShape;

                //设置扫描时间
                //默认值是0.1秒
                //设置值是205.134256ms  
                //老的值是0.08 
                m_sweptbuckets_request.SweepTime = IsFreqCount? time: swParam.SweepTime; 

                // FrequencyCountManager 扫描请求
                //操作扫描  guid 值和 几台出厂机器都不一样的数字。
                m_sweptbuckets_request.SweepIdentifier = Guid.NewGuid();

                // 扫描点数 默认11
                m_sweptbuckets_request.DataAmount = DataAmount != -1 ? DataAmount : swParam.DataAmount;

                 

                //扫描更新频率时间

                //根据不同情况取不同的请求频率
                if (IsFreqCount)
                {
                    // As in TakeSweep, frequency-count sweeps use an update interval of 0.
                    m_sweptbuckets_request.UpdateInterval = 0;
                }
                else
                {
                
                    // Reads the request's span set above, so an explicit start and stop range
                    // counts here; a span of 0 gives 0.1, a sweep time of 0.02 gives 0.01, and 0.2
                    // gives 0.05.
                    m_sweptbuckets_request.UpdateInterval = m_sweptbuckets_request.Span == 0 ? 0.1 : swParam.SweepTime < 0.05 ? 0.01 : 0.05;

                }

                //一次性传输数据 其实就是读取扫描数据的格式 
                m_sweptbuckets_request.DataFormat = PelraRel.SAPhysics.SweptBuckets.DataFormat.ClientSide;
                // 扫描精度模式
                m_sweptbuckets_request.SweepAccuracyMode = swParam.SweepTimeRule == (int)SwpTimeAutoRule.Acccuracy;
                //扫描响应
                m_sweptbuckets_request.StimulusResponse = swParam.SweepTimeRule == (int)SwpTimeAutoRule.StimulusResponse;
                //扫描时间  自动扫描 模式  
                m_sweptbuckets_request.AutoSweepTime = AutoSweepTimeRule.Accuracy;

                //检波模式
                //1 检波模式 正常，刷新速度更快，但是准确度不如精度
                //2 检波模式 取样，只取样间隔中的一个样本。 在视频带宽为手动和RBW不为自动的情况下。真峰值线被捕获。本机信号的包络被仍然除外。
                //3 检波模式 取真峰值，精度 但是刷新速度更慢
                m_sweptbuckets_request.DetectorMode1 = (DetectorMode)((IsPreview|| IsFreqCount) ? (int)detectorMode : swParam.Detector1);
                // Preview and count sweeps use the detectorMode argument; the detector count below
                // is also forced to 1 for them.
                m_sweptbuckets_request.DetectorMode2 = (DetectorMode)((IsPreview || IsFreqCount) ? (int)detectorMode : swParam.Detector2);
                m_sweptbuckets_request.DetectorMode3 = (DetectorMode)((IsPreview || IsFreqCount) ? (int)detectorMode : swParam.Detector3);

                // 设置检波线程数  1~3
               
                m_sweptbuckets_request.NumDetectors = (IsPreview || IsFreqCount) ? 1 : swParam.NumDetectors;


                // 触发器源   内部
                m_sweptbuckets_request.TriggerSource = (TriggerSource)swParam.TriggerSource;
                // 触发器的触发电平
                m_sweptbuckets_request.TriggerLevel = swParam.TriggerLevel;
                // 触发器的边缘模式  上升
                m_sweptbuckets_request.TriggerSlope = (TriggerSlope)swParam.TriggerSlope;
                // 触发器延时
                m_sweptbuckets_request.TriggerDelay = swParam.TriggerDelay;
                // Stored numeric states convert to true for any nonzero value.
                m_sweptbuckets_request.TriggerDelayMode = Convert.ToBoolean(swParam.TriggerDelayState);
                m_sweptbuckets_request.TriggerHoldoffMode = Convert.ToBoolean(swParam.TriggerHoldoffState);
                // 触发器保持时间
                m_sweptbuckets_request.TriggerHoldoff = swParam.TriggerHoldoff;
                // 自动触发模式  不自动触发
                m_sweptbuckets_request.AutoTriggerMode = Convert.ToBoolean(swParam.AutoTrigger);
                // 自动触发时间
                m_sweptbuckets_request.AutoTriggerTime = swParam.AutoTriggerTime;
                // 帧触发周期
                m_sweptbuckets_request.FrameTrigPeriod = swParam.TriggerTimerPeriod;
                //周期触发器偏移
                m_sweptbuckets_request.FrameTrigOffsetOnce = swParam.FrameTrigOffsetOnce;

                //周期触发器同步源
                m_sweptbuckets_request.FrameTrigSync = (PeriodTrigSyncSource)swParam.TriggerTimerSync;





                //TriggerOut1
                m_sweptbuckets_request.Trigger1Output = TriggerOutType.DigitalIf;
                //TriggerOut2
                m_sweptbuckets_request.Trigger2Output = TriggerOutType.DigitalIf;


                // ScalePerDiv 默认值10 
                m_sweptbuckets_request.ScalePerDiv = 10;
                // 默认值 true 循环扫描
                m_sweptbuckets_request.Repeat = true;

                // 抖动模式
                m_sweptbuckets_request.ADCDither = (ADCDitherMode)swParam.ADCDither;

                // 自定义口用户配置 的口输出值   00010111 对应二进制 勾选情况
                //1） AntennaSelect2 AntennaSelect1 AntennaSelect0 ExternalGain1 ExternalGain0
                //2） AntennaSelect2 AntennaSelect1 AntennaSelect0 ExternalGain1
                //3） AntennaSelect2 AntennaSelect1 AntennaSelect0 ExternalGain0
                //4） AntennaSelect2 AntennaSelect1 AntennaSelect0 
                //5） AntennaSelect2 AntennaSelect1 ExternalGain1 ExternalGain0
                //6） AntennaSelect2 ExternalGain1 ExternalGain0
                //7） AntennaSelect2 ExternalGain0
                //8） ExternalGain1 ExternalGain0 AntennaSelect1 AntennaSelect0
                //9） ExternalGain1 AntennaSelect1 AntennaSelect0
                //10） ExternalGain0 AntennaSelect1 AntennaSelect0
                //11） ExternalGain1 ExternalGain0

                m_sweptbuckets_request.IOBCustomOutput = 0x0F << 0 | 0x01 << 4;
                // The custom output value and port enable are fixed here, as in TakeSweep.
                m_sweptbuckets_request.CustomUserPortEnabled = true;
 


                //对应旧机型的 att 天线自动增益 auto

                //设置频率增益 0 解决开关天线后的增益偏移。
                m_sweptbuckets_request.AutoFeGain = 0;
                //LOMode （Auto  Accuracy ）
               

                m_sweptbuckets_request.LOMode = (PelraRel.Physics.LOMode)swParam.LoMode;
                //设置时钟源
                m_sweptbuckets_request.FrequencyReferenceSource = DataManager.GetInstance().Detected;

                // The tracking generator range follows this sweep's limits; with the default -1
                // pair it returns to the built-in range.
                UpdateTGSourceFrequencies(startFreq, stopFreq);
                //SetupClientSideBuffers 这个方法就是初始化 底层提供给上层的方法。
                //获取扫描数据的  获取大量底层简要是用这种方法，会涉及内存池变化。通过引用传递获取。
                if (m_sweptbuckets_request.DataFormat == PelraRel.SAPhysics.SweptBuckets.DataFormat.ClientSide )
                {
                    // The condition is always true; buffers are sized by a preview of the settings
                    // just written, so this call must stay after them.
                    SetupClientSideBuffers();
                }

                //生成一个原本数据队列
                bufferDic = new Dictionary<int, List<double>>
                {
                    { 1,new List<double>()},

                    { 2,new List<double>()},

                    { 3,new List<double>()},

                };
                #endregion
                //包请求(改)Package

                if (IsPreview)
                {

                    //获取 SweptBucketsRequest 的 autoSweepTimeSec 
                    CompleteEventArgs previewResult = m_sweptbuckets_request.PreviewSettings();
                    // The preview result is returned and also published to shared memory.
                    autoSweepTime = previewResult.AutoSweepTimeSec;
                    RBWNoiseBandwidth = previewResult.RBWNoiseBandwidth;
                    // The record is tagged with DataManager's current SATimerStamp, so a reader
                    // can match it to the current sweep.
                    SAPreview sAPreview = new SAPreview
                    {

                        Id = DataManager.GetInstance().SATimerStamp, //当前扫描编号
                        AutoSweepTimeSec = previewResult.AutoSweepTimeSec,
                        RBWNoiseBandwidth = previewResult.RBWNoiseBandwidth,

                    };
                    // The struct is serialized to bytes, then written at the SAPreview address
                    // held by DataManager.
                    byte[] data = ByteUtil.StructToBytes<SAPreview>(sAPreview);

                    SharedMemoryManager.GetInstance().WriteArrayToMemory(DataManager.GetInstance().SAPreview, data, 0, 0);
                    // IsExecuting is cleared only after the preview record has been written.
                    IsExecuting = false;
                }
                else
                {

                    // Same save rule as TakeSweep: a flagged new request or any count sweep may
                    // save the request state.
                    if (IsNewRequest || IsFreqCount)
                    {
                        IsNewRequest = false;
                        string spectrumPath = AppDomain.CurrentDomain.BaseDirectory + "\\file"; 
                        if (!Directory.Exists(spectrumPath))
                        {
                            Directory.CreateDirectory(spectrumPath);
                        }
                        // The file goes into the same folder and uses the same timestamped name
                        // pattern as TakeSweep.
                        string spectrumFileName = AppDomain.CurrentDomain.BaseDirectory + "\\file\\" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff") + " m_sweptbuckets_request.state";

                        //保存频谱
                        int recordFile = Convert.ToInt32(LocalConfigManager.GetAppSettingValue("RecordFile"));
                        // A missing setting gives 0 and skips the save; a non-numeric value throws
                        // before Process.
                        if (recordFile == 1)
                        {
                            m_sweptbuckets_request.Save(spectrumFileName);
                        }
                        
                    }

                    //模态指向 socket 那么会直接发送 执行这个方法带的socket
                    m_sweptbuckets_request.Process();
                    // Process starts the sweep; chunks then arrive through the event handlers.
                    LogHelper.Info(string.Format("IsPreview:{0} IsFreqCount:{1} SweptBucketsRequest Process", IsPreview, IsFreqCount));


                }

            }
            }
            catch (Exception e)
            {
                // As in TakeSweep, only the stack trace is logged and the default return value is
                // kept.
                LogHelper.Error(e.StackTrace);
                // No sweep runs after a failure, so none is left marked as executing.
                IsExecuting = false;
            }

            return autoSweepTime;

        }

        /// <summary>
        /// 设置预备的采样扫描数据
        /// </summary>
        public string PreviewSettings()
        {
            // Runs one preview for each configured detector, each with that detector's mode, and
            // returns the longest auto sweep time as text. Times of 0.1, 0.3 and 0 sort to "0.3";
            // a detector count outside 1 to 3 runs nothing and gives "0". Each preview sets
            // IsExecuting true and then false again.
            TcpServerReceiveData receiveData = DataManager.GetInstance().CPAAnalyzerData;
            SwParamInMemory swParam = DataManager.GetInstance().SwParamData;
            double sweepTime1 = 0;
            double sweepTime2 = 0;
            double sweepTime3 = 0;
            if (DataManager.GetInstance().IsSharedMemory)
            {
                switch (swParam.NumDetectors)
                {
                    case 1:
                        sweepTime1 = TakeSweepInSharedMemory(true, false, (DetectorMode)swParam.Detector1);
                        break;
                    case 2:
                        sweepTime1 = TakeSweepInSharedMemory(true, false, (DetectorMode)swParam.Detector1);
                        sweepTime2 = TakeSweepInSharedMemory(true, false, (DetectorMode)swParam.Detector2);
                        break;
                    case 3:
                        sweepTime1 = TakeSweepInSharedMemory(true, false, (DetectorMode)swParam.Detector1);
                        sweepTime2 = TakeSweepInSharedMemory(true, false, (DetectorMode)swParam.Detector2);
                        sweepTime3 = TakeSweepInSharedMemory(true, false, (DetectorMode)swParam.Detector3);
                        break;
                }
            }
            else
            {
                switch (receiveData.Trace.NumDetectors)
                {
                    case 1:
                        sweepTime1 = TakeSweep(true, false, (DetectorMode)receiveData.Trace.DetectorMode1);
                        break;
                    case 2:
                        sweepTime1 = TakeSweep(true, false, (DetectorMode)receiveData.Trace.DetectorMode1);
                        sweepTime2 = TakeSweep(true, false, (DetectorMode)receiveData.Trace.DetectorMode2);
                        break;
                    case 3:
                        sweepTime1 = TakeSweep(true, false, (DetectorMode)receiveData.Trace.DetectorMode1);
                        sweepTime2 = TakeSweep(true, false, (DetectorMode)receiveData.Trace.DetectorMode2);
                        sweepTime3 = TakeSweep(true, false, (DetectorMode)receiveData.Trace.DetectorMode3);
                        break;
                }
            }
           
            // Sorting ascending and then reversing puts the largest time at index 0.
            double[] sweepTimes = new double[] { sweepTime1, sweepTime2, sweepTime3 };
            Array.Sort(sweepTimes);
            Array.Reverse(sweepTimes);
            return sweepTimes[0].ToString();
        }
        #endregion
        #region 自动贴合对应机型的计算方法
        //自动规则
        private int AutoRule(SweptBucketsRequest sweptRequest)
        {
            // The tests run in order, so the first match wins. An RBW of 1 MHz gives 0; span 10
            // MHz with center 50 kHz gives 1; center 500 MHz with span 1 MHz gives 2; center 1
            // GHz, span 100 kHz and RBW 10 kHz give 3.
            if (sweptRequest.ResolutionBW > 600000 || sweptRequest.Span > 36000000)
            {
                return 0;
            }
            else if (sweptRequest.CenterFrequency < 60000)
            {
                return 1;
            }
            else if (sweptRequest.CenterFrequency < 1000000 || sweptRequest.Span > 360000 || sweptRequest.ResolutionBW > 27000)
            {
                return 2;
            }
            else
            {
                return 3;
            }
        }

        /// <summary>
        /// Only a Gaussian filter is scaled, by 0.37 (1000 Hz becomes 370 Hz); any other filter
        /// type returns the RBW unchanged.
        /// </summary>
        private double EffectiveRbwx(PelraRel.Physics.RBWType type,double sourceRBW)
        {
            if(type==RBWType.Gaussian)
            {
               return sourceRBW*0.37;
            }
            return sourceRBW;
        }
        /// <summary>
        /// 指定映射关系
        /// </summary>
        /// <param name="sweptRequest"></param>
        PelraRel.Physics.LOMode MappingLOMode(SweptBucketsRequest sweptRequest)
        {
            //进行自动映射
            int autoMode = AutoRule(sweptRequest);

            // Reads the request's current span, RBW and center, so it must run after they are set.
            // Only rule 2 within a 36 MHz span gives mode 0; for example center 500 kHz with span
            // 1 MHz gives 0, and every other case gives 1.
            if (sweptRequest.Span <= 36000000)
            {
                //选择精度优先还是速度优先
                if (autoMode == 2)
                {
                    //精度优先
                    return 0;
                }
                else {
                    //速度优先
                    return (PelraRel.Physics.LOMode)1;
                }
            }

            return (PelraRel.Physics.LOMode)1;
        }
        #endregion
        /// <summary>
        /// 数据解析和处理
        /// </summary>
        /// <param name="args"></param>
        private void ReceiveCPAAnalyzerData(object args)
        {

            //将结果保存到 PhysicsResultEventArgs
            PelraRel.Physics.PhysicsResultEventArgs result = (PelraRel.Physics.PhysicsResultEventArgs)args;

            // Handles one sweep event: it builds a chunk from its data, advances DataIndex, sends
            // the chunk when a command is executing, and restarts the sweep when data is
            // incomplete. A clean complete event then moves on to the next command. Any exception
            // is logged and swallowed.
            try
            {
                // isComplete decides whether HandleDataIndex resets DataIndex or advances it.
                bool isComplete = false;

                // Set to false only on the DoubleData complete path, when the received data does
                // not fill DataCount; that case starts a new sweep below.
                bool autoNextRequest = true;
                #region Handle New Data

                // 换一种实现方式。

                //因为我们在中断当前扫描的时候，首先会添加结束事件，这个时候，我们去判断的时候。若请求已经结束了，那么m_closing = true
                //所以我们就是要记录这个状态。当是closing状态的时候，我们舍弃掉扫描的传输。
  
                    if ((result is CompleteEventArgs || (result is NewDataEventArgs)) && !m_closing&&!m_Aborted)
                    {
                        List<InterfaceEntity> Datalist = new List<InterfaceEntity>();

                        InterfaceEntity WaitingSendData = new InterfaceEntity();

                        // Both sweep methods here set DataFormat to ClientSide; this branch
                        // handles requests in DoubleData format.
                        if (m_sweptbuckets_request.DataFormat == PelraRel.SAPhysics.SweptBuckets.DataFormat.DoubleData)
                        {

                            #region 根据是否含有CompleteEventArgs complete类的处理
                            if (result is CompleteEventArgs)
                            {
                                // A complete event ends execution before its data is handled, so
                                // the timer can pick up the queue again.
                                IsExecuting = false;
                                isComplete = true;
                                // A false result means the data fell short of DataCount;
                                // autoNextRequest then triggers a new sweep below.
                                autoNextRequest = HandleCompleteFromDoubleData(result, ref WaitingSendData);
                            }
                            else
                            {
                                if (result is NewDataEventArgs)
                                {
                                    NewDataEventArgs arg = (NewDataEventArgs)result;

                                    // Each setup assigns a new SweepIdentifier, so an event still
                                    // arriving from an earlier sweep is dropped here.
                                    if (m_sweptbuckets_request.SweepIdentifier != arg.SweepIdentifier)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        // A false result means there was no data or no growth in
                                        // the shared length, so nothing is sent and DataIndex
                                        // stays put.
                                        if (!HandleNewFromDoubleData(result, ref WaitingSendData))
                                        {
                                            return;
                                        }
                                    }

                                }
                            }
                            #endregion
                        }
                        else if (m_sweptbuckets_request.DataFormat == PelraRel.SAPhysics.SweptBuckets.DataFormat.ClientSide)
                        {
                            NewDataEventArgs arg = (NewDataEventArgs)result;
                            // The ClientSide path casts to NewDataEventArgs without a type check. Complete
                            // events are handled as NewDataEventArgs here as well.
                            if (m_sweptbuckets_request.SweepIdentifier != arg.SweepIdentifier)
                            {
                                // Events from an earlier sweep, and events with zero buckets,
                                // return early. That skips sending and the command-list step, but
                                // the finally block still signals autoResetEvent.
                                return;
                            }
                            if (arg.NumberOfBuckets == 0)
                            {
                                return;
                            }
                            // The shared-memory handler also writes the chunk into shared memory;
                            // both handlers return whether DataAmount was reached.
                            if (DataManager.GetInstance().IsSharedMemory)
                            {
                                isComplete = HandleClientSideBufferForMemory(result, ref WaitingSendData);
                            }
                            else
                            {
                                isComplete = HandleClientSideBuffer(result, ref WaitingSendData);

                            }

                        }
                        // Runs after the handlers because they read DataIndex as the chunk's
                        // offset; the chunk's Index was already captured in its SendData.
                        HandleDataIndex(ref WaitingSendData, isComplete);
                        // 处理数据，发送请求否则废弃
                        if (WaitingSendData.Data!=null )
                        {
                            // Chunks are sent only while some command is flagged Executing and the
                            // sweep is not a frequency count; count chunks went to
                            // FreqCountCallback inside the handlers.
                            if (AnalyzerCMDList.FirstOrDefault(i => i.Executing) != null&&!IsFreqCountRequest)
                            {
                                TcpServerManager.GetInstance().Send(WaitingSendData);

                            }
                        }
                        // The restart runs while m_lockobject is still held; the sweep methods
                        // then take m_lockobject2.
                        if (!autoNextRequest)
                        {
                            // 数据不完整时重新发起扫描
                            if (DataManager.GetInstance().IsSharedMemory)
                            {
                                TakeSweepInSharedMemory(false, false);
                            }
                            else
                            {
                                TakeSweep(false, false);
                            }
                        }
                    }
                #endregion
                // 扫描完成后移除执行中的命令，并执行下一条命令
                if (result.ResultInformation.Length == 0 && result is CompleteEventArgs)
                {
                    // Runs only for a complete event with no result information. It sits outside
                    // the discard check, so it also runs when data was dropped because of an
                    // abort.
                    AnalyzerCMDList?.RemoveAll(i => i.Executing);
                    // The next command is flagged before its sweep starts, so a later timer tick
                    // does not start it again.
                    CPAAnalyzerCMDEntity nextEntity = AnalyzerCMDList.FirstOrDefault(i => !i.Executing);
                    if (nextEntity != null)
                    {
                        nextEntity.Executing = true;
                        if (DataManager.GetInstance().IsSharedMemory)
                        {
                            TakeSweepInSharedMemory(false, false);
                        }
                        else
                        {
                            TakeSweep(false, false);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is logged; the exception does not reach the event source.
                LogHelper.Error(e.StackTrace);
            }
            finally
            {
                // Runs on every path, including early returns, so a waiter in AbortRequest is
                // released after each event.
                autoResetEvent.Set();
            }
        }

        private void HandleRecData(double[] db)
        {
            // Copies only when the chunk ends strictly before DataCount: with DataCount 1001,
            // DataIndex 1000 and one value, the sum 1001 is not smaller, so nothing is copied.
            if (DataIndex + db.Length < DataManager.GetInstance().DataCount)
            {
                for (int i = 0; i < db.Length; i++)
                {
                    NewRecData[i + DataIndex] = db[i];
                }
            }
        }

        private bool HandleClientSideBuffer(PelraRel.Physics.PhysicsResultEventArgs result, ref InterfaceEntity WaitingSendData)
        {
            NewDataEventArgs msg = (NewDataEventArgs)result;
            // The event's ADCOverRange flag is stored in CpaStatus through BitUtil.SetBit at
            // position 1.
            DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 1, msg.ADCOverRange);

            ReturnDataItemList = new List<ReturnDataItem>();
            // Builds one item per allocated client buffer; raw-trace buffers use NumberOfBuckets
            // and all other buffers use NumberOfBackgroundBuckets.
            foreach (ClientSideBuffer buffer in dataMarshallingObject.ClientBuffers)
            {
                int numberOfBuckets;
                if (buffer.ImageTrace == PelraRel.SAPhysics.DataMarshalling.ClientSideBuffer.ImageTraceEnum.RawTrace)
                {
                    numberOfBuckets = msg.NumberOfBuckets;
                }
                else
                {
                    numberOfBuckets = msg.NumberOfBackgroundBuckets;
                }
                //从DataMarshallingObject 中读取
                ReturnDataItem returnDataItem = BuidReturnDataItemFromSideBuffer(buffer, numberOfBuckets);
                ReturnDataItemList.Add(returnDataItem);

            }

            // Length is taken from the first item, so a marshalling object with no buffers throws
            // here and the caller's catch logs it.
            WaitingSendData = new InterfaceEntity
            {
                Code = (int)TcpInterfaceCodeEnum.ServerDataResponse,
                Data = new SendData
                {
                    Index = DataIndex,
                    ID = DataManager.GetInstance().SATimerStamp,//当前扫描编号
                    Length = ReturnDataItemList[0].FrameData.Length,
                    ReturnData = ReturnDataItemList


                }
            };

           

            bool isComplete = false;
            // For example, DataAmount 1001, DataIndex 800 and a 201-point chunk reach 1001, which
            // marks the sweep complete and ends execution.
            if (DataIndex + ReturnDataItemList[0].FrameData.Length >= m_sweptbuckets_request.DataAmount)
            {
                isComplete = true;
                IsExecuting = false;
                
            }
            if (isComplete)
            {
                string showLog = string.Format($" info:rec数据 DataIndex:{DataIndex} Length:{ReturnDataItemList[0].FrameData.Length}");
                LogHelper.Info(showLog);
            }
            // The callback receives the list built for this chunk. The list is replaced on each
            // event, not reused. It runs after the completion check, as it may start the next
            // zoom sweep of the count.
            if (IsFreqCountRequest)
            {
                // Runs only for count sweeps and receives this chunk's list.
                FreqCountCallback?.Invoke(ReturnDataItemList);
               
            }
            return isComplete;

        }


        /// <summary>
        /// Like HandleClientSideBuffer, but it also packs the chunk into a four-slot-per-bucket
        /// double array and writes it to shared memory at DataIndex.
        /// </summary>
        private bool HandleClientSideBufferForMemory(PelraRel.Physics.PhysicsResultEventArgs result, ref InterfaceEntity WaitingSendData)
        {
            NewDataEventArgs msg = (NewDataEventArgs)result;
            DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 1, msg.ADCOverRange);

            ReturnDataItemList = new List<ReturnDataItem>();

            // Four slots per bucket, with detector d in slot d - 1: bucket 2 of detector 3 lands
            // at index 2 * 4 + 2 = 10. Slot 3 is never filled, and unused slots stay 0.
            double[] data = new double[msg.NumberOfBuckets * 4];

            int length=0;
            foreach (ClientSideBuffer buffer in dataMarshallingObject.ClientBuffers)
            {
                int numberOfBuckets;
                if (buffer.ImageTrace == PelraRel.SAPhysics.DataMarshalling.ClientSideBuffer.ImageTraceEnum.RawTrace)
                {
                    numberOfBuckets = msg.NumberOfBuckets;
                }
                else
                {
                    numberOfBuckets = msg.NumberOfBackgroundBuckets;
                }
                // Ends up holding the bucket count of the last buffer in the loop, and that value
                // becomes the chunk's Length.
                length = numberOfBuckets;
                double[] arrayData = buffer.ClientBuffer as double[];
                if (arrayData!= null)
                {
                    // Buffers that are not double arrays add nothing to the packed array, though
                    // they still produce a return item below.
                    double[] chunk= arrayData.Skip(DataIndex).Take(numberOfBuckets).ToArray();
                    for (int i=0;i < chunk.Length;i ++)
                    {
                        data[i * 4 + (buffer.Detector - 1)] = chunk[i];  
                    }
                }


                //从DataMarshallingObject 中读取
                ReturnDataItem returnDataItem = BuidReturnDataItemFromSideBuffer(buffer, numberOfBuckets);
                ReturnDataItemList.Add(returnDataItem);

            }
            // The byte offset is DataIndex times four slots times 8 bytes: a DataIndex of 100
            // writes from Data + 3200, and the whole packed array is written.
            SharedMemoryManager.GetInstance().WriteArrayToMemory(DataManager.GetInstance().Data+DataIndex*4 * sizeof(double), data, 0, 0);

            WaitingSendData = new InterfaceEntity
            {
                Code = (int)TcpInterfaceCodeEnum.ServerDataResponse,
                Data = new SendData
                {
                    Index = DataIndex,
                    ID = DataManager.GetInstance().SATimerStamp,//当前扫描编号
                    Length = length,
                    ReturnData = ReturnDataItemList


                }
            };



            bool isComplete = false;
            // Completion is judged from the last buffer's bucket count, the same value sent as
            // Length.
            if (DataIndex + length>= m_sweptbuckets_request.DataAmount)
            {
                isComplete = true;
                IsExecuting = false;
                
            }
            if (isComplete)
            {
                string showLog = string.Format($" info:rec数据 DataIndex:{DataIndex} Length:{length}");
                LogHelper.Info(showLog);
            }
            // As on the TCP path, the count callback runs after the completion check.
            if (IsFreqCountRequest)
            {
                FreqCountCallback?.Invoke(ReturnDataItemList);

            }
            return isComplete;

        }

        /// <summary>
        /// 当处理的数据为双精度数据的时候
        /// </summary>
        /// <param name="result"></param>
        private bool HandleCompleteFromDoubleData(PelraRel.Physics.PhysicsResultEventArgs result, ref InterfaceEntity WaitingSendData)
        {
            // Starts as true and is cleared only when the delivered data does not end exactly at
            // DataCount.
            bool isComplete = true;

            CompleteEventArgs complete = result as CompleteEventArgs;



            double[] newData = GetVariableArray(complete.Data1, complete.Data2, complete.Data3);


            string showLog;


            // With no data array, the filler's length (DataCount - DataIndex) serves only the log
            // line, and the sweep still counts as complete.
            if (newData == null)
            {
                newData = new double[DataManager.GetInstance().DataCount - DataIndex];
                showLog = string.Format(" info:补充CompleteEventArgs数据 {0}/{1}", DataIndex, newData.Length);
            }
            else
            {
                // With DataCount 1001 and DataIndex 600, an array of 401 values ends exactly at
                // 1001 and counts as complete; any other length asks the caller to sweep again.
                if (DataIndex + newData.Length != DataManager.GetInstance().DataCount)
                {
                    isComplete = false;
                }

                showLog = string.Format(" info:收到CompleteEventArgs数据 {0}/{1}", DataIndex, newData.Length);
            }

            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff") + showLog);


            // 如果数据存在
            LogHelper.Info(showLog);

            DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 1, complete.ADCOverRange);

            // The auto sweep time on the event is set to 0 before the chunk is built from it.
            complete.SetAutoSweepTimeSec(0);


            // The entity is null when the event adds no common length across detectors; the caller
            // then sends nothing.
            WaitingSendData = BuildEntity(complete);

            return isComplete;

        }

        /// <summary>
        /// 当扫描请求是DoubleData格式
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool HandleNewFromDoubleData(PelraRel.Physics.PhysicsResultEventArgs result, ref InterfaceEntity WaitingSendData)
        {
            // Returns false when the event carries no data arrays, or when BuildEntity finds no
            // growth; the caller then returns without sending.
            NewDataEventArgs newData = result as NewDataEventArgs;

            double[] variableArray = GetVariableArray(newData.Data1, newData.Data2, newData.Data3);
            if (variableArray == null)
            {
                return false;
            }



            string showLog = string.Format(" info:收到NewDataEventArgs数据 DataIndex:{0}", DataIndex);

            // 如果数据存在
            LogHelper.Info(showLog);
            //需要发送给检查机的数据格式。


            if (newData.NumberOfBuckets > 0 || newData.NumberOfBackgroundBuckets > 0)
            {
                // If both bucket counts are 0, this is skipped and the passed-in entity is left
                // unchanged, yet the method still returns true.
                WaitingSendData = BuildEntity(newData);
                if (WaitingSendData == null)
                {
                    return false;
                }

            }


            DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 1, newData.ADCOverRange);

            return true;

        }
        /// <summary>
        /// 扫描数据缓存处理
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="IsComplete"></param>
        private void HandleDataIndex(ref InterfaceEntity entity, bool IsComplete)
        {
            // Completion starts a fresh NewRecData and returns DataIndex to 0 for the next sweep.
            if (IsComplete)
            {
                NewRecData = new double[DataManager.GetInstance().DataCount];
                DataIndex = 0;
            }
            else
            {
                // Nothing moves when the entity carries no SendData or the chunk is empty.
                SendData data = entity.Data as SendData;

                if (data != null && data.Length > 0)
                {

                    // With DataCount 1001 and DataIndex 900, a 100-point chunk moves DataIndex to
                    // 1000, while a 200-point chunk would pass 1001 and resets both instead.
                    if ((DataIndex + data.Length) <= DataManager.GetInstance().DataCount)
                    {
                        DataIndex += data.Length;
                    }
                    else
                    {
                        NewRecData = new double[DataManager.GetInstance().DataCount];
                        DataIndex = 0;
                    }
                }
            }

        }

        /// <summary>
        /// Arrays are appended only for detectors in use, so data for an unused detector is
        /// ignored.
        /// </summary>
        private void BufferDicAddRange(double[] data1, double[] data2, double[] data3)
        {
            if (data1 != null && m_sweptbuckets_request.NumDetectors >= 1)
            {
                bufferDic[1].AddRange(data1);

            }
            if (data2 != null && m_sweptbuckets_request.NumDetectors >= 2)
            {
                bufferDic[2].AddRange(data2);

            }
            if (data3 != null && m_sweptbuckets_request.NumDetectors >= 3)
            {
                bufferDic[3].AddRange(data3);

            }
        }
        /// <summary>
        /// Returns the smallest count across active detectors, for example 8 for counts 10, 8 and
        /// 12 with three detectors. That common length tells how many points every trace has in
        /// full.
        /// </summary>
        private int GetMinLength(Dictionary<int, List<double>> bufferDic)
        {
            int dataLengh1 = 0;
            int dataLengh2 = 0;
            int dataLengh3 = 0;
            int minLength = 0;
            if (bufferDic[1] != null && m_sweptbuckets_request.NumDetectors >= 1)
            {
                dataLengh1 = bufferDic[1].Count;
                minLength = dataLengh1;
            }

            if (bufferDic[2] != null && m_sweptbuckets_request.NumDetectors >= 2)
            {

                dataLengh2 = bufferDic[2].Count;
                minLength = Math.Min(dataLengh1, dataLengh2);
            }
            if (bufferDic[3] != null && m_sweptbuckets_request.NumDetectors >= 3)
            {
                dataLengh3 = bufferDic[3].Count;
                minLength = Math.Min(dataLengh1, Math.Min(dataLengh2, dataLengh3));
            }
            return minLength;
        }

        /// <summary>
        /// Returns the first non-null array in detector order, or null when all three are null.
        /// </summary>
        private double[] GetVariableArray(double[] data1, double[] data2, double[] data3)
        {
            if (data1 != null)
            {
                return data1;
            }
            else if (data2 != null)
            {
                return data2;
            }
            else if (data3 != null)
            {
                return data3;
            }
            else
                return null;

        }

        /// <summary>
        /// Only null arrays are skipped; an empty array from an unused detector is still added.
        /// </summary>
        private void AddReturnDataItem(double[] datas, int detectorMode, ref List<ReturnDataItem> returnDataItemList)
        {
            if (datas != null)
            {
                ReturnDataItem returnDataItem = new ReturnDataItem
                {
                    DetectorMode = detectorMode,
                    FrameData = datas
                };
                returnDataItemList.Add(returnDataItem);

            }
        }
        /// <summary>
        /// Gives the request a new marshalling object each sweep. With NumDetectors 2, keys 0 and 1
        /// with RawTrace and Normal mode match, which gives two buffers of NumberOfBuckets doubles
        /// with detector numbers 1 and 2.
        /// </summary>
        private void SetupClientSideBuffers()
        {

            this.dataMarshallingObject = new DataMarshallingObject();

            //获取 SweptBucketsRequest 的 autoSweepTimeSec 
            CompleteEventArgs previewResult = m_sweptbuckets_request.PreviewSettings();
            // traceDictionary KEY值为1的数据
            foreach (KeyValuePair<Tuple<int, PelraRel.Physics.ImageProtectedTraceMode, ClientSideBuffer.ImageTraceEnum>, String> pair in traceDictionary)
            {
                // 当检波函数对应的数量小于取样扫描对应检波曲线数量，并且取样扫描回复 类型为 ClientSideBuffer.ImageTraceEnum.RawTrace(原始信号)
                // 
                if ((pair.Key.Item1 < m_sweptbuckets_request.NumDetectors) && (pair.Key.Item3 == ClientSideBuffer.ImageTraceEnum.RawTrace) && (pair.Key.Item2 == PelraRel.Physics.ImageProtectedTraceMode.Normal))
                {
                    //获取这条线的数量
                    int numBuckets = previewResult.NumberOfBuckets;

                    // 设置数组大小
                    double[] data = new double[numBuckets];

                    // Only the first two arguments are computed: the data array and its length;
                    // the buffer's detector number is the key's index plus one.
                    PelraRel.SAPhysics.DataMarshalling.ClientSideBuffer clientsidebuffer = new PelraRel.SAPhysics.DataMarshalling.ClientSideBuffer(data, data.Length, 0L, 0L, 0, pair.Key.Item1 + 1, default(System.Guid))
                    {
                        ImageTrace = pair.Key.Item3,
                        DetectorTrace = GetDetectorTrace(pair.Key.Item2)
                    };
                    //添加缓冲区
                    dataMarshallingObject.AddBuffer(clientsidebuffer);
                }
            }
            //赋值内存对象
            m_sweptbuckets_request.DataMarshallingObject = dataMarshallingObject;
        }

        /// <summary>
        /// Maps a trace mode to the buffer's detector trace; any mode not listed throws
        /// ArgumentException.
        /// </summary>
        private ClientSideBuffer.DetectorTraceEnum GetDetectorTrace(PelraRel.Physics.ImageProtectedTraceMode traceMode)
        {
            switch (traceMode)
            {
                case PelraRel.Physics.ImageProtectedTraceMode.Normal:
                    return ClientSideBuffer.DetectorTraceEnum.NormalOrDistribution;
                case PelraRel.Physics.ImageProtectedTraceMode.Positive:
                    return ClientSideBuffer.DetectorTraceEnum.PositiveDistribution;
                case PelraRel.Physics.ImageProtectedTraceMode.Negative:
                    return ClientSideBuffer.DetectorTraceEnum.NegativeDistribution;
                case PelraRel.Physics.ImageProtectedTraceMode.Sample:
                    return ClientSideBuffer.DetectorTraceEnum.RawIF;
                default:
                    throw new ArgumentException("Can not convert traceMode");
            }
        }

        /// <summary>
        /// 构建 traceDictionary
        /// </summary>
        private void BuildTraceDic()
        {
            traceDictionary = new Dictionary<Tuple<int, PelraRel.Physics.ImageProtectedTraceMode, ClientSideBuffer.ImageTraceEnum>, String>();

            // Detector indices run 0 to 2; SetupClientSideBuffers adds 1 to form the buffer's
            // detector number, and BuidReturnDataItemFromSideBuffer subtracts it again.
            for (int i = 0; i < 3; i++)
            {

                foreach (PelraRel.Physics.ImageProtectedTraceMode eType in Enum.GetValues(typeof(PelraRel.Physics.ImageProtectedTraceMode)).Cast<PelraRel.Physics.ImageProtectedTraceMode>().Distinct())
                {
                    // The regex inserts a space before each capital that starts a new word. For
                    // example, "PositiveDistribution" becomes "Positive Distribution". Keys cover
                    // three detectors times every distinct trace mode times every distinct image
                    // trace (aliases share a value), so Add never sees a duplicate.
                    string typeText = Regex.Replace(eType.ToString(), @"([a-z](?=[A-Z])|[A-Z](?=[A-Z][a-z]))", "$1 ");



                    foreach (ClientSideBuffer.ImageTraceEnum eTrace in Enum.GetValues(typeof(ClientSideBuffer.ImageTraceEnum)).Cast<ClientSideBuffer.ImageTraceEnum>().Distinct())
                    {
                        Tuple<int, PelraRel.Physics.ImageProtectedTraceMode, ClientSideBuffer.ImageTraceEnum> key = new Tuple<int, PelraRel.Physics.ImageProtectedTraceMode, ClientSideBuffer.ImageTraceEnum>(i, eType, eTrace);
                        string traceText = Regex.Replace(eTrace.ToString(), @"([a-z](?=[A-Z])|[A-Z](?=[A-Z][a-z]))", "$1 ");
                        traceDictionary.Add(key, traceText);
                    }
                }
            }
        }

        /// <summary>
        /// 添加要发送的数据
        /// </summary>
        /// <param name="takeLength"></param>
        /// <param name="returnDataItemList"></param>
        private void CalDataToAdd(int takeLength, ref List<ReturnDataItem> returnDataItemList)
        {
            // ToArray never returns null, so an unused detector still adds an empty item; the list
            // then always holds three items, with detector 1's first.
            double[] buf1 = bufferDic[1].Skip(DataIndex).Take(takeLength).ToArray();

            double[] buf2 = bufferDic[2].Skip(DataIndex).Take(takeLength).ToArray();

            double[] buf3 = bufferDic[3].Skip(DataIndex).Take(takeLength).ToArray();

            AddReturnDataItem(buf1, (int)m_sweptbuckets_request.DetectorMode1, ref returnDataItemList);

            AddReturnDataItem(buf2, (int)m_sweptbuckets_request.DetectorMode2, ref returnDataItemList);

            AddReturnDataItem(buf3, (int)m_sweptbuckets_request.DetectorMode3, ref returnDataItemList);

        }

        /// <summary>
        /// Emits the new common-length samples. A complete event with no arrays at all instead pads
        /// every active detector to DataCount and emits from DataIndex to the end.
        /// </summary>
        private InterfaceEntity BuildEntity(CompleteEventArgs eventArgs)
        {

            bool isBufferDicAdd = false;

            // The minimum length before appending is the baseline; the growth after appending is
            // the size of the chunk.
            int minLengthBefore = GetMinLength(bufferDic);

            int everyDataCount = DataManager.GetInstance().DataCount;

            List<ReturnDataItem> returnDataItemList = new List<ReturnDataItem>();

            BufferDicAddRange(eventArgs.Data1, eventArgs.Data2, eventArgs.Data3);

            if (eventArgs.Data1 == null && eventArgs.Data2 == null && eventArgs.Data3 == null)
            {
                isBufferDicAdd = true;
            }
            //自动检测
            //detected=2 
            if (!isBufferDicAdd)
            {
                int minLengthAfter = GetMinLength(bufferDic);

                // With a minimum of 500 before and 700 after, 200 points are taken from DataIndex
                // on.
                if (minLengthAfter - minLengthBefore > 0)
                {
                    CalDataToAdd(minLengthAfter - minLengthBefore, ref returnDataItemList);

                }
                else
                {
                    // When no new common length appears, the method returns null and the caller
                    // sends nothing.
                    return null;
                }
            }
            else
            {
                if (m_sweptbuckets_request.NumDetectors >= 1)
                {
                    this.BufferDicAddRange(1);

                }
                if (m_sweptbuckets_request.NumDetectors >= 2)
                {
                    this.BufferDicAddRange(2);

                }
                if (m_sweptbuckets_request.NumDetectors >= 3)
                {
                    this.BufferDicAddRange(3);
                }

                // Takes everything from DataIndex to DataCount, including the padding just added.
                CalDataToAdd(everyDataCount - DataIndex, ref returnDataItemList);

            }


            // Length is taken from detector 1's item, the first one in the list.
            InterfaceEntity entity = new InterfaceEntity
            {
                Code = (int)TcpInterfaceCodeEnum.ServerDataResponse,
                Data = new SendData
                {
                    Index = DataIndex,
                    ID = DataManager.GetInstance().SATimerStamp,//当前扫描编号
                    Length=returnDataItemList[0].FrameData.Length,
                    ReturnData = returnDataItemList


                }
            };
            return entity;

        }

        /// <summary>
        /// Same growth rule as the complete overload: points are emitted only when the common
        /// length across active detectors increases, and null is returned otherwise.
        /// </summary>
        private InterfaceEntity BuildEntity(NewDataEventArgs eventArgs)
        {

            List<ReturnDataItem> returnDataItemList = new List<ReturnDataItem>();

            int minLengthBefore = GetMinLength(bufferDic);

            BufferDicAddRange(eventArgs.Data1, eventArgs.Data2, eventArgs.Data3);

            int minLengthAfter = GetMinLength(bufferDic);

            if (minLengthAfter - minLengthBefore > 0)
            {
                // Each slice is taken from DataIndex with the growth length as its size.
                double[] buf1 = bufferDic[1].Skip(DataIndex).Take(minLengthAfter - minLengthBefore).ToArray();

                double[] buf2 = bufferDic[2].Skip(DataIndex).Take(minLengthAfter - minLengthBefore).ToArray();

                double[] buf3 = bufferDic[3].Skip(DataIndex).Take(minLengthAfter - minLengthBefore).ToArray();

                AddReturnDataItem(buf1, (int)m_sweptbuckets_request.DetectorMode1, ref returnDataItemList);

                AddReturnDataItem(buf2, (int)m_sweptbuckets_request.DetectorMode2, ref returnDataItemList);

                AddReturnDataItem(buf3, (int)m_sweptbuckets_request.DetectorMode3, ref returnDataItemList);
            }
            else
            {
                return null;
            }

            // Index records where this chunk starts in the sweep, and Length is detector 1's slice
            // length.
            InterfaceEntity entity = new InterfaceEntity
            {
                Code = (int)TcpInterfaceCodeEnum.ServerDataResponse,
                Data = new SendData
                {

                    Index = DataIndex,
                    ID = DataManager.GetInstance().SATimerStamp,//当前扫描编号
                    Length = returnDataItemList[0].FrameData.Length,
                    ReturnData = returnDataItemList


                }
            };
            return entity;

        }
        /// <summary>
        /// 根据取样扫描返回数据对象，获得返回的具体详细结果
        /// </summary>
        /// <param name="buffer">扫描返回单元</param>
        /// <param name="numPoint">单元数量</param>
        /// <returns>DataItem 数据内容对象</returns>
        private ReturnDataItem BuidReturnDataItemFromSideBuffer(ClientSideBuffer buffer, int numPoint)
        {
            // Takes numPoint values from DataIndex. Float buffers are converted into the
            // zero-filled array, buffers of any other type yield numPoint zeros, and a double
            // slice is shorter when the buffer ends first.
            ReturnDataItem returnDataItem = new ReturnDataItem();

            double[] data = new double[numPoint];

            double[] arrayData = buffer.ClientBuffer as double[];
            if (arrayData != null)
            {
                data = arrayData.Skip(DataIndex).Take(numPoint).ToArray();
            }
            else
            {
                float[] arrayDataFloat = buffer.ClientBuffer as float[];
                if (arrayDataFloat != null)
                {
                    float[] chunk = arrayDataFloat.Skip(DataIndex).Take(numPoint).ToArray();
                    for (int i=0;i < chunk.Length;i ++ )
                    {
                        data[i] = Convert.ToDouble(chunk[i]);
                    }
                }
            }

            // Detector numbers 1 to 3 map back to the request's three detector modes; any other
            // number leaves DetectorMode at its default.
            switch (buffer.Detector - 1)
            {
                case 0:
                    returnDataItem.DetectorMode = (int)m_sweptbuckets_request.DetectorMode1;
                    break;
                case 1:
                    returnDataItem.DetectorMode = (int)m_sweptbuckets_request.DetectorMode2;
                    break;
                case 2:
                    returnDataItem.DetectorMode = (int)m_sweptbuckets_request.DetectorMode3;
                    break;
            }
            
            returnDataItem.FrameData = data;

            return returnDataItem;
        }
        /// <summary>
        /// 根据取样扫描返回数据对象，获得返回的具体详细结果
        /// </summary>
        /// <param name="buffer">扫描返回单元</param>
        /// <param name="numPoint">单元数量</param>
        /// <returns>DataItem 数据内容对象</returns>
        private ReturnDataItem BuidReturnDataFromSideBufferForMemory(ClientSideBuffer buffer, int numPoint)
        {
            // Fills in only DetectorMode, using the same detector-number mapping; FrameData is
            // left unset.
            ReturnDataItem returnDataItem = new ReturnDataItem();

            switch (buffer.Detector - 1)
            {
                case 0:
                    returnDataItem.DetectorMode = (int)m_sweptbuckets_request.DetectorMode1;
                    break;
                case 1:
                    returnDataItem.DetectorMode = (int)m_sweptbuckets_request.DetectorMode2;
                    break;
                case 2:
                    returnDataItem.DetectorMode = (int)m_sweptbuckets_request.DetectorMode3;
                    break;
            }

            return returnDataItem;
        }

        /// <summary>
        /// bufferDicAdd方法
        /// </summary>
        /// <param name="bufferDicIndex"></param>
        private void BufferDicAddRange(int bufferDicIndex)
        {
            // The pad length comes from detector 1's count for every detector: with DataCount 1001
            // and 900 points held, 101 values are appended.
            double[] dataAdd = new double[DataManager.GetInstance().DataCount - bufferDic[1].Count];


            for (int i = 0; i < dataAdd.Length; i++)
            {
                //若曲线数量非零，那么曲线上次记录值赋给补偿值，否则补偿值为负无穷
                if (bufferDic[bufferDicIndex].Count == 0)
                {
                    dataAdd[i] = double.NegativeInfinity;

                }
                else
                {
                    // Each pad value repeats the detector's last sample; an empty list is padded
                    // with negative infinity instead.
                    dataAdd[i] = bufferDic[bufferDicIndex][bufferDic[bufferDicIndex].Count - 1];

                }

            }


            bufferDic[bufferDicIndex].AddRange(dataAdd);
        }
        }

}
