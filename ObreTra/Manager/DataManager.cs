/*
 * Holds one process-wide set of analyzer settings and status, and reports that status through
 * shared memory or over TCP depending on IsSharedMemory. GetInstance creates the single instance
 * on first use. Its constructor initializes the swept-spectrum and IQ parameter groups, reads the
 * IsUsed setting, fills six version entries and starts a 10-second timer. Settings arrive through
 * SetData and SetIQData on the TCP path, or through SetSWDataInMemory and SetIQDataInMemory on the
 * shared-memory path, and DataCount reads from the source that matches the current mode. Status is
 * pushed whenever CpaStatus changes and again on every timer tick.
 */
using System;
using System.Timers;
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.Utils;

namespace ObreTra.Manager
{ 
    /// <summary>
    /// 数据管理
    /// </summary>
    public class DataManager
    {
        private static readonly object locker = new object();
        private static DataManager instance = null;

        //运行状态：0 - 关闭； 1 - 待机； 2 - 正在扫描
        private int cpaStatus = 0;

        /// <summary>
        /// Returns the data amount from the shared-memory sweep parameters or from the TCP-received
        /// sweep settings, following IsSharedMemory at the moment of each read.
        /// </summary>
        public int DataCount
        {
            get
            {
                if (IsSharedMemory)
                {
                    return SwParamData.DataAmount;
                }
                else
                {
                    return CPAAnalyzerData.Sweep.DataAmount;
                }

            }
        }

        /// <summary>
        /// Swept-spectrum settings filled by SetData; the constructor creates and initializes every
        /// section before any setter or property can use it.
        /// </summary>
        public readonly TcpServerReceiveData CPAAnalyzerData = null;

        /// <summary>
        /// Timestamp of the current swept acquisition; SetTimerStamp keeps it and IQTimerStamp from
        /// both being set at once.
        /// </summary>
        public long SATimerStamp = 0;
        /// <summary>
        /// Serializes SetTimerStamp updates; it is separate from locker, which only guards
        /// singleton creation.
        /// </summary>
        private static readonly object Datalocker = new object();

        /// <summary>
        /// SweepTime and Span always come from CPAAnalyzerData, even in shared-memory mode, where
        /// SwParamData holds its own sweep time.
        /// </summary>
        public double SweepTime { get => CPAAnalyzerData.Sweep.SweepTime; }

        public double Span { get => CPAAnalyzerData.Freq.Span; }

        /// <summary>
        /// Re-reads Param\IFBWRange.txt under the application base directory on every access, so
        /// each read of the property repeats the file access.
        /// </summary>
        public double[] IFBWRange
        {
            get
            {
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Param\IFBWRange.txt");
                return FileUtil.ReadDataFromFile(path);
            }

        }

        public int CpaStatus
        {
            get => cpaStatus;
            // Status is pushed only on an actual change, so assigning the same value sends
            // nothing; the constructor's assignment of 0 therefore sends nothing, because the
            // field already starts at 0.
            set
            {
                if (value != cpaStatus)
                {
                    cpaStatus = value;
                    SendStatus();
                }
            }
        }

        //温度值
        public double[] CPATemperature { get; set; }

        //上一次单频谱采集模式：0 - swept； 1 - FFT
        public AcquisitionTech Tech { get; set; }

        //是否启动成功
        public bool IsStartSuccess { get; set; }


        /// <summary>
        /// Chooses shared memory (true) or TCP (false) for both status reporting and DataCount; the
        /// constructor overwrites this default from the IsUsed setting.
        /// </summary>
        public bool IsSharedMemory { get; set; } = true;
        public SwParamInMemory SwParamData;

        public readonly TcpServerRecIQData CPAAnalyzerIQData = null;

        public long IQTimerStamp = 0;

        public IqReqInMemory IqReqData;


        //共享内存
        public long Reserve1 { get; set; } = 0;
        /// <summary>
        /// Byte offsets of regions in the shared memory block; of these, this class itself uses
        /// only Status, as the write offset for status records.
        /// </summary>
        public long SARequest { get; set; } = 0x300000;
        public long IQRequest { get; set; } = 0x380000;
        public long Reserve2 { get; set; } = 0x400000;
        public long Information { get; set; } = 0x800000;
        public long Status { get; set; } = 0x804000;
        public long SAPreview { get; set; } = 0x808000;
        public long IQPreview { get; set; } = 0x80C000;
        public long Reserve3 { get; set; } = 0x810000;
        public long Reserve4 { get; set; } = 0x900000;
        public long Reserve5 { get; set; } = 0x1000000;
        public long Data { get; set; } = 0x2000000;

