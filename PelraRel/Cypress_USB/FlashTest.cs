/*
 * A WinForms control for exercising flash memory through the shared EndPointManager: it writes and
 * reads single 32-bit words, runs a timed block write/read/verify test, and stores or restores a
 * zipped calibration folder. The calibration path packs a HeadTest header, the zip bytes and a
 * Tail holding a byte-sum into one byte array, turns it into little-endian words with BytesToInt,
 * and writes them in 1024-word blocks from address 0. Reading parses the header from the first
 * block to learn the zip length, reads that many words back, and converts them with IntToBytes.
 * Long transfers run on worker threads and report through the Show* helpers, which marshal to the
 * UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Cypress_USB_LIB;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Runtime.Serialization;

using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

namespace Cypress_USB
{
    public partial class FlashTest : UserControl
    {
        /// <summary>
        /// Scratch word buffers shared by the single-address buttons and the block test; 1024 words
        /// is also the block size every bulk transfer below uses.
        /// </summary>
        private uint[] m_sendBuffer = new uint[1024];
        private int[] m_readBuffer = new int[1024];
        /// <summary>
        /// Obtained from EndPointManager.GetInstance in the constructor, so every button here goes
        /// through that one shared manager.
        /// </summary>
        public EndPointManager endPointManager;
        /// <summary>
        /// Delegate types let the Show* helpers re-enter themselves on the UI thread via Invoke.
        /// </summary>
        delegate void delegateShowInfo(String strWriteTime, String strReadTime);
        delegate void delegateShowProcessRead(int nProcess);
        delegate void delegateShowProcessWrite(int nProcess);
        delegate void delegateShowMsgBox(String str);

        public FlashTest()
        {
            InitializeComponent();
            endPointManager = EndPointManager.GetInstance();
            // CurrentIndex is set to 0 here, before any button handler uses the manager.
            endPointManager.CurrentIndex = 0;
            
            
        }

        private void button_SingleWrite_Click(object sender, EventArgs e)
        {
            // Both fields are parsed as hex; a value such as "FFFFFFFF" exceeds Int32 and throws,
            // so only words up to 7FFFFFFF can be entered here.
            int Addr = Int32.Parse(textBox_Addr_w.Text, System.Globalization.NumberStyles.HexNumber);
            int sendData = Int32.Parse(textBox_data_w.Text, System.Globalization.NumberStyles.HexNumber);

            m_sendBuffer[0] = (uint)sendData;
            // Sends a one-word count, so only m_sendBuffer[0] is written at Addr.
            endPointManager.WriteDataToFlash((uint)Addr, m_sendBuffer,1);
        }

        private void button_SingleRead_Click(object sender, EventArgs e)
        {
            uint Addr = UInt32.Parse(textBox_Addr_r.Text, System.Globalization.NumberStyles.HexNumber);
            endPointManager.ReadDataFromFlash(Addr, ref m_readBuffer, 1);
            // Shows the word as eight upper-case hex digits, e.g. 255 becomes 000000FF.
            textBox_data_r.Text = m_readBuffer[0].ToString("X8");
        }

        private void ShowInfo(String strWriteTime, String strReadTime)
        {
            // Called from worker threads; Invoke blocks the caller until the UI thread has run the
            // same method with the same arguments, which then takes the else branch.
            if (InvokeRequired)
            {
                delegateShowInfo showInfo = new delegateShowInfo(ShowInfo);
                this.Invoke(showInfo, strWriteTime, strReadTime);
            }
            else
            {
                textBox_WriteTime.Text = strWriteTime;
                textBox_ReadTime.Text = strReadTime;
            }
        }

        private void ShowProcessRead(int percent)
        {
            if (InvokeRequired)
            {
                delegateShowProcessRead showInfo = new delegateShowProcessRead(ShowProcessRead);
                this.Invoke(showInfo, percent);
            }
            else
            {
                // ProgressBar.Value throws if the percent falls outside the bar's
                // Minimum..Maximum, which by default is 0..100.
                progressBarRead.Value = percent;
            }
        }

        private void ShowProcessWrite(int percent)
        {
            if (InvokeRequired)
            {
                delegateShowProcessWrite showInfo = new delegateShowProcessWrite(ShowProcessWrite);
                this.Invoke(showInfo, percent);
            }
            else
            {
                progressBarWrite.Value = percent;
            }
        }

        private void ShowMsgBox(String message)
        {
            if (InvokeRequired)
            {
                delegateShowMsgBox showMsgBox = new delegateShowMsgBox(ShowMsgBox);
                this.Invoke(showMsgBox, message);
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Runs the test on a new thread so the UI stays responsive; progress and errors come back
        /// through ShowInfo and ShowMsgBox.
        /// </summary>
        private void Button_TestAll_Click(object sender, EventArgs e)
        {
            Thread testThread = new Thread(() =>
            {
                uint lenth = 0;
                uint dvector = 0;

                long timeAlltimeRead = 0;
                long timeAlltimeWrite = 0;

                // dvector starts at 0 and steps by 1024, so with this bound the body runs once,
                // covering words 0..1023.
                while (dvector < 1024)
                {
                    // lenth counts words transferred so far; the speed figures below multiply by 4
                    // to get bytes.
                    lenth += (uint)m_sendBuffer.Length;

                    for (uint i = dvector; i < dvector + 1024; i++)
                    {
                        // Fills the buffer with each word's own index, so any mismatch pinpoints
                        // the failing word.
                        m_sendBuffer[i - dvector] = i;
                    }
                    
                    Stopwatch watch = new Stopwatch();
                    watch.Start();
                    // dvector counts words, so dvector*4 is the byte address; the next block would
                    // start 4096 bytes later.
                    endPointManager.WriteDataToFlash(dvector*4, m_sendBuffer, 1024);
                    watch.Stop();
                    timeAlltimeWrite += watch.ElapsedMilliseconds;

                    watch.Reset();
                    watch.Start();
                    System.Diagnostics.Debug.WriteLine("dvector ={0}", dvector);

                    endPointManager.ReadDataFromFlash(dvector*4, ref m_readBuffer, 1024);
                    // The comparison below sees m_readBuffer as it stands after this second read,
                    // which passes FlashStyle.DataFlash.
                    endPointManager.ReadDataFromFlash(dvector*4, ref m_readBuffer, 1024, EndPointManager.FlashStyle.DataFlash);
                    watch.Stop();
                    timeAlltimeRead += watch.ElapsedMilliseconds;

                    // Bytes per second: 1024 words = 4096 bytes in 20 ms gives 4096*1000/20 =
                    // 204800. The float division turns a zero elapsed time into Infinity rather
                    // than an exception.
                    ShowInfo(Convert.ToString(lenth * 4.0f * 1000 / timeAlltimeWrite), Convert.ToString(lenth * 4.0f * 1000 / timeAlltimeRead));

                    for (uint i = 0; i < 1024; i++)
                    {
                        if (m_sendBuffer[i] != m_readBuffer[i])
                        {
                            ShowMsgBox("读写校验错误：" + (dvector + i).ToString("X8"));
                            break;
                        }
                    }
                    dvector += 1024;
                }
                dvector++;
                
            });
            testThread.Start();
        }


        /// <summary>
        /// Marshals the struct into unmanaged memory and copies it out, so the bytes follow its
        /// marshalling layout and Marshal.SizeOf length, which ByteToStruct reverses.
        /// </summary>
        public byte[] StructToBytes(object structObj)
        {
            int rawsize = Marshal.SizeOf(structObj);
            byte[] rawdatas = new byte[rawsize];
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(structObj, buffer, false);
            Marshal.Copy(buffer, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(buffer);
            return rawdatas;
        }
        
        //写操作
        //（1）将固件结构体，TLV结构体和BIN文件合并到一字节数组，再构造一个整型数组传输
        //（2）或分三次写，一次写一个结构体，一次写一个BIN文件
        private void ButtonBrower_Click(object sender, EventArgs e)
        {
            // All three header fields must be non-empty before a folder is chosen, since they go
            // into the header.
            if(text_Time.Text==string.Empty||text_SN.Text==string.Empty||text_Model.Text==string.Empty)
            {
                MessageBox.Show("请输入Model，SN，Time");
                return;
            }

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择校准文件所在文件夹";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (String.IsNullOrEmpty(dialog.SelectedPath))
                {
                    MessageBox.Show("选择的路径错误");
                    return;
                }
            }
            else return;

            //压缩为zip文件
            string strSourcePath = dialog.SelectedPath;
            // A rooted path with no drive, so the temporary zip lands at the root of the current
            // drive and is deleted after it is read.
            string strPath = "\\" + "Data" + ".zip";
            ZipOperator.ZipFile(strSourcePath, strPath);

            //打开Zip文件，序列化
            FileStream fileStream = new FileStream(strPath, FileMode.Open);
            BinaryReader zipReader = new BinaryReader(fileStream);

            //获取Zip字节数组
            byte[] writeBufferZip = zipReader.ReadBytes((int)fileStream.Length);

            //构造固件头
            HeadTest header = new HeadTest();
            // nLength is the zip size in bytes; the read path uses it to know how many bytes
            // follow the header.
            header.nLength = (uint)fileStream.Length;
            header.nVersion = 1;
            header.nTime = text_Time.Text;
            header.sSn = text_SN.Text;
            header.sModel = text_Model.Text;

            byte[] byteHeadBuffer = StructToBytes(header);


            //构造固件尾
            Tail tail = new Tail();
            tail.crc = 0;
            // The tail's crc is the plain sum of all zip bytes.
            foreach (byte zipByte in writeBufferZip)
                tail.crc += zipByte;

            byte[] byteTailBuffer = StructToBytes(tail);





            //构造写入的字节数组
            byte[] WriteBuffer = new byte[byteHeadBuffer.Length + writeBufferZip.Length + byteTailBuffer.Length+3];
            Array.Copy(byteHeadBuffer, 0, WriteBuffer, 0, byteHeadBuffer.Length);
            Array.Copy(writeBufferZip, 0, WriteBuffer, byteHeadBuffer.Length, writeBufferZip.Length);
            Array.Copy(byteTailBuffer, 0, WriteBuffer, byteHeadBuffer.Length + writeBufferZip.Length, byteTailBuffer.Length);

            //构造成写入的整型数组
            uint[] allWriteBuffer = BytesToInt(WriteBuffer, 0); //组合头


            // The reader is closed before the zip file is deleted.
            zipReader.Close();

            //删除压缩文件
            FileInfo zipFileInfo = new FileInfo(strPath);
            zipFileInfo.Delete();


           

            // Both counters are in words and are captured by the thread below, which advances
            // them.
            uint wordsWritten = 0;
            uint addr = 0;
            
            Thread writeThread = new Thread(() =>
{
    while (wordsWritten < allWriteBuffer.Length)
    {
        // The final short block is copied at its exact size; every earlier block is a full 1024
        // words.
        if (allWriteBuffer.Length - wordsWritten < 1024)
        {
            uint[] block = new uint[allWriteBuffer.Length - wordsWritten];
            Array.Copy(allWriteBuffer, wordsWritten, block, 0, allWriteBuffer.Length - wordsWritten);

            endPointManager.WriteDataToFlash(addr * 4, block, (uint)block.Length);

            wordsWritten += (uint)(allWriteBuffer.Length - wordsWritten);
        }
        else
        {
            uint[] block = new uint[1024];
            
            Array.Copy(allWriteBuffer, wordsWritten, block, 0, 1024);

            endPointManager.WriteDataToFlash(addr * 4, block, 1024);
            wordsWritten += 1024;
        }
        // Integer percent of words written: with 2500 words this gives 40, then 81, then 100.
        ShowProcessWrite((int)(wordsWritten * 100 / (allWriteBuffer.Length)));


        
        // Advances 1024 words, i.e. 4096 bytes at the byte address addr*4.
        addr += 1024;
    }

    ShowMsgBox("写入校准数据完成");

});
            writeThread.Start();


        }


        //读操作
        //（1）先将前16个字节读出来，解析成固件结构体和TLV结构体，得到文件长度和整型数组传输的长度
        //（2）再构造读取的字节数组，读出后，解析成文件，Byte->>int->>Byte
        private void ButtonReadFlash_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择校准文件所在文件夹";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (String.IsNullOrEmpty(dialog.SelectedPath))
                {
                    MessageBox.Show("选择的路径错误");
                    return;
                }
            }
            else return;

            // The recovered zip is written into the chosen folder and extracted into a Calibration
            // subfolder next to it.
            string strPath = dialog.SelectedPath + "\\" + "Data" + ".zip";


            int[] readBuffer = new int[1024];
            // The first block is read synchronously on the UI thread, as it holds the header that
            // sizes the rest.
            endPointManager.ReadDataFromFlash(0, ref readBuffer, 1024);

            uint nFileLen = 0;//文件长度
            uint nRealBufferLen = 0;//实际读到的长度
            uint nHeadLen = 0;
            uint nTailLen = 0;
            

            byte[] buffHead = IntToBytes(readBuffer, 0); //组合头

            byte[] headBytes = new byte[Marshal.SizeOf(typeof(HeadTest))];
            // Only the first Marshal.SizeOf(HeadTest) bytes of that block are parsed as the
            // header.
            Array.Copy(buffHead, 0, headBytes, 0, headBytes.Length);

            HeadTest header = (HeadTest)ByteToStruct(headBytes, typeof(HeadTest));

            text_SN_Read.Text = header.sSn;
            text_Time_Read.Text = header.nTime;
            text_Model_Read.Text = header.sModel;





            ////构造结构体序列化后的字节数组（头和尾）
            byte[] byteHeadBuffer = StructToBytes(header);
            // A default Tail is marshalled only to learn its byte size; the stored crc is not read
            // back or checked.
            byte[] byteTailBuffer = StructToBytes(new Tail());


            //构造读取数据总长度
            nFileLen = (uint)(byteHeadBuffer.Length + header.nLength + byteTailBuffer.Length);
            nRealBufferLen = header.nLength;
            nHeadLen = (uint)byteHeadBuffer.Length;
            nTailLen = (uint)byteTailBuffer.Length;



            // Rounds the byte count up to whole words, e.g. 1105 bytes give 277 words.
            uint nReadLength = (nFileLen + 3) / 4;
            //构造读取的整型数组
            int[] allReadBuffer = new int[nReadLength];

            uint nReaded = 0;
            uint addr = 0;

            Thread readThread = new Thread(() =>
            {
                while (nReaded < nReadLength)
                {
                    if (nReadLength - nReaded < 1024)
                    {
                        // Even the last short block reads a full 1024 words from flash, then
                        // copies only the words still missing.
                        int[] readBuff = new int[1024];//实际是这样
                        endPointManager.ReadDataFromFlash(addr * 4, ref readBuff, 1024);
                        Array.Copy(readBuff, 0, allReadBuffer, nReaded, nReadLength - nReaded);
                        nReaded += nReadLength - nReaded;
                    }
                    else
                    {
                        int[] readBuff = new int[1024];
                        endPointManager.ReadDataFromFlash(addr * 4, ref readBuff, 1024);
                        Array.Copy(readBuff, 0, allReadBuffer, nReaded, 1024);
                        nReaded += 1024;
                    }
                    addr += 1024;
                    // Same integer percent scheme as the write progress.
                    ShowProcessRead((int)(nReaded * 100 / (nReadLength)));

                }

                //得到字节数组
                byte[] readBufferZip = new byte[nRealBufferLen];
                byte[] allReadBytes = IntToBytes(allReadBuffer, 0); //组合头
                // Skips the header bytes and takes exactly nLength zip bytes, dropping the tail
                // and any padding.
                Array.Copy(allReadBytes, nHeadLen, readBufferZip, 0, nRealBufferLen);

                //写文件操作
                FileStream fileStreamRead = new FileStream(strPath, FileMode.Create);
                BinaryWriter zipWriter = new BinaryWriter(fileStreamRead);

                // FileMode.Create replaces any existing Data.zip in the chosen folder.
                zipWriter.Write(readBufferZip, 0, (int)nRealBufferLen);
                zipWriter.Close();


                //解压缩操作


                string strSourcePath = dialog.SelectedPath + "\\" + "Calibration";
                ZipOperator.UnZipFile(strPath, strSourcePath);


                ShowMsgBox("读取校准数据完成");
            });
            readThread.Start();


        }

        //压缩
        private void ButtonZip_Click(object sender, EventArgs e)
        {
            ZipOperator.ZipFile("C:\\Users\\Administrator\\Desktop\\dll", "C:\\Users\\Administrator\\Desktop\\dllTestt.zip");
        }

        //解压缩
        private void ButtonUnZip_Click(object sender, EventArgs e)
        {
            ZipOperator.UnZipFile("C:\\Users\\Administrator\\Desktop\\dllTestt.zip", "C:\\Users\\Administrator\\Desktop\\dllTestt");
        }


        

        //测试Excel读取操作
        private void ButtonReadExcel_Click(object sender, EventArgs e)
        {

            IWorkbook workbook;
            ISheet sheet = null;
            int count = 0;

            string strFile = "C:\\Users\\Administrator\\Desktop\\tttttttt\\Calibration(1)\\Flatness Cal\\FreqRespC100000.xls";
            // The file extension picks the workbook type: ".xls" uses HSSFWorkbook, anything else
            // XSSFWorkbook.
            var fileExt = Path.GetExtension(strFile);
            try
            {
                FileStream file = File.OpenRead(strFile);
                if (fileExt.Equals(".xls"))
                {
                    workbook = new HSSFWorkbook(file);
                }
                else
                {
                    workbook = new XSSFWorkbook(file);
                }
                file.Close();
                sheet = workbook.GetSheetAt(0);
                count = sheet.LastRowNum;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            // Starts at row 1, skipping row 0; LastRowNum is zero-based and inclusive, so the
            // final row is read too.
            for (int i = 1; i <= count; i++)
            {
                Flatness point = new Flatness();

                // Column 0 is parsed as frequency and column 1 as calibration value; an empty row
                // or cell makes GetRow or GetCell return null and the call throws.
                point.dFreq = Convert.ToDouble(sheet.GetRow(i).GetCell(0).ToString());
                point.dCalibration = Convert.ToDouble(sheet.GetRow(i).GetCell(1).ToString());
            }
        }





        //调用EiTest写flash
        private void Button1_Click(object sender, EventArgs e)
        {

            // Hands the zip and upload paths to EiTest and lets its WriteDataToFlash do the work.
            EiTest ei_test= new EiTest();
            ei_test.ZipPath = "C:\\Test";
            ei_test.UpdataPath = "C:\\Users\\tester\\Desktop\\Calibration";

            ei_test.WriteDataToFlash();
        }


        public static string GetTimeStamp()
        {
            // Milliseconds since the Unix epoch in UTC, as a decimal string.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds).ToString();
        }

        /// <summary>
        /// Packs each group of four bytes little-endian into one word. The output length is
        /// src.Length/4 whatever the offset, so a non-zero offset needs that many bytes after it.
        /// </summary>
        public static uint[] BytesToInt(byte[] src, int offset)
        {
            uint[] value = new uint[src.Length / 4];
            for (int i = 0; i < value.Length; i++)
            {
                // Byte 0 is the lowest: bytes 01 02 03 04 become 0x04030201.
                value[i] = (uint)((src[offset] & 0xFF)
                 | ((src[offset + 1] & 0xFF) << 8)
                 | ((src[offset + 2] & 0xFF) << 16)
                 | ((src[offset + 3] & 0xFF) << 24));
                offset += 4;
            }
            return value;
        }

        /// <summary>
        /// Inverse of BytesToInt: each int becomes four little-endian bytes. The array is
        /// src.Length*4 long, and offset only shifts where writing starts inside it.
        /// </summary>
        public static byte[] IntToBytes(int[] src, int offset)
        {
            byte[] value = new byte[src.Length * 4];
            for (int i = 0; i < src.Length; i++)
            {
                value[offset + 3] = (byte)((src[i] >> 24) & 0xFF);
                value[offset + 2] = (byte)((src[i] >> 16) & 0xFF);
                value[offset + 1] = (byte)((src[i] >> 8) & 0xFF);
                value[offset] = (byte)(src[i] & 0xFF);
                offset += 4;
            }
            return value;
        }

        public static object ByteToStruct(byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);
            // Returns null instead of reading past the array when the bytes are shorter than the
            // struct.
            if (size > bytes.Length)
            {
                return null;
            }
            //分配结构体内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);

            //将byte数组拷贝到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);

            //将内存空间转换为目标结构体
            object obj = Marshal.PtrToStructure(structPtr, type);

            //释放内存空间
            Marshal.FreeHGlobal(structPtr);

            return obj;
        }

        /// <summary>
        /// 序列化对象为字节数组
        /// <para>返回的为序列化了对象的字节数组</para>
        /// </summary>
        /// <typeparam name="T">对象类</typeparam>
        /// <param name="t">对象实例</param>
        /// <returns>序列化了对象的字节数组</returns>
        protected byte[] Serialize<T>(T t)
        {
            MemoryStream memoryStream = new MemoryStream();

            // 序列化
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            serializer.WriteObject(memoryStream, t);

            return memoryStream.ToArray();
        }

        /// <summary>
        /// 反序列化字节数组为对象
        /// <para>返回的是字节数组对应的对象</para>
        /// </summary>
        /// <typeparam name="T">对象类</typeparam>
        /// <param name="b">序列化了对象的字节数组</param>
        /// <returns>字节数组对应的对象</returns>
        protected T Deserialize<T>(byte[] b)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            return (T)serializer.ReadObject(new MemoryStream(b));
        }

    }
}
