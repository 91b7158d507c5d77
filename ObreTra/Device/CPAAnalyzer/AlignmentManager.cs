/*
 * Keeps one shared manager for the analyzer's alignment requests. Register first asks the physics
 * request factory for the valid alignment groups and names. It then builds one request per
 * alignment, sorts the requests into lists by group and by flag, and wraps each list in a batch
 * request. A worker task runs a batch and waits on a shared AutoResetEvent, which the batch's
 * completion handler sets. Bits in DataManager's CpaStatus are updated around each run and as each
 * alignment completes. A 60000 ms schedule marks which align-all-now alignments are due, and
 * ExecuteNeedAlign turns a seven-bit mask into a batch.
 */
using PelraRel.Physics;
using System.Collections.Generic;
using System.Collections;
using PelraRel.SAPhysics.Alignment;
using PelraRel.Physics.Timing;
using System.Threading;
using System;
using System.Text;
using PelraRel.Physics.Batch;
using PelraRel.Physics.AlignmentsList;
using CompleteEventArgs = PelraRel.SAPhysics.Alignment.CompleteEventArgs;
using System.Diagnostics;
using System.Linq;
using ObreTra.Log;
using ObreTra.Manager;
using System.Threading.Tasks;
using ObreTra.Common;
using ObreTra.Utils;

namespace ObreTra.Device.CPAAnalyzer
{
    /// <summary>
    /// 校准管理类
    /// </summary>
    public class AlignmentManager
    {
        /// <summary>
        /// Created lazily by GetInstance; the constructor is private, so GetInstance is the only
        /// way to get the manager.
        /// </summary>
        private static AlignmentManager instance = null;
        /// <summary>
        /// 对象锁
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// Group of the alignment that last raised Begin. BeginAlignment sets it, AlignInit and
        /// AlignCleanUp reset it to an empty string, and AbortAll tests it.
        /// </summary>
        private string m_currentAlignmentGroup;
        /// <summary>
        /// Stored by Register and reused by ExecuteNeedAlign to build a new batch request on each
        /// call.
        /// </summary>
        private PhysicsRequestFactory m_requestFactory;
        private PelraRel.Physics.AlignmentsList.AlignmentsListRequest m_request;
        /// <summary>
        /// Group names, plus a table from group name to an ArrayList of alignment names;
        /// AlignmentsListRequestCompleted fills both, and they stay null until Register's list
        /// request completes.
        /// </summary>
        private ArrayList m_groups;
        private Hashtable m_alignmentsHashTable;
        /// <summary>
        /// Maps each alignment name to its constructed request; Hashtable.Add throws
        /// ArgumentException if a name is added twice.
        /// </summary>
        private Hashtable m_requestsHashTable;
        /// <summary>
        /// Filled by Register. Flag tests and group tests are independent, so one request can sit
        /// in several of these lists at once.
        /// </summary>
        private ArrayList m_powerUpAlignments;
        private ArrayList m_requiredPowerUpAlignments;
        private ArrayList m_alignAllNowAlignments;
        private ArrayList m_loAlignments;
        private ArrayList m_adcAlignments;
        private ArrayList m_ifAlignments;
        private ArrayList m_rfAlignments;
        private ArrayList m_systemGainAlignments;
        private ArrayList m_triggerAlignments;
        private ArrayList m_scheduledAlignments;
        private ArrayList m_rfPreselConductedAlignments;
        private ArrayList m_rfPreselRadiatedAlignments;
        private ArrayList m_allButRFAlignments;
        private ArrayList m_MMRXInputDigitizerAlignments;
        /// <summary>
        /// Names picked by CheckAutoAlignment; each call clears and refills it.
        /// </summary>
        private ArrayList m_AutoAlignmentsName;
        private ArrayList m_AutoAlignments;
        /// <summary>
        /// Every batch request built so far, registered so that AbortAll can reach them all.
        /// </summary>
        private ArrayList m_alignmentBatchRequests;
        /// <summary>
        /// Shared by Register's wait, the batch worker's wait and the preselector completions. Each
        /// Set releases one waiting thread. A Set with no waiter stays signalled until the next
        /// WaitOne.
        /// </summary>
        private AutoResetEvent m_autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Rebuilt by ExecuteNeedAlign on every call that selects at least one alignment.
        /// </summary>
        private BatchRequest m_AutoAlignmentBatchRequest;
        private BatchRequest m_powerUpAlignmentsBatchRequest;
        private BatchRequest m_requiredPowerUpAlignmentsBatchRequest;
        private BatchRequest m_alignAllNowAlignmentsBatchRequest;
        private BatchRequest m_loAlignmentsBatchRequest;
        private BatchRequest m_adcAlignmentsBatchRequest;
        private BatchRequest m_ifAlignmentsBatchRequest;
        private BatchRequest m_rfAlignmentsBatchRequest;
        private BatchRequest m_systemGainAlignmentsBatchRequest;
        private BatchRequest m_triggerAlignmentsBatchRequest;
        private BatchRequest m_conductedAlignmentsBatchRequest;
        private BatchRequest m_radiatedAlignmentsBatchRequest;
        private BatchRequest m_scheduledAlignmentsBatchRequest;
        private BatchRequest m_allButRfAlignmentsBatchRequest;
        private BatchRequest m_MMRXInputDigitizerAlignmentsBatchRequest;
        private IPhysicsRequest m_preselectorTuningCurve;
        private StringBuilder m_alignmentHeader;
        private DateTime m_timeStart;
        private DateTime m_timeStop;
        /// <summary>
        /// AlignInit starts it, and AlignCleanUp stores its Stop result in m_AlignmentDuration.
        /// </summary>
        private CodeTimer m_CodeTimer;
        private CodeTimer m_AlignmentTimer;
        private double m_AlignmentDuration;
        /// <summary>
        /// True while a batch worker task is active. Both StartBatchRequestTask overloads do
        /// nothing while it is set. CompletedAlignment reads it to decide whether to signal the
        /// shared event.
        /// </summary>
        public bool m_alignmentRunning;
        /// <summary>
        /// Cleared when a batch run starts; it then gets the name of each alignment whose
        /// completion reported Error or Fatal.
        /// </summary>
        private ArrayList m_FailedAlignments;
        /// <summary>
        /// When true, the power-up batch loop repeats; the constructor sets it to false.
        /// </summary>
        private bool IsContinuous;
        /// <summary>
        /// 检查自动校准执行的次数
        /// </summary>
        public int CheckAutoAlignmentTimes
        {
            // Counts timer ticks from OnStartTimerTask; the auto check starts once it reaches 20.
            get; private set;
        }
        /// <summary>
        /// Replaced by each CheckAutoAlignment call with the stamp from PhysicsStatusManager, so it
        /// may be null after a call.
        /// </summary>
        public TimeTemperatureStamp LastStamp;
        /// <summary>
        /// Times runs of batches that hold exactly seven requests, for status bit 14.
        /// </summary>
        private Stopwatch stopwatch;

