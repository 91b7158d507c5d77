/*
 * Keeps one CyUSB device connection per process and gives register-style access to the board
 * behind it. Latch reads and writes go to EndPointControl. Flash transfers build on them: words
 * are staged in one address area, then the style, start address and length registers are set, the
 * status register is written to start the job and polled until its busy bits clear. Larger jobs
 * (image programming, readback and firmware upload) cut their data into chunks, report progress
 * through ReportedEvent and stop between chunks when Aborted is set. Vendor control requests drive
 * the board's reset and configuration lines, and a two-wire sequence driven bit by bit on latch 24
 * writes fan registers. GetInstance must succeed before any other member is used, because Init is
 * what fills in the endpoints and CtrlEndPt.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CyUSB;
using Cypress_USB_LIB.Dsp;

namespace Cypress_USB_LIB
{
    /// <summary>
    /// Built only through GetInstance: the private constructor waits for devices and wires up the
    /// helper objects, and Init then picks the device and its endpoints.
    /// </summary>
    public class EndPointManager
    {
        /// <summary>
        /// Receives a back-reference to this manager in the constructor. Its OnStartDevice ends
        /// both start sequences, and its interrupt handler is passed to the monitor thread in Init.
        /// </summary>
        private DeviceIoControlEx deviceCtrl;

        /// <summary>
        /// Also receives a back-reference to this manager; in this class it is only exposed through
        /// DSPDeviceCtrl.
        /// </summary>
        private DspDeviceIoControlEx dspDeviceCtrl;

        /// <summary>
        /// USB设备列表
        /// </summary>
        private USBDeviceList usbList;

        /// <summary>
        /// 当前连接的USB设备
        /// </summary>
        private CyUSBDevice curUsb;

        /// <summary>
        /// 中断监测线程
        /// </summary>
        private InteruptMonitorThread monitorThread;

        /// <summary>
        /// 终结点控制类
        /// </summary>
        private EndPointControl endPointCtrl;

        /// <summary>
        /// 当前使用的USB设备列表编号
        /// </summary>
        private int currentIndex;

        /// <summary>
        /// Starts true. In this class only the one-second timeout in the old-mode branch of the
        /// three-argument ReadDataFromFlash clears it, and only the setter can set it again.
        /// </summary>
        private bool isReadFlashSuccess = true;

        /// <summary>
        /// 中断访问锁对象，防止中断访问时线程的同时访问
        /// </summary>
        private Object objInterruptLock;

        #region getter and setter

        /// <summary>
        /// Raised with true when any device of the watched class attaches and with false on any
        /// removal. It runs synchronously inside the CyUSB list notification handlers.
        /// </summary>
        public event ReconnectEvent reconnectEvent;

        /// <summary>
        ///     thread synchroniztion event;
        /// </summary>
        private EventWaitHandle m_eventUpdateOnline;

        public bool IsReadFlashSuccess
        {
            get { return isReadFlashSuccess; }
            set { isReadFlashSuccess = value; }
        }

        /// <summary>
        /// GetInstance sets this from UsbConfig.UsbIndex before Init runs. Init may move it forward
        /// to the first matching device, so after Init it holds the index actually in use.
        /// </summary>
        public int CurrentIndex
        {
            get { return currentIndex; }
            set { currentIndex = value; }
        }

        public EndPointControl EndPointCtrl
        {
            get { return endPointCtrl; }
            set { endPointCtrl = value; }
        }

        public InteruptMonitorThread MonitorThread
        {
            get { return monitorThread; }
            set { monitorThread = value; }
        }

        public DeviceIoControlEx DeviceCtrl
        {
            get { return deviceCtrl; }
        }

        public DspDeviceIoControlEx DSPDeviceCtrl
        {
            get { return dspDeviceCtrl; }
        }

        public CyUSBDevice Device
        {
            get { return curUsb; }
        }

        /// <summary>
        /// Counts every device in the list the constructor built, matching or not.
        /// </summary>
        public int UsbDeviceNum
        {
            get { return usbList.Count; }
        }

        /// <summary>
        /// SendData and ReadData check this after each chunk and clear it when they stop.
        /// UpdateDifAssembly clears it at its start, so an earlier request does not cancel a new
        /// upload.
        /// </summary>
        public bool Aborted { get; set; }

        #endregion

        /// <summary>
        ///     private construction function
        /// </summary>
        private EndPointManager()
        {
            // Holds -1 until GetInstance copies in the configured index; the constructor does not
            // run Init.
            currentIndex = -1;
            objInterruptLock = new Object();
            // Created signalled and manual-reset. UpdateAssembly resets it and then blocks on
            // WaitOne until it is signalled again. The same handle is given to the monitor thread
            // below.
            m_eventUpdateOnline = new EventWaitHandle(true, EventResetMode.ManualReset);

            usbList = new USBDeviceList(CyConst.DEVICES_CYUSB);
            int i = 0;
            // Waits up to about ten seconds for a device to appear, rebuilding the list once a
            // second; the eleventh pass breaks out. The constructor does not fail when nothing
            // turns up, and leaves that check to Init.
            while (usbList.Count <= 0)
            {
                i++;
                if (i >= 11)
                {
                    break;
                }
                Thread.Sleep(1000);
                usbList = new USBDeviceList(CyConst.DEVICES_CYUSB);
            }

            // Created with no endpoints; Init assigns them once a matching device has been found.
            endPointCtrl = new EndPointControl();

            deviceCtrl = new DeviceIoControlEx();
            dspDeviceCtrl = new DspDeviceIoControlEx();

            monitorThread = new InteruptMonitorThread();
            // Each control helper gets a back-reference to this manager.
            deviceCtrl.endPointManager = this;
            dspDeviceCtrl.endPointManager = this;

            // The monitor thread shares this instance's wait handle and endpoint control object.
            monitorThread.EventUpdateOnline = m_eventUpdateOnline;
            monitorThread.EndPointCtrl = endPointCtrl;

            // Handlers are attached only to the last list instance built. Lists thrown away during
            // the wait loop get none.
            usbList.DeviceAttached += new EventHandler(usbDevices_DeviceAttached);
            usbList.DeviceRemoved += new EventHandler(usbDevices_DeviceRemoved);
        }


        /// <summary>
        /// 获取EndPointManager实例方法
        /// </summary>
        /// <returns></returns>
        public static EndPointManager GetInstance()
        {
            // Double-checked creation under lockObject. If Init fails, the instance is disposed and
            // m_endPointManager is cleared before the exception is thrown, so a later call retries.
            if (m_endPointManager == null)
            {
                lock (lockObject)
                {
                    if (m_endPointManager == null)
                    {
                        m_endPointManager = new EndPointManager();
                        LogHelper.WriteInfo("获取EndPointManager实例.");

                        // The configured index has to be copied in before Init, which starts its
                        // device search from it.
                        m_endPointManager.CurrentIndex = UsbConfig.UsbIndex;
                        LogHelper.WriteInfo("m_endPointManager.Init()开始");
                        bool initResult = m_endPointManager.Init();
                        if (!initResult)
                        {
                            m_endPointManager.Dispose();
                            m_endPointManager = null;
                            throw new Exception("Please check USB device！");
                        }
                    }
                }
            }
            return m_endPointManager;
        }

        /// <summary>
        /// IsStart 是否启动设备
        /// </summary>
        public static bool IsStart { get; private set; } = false;

        /// <summary>
        /// Reads latch 28 in area 1 with function 8. A zero there runs the power reset, endpoint
        /// abort, USB reset and the long line sequence, and that sequence ends by writing 1 to the
        /// same latch this read tests. With a nonzero value, only the DDR reset, endpoint abort,
        /// USB reset and OnStartDevice run.
        /// </summary>
        public static void Start1()
        {
            Debug.WriteLine("Starting device...");
            Console.WriteLine("Starting device...");
            // GetInstance throws here when no matching device is found, before any line is driven.
            EndPointManager endPointManager = EndPointManager.GetInstance();
            int init_flag = 0;
            // If the read fails, init_flag keeps its 0 and the full sequence runs; readOk is only
            // logged.
            bool readOk = endPointManager.getLatches(28, ref init_flag, 8, 1);

            if (init_flag == 0)
            {
                endPointManager.SetPowResetn(0);
                Thread.Sleep(100);
                endPointManager.SetPowResetn(1);
                Thread.Sleep(100);
                endPointManager.FifoAbort();
                Thread.Sleep(100);
                endPointManager.CypressReset();
                Thread.Sleep(100);
            }
            Debug.WriteLine($"结果为：{readOk}，init_flag的值为：{init_flag}");

            if (init_flag == 0)
            {
                // ILBRESETn is active low, per the inline comment. It is held low while DCM, PS,
                // PB and the init clock are set, then pulsed high, low for two seconds, and high
                // again.
                endPointManager.SetILBRESETn(0); //低有效
                Thread.Sleep(100);
                endPointManager.SetDcm(0);
                Thread.Sleep(100);
                endPointManager.SetPs(0);
                Thread.Sleep(100);
                endPointManager.SetPb(0);
                Thread.Sleep(1000);
                endPointManager.SetPs(1);
                Thread.Sleep(500);
                endPointManager.SetPb(1);
                Thread.Sleep(100);
                endPointManager.SetInitClk(1);
                Thread.Sleep(100);
                endPointManager.SetILBRESETn(1);
                Thread.Sleep(100);
                endPointManager.SetILBRESETn(0);
                Thread.Sleep(2000);
                endPointManager.SetILBRESETn(1);
                Thread.Sleep(100);
                endPointManager.SetInitClk(0);
                Thread.Sleep(100);
                endPointManager.SetDcm(1);
                Thread.Sleep(100);
                // Writes 1 to latch 28 with byte enable 0, the same register the read at the top
                // checks.
                endPointManager.setLatches(28, 1, 8, 1, 0); //标志置位
            }

            endPointManager.ResetDDR();
            endPointManager.FifoAbort();
            Thread.Sleep(200);
            endPointManager.CypressReset();
            Thread.Sleep(200);
            endPointManager.DeviceCtrl.OnStartDevice();
            // IsStart is set only after OnStartDevice returns. An exception at any earlier step
            // leaves it false.
            IsStart = true;
        }

        /// <summary>
        /// Unlike Start1, this does not read latch 28. init_flag is a local fixed at 0, so the
        /// power reset and the full line sequence run on every call, and latch 28 is still set to 1
        /// at the end.
        /// </summary>
        public static void Start()
        {
            Debug.WriteLine("Starting device...");
            Console.WriteLine("Starting device...");

            int cypress_flag = 0;
            EndPointManager endPointManager = EndPointManager.GetInstance();
            int init_flag = 0;
            endPointManager.SetPowResetn(0);
            Thread.Sleep(200);
            endPointManager.SetPowResetn(1);
            Thread.Sleep(200);
            endPointManager.FifoAbort();
            Thread.Sleep(200);
            endPointManager.CypressReset();
            Thread.Sleep(200);
            cypress_flag++;
            Debug.WriteLine("cypress reset...");
            Console.WriteLine("cypress reset...");

            if (init_flag == 0)
            {
                Debug.WriteLine("init_flag == 0...");
                Console.WriteLine("init_flag == 0...");
                endPointManager.SetILBRESETn(0); //低有效
                Thread.Sleep(100);
                endPointManager.SetDcm(0);
                Thread.Sleep(100);
                endPointManager.SetPs(0);
                Thread.Sleep(100);
                endPointManager.SetPb(0);
                Thread.Sleep(1000);
                endPointManager.SetPs(1);
                Thread.Sleep(100);
                // PB is held low for a further 1.5 s after PS goes high, where Start1 raises it
                // 0.5 s after PS.
                endPointManager.SetPb(0);
                Thread.Sleep(1500);
                endPointManager.SetPb(1);
                Thread.Sleep(100);
                endPointManager.SetInitClk(1);
                Thread.Sleep(200);
                endPointManager.SetILBRESETn(1);
                // ILBRESETn is raised once and held for three seconds here; Start1 pulses it
                // instead.
                Thread.Sleep(3000);
                endPointManager.SetInitClk(0);
                endPointManager.SetDcm(1);
                Thread.Sleep(500);
                endPointManager.setLatches(28, 1, 8, 1, 0); //标志置位
            }

            endPointManager.ResetDDR();
            Thread.Sleep(200);
            Debug.WriteLine("ddr reset...");
            Console.WriteLine("ddr reset...");
            endPointManager.FifoAbort();
            Thread.Sleep(200);
            endPointManager.CypressReset();
            Thread.Sleep(200);
            endPointManager.DeviceCtrl.OnStartDevice();
            Debug.WriteLine("start done...");
            Console.WriteLine("start done...");
            IsStart = true;
        }

        /// <summary>
        /// 启动与USB设备的连接
        /// </summary>
        /// <returns></returns>
        private bool Init()
        {
            // Holds the lock object exposed by EndPointControl while the endpoints are replaced.
            lock (endPointCtrl.ObjLock)
            {
                // Fails at once when the configured index is past the end of the list, for example
                // index 2 with two devices.
                if (currentIndex >= usbList.Count)
                {
                    LogHelper.WriteInfo("当前设备编号错误！");
                    return false;
                }

                // Scans forward from currentIndex for the first device whose manufacturer and
                // product strings match, ignoring case. With three devices, a start index of 0 and
                // a match only at 2, it checks 0, 1 and 2 and leaves currentIndex at 2. Devices
                // before the start index are not checked, and reaching the last device without a
                // match returns false.
                while (true)
                {
                    curUsb = usbList[currentIndex];
                    if (curUsb.Manufacturer.Equals("PelraRel", StringComparison.CurrentCultureIgnoreCase) &&
                        curUsb.Product.Equals("CPA", StringComparison.CurrentCultureIgnoreCase))
                    {
                        break;
                    }
                    if (currentIndex < usbList.Count - 1)
                    {
                        ++currentIndex;
                    }
                    else
                    {
                        return false;
                    }
                }
                // By USB convention 0x81 and 0x83 are IN endpoints 1 and 3, and 0x01 is OUT
                // endpoint 1.
                endPointCtrl.BulkInEndpoint = curUsb.EndPointOf(0x81);
                endPointCtrl.BulkOutEndpoint = curUsb.EndPointOf(0x01);
                endPointCtrl.BulkInEndpointRead = curUsb.EndPointOf(0x83);
                // Only the 0x83 read endpoint is given a 1000 ms timeout here.
                endPointCtrl.BulkInEndpointRead.TimeOut = 1000;
                CtrlEndPt = curUsb.ControlEndPt;
                // Only the 0x81 and 0x01 endpoints are checked. A missing one throws instead of
                // returning false.
                if (endPointCtrl.BulkInEndpoint == null ||
                    endPointCtrl.BulkOutEndpoint == null)
                {
                    LogHelper.WriteInfo("获取EndPoint信息错误!请检查USB连接!");
                    throw new Exception("获取EndPoint信息错误!请检查USB连接!");
                }

                // Both helpers share the one interrupt lock object created in the constructor.
                endPointCtrl.ObjInterruptLock = objInterruptLock;
                monitorThread.ObjInterruptLock = objInterruptLock;
                // The monitor thread's interrupt callback is bound to this instance's DeviceCtrl.
                monitorThread.AgilentWbuIlbIsr =
                    new InteruptMonitorThread.DpcFor_IrqDelegate(DeviceCtrl.AgilentWbuIlbIsr);
            }
            return true;
        }

        /// <summary>
        /// Reports any attach on the watched device class, not only the device in use.
        /// </summary>
        void usbDevices_DeviceAttached(object sender, EventArgs e)
        {
            Debug.WriteLine("usb设备连接");
            if (reconnectEvent != null)
            {
                reconnectEvent(true);
            }
        }

        void usbDevices_DeviceRemoved(object sender, EventArgs e)
        {
            // DeviceIndex returns 0xFF when curUsb is no longer in the list. Listeners are told
            // first, then the whole process is killed.
            bool exists = (usbList.DeviceIndex(curUsb) == 0xFF) ? false : true;
            Debug.WriteLine("usb设备断开");
            if (reconnectEvent != null)
            {
                reconnectEvent(false);
            }

            if (exists == false) Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Disposes the device list; GetInstance calls this when Init returns false.
        /// </summary>
        public void Dispose()
        {
            usbList.Dispose();
        }

        /// <summary>
        ///     获取不同的闭锁存器的值
        /// </summary>
        /// <param name="addr">闭锁器的地址</param>
        /// <param name="value">闭锁器的值</param>
        /// <param name="func"></param>
        /// <param name="addrArea">地址访问模式</param>
        /// <returns></returns>
        public bool getLatches(uint addr, ref int value, int func, int addrArea)
        {
            // Passes straight through to EndPointControl. Nearly every register read in this class
            // goes through here; CheckSRQn calls endPointCtrl directly.
            return endPointCtrl.getLatches(addr, ref value, func, addrArea);
        }

        /// <summary>
        ///     设置不同的闭锁存器的值
        /// </summary>
        /// <param name="addr">闭锁器的地址</param>
        /// <param name="value">闭锁器要写入的值</param>
        /// <param name="function"></param>
        /// <param name="addrArea">地址访问模式</param>
        /// <param name="byteEnable">写入掩码</param>
        /// <returns></returns>
        public bool setLatches(uint addr, uint value, int function, int addrArea, uint byteEnable)
        {
            // Single-value write: value goes to addr in area addrArea with function and the
            // byteEnable mask passed through unchanged.
            return endPointCtrl.setLatches(addr, value, function, addrArea, byteEnable);
        }

        /// <summary>
        /// 一次性设置多个设置
        /// </summary>
        /// <param name="lstSendData"></param>
        /// <returns></returns>
        public bool setListLatches(List<SendDataStruct> lstSendData)
        {
            // Sends a prepared list of register writes in one call to EndPointControl.
            return endPointCtrl.setListLatches(lstSendData);
        }

        /// <summary>
        /// 连续设置期间模块
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="values"></param>
        /// <param name="function"></param>
        /// <param name="addrArea"></param>
        /// <param name="byteEnable"></param>
        /// <returns></returns>
        public bool setLatches(uint addr, List<uint> values, int function, int addrArea, uint byteEnable)
        {
            // Writes several values starting at addr; UpdateAssembly uses this with function 5 to
            // send 64-word pages.
            return endPointCtrl.setLatches(addr, values, function, addrArea, byteEnable);
        }

        public bool AcquisitionData(ref byte[] outBuffer, ref int nLen)
        {
            // Fills outBuffer and nLen from EndPointControl; both are passed by ref, so the callee
            // may replace the buffer.
            return endPointCtrl.AcquisitionData(ref outBuffer, ref nLen);
        }

        /// <summary>
        /// The flash control registers sit in area 1 with function 8: status at 4, style at 8,
        /// start address at 12 and length at 16. Staged data is written with function 9 in area 0
        /// and read back with function 10 in area 1.
        /// </summary>
        public bool WriteFlashStatusRegister(uint value)
        {
            return setLatches(4, value, 8, 1, 0);
        }

        public bool ReadFlashStatusRegister(ref int data)
        {
            return getLatches(4, ref data, 8, 1);
        }

        /// <summary>
        /// ConfigFlash writes 1 to the style register; any other value, including DataFlash, writes
        /// 2.
        /// </summary>
        public bool SetFlashStyle(FlashStyle data)
        {
            bool isSuccess;
            if (data == FlashStyle.ConfigFlash) isSuccess = setLatches(8, 1, 8, 1, 0);
            else isSuccess = setLatches(8, 2, 8, 1, 0);
            return isSuccess;
        }

        public bool SetFlashStartAddr(uint addr)
        {
            return setLatches(12, addr, 8, 1, 0);
        }

        /// <summary>
        /// The length is in bytes: callers pass the word count times 4, so 1024 words give 4096.
        /// </summary>
        public bool SetFlashLong(uint nLen)
        {
            return setLatches(16, nLen, 8, 1, 0);
        }

        /// <summary>
        /// 写数据到Flash中
        /// </summary>
        /// <param name="Flashaddr"></param>
        /// <param name="values"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        public bool WriteDataToFlash(uint Flashaddr, uint[] values, uint nLen)
        {
            try
            {
                // Both branches first stage nLen words at byte offsets 0, 4, 8 and so on, then set
                // the style, flash start address and byte length, and start the write by putting 1
                // in the status register.
                if (UseNewModeToWriteFpga())
                {
                    for (uint i = 0; i < nLen; i++)
                    {
                        setLatches(i * 4, values[i], 9, 0, 0);
                    }
                    SetFlashStyle(FlashStyle.DataFlash);
                    SetFlashStartAddr(Flashaddr);
                    SetFlashLong(nLen * 4);
                    // New mode writes 4 before 1, polls until bits 0 and 1 both read clear, and
                    // finally writes 0. The old mode only writes 1 and polls bit 0.
                    WriteFlashStatusRegister(4);
                    WriteFlashStatusRegister(1);
                    int flag = 3;
                    // This poll has no time limit; it returns only once a status read shows both
                    // low bits clear.
                    while ((flag & 3) != 0)
                    {
                        ReadFlashStatusRegister(ref flag);
                    }
                    WriteFlashStatusRegister(0);
                    return true;
                }
                else
                {
                    for (uint i = 0; i < nLen; i++)
                    {
                        setLatches(i * 4, values[i], 9, 0, 0);
                    }
                    SetFlashStyle(FlashStyle.DataFlash);
                    SetFlashStartAddr(Flashaddr);
                    SetFlashLong(nLen * 4);
                    WriteFlashStatusRegister(1);
                    int flag = 1;
                    while ((flag & 1) != 0)
                    {
                        ReadFlashStatusRegister(ref flag);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteInfo("WriteDataToFlash()异常：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 从Flash中读取数据
        /// </summary>
        /// <param name="Flashaddr"></param>
        /// <param name="values"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        public bool ReadDataFromFlash(uint Flashaddr, ref int[] values, uint nLen)
        {
            // flashReadLock is static and serialises the flash reads of both overloads against each
            // other. Writes are not covered by it.
            lock (flashReadLock)
            {
                LogHelper.WriteInfo("ReadDataFromFlash...Start");
                try

                {
                    // New mode writes 4 then 2 to the status register, waits for bits 0 and 1 to
                    // clear and writes 0 before reading the words back. The old mode writes 2 and
                    // waits on bit 1 alone.
                    if (UseNewModeToWriteFpga())
                    {
                        Debug.WriteLine("Read Data From Flash...");
                        Console.WriteLine("Read Data From Flash...");
                        int flag = 3;

                        SetFlashStyle(FlashStyle.DataFlash);
                        SetFlashStartAddr(Flashaddr);
                        SetFlashLong(nLen * 4);
                        WriteFlashStatusRegister(4);
                        WriteFlashStatusRegister(2);
                        Stopwatch stopwatch = Stopwatch.StartNew();

                        while ((flag & 3) != 0)
                        {
                            ReadFlashStatusRegister(ref flag);
                        }
                        WriteFlashStatusRegister(0);
                        for (uint i = 0; i < nLen; i++)
                        {
                            // Words are read from byte offsets i*4 into values. If values holds
                            // fewer than nLen entries, the index throws and the catch returns
                            // false.
                            getLatches(i * 4, ref values[i], 10, 1);
                        }
                        LogHelper.WriteInfo("ReadDataFromFlash...End");
                        return true;
                    }
                    else
                    {
                        Debug.WriteLine("Read Data From Flash...");
                        Console.WriteLine("Read Data From Flash...");

                        SetFlashStyle(FlashStyle.DataFlash);
                        SetFlashStartAddr(Flashaddr);
                        SetFlashLong(nLen * 4);
                        WriteFlashStatusRegister(2);

                        Stopwatch stopwatch = Stopwatch.StartNew();
                        int flag = 2;
                        // Only this old-mode wait has a limit. After 1000 ms it clears
                        // IsReadFlashSuccess and falls through, so the words are still read and
                        // the method still returns true.
                        while ((flag & 2) != 0)
                        {
                            if (stopwatch.ElapsedMilliseconds > 1000)
                            {
                                IsReadFlashSuccess = false;
                                Debug.WriteLine("Read Data From Flash Error");
                                Console.WriteLine("Read Data From Flash Error");
                                break;
                            }
                            ReadFlashStatusRegister(ref flag);
                        }

                        for (uint i = 0; i < nLen; i++)
                        {
                            getLatches(i * 4, ref values[i], 10, 1);
                        }
                        LogHelper.WriteInfo("ReadDataFromFlash...End");
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteInfo("ReadDataFromFlash()异常：" + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// FPGA版本号第三位不小于2，或第四位不小于14时为true，否则为false
        /// </summary>
        /// <returns></returns>
        private bool UseNewModeToWriteFpga()
        {
            if (GetDifOldVersion()[2] >= 2)
            {
                return true;
            }
            else
            {
                if (GetDifOldVersion()[3] >= 14)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取FPGA中的版本号
        /// </summary> 
        /// <returns>4位数字版本号数组</returns>
        public int[] GetDifOldVersion()
        {
            // Reads register 104 in area 1 with function 1 and splits its low 16 bits into four
            // nibbles, most significant first. 0x121E gives {1, 2, 1, 14}, and bits above 15 are
            // dropped.
            int[] version = new int[4];
            int func = 1;
            int addrArea = 1;
            uint addr = 104;
            int value = 0;
            try
            {
                bool isSuccess = getLatches(addr, ref value, func, addrArea);
                // A failed read is only logged, and the digits are still taken from value, which
                // starts at 0.
                if (!isSuccess)
                {
                    Console.WriteLine("读取FPGA版本号失败");
                    LogHelper.WriteInfo("读取FPGA版本号失败");
                }
                for (int i = 0; i < 4; i++) //fpga版本号是以十六进制合并到一起的，所以要将其分开为四位版本号
                {
                    version[3 - i] = (value >> (i * 4)) & 0xF;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteInfo("读取FPGA版本号异常！" + ex.Message);
                // Any exception is rethrown as a plain Exception with its message appended.
                throw new Exception("读取FPGA版本号异常！" + ex.Message);
            }
            return version;
        } 

        public int GetFlagData()
        {
            // New mode reads 1024 words from config flash address 0 and returns the last of them.
            // The old mode reads one word at word address 1023, byte 4092. Both end on word 1023.
            uint startAddr;
            int[] flagWords;
            if (UseNewModeToWriteFpga())
            {
                startAddr = 0;                 
                flagWords = new int[1024];                
                for (int count = 0; count <= 1; count++)
                {
                    ReadDataFromFlash(startAddr * 4, ref flagWords, (uint)flagWords.Length, FlashStyle.ConfigFlash);
                }
            }
            else
            {
                startAddr = 1023;
                flagWords = new int[1];
                ReadDataFromFlash(startAddr * 4, ref flagWords, (uint)flagWords.Length, FlashStyle.ConfigFlash);
            }
            return flagWords[flagWords.Length - 1];
        }

        public bool InitialExist()
        {
            // The flag counts as present when it equals one of four values, all-ones among them.
            // UpdateDifAssembly writes 0x11223344 and later 0x665599AA to this word.
            uint flag_data = (uint)GetFlagData();
            if (flag_data == 0xAA995566 || flag_data == 0x665599AA || flag_data == 0xffffffff || flag_data == 0x11223344)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 正常升级fpga流程，
        /// 1、验证FPGA版本是否正确，正确后进行下一步，不正确就返回，
        /// 2、验证Gold.bin文件是否存在，是否正确，正确后进行下一步，返回报错信息，
        /// 3、擦除Gold Image 标志， 并且将升级image内容更新到Gold Image分区，
        /// 4、重建Gold Image 标志
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="imageType"></param>
        /// <returns></returns>
        public bool UpdateDifAssembly(string filePath, ImageType imageType = ImageType.UpdateImage)
        {
            this.Aborted = false;
            try
            {
                // Only a DIF version whose first two digits are 1 and 2 is accepted; anything else
                // returns false before the file is opened.
                int[] version = GetDifOldVersion();
                if (version[0] != 1 || version[1] != 2)
                {
                    Console.WriteLine("数字板当前DIF版本不是以1.2.x.x!!");
                    return false;
                }
                if (!File.Exists(filePath))
                {
                    return false;
                }
                // The whole file is loaded into memory. Trailing bytes past a multiple of 4 are
                // dropped by the integer division, and BitConverter decodes the words in the
                // machine's byte order.
                FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs, System.Text.Encoding.Default);
                byte[] data = br.ReadBytes((int)fs.Length);
                uint[] uintData = new uint[data.Length / 4];
                bool isSendSuccess;
                bool useNewMode = UseNewModeToWriteFpga();
                for (int i = 0; i < uintData.Length; i++)
                {
                    uintData[i] = BitConverter.ToUInt32(data, i * 4);
                }
                br.Close();
                fs.Close();
                uint addr = 0;
                if (imageType == ImageType.GoldImage)
                {
                    // A gold image must be exactly 31981568 bytes, which is 7995392 words sent as
                    // 7808 chunks of 1024, written from flash word 0.
                    if (data.Length != 31981568) return false;
                    isSendSuccess = SendData(uintData, addr);
                    if (!isSendSuccess) return false;
                }
                else if (imageType == ImageType.UpdateImage)
                {
                    // An update image must be exactly 15990784 bytes, which is 3997696 words sent
                    // as 3904 chunks.
                    if (data.Length != 15990784) return false;
                    // The flag block is 1024 words of 0xffffffff with only word 0x3ff (1023)
                    // changed, the same word GetFlagData returns.
                    uint[] flagData = new uint[0x400];
                    for (int i = 0; i < flagData.Length - 1; ++i)
                    {
                        flagData[i] = 0xffffffff;
                    }
                    flagData[0x3ff] = 0x11223344;
                    // The flag word is set to 0x11223344 before the image is sent and to
                    // 0x665599AA only after SendData succeeds, so a failed or aborted upload
                    // leaves the first value in place.
                    WriteDataToFlash(addr * 4, flagData, (uint)flagData.Length, FlashStyle.ConfigFlash);
                    // The image goes to word address 0x3D0000, which becomes byte address 0xF40000
                    // after the multiplication by 4 in SendData.
                    addr = 0x3D0000;
                    isSendSuccess = SendData(uintData, addr);
                    if (!isSendSuccess) return false;
                    addr = 0;
                    flagData[0x3ff] = 0x665599AA;
                    WriteDataToFlash(addr * 4, flagData, (uint)flagData.Length, FlashStyle.ConfigFlash);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("UpdateDifAssembly异常" + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// 写数据到Flash中
        /// </summary>
        /// <param name="Flashaddr"></param>
        /// <param name="values"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        public bool WriteDataToFlash(uint Flashaddr, uint[] values, uint nLen, FlashStyle style)
        {
            try
            {
                // Same sequence as the three-argument overload, except the flash style comes from
                // style, so image and flag writes go to the config flash.
                if (UseNewModeToWriteFpga())
                {
                    for (uint i = 0; i < nLen; i++)
                    {
                        setLatches(i * 4, values[i], 9, 0, 0);
                    }
                    SetFlashStyle(style);
                    SetFlashStartAddr(Flashaddr);
                    SetFlashLong(nLen * 4);
                    WriteFlashStatusRegister(4);
                    WriteFlashStatusRegister(1);
                    int flag = 3;
                    while ((flag & 3) != 0)
                    {
                        ReadFlashStatusRegister(ref flag);
                    }
                    WriteFlashStatusRegister(0);
                    return true;
                }
                else
                {
                    for (uint i = 0; i < nLen; i++)
                    {
                        setLatches(i * 4, values[i], 9, 0, 0);
                    }
                    SetFlashStyle(style);
                    SetFlashStartAddr(Flashaddr);
                    SetFlashLong(nLen * 4);
                    WriteFlashStatusRegister(1);
                    int flag = 1;
                    while ((flag & 1) != 0)
                    {
                        ReadFlashStatusRegister(ref flag);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteInfo("WriteDataToFlash()异常：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 从Flash中读取数据
        /// </summary>
        /// <param name="Flashaddr"></param>
        /// <param name="values"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        public bool ReadDataFromFlash(uint Flashaddr, ref int[] values, uint nLen, FlashStyle style)
        {
            // Same sequence as the three-argument overload with a chosen style, but here the
            // old-mode wait has no one-second limit and IsReadFlashSuccess is left alone.
            lock (flashReadLock)
            {
                LogHelper.WriteInfo($"ReadDataFromFlash({style})...Start");
                try
                {
                    if (UseNewModeToWriteFpga())
                    {
                        Debug.WriteLine("Read Data From Flash...");
                        Console.WriteLine("Read Data From Flash...");
                        int flag = 3;

                        SetFlashStyle(style);
                        SetFlashStartAddr(Flashaddr);
                        SetFlashLong(nLen * 4);
                        WriteFlashStatusRegister(4);
                        WriteFlashStatusRegister(2);
                        Stopwatch stopwatch = Stopwatch.StartNew();

                        while ((flag & 3) != 0)
                        {
                            ReadFlashStatusRegister(ref flag);
                        }
                        WriteFlashStatusRegister(0);
                        for (uint i = 0; i < nLen; i++)
                        {
                            getLatches(i * 4, ref values[i], 10, 1);
                        }
                        LogHelper.WriteInfo($"ReadDataFromFlash({style})...End");
                        return true;
                    }
                    else
                    {
                        Debug.WriteLine("Read Data From Flash...");
                        Console.WriteLine("Read Data From Flash...");

                        SetFlashStyle(style);
                        SetFlashStartAddr(Flashaddr);
                        SetFlashLong(nLen * 4);
                        WriteFlashStatusRegister(2);

                        Stopwatch stopwatch = Stopwatch.StartNew();
                        int flag = 2;
                        while ((flag & 2) != 0)
                        {
                            ReadFlashStatusRegister(ref flag);
                        }

                        for (uint i = 0; i < nLen; i++)
                        {
                            getLatches(i * 4, ref values[i], 10, 1);
                        }
                        LogHelper.WriteInfo($"ReadDataFromFlash({style})...End");
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteInfo($"ReadDataFromFlash({style})异常：" + ex.Message);
                    return false;
                }
            }
        }

        private bool SendData(uint[] totalDataBuffer, uint addr)
        {
            // Writes the buffer to config flash in chunks of 1024 words, advancing the word
            // address by 1024 each time; the last chunk may be shorter. For example, 2500 words go
            // out as 1024, 1024 and 452 at word addresses addr, addr+1024 and addr+2048.
            long timeUsed = 0;
            uint startPos = 0;
            Stopwatch sw = new Stopwatch();
            while (startPos < totalDataBuffer.Length)
            {
                sw.Restart();
                if ((totalDataBuffer.Length - startPos) < 1024)
                {
                    uint[] transBuffer = new uint[totalDataBuffer.Length - startPos];
                    Array.Copy(totalDataBuffer, startPos, transBuffer, 0, transBuffer.Length);
                    if (!WriteDataToFlash(addr * 4, transBuffer, (uint)transBuffer.Length, FlashStyle.ConfigFlash)) return false;
                    startPos += (uint)transBuffer.Length;
                }
                else
                {
                    uint[] transBuffer = new uint[1024];
                    Array.Copy(totalDataBuffer, startPos, transBuffer, 0, transBuffer.Length);
                    if (!WriteDataToFlash(addr * 4, transBuffer, (uint)transBuffer.Length, FlashStyle.ConfigFlash)) return false;
                    startPos += (uint)transBuffer.Length;
                }
                addr += 1024;
                sw.Stop();
                timeUsed += sw.ElapsedMilliseconds;
                // Reports percent done, bytes per second (words*4*1000/ms) and elapsed seconds.
                // While timeUsed is still 0 the float division gives infinity instead of throwing.
                ReportedEvent?.Invoke((int)((startPos * 100) / totalDataBuffer.Length),
                    startPos * 4f * 1000 / timeUsed, timeUsed/1000.0);

                // An abort is only seen between chunks. It is cleared here so the next run starts
                // fresh, and false is returned.
                if (Aborted)
                {
                    Aborted = false;
                    return false;
                }
            }
            return true;
        }

        //读回固件数据
        public bool ReadData(int[] totalDataBuffer, uint addr)
        {
            long timeUsed = 0;
            uint startPos = 0;
            // The address advances by transLen (55 words) per step, and a full step reads
            // transLen words, so totalDataBuffer is filled contiguously from these reads.
            int transLen = 55;
            Stopwatch sw = new Stopwatch();
            // Reads through the three-argument ReadDataFromFlash, so it uses the data flash style
            // and ignores that call's result. For example, 120 words are read as 55, 55 and 10.
            // Progress and Aborted are handled as in SendData.
            while (startPos < totalDataBuffer.Length)
            {
                sw.Restart();
                if ((totalDataBuffer.Length - startPos) < transLen)
                {
                    int[] transBuffer = new int[totalDataBuffer.Length - startPos];
                    ReadDataFromFlash(addr * 4, ref transBuffer, (uint)transBuffer.Length);
                    Array.Copy(transBuffer, 0, totalDataBuffer, startPos, transBuffer.Length);
                    startPos += (uint)transBuffer.Length;
                }
                else
                {
                    int[] transBuffer = new int[transLen];
                    ReadDataFromFlash(addr * 4, ref transBuffer, (uint)transBuffer.Length);
                    Array.Copy(transBuffer, 0, totalDataBuffer, startPos, transBuffer.Length);
                    startPos += (uint)transBuffer.Length;
                }
                addr += (uint)transLen;
                sw.Stop();
                timeUsed += sw.ElapsedMilliseconds;
                ReportedEvent?.Invoke((int)((startPos * 100) / totalDataBuffer.Length),
                    startPos * 4f * 1000 / timeUsed, timeUsed/1000.0);

                if (Aborted)
                {
                    Aborted = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Arguments are percent complete, throughput in bytes per second and elapsed seconds,
        /// computed in SendData and ReadData.
        /// </summary>
        public event Action<int, double, double> ReportedEvent;

        public void UpdateAssembly(string srcFile)
        {

            BinaryReader binaryReader;
            try
            {
                // Only an IOException while opening returns silently, and FileNotFoundException
                // derives from IOException, so a missing file does too.
                binaryReader = new BinaryReader(new FileStream(srcFile, FileMode.Open, FileAccess.Read),
                                                                System.Text.Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }

            binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);
            int pageCounter = 0;
            uint udata;
            List<uint> uiList = new List<uint>();
            bool bRet;


            // PeekChar decodes with Encoding.Default only to detect the end of the stream. If the
            // file length is not a multiple of 4, the last ReadUInt32 throws EndOfStreamException,
            // which nothing here catches.
            while (binaryReader.PeekChar() > -1)
            {
                udata = binaryReader.ReadUInt32();


                // Reverses the byte order of each word, so the file is read as big-endian: bytes
                // 11 22 33 44, read as 0x44332211, become 0x11223344.
                uint swapped = 0;
                swapped |= ((udata >> 24) & 0xff);
                swapped |= ((udata >> 16) & 0xff) << 8;
                swapped |= ((udata >> 8) & 0xff) << 16;
                swapped |= ((udata >> 0) & 0xff) << 24;
                udata = swapped;
                uiList.Add(udata);

                // Each 64 words form one page, sent with function 5 in area 1 at address 0. The
                // next page is not read until the wait below completes.
                if (uiList.Count == 64)
                {
                    // The progress value is only logged; it is not passed to ReportedEvent.
                    float progressValue = (float) binaryReader.BaseStream.Position
                                            / binaryReader.BaseStream.Length;
                    progressValue *= 100;

                    Debug.WriteLine("已更新程序为:" + progressValue);
                    bool bSuccess = setLatches(0, uiList, 5, 1,
                                               0);
                    if (bSuccess)
                    {
                        // Reset must come before the wait task starts and before WaitOne. Otherwise
                        // the event, which starts signalled, would let the wait fall through at once.
                        m_eventUpdateOnline.Reset();
                        monitorThread.RunningOnlineUpdate = true;
                        // The interrupt wait runs on a separate task while this thread blocks on
                        // the event. Once signalled, RunningOnlineUpdate is cleared before the
                        // task is joined.
                        Task taskWaitForDspInterupt = new Task(() =>
                        {
                            monitorThread.waitforDspInterupt();
                        });
                        taskWaitForDspInterupt.Start();
                        m_eventUpdateOnline.WaitOne();
                        monitorThread.RunningOnlineUpdate = false;
                        taskWaitForDspInterupt.Wait();
                    }
                    else
                    {
                        // A failed page write closes the reader and returns with no error reported
                        // to the caller.
                        binaryReader.Close();
                        return;
                    }

                    uiList.Clear();
                    ++pageCounter;
                }

            }

            // Pads the remaining words with the filler word 0xAABBCCDD up to 64. Ten left-over
            // words get 54 fillers, and a count that is already a multiple of 64, including 0,
            // gets a full page of 64 fillers.
            string pad = "AABBCCDD";
            int padNum = 64 - (uiList.Count % 64);
            for (int j = 0; j < padNum; ++j)
            {
                uint uPad= Convert.ToUInt32(pad, 16);
                uiList.Add(uPad);
            }
            bRet = setLatches(0, uiList, 5, 1, 0);
            if (bRet)
            {
                m_eventUpdateOnline.Reset();
                monitorThread.RunningOnlineUpdate = true;
                Task taskWaitForDspInterupt = new Task(() =>
                {
                    monitorThread.waitforDspInterupt();
                });
                taskWaitForDspInterupt.Start();
                m_eventUpdateOnline.WaitOne();
                monitorThread.RunningOnlineUpdate = false;
                taskWaitForDspInterupt.Wait();
            }
            else
            {
                binaryReader.Close();
                return;
            }

            binaryReader.Close();
       
        }

        public void SetPowResetn(ushort value)
        {
            // Sends vendor request 0xB0 with no data stage and the line level in wValue. The
            // transfer result is discarded, and nothing is sent while CtrlEndPt is still null
            // before Init.
            if (CtrlEndPt != null)
            {
                CtrlEndPt.Target = CyConst.TGT_DEVICE;
                CtrlEndPt.ReqType = CyConst.REQ_VENDOR;
                CtrlEndPt.Direction = CyConst.DIR_TO_DEVICE;
                CtrlEndPt.ReqCode = 0xB0;
                CtrlEndPt.TimeOut = 2000;
                CtrlEndPt.Value = value;
                int len = 0;
                Byte[] buf = new Byte[len];
                bool xferOK = CtrlEndPt.XferData(ref buf, ref len);
                xferOK = false;
            }
        }
        public void FifoFlush()
        {
            // Vendor request 0xB1. Value is not assigned, so the request carries whatever the last
            // Set call left in it.
            if (CtrlEndPt != null)
            {
                CtrlEndPt.Target = CyConst.TGT_DEVICE;
                CtrlEndPt.ReqType = CyConst.REQ_VENDOR;
                CtrlEndPt.Direction = CyConst.DIR_TO_DEVICE;
                CtrlEndPt.ReqCode = 0xB1;
                CtrlEndPt.TimeOut = 2000;
                int len = 0;
                Byte[] buf = new Byte[len];
                bool xferOK = CtrlEndPt.XferData(ref buf, ref len);
                xferOK = false;
            }
        }

        public void SetPs(ushort value)
        {
            // Same vendor request pattern as SetPowResetn, with code 0xB2 and the level in wValue.
            if (CtrlEndPt != null)
            {
                CtrlEndPt.Target = CyConst.TGT_DEVICE;
                CtrlEndPt.ReqType = CyConst.REQ_VENDOR;
                CtrlEndPt.Direction = CyConst.DIR_TO_DEVICE;
                CtrlEndPt.ReqCode = 0xB2;
                CtrlEndPt.TimeOut = 2000;
                CtrlEndPt.Value = value;
                int len = 0;
                Byte[] buf = new Byte[len];
                bool xferOK = CtrlEndPt.XferData(ref buf, ref len);
                xferOK = false;
            }
        }

        public void SetILBRESETn(ushort value)
        {
            // Same pattern with code 0xB4; Start and Start1 drive this line low to assert it.
            if (CtrlEndPt != null)
            {
                CtrlEndPt.Target = CyConst.TGT_DEVICE;
                CtrlEndPt.ReqType = CyConst.REQ_VENDOR;
                CtrlEndPt.Direction = CyConst.DIR_TO_DEVICE;
                CtrlEndPt.ReqCode = 0xB4;
                CtrlEndPt.TimeOut = 2000;
                CtrlEndPt.Value = value;
                int len = 0;
                Byte[] buf = new Byte[len];
                bool xferOK = CtrlEndPt.XferData(ref buf, ref len);
                xferOK = false;
            }
        }

        public void SetPb(ushort value)
        {
            // Same pattern with code 0xB3.
            if (CtrlEndPt != null)
            {
                CtrlEndPt.Target = CyConst.TGT_DEVICE;
                CtrlEndPt.ReqType = CyConst.REQ_VENDOR;
                CtrlEndPt.Direction = CyConst.DIR_TO_DEVICE;
                CtrlEndPt.ReqCode = 0xB3;
                CtrlEndPt.TimeOut = 2000;
                CtrlEndPt.Value = value;
                int len = 0;
                Byte[] buf = new Byte[len];
                bool xferOK = CtrlEndPt.XferData(ref buf, ref len);
                xferOK = false;
            }
        }

        public void SetDcm(ushort value)
        {
            // Same pattern with code 0xB5.
            if (CtrlEndPt != null)
            {
                CtrlEndPt.Target = CyConst.TGT_DEVICE;
                CtrlEndPt.ReqType = CyConst.REQ_VENDOR;
                CtrlEndPt.Direction = CyConst.DIR_TO_DEVICE;
                CtrlEndPt.ReqCode = 0xB5;
                CtrlEndPt.TimeOut = 2000;
                CtrlEndPt.Value = value;
                int len = 0;
                Byte[] buf = new Byte[len];
                bool xferOK = CtrlEndPt.XferData(ref buf, ref len);
                xferOK = false;
            }
        }

        public void SetInitClk(ushort value)
        {
            // Same pattern with code 0xB6.
            if (CtrlEndPt != null)
            {
                CtrlEndPt.Target = CyConst.TGT_DEVICE;
                CtrlEndPt.ReqType = CyConst.REQ_VENDOR;
                CtrlEndPt.Direction = CyConst.DIR_TO_DEVICE;
                CtrlEndPt.ReqCode = 0xB6;
                CtrlEndPt.TimeOut = 2000;
                CtrlEndPt.Value = value;
                int len = 0;
                Byte[] buf = new Byte[len];
                bool xferOK = CtrlEndPt.XferData(ref buf, ref len);
                xferOK = false;
            }
        }

        /// <summary>
        /// Aborts pending transfers on the read IN, IN and OUT endpoints in that order, then resets
        /// each in the same order, with pauses in between. It uses the endpoints Init assigned.
        /// </summary>
        public void FifoAbort()
        {
            endPointCtrl.BulkInEndpointRead.Abort();
            Thread.Sleep(100);
            endPointCtrl.BulkInEndpoint.Abort();
            Thread.Sleep(100);
            endPointCtrl.BulkOutEndpoint.Abort();
            Thread.Sleep(100);

            endPointCtrl.BulkInEndpointRead.Reset();
            Thread.Sleep(200);
            endPointCtrl.BulkInEndpoint.Reset();
            Thread.Sleep(200);
            endPointCtrl.BulkOutEndpoint.Reset();
            Thread.Sleep(200);
        }

        public bool ResetDDR()
        {
            // Writes 0 and then, 300 ms later, 3 to register 0 in area 1. If the first write
            // fails, the second is skipped and false is returned.
            bool isSuccess = false;
            isSuccess = setLatches(0, 0, 8, 1, 0);
            if (!isSuccess) return isSuccess;
            Thread.Sleep(300);
            isSuccess = setLatches(0, 3, 8, 1, 0);
            return isSuccess;
        }

        /// <summary>
        /// Writes one register over a two-wire bus driven bit by bit on latch 24: start, slave
        /// address, register address and data, each followed by an ACK check, then stop. A missing
        /// ACK throws from ReceiveAck and is only logged here, and in that case the stop condition
        /// is not sent.
        /// </summary>
        public void SetFan(byte slaveAddress, byte registerAddress, byte value)
        {
            try
            {
                int sleeptime = 1;

                /*condition start*/
                this.SendStart(sleeptime);/* send condition start */

                /*send write slave address*/
                this.SendSlaveAddress(sleeptime, slaveAddress);
                this.ReceiveAck(sleeptime);

                /*send register address*/
                this.SendRegisterAddress(sleeptime, registerAddress);
                this.ReceiveAck(sleeptime);

                /*send write data*/
                this.SendData(sleeptime, value);
                this.ReceiveAck(sleeptime);

                /*send stop condition*/
                this.SendStop(sleeptime);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        public void SendStart(int sleeptime)
        {
            /*Start Condition : SDA falling edge while SCL high*/
            Byte[] startByte = new Byte[] { SDAHi | SCLHi, SDAHi | SCLHi, SDALo | SCLHi, SDALo | SCLHi };
            this.setFanLatch(sleeptime, startByte);
        }

        /// <summary>
        /// Sends one bit per array element, using its bit 0. A 0 is state 0 (both lines low) then
        /// three states of 2 (SCL high, SDA low); a 1 is state 1 then three states of 3. Each state
        /// is its own latch write followed by the sleep.
        /// </summary>
        public void SendByte(int sleeptime, Byte[] values)
        {
            Byte[] low = new Byte[] { SDALo, SCLHi, SCLHi, SCLHi };
            Byte[] high = new Byte[] { SDAHi, SDAHi | SCLHi, SDAHi | SCLHi, SDAHi | SCLHi };
            foreach (Byte value in values)
            {
                if ((Byte)(value & 0x01) == 0x00)
                {
                    this.setFanLatch(sleeptime, low);
                }
                else
                {
                    this.setFanLatch(sleeptime, high);
                }
            }
        }

        public void SendSlaveAddress(int sleeptime, byte slaveAddress)
        {
            // Builds eight bit elements: three fixed 1s, the low four address bits most
            // significant first, then a final 0. Slave address 0xA gives 1,1,1,1,0,1,0,0, and
            // address bits above bit 3 are ignored.
            Byte[] data = new Byte[8] { SDAHi, SDAHi, SDAHi, 0xff, 0xff, 0xff, 0xff, 0x00 };
            data[6] = (Byte)(slaveAddress & 0x01);
            data[5] = (Byte)((slaveAddress >> 1) & 0x01);
            data[4] = (Byte)((slaveAddress >> 2) & 0x01);
            data[3] = (Byte)((slaveAddress >> 3) & 0x01);
            this.SendByte(sleeptime, data);
        }

        /// <summary>
        /// Releases SDA, raises SCL, samples latch 24 while SCL is high, and counts bit 0 equal to
        /// 0 as an ACK; otherwise it throws "No ACK".
        /// </summary>
        public void ReceiveAck(int sleeptime)
        {
            Boolean bAck = false;
            Byte result = 0;
            Byte[] high = new Byte[] { SDAHi, SDAHi | SCLHi };
            Byte[] low = new Byte[] { SDAHi | SCLHi, SDAHi | SCLHi };

            this.setFanLatch(sleeptime, high);
            result = this.getFanLatch(sleeptime);
            this.setFanLatch(sleeptime, low);

            if ((result & 0x01) == 0x00)
            {
                bAck = true;
            }

            if (bAck == false)
            {
                throw new Exception("No ACK");
            }
        }

        public void SendRegisterAddress(int sleeptime, byte registerAddress)
        {
            // Five leading 0 bits, then the low three register bits most significant first.
            // Register 5 gives 0,0,0,0,0,1,0,1.
            Byte[] data = new Byte[8] { SDALo, SDALo, SDALo, SDALo, SDALo, 0xff, 0xff, 0xff };
            data[7] = (Byte)(registerAddress & 0x01);
            data[6] = (Byte)((registerAddress >> 1) & 0x01);
            data[5] = (Byte)((registerAddress >> 2) & 0x01);
            this.SendByte(sleeptime, data);
        }

        /// <summary>
        /// Eight bits, most significant first: 0x96 gives 1,0,0,1,0,1,1,0. This overload is
        /// separate from the flash SendData that takes a uint array.
        /// </summary>
        public void SendData(int sleeptime, Byte data)
        {
            Byte[] bytes = new Byte[8];
            bytes[7] = (Byte)(data & 0x01);
            bytes[6] = (Byte)((data >> 1) & 0x01);
            bytes[5] = (Byte)((data >> 2) & 0x01);
            bytes[4] = (Byte)((data >> 3) & 0x01);
            bytes[3] = (Byte)((data >> 4) & 0x01);
            bytes[2] = (Byte)((data >> 5) & 0x01);
            bytes[1] = (Byte)((data >> 6) & 0x01);
            bytes[0] = (Byte)((data >> 7) & 0x01);
            this.SendByte(sleeptime, bytes);
        }

        public void SendStop(int sleeptime)
        {
            // Drives both lines low, then both high together in one latch write, twice.
            Byte[] stopByte = new Byte[] { SDALo, SDAHi | SCLHi, SDAHi | SCLHi };
            this.setFanLatch(sleeptime, stopByte);
        }

        /// <summary>
        /// Writes each state to latch 24 (area 1, function 8) and sleeps sleeptime ms after each,
        /// which sets the bus speed. With sleeptime 1, a data byte takes 32 writes and at least 32
        /// sleeps.
        /// </summary>
        private void setFanLatch(int sleeptime, Byte[] values)
        {
            foreach (Byte value in values)
            {
                setLatches(24, value, 8, 1, 0);
                System.Threading.Thread.Sleep(sleeptime);
            }
        }

        private Byte getFanLatch(int sleeptime)
        {
            int value = 0;
            // Keeps only the low byte of the 32-bit latch value; ReceiveAck then looks at its bit
            // 0.
            getLatches(24, ref value, 8, 1);
            System.Threading.Thread.Sleep(sleeptime);
            return (Byte)value;
        }

        public void ResetLogic()
        {
            // Writes 30 to register 0 in area 1, the same register ResetDDR uses.
            setLatches(0, 30, 8, 1, 0);
        }

        public void CypressReset()
        {
            curUsb.Reset();
        }

        public void CypressReConnect()
        {
            curUsb.ReConnect();
            // Waits a second after ReConnect before returning.
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// 监测SRQn
        /// </summary>
        /// <returns></returns>
        public bool CheckSRQn()
        {
            // Reads register 16 with function 4, loads it into LclPci.longWord and tests fields of
            // shortWords. When bit 6 (64) of spsr is clear and bit 10 (1024) of spcr4 is set, it
            // clears that bit with mask 0xFBFF, writes spcr4 back with byte enable 0xffff0000 and
            // returns true. Every other case returns false and writes nothing.
            int value = 0;

            this.endPointCtrl.getLatches(16, ref value, 4, 1);
            DeviceIoControlEx.LclPci unions;
            unions = new DeviceIoControlEx.LclPci();
            unions.longWord = (UInt32)value;
            
            if ((64 & unions.shortWords.spsr) == 0)
            {
                if ((1024 & unions.shortWords.spcr4) != 0)
                {
                    unions.shortWords.spcr4 = (UInt16)(unions.shortWords.spcr4 & 0xFBFF);
                    UInt32 byteEnable = 0xffff0000;
                    this.endPointCtrl.setLatches(16, unions.shortWords.spcr4, 4, 1, byteEnable);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// epm 用于实现单例模式
        /// </summary>
        private static readonly object lockObject = new object();
        /// <summary>
        /// Static, so the flash reads of both ReadDataFromFlash overloads are serialised across the
        /// whole process.
        /// </summary>
        private static readonly object flashReadLock = new object();

        /// <summary>
        /// endPointManager   EndPointManager类的总线实例，用于实现与USB设备的连接
        /// </summary>
        private static EndPointManager m_endPointManager = null;
        /// <summary>
        /// Chooses the size check and the target address in UpdateDifAssembly.
        /// </summary>
        public enum ImageType
        {
            GoldImage = 1,
            UpdateImage = 2
        }

        /// <summary>
        /// SetFlashStyle maps these to style register values 1 and 2.
        /// </summary>
        public enum FlashStyle
        {
            ConfigFlash = 1,
            DataFlash = 2
        }

        //各个信号的控制值
        private const Byte SDALo = 0;  //SDA 控制宏
        /// <summary>
        /// On latch 24, bit 0 drives SDA and bit 1 drives SCL, so a state is SDA | SCL; SDAHi |
        /// SCLHi is 3.
        /// </summary>
        private const Byte SDAHi = 1;
        private const Byte SCLLo = 0;  //SCL 控制宏
        private const Byte SCLHi = 2;

       
        
        /// <summary>
        /// 控制类
        /// </summary>
        CyControlEndPoint CtrlEndPt;

        /// <summary>
        /// status is true on attach and false on removal.
        /// </summary>
        public delegate void ReconnectEvent(bool status);
    }
}