        private DataManager()
        {
            // 一些初始化

            IsStartSuccess = true;
            Tech = AcquisitionTech.Swept;
            CpaStatus = 0;
            SATimerStamp = 0;
            IQTimerStamp = 0;
            CPATemperature = new double[3];

            Detected = (PelraRel.Physics.FrequencyReferenceType)2;
           
            CPAAnalyzerData = new TcpServerReceiveData()
            {
                Freq = new FreqData(),
                Ampt = new AmptData(),
                BandWidth = new BandWidthData(),
                Sweep = new SweepData(),
                Trace = new TraceData(),
                Trigger = new TriggerData(),
                Signal = new SignalData()

            };


            CPAAnalyzerData.Freq.Init();
            CPAAnalyzerData.Ampt.Init();
            CPAAnalyzerData.BandWidth.Init();
            CPAAnalyzerData.Sweep.Init();
            CPAAnalyzerData.Trace.Init();
            CPAAnalyzerData.Trigger.Init();
            CPAAnalyzerData.Signal.Init();


            CPAAnalyzerIQData = new TcpServerRecIQData()
            {
                Common = new CommonData(),
                Trigger = new TriggerData(),
                Signal = new SignalData()

            };

            CPAAnalyzerIQData.Common.Init();
            CPAAnalyzerIQData.Trigger.Init();
            CPAAnalyzerIQData.Signal.Init();

            // IsUsed is parsed as an integer and any nonzero value selects shared memory; a
            // missing key yields null, which Convert.ToInt32 turns into 0 and so selects TCP,
            // while a non-numeric value throws and no instance is created.
            IsSharedMemory = Convert.ToBoolean(Convert.ToInt32(LocalConfigManager.GetAppSettingValue("IsUsed")));
            SwParamData = new SwParamInMemory();
            IqReqData = new IqReqInMemory();

            VersionsInfoMemory = new VersionsInfoInMemory()
            {
                Versions = new SingleVersionInMemory[6]
            };
            // Each of the six version slots starts with every string field set to "-".
            for(int i=0; i< 6; i++)
            {
                VersionsInfoMemory.Versions[i].Assembly = "-";
                VersionsInfoMemory.Versions[i].HWID = "-";
                VersionsInfoMemory.Versions[i].Part = "-";
                VersionsInfoMemory.Versions[i].Serial = "-";
                VersionsInfoMemory.Versions[i].FpgaAdd = "-";
                VersionsInfoMemory.Versions[i].FpgaCurr = "-";
                VersionsInfoMemory.Versions[i].FpgaHWID = "-";
            }




            // Started last, after all the state it reads exists; the first tick comes 10 seconds
            // after the first GetInstance call.
            OnStartTimerTask();
        }

        /// <summary>
        /// When status is true, the swept-spectrum timestamp is recorded and the IQ one cleared;
        /// false does the reverse, so after each call at most one of the two is nonzero.
        /// </summary>
        public void SetTimerStamp(long timerStamp,bool status)
        {

            lock (Datalocker)
            {
                if (status)
                {
                    SATimerStamp = timerStamp;
                    IQTimerStamp = 0;
                }
                else
                {
                    IQTimerStamp = timerStamp;
                    SATimerStamp = 0;
                }
            }
        }