        /// <summary>
        /// Creates the empty lists and timers. The factory, the alignment tables and every batch
        /// request stay unset until Register is called.
        /// </summary>
        private AlignmentManager()
        {
            m_requestsHashTable = new Hashtable();
            LastStamp = new TimeTemperatureStamp();
            IsContinuous = false;
            m_powerUpAlignments = new ArrayList();
            m_requiredPowerUpAlignments = new ArrayList();
            m_alignAllNowAlignments = new ArrayList();
            m_loAlignments = new ArrayList();
            m_adcAlignments = new ArrayList();
            m_ifAlignments = new ArrayList();
            m_triggerAlignments = new ArrayList();
            m_rfAlignments = new ArrayList();
            m_systemGainAlignments = new ArrayList();
            m_scheduledAlignments = new ArrayList();
            m_rfPreselConductedAlignments = new ArrayList();
            m_rfPreselRadiatedAlignments = new ArrayList();
            m_allButRFAlignments = new ArrayList();
            m_MMRXInputDigitizerAlignments = new ArrayList();
            m_AutoAlignmentsName = new ArrayList();
            m_AutoAlignments = new ArrayList();
            m_alignmentBatchRequests = new ArrayList();
            m_alignmentRunning = false;
            m_FailedAlignments = new ArrayList();
            m_CodeTimer = new CodeTimer();
            m_AlignmentTimer = new CodeTimer();
            CheckAutoAlignmentTimes = 0;
            stopwatch = new Stopwatch();
        }
        /// <summary>
        /// The null check is made outside and again inside the lock, so only early callers contend
        /// for the lock and a single instance is created.
        /// </summary>
        public static AlignmentManager GetInstance()
        {
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new AlignmentManager();
                    }
                }
            }
            return instance;
        }


        /// <summary>
        /// 注册申请请求
        /// </summary>
        public void Register(PhysicsRequestFactory requestFactory)
        {
            // Register must run before any batch or auto check. It fetches the alignment list,
            // builds and classifies every alignment, creates the batches and only then starts the
            // timer.
            m_requestFactory = requestFactory;
            m_request = (PelraRel.Physics.AlignmentsList.AlignmentsListRequest)this.m_requestFactory.ConstructRequest("AlignmentsList");
            m_request.Complete += AlignmentsListShim.Create(this.AlignmentsListRequestCompleted);
            this.m_request.Process();
            // Blocks the caller until AlignmentsListRequestCompleted sets the event. If that
            // completion is raised inside Process, the event is already signalled and WaitOne
            // returns at once.
            m_autoResetEvent.WaitOne();

            //construct alignment objects
            foreach (string groupName in this.m_groups)
            {
                // A group name with no table entry gives null here, and the foreach below then
                // throws NullReferenceException.
                ArrayList alignments = this.m_alignmentsHashTable[groupName] as ArrayList;
                foreach (string alignmentName in alignments)
                {
                    IPhysicsRequest alignment = m_requestFactory.ConstructAlignment(alignmentName);
                    // When the factory returns null for a name, that name is skipped and ends up
                    // in no list or table.
                    if (alignment != null)
                    {
                        // The three handlers are attached before the request is sorted, so every
                        // later batch run reports through BeginAlignment, EndAlignment and
                        // CompletedAlignment.
                        IAlignmentEvents request = (IAlignmentEvents)alignment;
                        request.Begin += PelraRel.Physics.PhysicsResultShim.Create(this.BeginAlignment);
                        request.End += PelraRel.Physics.PhysicsResultShim.Create(this.EndAlignment);
                        request.Complete += PelraRel.SAPhysics.Alignment.EventShim.Create(this.CompletedAlignment);

                        if (((AlignmentRequest)alignment).IsPowerUpAlign())
                        {
                            m_powerUpAlignments.Add(alignment);
                        }
                        if (((AlignmentRequest)alignment).IsRequiredPowerUpAlign())
                        {
                            m_requiredPowerUpAlignments.Add(alignment);
                        }
                        if (((AlignmentRequest)alignment).IsAlignAllNow())
                        {
                            m_alignAllNowAlignments.Add(alignment);
                        }
                        if (((AlignmentRequest)alignment).IsScheduledAlignment())
                        {
                            m_scheduledAlignments.Add(alignment);
                        }
                        // Example: an align-all-now alignment in group "LO" is added to
                        // m_alignAllNowAlignments, m_allButRFAlignments and m_loAlignments. One in
                        // "RF" gets the first and m_rfAlignments but not this list.
                        if (!string.Equals(groupName, "RF") && !string.Equals(groupName, "SystemGain") && ((AlignmentRequest)alignment).IsAlignAllNow())
                        {
                            m_allButRFAlignments.Add(alignment);
                        }
                        if (String.Equals(groupName, "LO"))
                        {
                            m_loAlignments.Add(alignment);
                        }
                        if (String.Equals(groupName, "ADC"))
                        {
                            m_adcAlignments.Add(alignment);
                        }
                        if (String.Equals(groupName, "IF"))
                        {
                            m_ifAlignments.Add(alignment);
                        }
                        if (String.Equals(groupName, "RF"))
                        {
                            m_rfAlignments.Add(alignment);
                        }
                        if (String.Equals(groupName, "SystemGain"))
                        {
                            m_systemGainAlignments.Add(alignment);
                        }
                        if (String.Equals(groupName, "Trigger"))
                        {
                            m_triggerAlignments.Add(alignment);
                        }
                        if (String.Equals(groupName, "RFPreselConducted"))
                        {
                            m_rfPreselConductedAlignments.Add(alignment);
                        }
                        if (String.Equals(groupName, "RFPreselRadiated"))
                        {
                            m_rfPreselRadiatedAlignments.Add(alignment);
                        }
                        // This request is stored under its own field as well as in its group's
                        // list.
                        if (string.Equals(alignmentName, "PreselectorTuningCurveAlgorithm"))
                        {
                            m_preselectorTuningCurve = alignment;
                        }
                        if (String.Equals(groupName, "MMRXInputDigitizer"))
                        {
                            m_MMRXInputDigitizerAlignments.Add(alignment);
                        }
                        // Two groups that list the same alignment name make this Add throw, which
                        // aborts the rest of Register.
                        m_requestsHashTable.Add(alignmentName, alignment);
                    }
                }
            }

            // Each batch below gets the BatchCompleted handler and references one of the lists
            // above as its Requests. It is also recorded in m_alignmentBatchRequests.
            this.m_powerUpAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_powerUpAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_powerUpAlignmentsBatchRequest.Requests = this.m_powerUpAlignments;
            this.m_alignmentBatchRequests.Add(this.m_powerUpAlignmentsBatchRequest);

            this.m_requiredPowerUpAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_requiredPowerUpAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_requiredPowerUpAlignmentsBatchRequest.Requests = this.m_requiredPowerUpAlignments;
            this.m_alignmentBatchRequests.Add(this.m_requiredPowerUpAlignmentsBatchRequest);

            this.m_alignAllNowAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_alignAllNowAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_alignAllNowAlignmentsBatchRequest.Requests = this.m_alignAllNowAlignments;
            this.m_alignmentBatchRequests.Add(this.m_alignAllNowAlignmentsBatchRequest);

            this.m_allButRfAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_allButRfAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_allButRfAlignmentsBatchRequest.Requests = this.m_allButRFAlignments;
            this.m_alignmentBatchRequests.Add(this.m_allButRfAlignmentsBatchRequest);

            this.m_loAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_loAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_loAlignmentsBatchRequest.Requests = this.m_loAlignments;
            this.m_alignmentBatchRequests.Add(this.m_loAlignmentsBatchRequest);

            this.m_adcAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_adcAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_adcAlignmentsBatchRequest.Requests = this.m_adcAlignments;
            this.m_alignmentBatchRequests.Add(this.m_adcAlignmentsBatchRequest);

            this.m_ifAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_ifAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_ifAlignmentsBatchRequest.Requests = this.m_ifAlignments;
            this.m_alignmentBatchRequests.Add(this.m_ifAlignmentsBatchRequest);

            this.m_rfAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_rfAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_rfAlignmentsBatchRequest.Requests = this.m_rfAlignments;
            this.m_alignmentBatchRequests.Add(this.m_rfAlignmentsBatchRequest);

            m_systemGainAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            m_systemGainAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            m_systemGainAlignmentsBatchRequest.Requests = m_systemGainAlignments;
            m_alignmentBatchRequests.Add(m_systemGainAlignmentsBatchRequest);

            m_triggerAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            m_triggerAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            m_triggerAlignmentsBatchRequest.Requests = m_triggerAlignments;
            m_alignmentBatchRequests.Add(m_triggerAlignmentsBatchRequest);

            m_conductedAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            m_conductedAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            m_conductedAlignmentsBatchRequest.Requests = m_rfPreselConductedAlignments;
            m_alignmentBatchRequests.Add(m_conductedAlignmentsBatchRequest);

            m_radiatedAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            m_radiatedAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            m_radiatedAlignmentsBatchRequest.Requests = m_rfPreselRadiatedAlignments;
            m_alignmentBatchRequests.Add(m_radiatedAlignmentsBatchRequest);

            m_scheduledAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            m_scheduledAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            m_scheduledAlignmentsBatchRequest.Requests = m_scheduledAlignments;
            m_alignmentBatchRequests.Add(m_scheduledAlignmentsBatchRequest);

            this.m_MMRXInputDigitizerAlignmentsBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
            this.m_MMRXInputDigitizerAlignmentsBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
            this.m_MMRXInputDigitizerAlignmentsBatchRequest.Requests = this.m_MMRXInputDigitizerAlignments;
            this.m_alignmentBatchRequests.Add(this.m_MMRXInputDigitizerAlignmentsBatchRequest);
            // The schedule starts last because its tick reads m_alignAllNowAlignments, which must
            // already be filled.
            OnStartTimerTask();
        }

        /// <summary>
        /// 处理校准状态查询的完成
        /// </summary>
        private void AlignmentsListRequestCompleted(object sender, object e)
        {
            // Both values come from the list result, and the event is set afterwards so Register
            // resumes only once they are stored. A result of another type makes the cast throw
            // InvalidCastException.
            m_alignmentsHashTable = ((AlignmentsListEventArgs)e).ValidAlignmentsHT;
            m_groups = ((AlignmentsListEventArgs)e).ValidGroupsList;
            m_autoResetEvent.Set();
        }

        /// <summary>
        /// 校准请求完成
        /// </summary>
        private void CompletedAlignment(object sender, object outputs)
        {
            // Stays empty if the sender is not an IPhysicsAlignmentAlgorithm; in that case no TCP
            // message or log line is produced below.
            string alignment = "";
            bool isError = false;
            // When outputs is null, the result scan and status-bit update are skipped, but the
            // notice and preselector handling below still run.
            if (outputs != null)
            {
                // One Error or Fatal entry marks the whole alignment failed. Every such entry's
                // text is logged, so two Error entries give two log lines but one failed-list
                // entry.
                for (int i = 0; i < ((CompleteEventArgs)outputs).ResultInformation.Length; i++)
                {
                    var completeEventArgs = outputs as CompleteEventArgs;
                    if (completeEventArgs.ResultInformation[i].Severity == InformationType.Error ||
                        completeEventArgs.ResultInformation[i].Severity == InformationType.Fatal)
                    {
                        isError = true;
                        LogHelper.Error(completeEventArgs.ResultInformation[i].OptionalText);
                    }
                }
                if (sender is IPhysicsAlignmentAlgorithm)
                {
                    // The name is taken from the sender whether or not any result entry exists.
                    alignment = ((IPhysicsAlignmentAlgorithm)sender).AlignmentName();
                }
                if (isError)
                {
                    if (sender is IPhysicsAlignmentAlgorithm)
                    {
                        var alignmentAlgorithm = sender as IPhysicsAlignmentAlgorithm;
                        m_FailedAlignments.Add(alignmentAlgorithm.AlignmentName());
                    }
                }
                // The status bits are looked up from the alignment name taken above. Only the
                // alignments the enum names have bits; any other name would change the first one's.
                if (Enum.GetValues(typeof(AlignmentNameEnum)).Cast<AlignmentNameEnum>().Any(n => AlignmentNameMethods.GetStringValue(n) == alignment))
                {
                    // A failure sets both the result bit (enum value plus 24) and the run-status
                    // bit (enum value plus 16); a success clears both.
                    ModifyAlignResultStatus(alignment, isError);
                    ModifyWhetherAlignStatus(alignment, isError);
                }
            }
            if (sender is IPhysicsAlignmentAlgorithm)
            {
                if (alignment == "")
                {
                    alignment = ((IPhysicsAlignmentAlgorithm)sender).AlignmentName();
                }
                string message = alignment + " CompletedAlignment";
                // The completion notice is sent to the MMI over TCP, then written to the console
                // with a millisecond timestamp and to the log.
                SendMessage(message);
                System.Console.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff") + " " + alignment + " CompletedAlignment");
                ObreTra.Log.LogHelper.Info(alignment + " CompletedAlignment");
                // Only these five preselector names reach the event-signalling branch.
                if (alignment == "PreselectorTuningCurveAlgorithm" ||
                    alignment == "PreselectorCenterAlgorithm" ||
                    alignment == "PreselectorPeakAlgorithm" ||
                    alignment == "DoublyPreselectorTuningCurveAlgorithm" ||
                    alignment == "DoublyPreselectorCenterAndPeakAlgorithm")
                {
                    if (alignment == "PreselectorCenterAlgorithm" ||
                    alignment == "PreselectorPeakAlgorithm" ||
                    alignment == "DoublyPreselectorCenterAndPeakAlgorithm")
                    {
                        double bestFrequency = 0.0;
                        if (outputs != null)
                        {
                            if (((CompleteEventArgs)outputs).Data is double[])
                            {
                                bestFrequency = ((double[])((CompleteEventArgs)outputs).Data)[0];
                            }
                        }
                    }
                    // Outside a batch run, the five preselector alignments set the shared event on
                    // completion. During a run only BatchCompleted signals the batch worker.
                    if (!m_alignmentRunning)
                    {
                        m_autoResetEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// 修改自动校准执行的结果状态
        /// </summary>
        private void ModifyAlignResultStatus(string name, bool status)
        {
            // Read-modify-write of CpaStatus on the DataManager singleton at bit enum value plus
            // 24. For example, enum value 3 writes bit 27; true sets it and false clears it.
            AlignmentNameEnum nameEnum = AlignmentNameMethods.GetEnumValue<AlignmentNameEnum>(name);
            DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, (int)nameEnum + 24, status);
        }
        /// <summary>
        /// 修改自动校准是否执行的状态
        /// </summary>
        private void ModifyWhetherAlignStatus(string name, bool status = true)
        {
            // Writes bit enum value plus 16, so enum value 3 writes bit 19. CheckAutoAlignment
            // uses the default true to mark an alignment due, and CompletedAlignment passes
            // isError, which clears the bit after a successful run.
            AlignmentNameEnum nameEnum = AlignmentNameMethods.GetEnumValue<AlignmentNameEnum>(name);
            DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, (int)nameEnum + 16, status);
        }
        /// <summary>
        /// 处理校准的结束
        /// </summary>
        private void EndAlignment(object sender, System.EventArgs e)
        {
            if (sender is IPhysicsAlignmentAlgorithm)
            {
            }
        }
        /// <summary>
        /// 处理校准的开始
        /// </summary>
        private void BeginAlignment(object sender, System.EventArgs e)
        {
            if (sender is IPhysicsAlignmentAlgorithm)
            {
                // The group is recorded so that AbortAll can tell whether an alignment is in
                // progress.
                string newAlignmentGroup = ((IPhysicsAlignmentAlgorithm)sender).AlignmentGroup();
                if (newAlignmentGroup != m_currentAlignmentGroup)
                {
                    m_currentAlignmentGroup = newAlignmentGroup;
                }
                string alignment = ((IPhysicsAlignmentAlgorithm)sender).AlignmentName();
                string message = alignment + " BeginAlignment";
                // The start notice goes out over TCP, then to the console and the log, in the same
                // form as the completion notice.
                SendMessage(message);
                System.Console.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.fff") + " " + alignment + " BeginAlignment");
                LogHelper.Info(alignment + " BeginAlignment");
            }
        }
        /// <summary>
        /// 批处理校准的完成
        /// </summary>
        private void BatchCompleted(object sender, object outputs)
        {
            // Every batch signals this one shared event. The worker thread waiting after
            // Process(false) resumes when it fires.
            m_autoResetEvent.Set();
        }

        /// <summary>
        /// 校准的的清理工作
        /// </summary>
        private void AlignCleanUp()
        {
            // Stops the timer that AlignInit started and stores the elapsed value. It runs once
            // after a worker loop, not after each pass.
            m_timeStop = System.DateTime.Now;
            m_AlignmentDuration = m_CodeTimer.Stop();
            m_currentAlignmentGroup = "";
        }

        /// <summary>
        /// 校准的初始化工作
        /// </summary>
        private void AlignInit()
        {
            // Both worker loops call this before each batch.Process. It records the start time,
            // restarts the timer and clears the current group.
            m_timeStart = System.DateTime.Now;
            m_CodeTimer.Start();
            m_currentAlignmentGroup = "";
            this.AbortAll();
        }

        /// <summary>
        /// 开启校准批处理任务线程
        /// </summary>
        public void StartBatchRequestTask(BatchRequest batch)
        {
            // The worker task is started without waiting, so the caller returns at once; a second
            // call made while the flag is set is ignored.
            if (!m_alignmentRunning)
            {
                m_FailedAlignments.Clear();
                m_alignmentRunning = true;
                var data = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // An empty batch processes nothing and changes no status bit; the flag is
                        // cleared straight away.
                        if (batch.Requests.Count != 0)
                        {
                            do
                            {
                                LogHelper.Info("设备处于校准中状态");
                                // Bit 12 is set before each pass and cleared once the shared event
                                // releases the worker.
                                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 12, true);
                                AlignInit();
                                // Only batches with exactly seven requests are timed. Bit 14 is
                                // then true when the pass took under 5 seconds: 4.2 s sets it and
                                // 6 s clears it.
                                if (batch.Requests.Count == 7)
                                {
                                    stopwatch.Restart();
                                }
                                batch.Process(false);
                                // Process(false) is followed by this wait, so completion is
                                // reported only through the event set by BatchCompleted.
                                m_autoResetEvent.WaitOne();
                                LogHelper.Info("设备不处于校准状态");
                                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 12, false);
                                if (batch.Requests.Count == 7)
                                {
                                    stopwatch.Stop();
                                    DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 14, stopwatch.Elapsed < TimeSpan.FromSeconds(5));
                                }
                                // Bit 0 and IsStartSuccess are set after each pass, whether or not
                                // m_FailedAlignments has entries.
                                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 0, true);
                                DataManager.GetInstance().IsStartSuccess = true;
                            } while (batch == m_powerUpAlignmentsBatchRequest && IsContinuous);
                            AlignCleanUp();
                        }
                        m_alignmentRunning = false;
                    }
                    catch (Exception ex)
                    {
                        // On an exception, bit 12 and the running flag are cleared. Bit 0,
                        // IsStartSuccess and AlignCleanUp are not reached on this path.
                        LogHelper.Fatal(ex.Message);
                        DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 12, false);
                        m_alignmentRunning = false;
                    }
                });
            }
        }

        /// <summary>
        /// 开启校准批处理任务线程
        /// </summary>
        public void StartBatchRequestTask(BatchRequest batch,int timeoutInSecond)
        {
            // Unlike the first overload, this one blocks the caller for up to timeoutInSecond
            // seconds. It then writes the timeout and completion bits from the caller's thread.
            if (!m_alignmentRunning)
            {
                m_FailedAlignments.Clear();
                m_alignmentRunning = true;

                System.Threading.CancellationTokenSource cts = new CancellationTokenSource();

                Task task = Task.Run(() =>
                {
                    try
                    {
                        if (batch.Requests.Count != 0)
                        {
                            do
                            {
                                // Here the stopwatch restarts before bit 12 and AlignInit, so the
                                // measured time includes AlignInit.
                                if (batch.Requests.Count == 7)
                                {
                                    stopwatch.Restart();
                                }
                                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 12, true);
                                AlignInit();
                                batch.Process(false);
                                m_autoResetEvent.WaitOne();
                                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 12, false);

                                if (batch.Requests.Count == 7)
                                {
                                    stopwatch.Stop();
                                    DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 14, stopwatch.Elapsed < TimeSpan.FromSeconds(5));
                                }
                            } while (batch == m_powerUpAlignmentsBatchRequest && IsContinuous);
                            AlignCleanUp();
                        }
                        m_alignmentRunning = false;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Fatal(ex.Message);
                        DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 12, false);
                        m_alignmentRunning = false;
                    }
                }, cts.Token);


                // Returns false if the task is still running when the timeout ends. With
                // timeoutInSecond 30 and a 45 s batch, the caller gets false after 30 s.
                bool completedInTime = task.Wait(TimeSpan.FromSeconds(timeoutInSecond));

                // Bit 6 records the outcome: set on timeout, cleared when the run finished in
                // time.
                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 6, !completedInTime);
                Console.WriteLine($"completedInTime:{completedInTime}");
                if (!completedInTime)
                {
                    // The batch is aborted and the event is set so the worker's WaitOne returns.
                    // The worker can then clear bit 12 and the flag, which stays true until it
                    // does.
                    batch.Abort();
                    m_autoResetEvent.Set();
                    cts.Cancel();
                    Console.WriteLine($"Batch processing exceeded {timeoutInSecond} seconds.");
                }
                else
                {
                    // IsStartSuccess is set only on in-time completion, but bit 0 is set below in
                    // both cases.
                    DataManager.GetInstance().IsStartSuccess = true;
                }
                cts.Dispose();
                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 0, true);               
            }
        }

        /// <summary>
        /// 终止校准
        /// </summary>
        private void AbortAll()
        {
            // When the group name is not empty, every registered batch is aborted, including
            // batches that are not running.
            if (m_currentAlignmentGroup != "")			// only if we currently running an alignment 
            {
                foreach (BatchRequest batch in m_alignmentBatchRequests)
                {
                    batch.Abort();
                }
            }
        }
        private void WriteAlignHistoryHeader(string Reason)
        {
            // A new builder is made on each call, replacing the field. A builder already attached
            // to a request by SetupAlignmentHeader stays with that request.
            m_alignmentHeader = new StringBuilder();
            m_alignmentHeader.Append(Environment.NewLine);
            m_alignmentHeader.Append("Last Alignment Activity Log");
            m_alignmentHeader.Append(Environment.NewLine);
            m_alignmentHeader.Append(Environment.NewLine);
            m_alignmentHeader.Append("Reason     -> " + Reason);
            m_alignmentHeader.Append(Environment.NewLine);
            // Uses the local time in the default DateTime format.
            m_alignmentHeader.Append("Start time -> " + DateTime.Now.ToString());
            m_alignmentHeader.Append(Environment.NewLine);
            m_alignmentHeader.Append(Environment.NewLine);
        }

        public void DoWorkPowerUpAlignment()
        {
            // The power-up header goes to the request at index 1, not the first. If the batch
            // holds fewer than two requests, no header is attached.
            this.WriteAlignHistoryHeader("PowerUpAlignment");
            this.SetupAlignmentHeader(this.m_powerUpAlignmentsBatchRequest, 1);
            this.StartBatchRequestTask(this.m_powerUpAlignmentsBatchRequest);
        }

        public void DoWorkSystemGainAlignments()
        {
            WriteAlignHistoryHeader("SystemGainAlignments");
            SetupAlignmentHeader(m_systemGainAlignmentsBatchRequest, 0);
            StartBatchRequestTask(m_systemGainAlignmentsBatchRequest);
        }

        /// <summary>
        /// 修改Batch请求为Alignment请求为Batch Request添加Header属性
        /// </summary>
        private void SetupAlignmentHeader(BatchRequest batchRequest, int index)
        {
            // An index at or past the request count attaches nothing. Only the one request at that
            // index gets the header.
            if (index < batchRequest.Requests.Count)
            {
                IPhysicsRequest physicsRequest = batchRequest.Requests[index] as IPhysicsRequest;
                if (physicsRequest != null)
                {
                    (physicsRequest as AlignmentRequest).AlignmentHeader = m_alignmentHeader;
                }
            }
        }
        /// <summary>
        /// 添加定时任务
        /// </summary>
        private void OnStartTimerTask()
        {
            //添加间隔时间60S
            TimerManager.Instance.AddSchedule(() =>
            {
                // The counter starts at 0 and is incremented after this check, so the check first
                // runs on the 21st tick, about 20 minutes in at the 60000 ms interval.
                if (CheckAutoAlignmentTimes >= 20)
                {
                    CheckAutoAlignment(m_alignAllNowAlignments);
                }
                // Near the limit, the counter resets to 20 instead of incrementing. It never
                // overflows, and the check keeps running on every tick.
                if (CheckAutoAlignmentTimes == int.MaxValue - 1)
                {
                    CheckAutoAlignmentTimes = 20;
                }
                else
                {
                    CheckAutoAlignmentTimes++;
                }

            }, TimeSpan.FromMilliseconds(60000));
        }

        /// <summary>
        /// 根据收到的温度改变判断是否需要进行Alignment，因为出温度传感通讯端只有在温度改变的时候才传输数据。
        /// </summary>
        public void CheckAutoAlignment(ArrayList whichList)
        {
            TimeTemperatureStamp newStamp = new TimeTemperatureStamp();
            // When the stamp is null, the method logs and returns before m_AutoAlignmentsName is
            // cleared, so no bits change and the previous names remain.
            LastStamp = PhysicsStatusManager.GetInstance().GetTimeTemperatureStamp();
            if (LastStamp == null)
            {
                ObreTra.Log.LogHelper.Error("AlignmentManager GetTimeTemperatureStamp is null");
                return;
            }
            // Each alignment is asked whether it is required 65 seconds after the stamp, a margin
            // longer than the 60000 ms tick. A stamp at 10:00:00 is checked as 10:01:05.
            DateTime timeModified = LastStamp.Time.AddSeconds(65);
            // The temperature and thermometer arrays are copied into new arrays, so changes to
            // newStamp never touch LastStamp's arrays.
            SetTimetemp(ref newStamp, LastStamp);
            newStamp.Time = timeModified;
            m_AutoAlignmentsName.Clear();
            if (whichList.Count > 0)
            {
                string strSplitCharacter = ",";
                char[] SplitCharacter = strSplitCharacter.ToCharArray();
                foreach (AlignmentRequest newAlignment in whichList)
                {
                    if (newAlignment.AlignmentRequired(newStamp))
                    {
                        string alignmentstr = newAlignment.AlignmentName();
                        if (!m_AutoAlignmentsName.Contains(alignmentstr))
                        {
                            // Names that contain "Radiated" or "Conducted" are not added for
                            // themselves. Their coupled names below are added without that filter.
                            if ((!alignmentstr.Contains("Radiated")) && (!alignmentstr.Contains("Conducted")))
                            {
                                m_AutoAlignmentsName.Add(alignmentstr);
                            }
                        }

                        string CoupledAlignmentstr = newAlignment.CoupledAlignments();
                        if (CoupledAlignmentstr != null && CoupledAlignmentstr.Length > 0)
                        {
                            // Splits on commas without trimming. "A,,B" gives "A", "" and "B"; the
                            // empty piece is dropped, and names already collected are not added
                            // again.
                            string[] CoupledAlignmentstrArray = CoupledAlignmentstr.Split(SplitCharacter);
                            if (CoupledAlignmentstrArray != null && CoupledAlignmentstrArray.Length > 0)
                            {
                                foreach (string alignmentstrItem in CoupledAlignmentstrArray)
                                {
                                    if (m_AutoAlignmentsName.Contains(alignmentstrItem) == false && alignmentstrItem.Equals("") == false)
                                    {
                                        m_AutoAlignmentsName.Add(alignmentstrItem);
                                    }
                                }
                            }
                        }
                    }
                }
                // Nothing is run here; matching alignments only get bit 16 plus their enum value
                // set. A coupled name that is not in whichList is collected but marks no bit.
                if (m_AutoAlignmentsName.Count > 0)
                {
                    foreach (AlignmentRequest newAlignment in whichList)
                    {
                        if (m_AutoAlignmentsName.Contains(newAlignment.AlignmentName()))
                        {
                            ModifyWhetherAlignStatus(newAlignment.AlignmentName());
                        }
                    }
                }
            }
        }

        public void ExecuteNeedAlign(int value)
        {
            // 127 means all seven bits are set, which runs the whole power-up batch instead of a
            // selection. Math.Pow returns a double, so value is compared as 127.0.
            if (value == Math.Pow(2, 7) - 1)
            {
                DoWorkPowerUpAlignment();
                return;
            }
            m_AutoAlignments = new ArrayList();
            List<AlignmentRequest> alignAllNowRequests = new List<AlignmentRequest>(m_alignAllNowAlignments.Cast<AlignmentRequest>());
            // Bit i selects enum value i. A value of 5 (binary 101) picks enum values 0 and 2 and
            // looks them up by name in the align-all-now list. A name that is not found is
            // skipped.
            for (int i = 0; i < 7; i++)
            {
                if (ObreTra.Utils.BitUtil.GetBit(value, i))
                {
                    string name = AlignmentNameMethods.GetStringValue((AlignmentNameEnum)i);
                    AlignmentRequest result = alignAllNowRequests.Find(a => a.AlignmentName().Equals(name));
                    if (result != null)
                    {
                        m_AutoAlignments.Add(result);
                    }
                }
            }
            if (m_AutoAlignments.Count > 0)
            {
                // A new batch request is built on every call and recorded in
                // m_alignmentBatchRequests, so AbortAll can reach it.
                m_AutoAlignmentBatchRequest = (BatchRequest)m_requestFactory.ConstructRequest("Batch");
                m_AutoAlignmentBatchRequest.Complete += PelraRel.Physics.Batch.EventShim.Create(this.BatchCompleted);
                // The batch holds a reference to this call's m_AutoAlignments list; the next call
                // builds a new list.
                m_AutoAlignmentBatchRequest.Requests = m_AutoAlignments;
                if (!m_alignmentBatchRequests.Contains(m_AutoAlignmentBatchRequest))
                    m_alignmentBatchRequests.Add(m_AutoAlignmentBatchRequest);
                WriteAlignHistoryHeader("AutoAlignment");
                SetupAlignmentHeader(m_AutoAlignmentBatchRequest, 0);
                // If another batch is running, StartBatchRequestTask ignores this call, and the
                // selection is not run.
                StartBatchRequestTask(m_AutoAlignmentBatchRequest);
            }
        }

        /// <summary>
        /// 为TimeTemperatureStamp中每一个属性赋值
        /// </summary>
        public void SetTimetemp(ref TimeTemperatureStamp targetTime, TimeTemperatureStamp sourceTime)
        {
            // Copies each element into new arrays and leaves targetTime's other members unchanged.
            // A null array on sourceTime throws NullReferenceException.
            int temperatureLength = sourceTime.Temperature.Length;
            targetTime.Temperature = new double[temperatureLength];
            targetTime.Thermometers = new string[sourceTime.Thermometers.Length];
            for (int i = 0; i < temperatureLength; i++)
            {
                targetTime.Temperature[i] = sourceTime.Temperature[i];
            }
            for (int i = 0; i < sourceTime.Thermometers.Length; i++)
            {
                targetTime.Thermometers[i] = sourceTime.Thermometers[i];
            }
        }

        /// <summary>
        /// 发送校准结果到MMI
        /// </summary>
        private void SendMessage(string message)
        {
            // Wraps the text in an entity with the ServerMessage code, which TcpServerManager's
            // singleton then sends.
            InterfaceEntity interfaceEntity = new InterfaceEntity()
            {
                Code = (int)TcpInterfaceCodeEnum.ServerMessage,
                Data = new SendMessageEntity
                {
                    Message = message
                }
            };
            TcpServerManager.GetInstance().Send(interfaceEntity);
        }
    }
}
