/*
 * Zips the content at UpdataPath, frames the archive with a marshalled header and a byte-sum
 * trailer, packs the whole frame into 32-bit words and writes it to device flash through the
 * EndPointManager in chunks of up to 1024 words. UpdataPath and ZipPath must both be set before
 * WriteDataToFlash is called, because it reads both fields.
 */
using System;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;
using Cypress_USB_LIB;
using System.IO;

namespace Cypress_USB
{
    public class EiTest
    {
        private string m_Path;
        private string m_ZipPath;
        public string UpdataPath
        {
            set { m_Path = value; }
        }

        public string ZipPath
        {
            set { m_ZipPath = value; }
        }

        public EndPointManager endPointManager;

        public EiTest()
        {
            // The instance comes from GetInstance, and CurrentIndex is set to 0 before any write.
            endPointManager = EndPointManager.GetInstance();
            endPointManager.CurrentIndex = 0;
        }

        public string GetTimeStamp()
        {
            // Milliseconds since the Unix epoch in UTC, as a decimal string; one second after the
            // epoch gives "1000".
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds).ToString();
        }

        public Boolean WriteDataToFlash()
        {
            // The archive is built inside the ZipPath folder and deleted once its bytes have been
            // read.
            string path = m_ZipPath + @"\Calibration.zip";
            ZipOperator.ZipFile(m_Path, path);

            FileStream zipStream = new FileStream(path, FileMode.Open);
            BinaryReader zipReader = new BinaryReader(zipStream);
            // The int cast limits the archive to under 2 GB.
            byte[] zipBytes = zipReader.ReadBytes((int)zipStream.Length);

            HeadTest head = new HeadTest();
            head.nLength = (UInt32)zipStream.Length;
            head.nVersion = 0x01;
            head.nTime = GetTimeStamp();
            head.sSn = "2323A1000005D";
            head.sModel = "A1000";
            byte[] srcHead = StructToBytes(head);

            Tail tail = new Tail();
            tail.crc = 0x00;
            // The checksum sums the archive bytes only; the header bytes are not included.
            foreach (byte b in zipBytes)
            {
                tail.crc += b;
            }
            byte[] srcTail = StructToBytes(tail);

            byte[] byteSrc = new byte[srcHead.Length + zipBytes.Length + srcTail.Length];
            Array.Copy(srcHead, 0, byteSrc, 0, srcHead.Length);
            Array.Copy(zipBytes, 0, byteSrc, srcHead.Length, zipBytes.Length);
            Array.Copy(srcTail, 0, byteSrc, srcHead.Length + zipBytes.Length, srcTail.Length);

            // Rounds up to whole words, so 10 bytes give 3 words and the last 2 padding bytes stay
            // zero.
            uint[] uintData = new UInt32[(byteSrc.Length + 3) / 4];
            unsafe
            {
                fixed (void* ptr = uintData)
                {
                    Marshal.Copy(byteSrc, 0, new IntPtr(ptr), byteSrc.Length);
                }
            }
            zipReader.Close();
            FileInfo file = new FileInfo(path);
            file.Delete();//删除压缩包文件
            uint wordsWritten = 0;
            uint wordAddress = 0x00;
            // Multiplying wordAddress by 4 gives a byte address; for example, 2500 words go out as
            // 1024 words at 0, 1024 at 4096, then 452 at 8192.
            while (wordsWritten < uintData.Length)
            {
                if (uintData.Length - wordsWritten < 1024)
                {
                    uint[] chunk = new uint[uintData.Length - wordsWritten];
                    Array.Copy(uintData, wordsWritten, chunk, 0, (uintData.Length - wordsWritten));
                    endPointManager.WriteDataToFlash(wordAddress * 4, chunk, (uint)chunk.Length);
                    wordsWritten += (uint)(uintData.Length - wordsWritten);
                }
                else
                {
                    uint[] chunk = new uint[1024];
                    Array.Copy(uintData, wordsWritten, chunk, 0, 1024);
                    endPointManager.WriteDataToFlash(wordAddress * 4, chunk, 1024);
                    wordsWritten += 1024;
                }

                wordAddress += 1024;
            }
            return true;
        }

        /// <summary>
        /// The size and layout follow the struct's marshalling layout, including any padding, not
        /// its managed field order.
        /// </summary>
        public byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            //创建byte数组
            byte[] bytes = new byte[size];
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将结构体拷到分配好的内存空间
            Marshal.StructureToPtr(structObj, structPtr, false);
            //从内存空间拷到byte数组
            Marshal.Copy(structPtr, bytes, 0, size);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回byte数组
            return bytes;
        }  
    }
}