        /// <summary>
        /// 发送状态
        /// </summary>
        private void SendStatus()
        {
            // Shared-memory mode serializes a StatusInMemory struct through ByteUtil and
            // overwrites the record at the Status offset; TCP mode sends a ServerStatus entity
            // carrying the same status and temperatures.
            if (IsSharedMemory)
            {
                StatusInMemory data = new StatusInMemory()
                {
                    CpaStatusInMemory = (uint)CpaStatus,
                    TempratureInMemory = CPATemperature
                };

                byte[] array = ByteUtil.StructToBytes(data);

                SharedMemoryManager.GetInstance().WriteArrayToMemory(Status, array, 0, 0);
            }
            else
            {
                InterfaceEntity entity = new InterfaceEntity()
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerStatus,
                    Data = new SendStatusEntity()
                    {
                        Status = CpaStatus,
                        Temperature = CPATemperature
                    }
                };

                TcpServerManager.GetInstance().Send(entity);
            }
        }



        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static DataManager GetInstance()
        {
            // Double-checked creation: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each creating an instance.
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new DataManager();
                    }
                }
            }

            return instance;

        }

        private Timer timer;

        /// <summary>
        /// 开启定时发送状态任务
        /// </summary>
        private void OnStartTimerTask()
        {
            // AutoReset with a 10000 ms interval raises Elapsed every 10 seconds on a thread-pool
            // thread, so TimerHandler can run at the same time as other calls on this instance.
            timer = new Timer();
            timer.Elapsed += new ElapsedEventHandler(TimerHandler);
            timer.Interval = 10000;
            timer.AutoReset = true;
            timer.Enabled = true;
        }

        /// <summary>
        /// Repeats the SendStatus logic on every tick, so consumers receive the current status even
        /// when CpaStatus has not changed.
        /// </summary>
        private void TimerHandler(object sender, ElapsedEventArgs e)
        {
            if (IsSharedMemory)
            {
                StatusInMemory data = new StatusInMemory()
                {
                    CpaStatusInMemory = (uint)CpaStatus,
                    TempratureInMemory = CPATemperature
                };

                byte[] array = ByteUtil.StructToBytes(data);

                SharedMemoryManager.GetInstance().WriteArrayToMemory(Status, array, 0, 0);
            }
            else
            {
                InterfaceEntity entity = new InterfaceEntity()
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerStatus,
                    Data = new SendStatusEntity()
                    {
                        Status = CpaStatus,
                        Temperature = CPATemperature
                    }
                };

                TcpServerManager.GetInstance().Send(entity);
            }
            
        }

        /// <summary>
        /// Copies each section of an incoming TCP message into CPAAnalyzerData; a null section is
        /// skipped and keeps its current values, so a message can carry only the groups that
        /// changed.
        /// </summary>
        public void SetData(TcpServerReceiveData receiveData)
        {
            SetFreqData(receiveData.Freq);
            SetAmptData(receiveData.Ampt);
            SetBandWidthData(receiveData.BandWidth);
            SetSweepData(receiveData.Sweep);
            SetTraceData(receiveData.Trace);
            SetTriggerData(receiveData.Trigger);
            SetSingalData(receiveData.Signal);
        }



        public void SetIQData(TcpServerRecIQData receiveData)
        {

            SetCommonIQData(receiveData.Common);
            SetTriggerIQData(receiveData.Trigger);
            SetIQSingalData(receiveData.Signal);
        }


        /// <summary>
        /// Replaces the whole shared-memory sweep parameter set and updates Detected from it;
        /// SetIQDataInMemory does the same for IQ, so Detected follows whichever request arrived
        /// last.
        /// </summary>
        public void SetSWDataInMemory(SwParamInMemory param)
        {
            SwParamData = param;
            Detected = (PelraRel.Physics.FrequencyReferenceType)param.FrequencyReferenceType;
        }


        public void SetIQDataInMemory(IqReqInMemory iqReq)
        {
            IqReqData = iqReq;
            Detected = (PelraRel.Physics.FrequencyReferenceType)iqReq.FrequencyReferenceType;
        }


        private void SetTriggerIQData(TriggerData data)
        {
            if (data != null)
            {
                CPAAnalyzerIQData.Trigger.SetParam(data);
            }
        }

        private void SetCommonIQData(CommonData data)
        {
            if (data != null)
            {
                CPAAnalyzerIQData.Common.SetParam(data);
            }
        }

        /// <summary>
        /// TCP-mode counterpart of SetAutoSweepTimeSecInMemory; each one writes only the settings
        /// of its own mode.
        /// </summary>
        public void SetAutoSweepTimeSec(double time)
        {
            CPAAnalyzerData.Sweep.SweepTime = time;
        }

        public void SetAutoSweepTimeSecInMemory(double time)
        {

            SwParamData.SweepTime = time;

        }

 

        private void SetFreqData(FreqData data)
        {
            if (data != null)
            {
                CPAAnalyzerData.Freq.SetParam(data);
            }
        }
        private void SetAmptData(AmptData data)
        {
            if (data != null)
            {
                CPAAnalyzerData.Ampt.SetParam(data);
            }
        }

        private void SetBandWidthData(BandWidthData data)
        {
            if (data != null)
            {
                CPAAnalyzerData.BandWidth.SetParam(data);
            }
        }

        private void SetSweepData(SweepData data)
        {
            if (data != null)
            {
                CPAAnalyzerData.Sweep.SetParam(data);
            }
        }

        private void SetTraceData(TraceData data)
        {
            if (data != null)
            {
                CPAAnalyzerData.Trace.SetParam(data);
            }
        }

        public void SetTriggerData(TriggerData data)
        {
            if (data != null)
            {
                CPAAnalyzerData.Trigger.SetParam(data);
            }
        }

        public void SetSingalData(SignalData data)
        {
            if (data != null)
            {
                CPAAnalyzerData.Signal.SetParam(data);
            }
        }

        public void SetIQSingalData(SignalData data)
        {
            if (data != null)
            {
                CPAAnalyzerIQData.Signal.SetParam(data);
            }
        }


        /// <summary>
        /// Frequency reference type, set by the constructor and then replaced by SetSWDataInMemory
        /// and SetIQDataInMemory.
        /// </summary>
        public PelraRel.Physics.FrequencyReferenceType Detected; 
        public VersionsInfoInMemory VersionsInfoMemory;
    }
}
