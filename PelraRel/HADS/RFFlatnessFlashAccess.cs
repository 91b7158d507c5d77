/*
 * Stores RF flatness calibration, a temperature table and an AC coupling corner value in front-end
 * flash through three EEPROM latches, and loads them back into cal files. WriteCalFile packs every
 * flatness value for a fixed range of file numbers end to end into 1024-byte value pages. It then
 * writes a directory of (number, count) pairs closed by an end mark, and lastly the serial number,
 * an overall checksum and an OK flag. Each write is read back and compared through an MD5-derived
 * checksum, throwing on mismatch. ReadCalFile loads only when ReadAndVerifyChecksumAndSerialnumber
 * accepts the flash header, then records the flash serial and checksum in the serial-number cal
 * file, after which a later check finds that pair and skips the load.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System.Security.Cryptography;
using HwMgr;
using HwMgr.Devices;


namespace HADS
{
    public class RFFlatnessFlashAccess : FrontEnd
    {
        /// <summary>
        /// Byte offsets and lengths within the latches, plus the file-number range and offset
        /// shared by the write and read paths.
        /// </summary>
        public class FlatnessInfor
        {
            public const int SerialNumberAdr = 100;
            public const int SerialNumberLen = 64;
            public const int CheckSumAdr = 164;
            public const int CheckSumLen = 16;
            public const int DateAdr = 180;
            public const int DateLen = 64;
            /// <summary>
            /// 44 doubles take 352 bytes, so the last 24 bytes of this 376-byte area are written as
            /// zeros.
            /// </summary>
            public const int TempAtFlatnessAdr = 244;
            public const int TempAtFlatLen = 376;
            public const int ACCouplerCorAdr = 620;
            public const int ACCouplerCorLen = 8;
            public const int PageLen = 1024;
            /// <summary>
            /// The directory starts one page in and spans four pages, 4096 bytes, read back in one
            /// block.
            /// </summary>
            public const int CalFileInforStartAdr = 1024;
            public const int InflexValueStartAdr = 6144;
            public const int CalFileInforPageCnt = 4;
            /// <summary>
            /// File numbers are stored minus filebasenum so they fit a UInt16: 140000 is stored as
            /// 40000 and 159999 as 59999, both below 65535.
            /// </summary>
            public const int filestartnum = 140000;
            public const int filestopnum = 160000;
            public const int filebasenum = 100000;
            public const int TempCnt = 44;
        }

        /// <summary>
        /// Used for the serial number, checksum, OK flag, temperature table and AC coupling corner
        /// offsets.
        /// </summary>
        public EepromLatch FEFlatnessInfoLatch;
        /// <summary>
        /// Used for the directory of (file number, value count) pairs starting at
        /// CalFileInforStartAdr.
        /// </summary>
        public EepromLatch FEFlatnessCalFileInforLatch;
        /// <summary>
        /// Used for the packed flatness value pages starting at InflexValueStartAdr.
        /// </summary>
        public EepromLatch FEFlatnessValueLatch;
        /// <summary>
        /// Set by ReadAndVerifyChecksumAndSerialnumber and used afterwards by
        /// UpdateSerialNumberTableWithSerialNumberInFlash, so the check has to run first.
        /// </summary>
        public string Checksumstr;
        public string Serialnumberstr;


        /// <summary>
        /// Each latch is bound to the hardware manager here, and this must happen before any latch
        /// Get or Set below.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            FEFlatnessInfoLatch.Bind(hwMgr);
            FEFlatnessCalFileInforLatch.Bind(hwMgr);
            FEFlatnessValueLatch.Bind(hwMgr);
        }
        public override void Init()
        {
        }

        public override void WriteCalFile(int calFileNumber, FlatnessCalFile calFile)
        {
            // Counts the values packed into the current page and resets to 0 after each full page.
            int count = 0;
            int PageCnt = 0;
            byte[] WritesettingDatabyte = new byte[FlatnessInfor.PageLen];
            byte[] ReadsettingDatabyte = new byte[FlatnessInfor.PageLen];
            ArrayList Settingarray = new ArrayList();
            ArrayList PageInforArray = new ArrayList();
            // One MD5 instance hashes every written and read-back page in this method.
            MD5 WriteMd5CheckSum = new MD5CryptoServiceProvider();

            // Holds the raw 16-byte MD5 of each written value page at PageCnt*16, giving room for
            // 1280 pages. The whole buffer, unused zero bytes included, is hashed at the end to
            // form the overall checksum.
            byte[] AllDatabyte = new byte[20 * FlatnessInfor.PageLen];
            int iFoundFlag = 0;
            string WriteCheckSum, ReadCheckSum;

            for (int i = FlatnessInfor.filestartnum; i < FlatnessInfor.filestopnum; i++)
            {
                FlatnessParameters FlatnessPars = FlatnessCalFile.GetParametersForNumber(i);
                List<FlatnessCalFile.RFFlatnessValue> FlatnessEntitis = calFile.FlatnessEntityQuery(FlatnessPars);
                if (FlatnessEntitis.Count > 0)
                {
                    iFoundFlag = 1;
                    // Each file with values adds two 2-byte directory entries, its shifted number
                    // and its value count, in ascending number order.
                    PageInforArray.Add(System.BitConverter.GetBytes((UInt16)(i - FlatnessInfor.filebasenum)));
                    PageInforArray.Add(System.BitConverter.GetBytes((UInt16)(FlatnessEntitis.Count)));

                    for (int j = 0; j < FlatnessEntitis.Count; j++)
                    {
                        count++;
                        Settingarray.Add(System.BitConverter.GetBytes(FlatnessEntitis[j].Value));

                        // A page holds 1024/8 = 128 doubles. Values are packed across file
                        // boundaries, so with counts of 100 and 100, page 0 holds all 100 of the
                        // first file and 28 of the second.
                        if (count == FlatnessInfor.PageLen / sizeof(double))
                        {

                            ConvertArrayListintoByteArray(Settingarray, sizeof(double), WritesettingDatabyte);
                            Settingarray.Clear();
                            FEFlatnessValueLatch.Set(FlatnessInfor.PageLen, WritesettingDatabyte, FlatnessInfor.InflexValueStartAdr + FlatnessInfor.PageLen * PageCnt);

                            byte[] WriteFlashPageCheckSum = WriteMd5CheckSum.ComputeHash(WritesettingDatabyte);
                            // The raw hash is copied before CalculateCheckSum runs, because
                            // CalculateCheckSum overwrites its input array with the character
                            // codes.
                            Array.Copy(WriteFlashPageCheckSum, 0, AllDatabyte, PageCnt * WriteFlashPageCheckSum.Length, WriteFlashPageCheckSum.Length);

                            // Reads the page back and compares checksums. A mismatch stops the
                            // whole write before any directory or header is written.
                            FEFlatnessValueLatch.Get(FlatnessInfor.PageLen, ReadsettingDatabyte, FlatnessInfor.InflexValueStartAdr + FlatnessInfor.PageLen * PageCnt);
                            byte[] ReadFlashPageCheckSum = WriteMd5CheckSum.ComputeHash(ReadsettingDatabyte);
                            WriteCheckSum = CalculateCheckSum(WriteFlashPageCheckSum);
                            ReadCheckSum = CalculateCheckSum(ReadFlashPageCheckSum);

                            if (WriteCheckSum.Equals(ReadCheckSum) == false)
                            {
                                string HadsError = "RF flatness data checksum not match and pagecnt is : " + PageCnt.ToString();
                                throw new System.IndexOutOfRangeException(HadsError);
                            }
                            PageCnt++;
                            count = 0;
                        }
                    }
                }
            }

            // Writes the values left over after the last full page, if any.
            if (Settingarray.Count > 0)
            {
                iFoundFlag = 1;
                // Zeroing first means the bytes after the last value are zero. The read buffer is
                // also cleared, so both hashes cover the same zero tail and only the written bytes
                // can differ.
                System.Array.Clear(WritesettingDatabyte, 0, WritesettingDatabyte.Length);
                ConvertArrayListintoByteArray(Settingarray, sizeof(double), WritesettingDatabyte);
                // Only Count*8 bytes go to flash, but the hash covers the whole 1024-byte buffer.
                FEFlatnessValueLatch.Set(Settingarray.Count * sizeof(double), WritesettingDatabyte, FlatnessInfor.InflexValueStartAdr + FlatnessInfor.PageLen * PageCnt);

                byte[] WriteFlashPageCheckSum = WriteMd5CheckSum.ComputeHash(WritesettingDatabyte);
                Array.Copy(WriteFlashPageCheckSum, 0, AllDatabyte, PageCnt * WriteFlashPageCheckSum.Length, WriteFlashPageCheckSum.Length);

                System.Array.Clear(ReadsettingDatabyte, 0, ReadsettingDatabyte.Length);
                FEFlatnessValueLatch.Get(Settingarray.Count * sizeof(double), ReadsettingDatabyte, FlatnessInfor.InflexValueStartAdr + FlatnessInfor.PageLen * PageCnt);
                byte[] ReadFlashPageCheckSum = WriteMd5CheckSum.ComputeHash(ReadsettingDatabyte);
                WriteCheckSum = CalculateCheckSum(WriteFlashPageCheckSum);
                ReadCheckSum = CalculateCheckSum(ReadFlashPageCheckSum);

                if (WriteCheckSum.Equals(ReadCheckSum) == false)
                {
                    string HadsError = "RF flatness data checksum not match and pagecnt is : " + PageCnt.ToString();
                    throw new System.IndexOutOfRangeException(HadsError);
                }
            }

            // When no file in the range had values, nothing besides any value pages is written,
            // and the existing directory, serial number and checksum stay as they were.
            if (iFoundFlag == 1)
            {
                Settingarray.Clear();
                WriteCalFileInforIntoFlash(PageInforArray);

                // The overall checksum is derived from the MD5 of all the stored page hashes and
                // is stored with the board serial number.
                WriteChecksumAndSerialNumber(CalculateCheckSum( WriteMd5CheckSum.ComputeHash(AllDatabyte)));
            }

        }

        public override void ReadCalFile(int calFileNumber, FlatnessCalFile calFile)
        {
            try
            {
                // Loads only when the header check returns 1. Otherwise the cal file keeps its
                // current contents.
                if (ReadAndVerifyChecksumAndSerialnumber() == 1)
                {
                    // Absolute byte address of the next file's first value. It starts at the value
                    // area and advances by exactly count*8 bytes per file, matching the end-to-end
                    // packing used by WriteCalFile.
                    int m_iFlatnessIndex = FlatnessInfor.InflexValueStartAdr;
                    int PageAddr = 0;
                    int iFilenum = 0;
                    int iFileCount = 0;

                    byte[] CalFileInforFromFlash = new byte[FlatnessInfor.PageLen * FlatnessInfor.CalFileInforPageCnt];
                    // Ten pages of staging room hold at most 1280 values for one file.
                    byte[] TempCalFileInforFromFlash = new byte[FlatnessInfor.PageLen * 10];

                    double[] ArrayForOneFileFromFlash = new double[FlatnessInfor.PageLen * 10];
                    byte[] ReadFlashPageOne = new byte[FlatnessInfor.PageLen];

                    // Reads all four directory pages from the directory start in one call.
                    FEFlatnessCalFileInforLatch.Get(FlatnessInfor.PageLen * FlatnessInfor.CalFileInforPageCnt, CalFileInforFromFlash, FlatnessInfor.PageLen * 1);
                    // Directory slots are 2-byte values in pairs, number then count. Only the
                    // number slot is tested against the end mark, and stored numbers start at
                    // 40000, so a real entry never equals it.
                    while (System.BitConverter.ToInt16(CalFileInforFromFlash, PageAddr * 2) != 0x3F)
                    {
                        iFilenum = System.BitConverter.ToUInt16(CalFileInforFromFlash, PageAddr * 2);
                        iFileCount = System.BitConverter.ToUInt16(CalFileInforFromFlash, (PageAddr + 1) * 2);

                        int ReadFlashPageCnt = 0;
                        // Rounds the page count up: 300 values gives 300/128 = 2 with a remainder
                        // of 44, so 3 pages are read.
                        if ((iFileCount % (FlatnessInfor.PageLen / sizeof(double))) == 0)
                        {
                            ReadFlashPageCnt = iFileCount / (FlatnessInfor.PageLen / sizeof(double));
                        }
                        else
                        {
                            ReadFlashPageCnt = iFileCount / (FlatnessInfor.PageLen / sizeof(double)) + 1;
                        }

                        int tempcunt = 0;
                        while (ReadFlashPageCnt > 0)
                        {
                            // Reads whole pages starting at the file's first value, which may lie
                            // mid-page. The staging buffer therefore begins exactly at that file's
                            // values, and any extra bytes read past them are ignored.
                            FEFlatnessValueLatch.Get(FlatnessInfor.PageLen, ReadFlashPageOne, m_iFlatnessIndex + tempcunt * FlatnessInfor.PageLen);
                            Array.Copy(ReadFlashPageOne, 0, TempCalFileInforFromFlash, (tempcunt * FlatnessInfor.PageLen), FlatnessInfor.PageLen);
                            ReadFlashPageCnt--;
                            tempcunt++;
                        }

                        // For example, 300 values advance the address by 2400 bytes, from 6144 to
                        // 8544.
                        m_iFlatnessIndex += iFileCount * sizeof(double);

                        // Moves to the next pair: 2 slots, 4 bytes.
                        PageAddr += 2;

                        for (int i = 0; i < iFileCount; i++)
                        {
                            ArrayForOneFileFromFlash[i] = System.BitConverter.ToDouble(TempCalFileInforFromFlash, i * sizeof(double));
                        }

                        // Adds the base back to the stored number (40000 becomes 140000) and sets
                        // values 0 to count-1.
                        calFile.SetFlatnessValueRange(iFilenum + FlatnessInfor.filebasenum, 0, iFileCount-1, ArrayForOneFileFromFlash);
                    }
                    // Update runs once, after every file in the directory has been set.
                    calFile.Update();
                    // Records the serial and checksum read by the header check, so the next check
                    // matches them and skips the load.
                    UpdateSerialNumberTableWithSerialNumberInFlash();

                }
            }
            catch (Exception e)
            {
                // Any exception is reported and not rethrown. Files set before the failure have
                // been applied to calFile, but Update is not reached.
                m_HadsErrorBuilder.insertReport(PelraRel.Physics.ReportEnumType.None,
               "RFFlatnessFlashAccess->ReadCalFile() - Exception thrown for cal file number " + (calFile).ToString() + ": " + e.ToString());
            }
        }

        /// <summary>
        /// Returns 1 when the flash flatness data should be loaded and 0 when it is missing,
        /// malformed or already recorded in the serial-number cal file.
        /// </summary>
        private int ReadAndVerifyChecksumAndSerialnumber()
        {
            var SerialnumberCalfile = AlignDataFactory.Instance.GetCalFile("FE_SerialNumber") as StringCalFile;
            if (SerialnumberCalfile == null)
            {
                return 0;
            }

            try
            {
                byte[] ReadFlagOK = new byte[2];
                // The flag is written last by WriteChecksumAndSerialNumber, so a header without it
                // is treated as incomplete.
                FEFlatnessInfoLatch.Get(2, ReadFlagOK, FlatnessInfor.DateAdr);
                string OkStr = System.Text.Encoding.Default.GetString(ReadFlagOK);
                if (OkStr.Equals("OK") == false)
                {
                    return 0;
                }

                Dictionary<string, string> ExistingSerialNumberTable = new Dictionary<string, string>();
                ExistingSerialNumberTable = SerialnumberCalfile.GetTable();
                byte[] ReadcheckSum = new byte[FlatnessInfor.CheckSumLen];
                FEFlatnessInfoLatch.Get(FlatnessInfor.CheckSumLen, ReadcheckSum, FlatnessInfor.CheckSumAdr);
                Checksumstr = System.Text.Encoding.Default.GetString(ReadcheckSum);


                byte[] ReadserialNumber = new byte[FlatnessInfor.SerialNumberLen];
                FEFlatnessInfoLatch.Get(FlatnessInfor.SerialNumberLen, ReadserialNumber, FlatnessInfor.SerialNumberAdr);
                Serialnumberstr = System.Text.Encoding.Default.GetString(ReadserialNumber);

                // A first byte of 0xFF in either field rejects the header, the same value
                // ReadTempAtFlatnessTable treats as an unwritten slot.
                if ((ReadserialNumber[0] == 0xFF) || (ReadcheckSum[0] == 0xFF))
                {
                    return 0;
                }

                // The serial number read from flash must start with the three characters of this
                // literal.
                int resultSN = String.Compare(Serialnumberstr, 0, "148", 0, 3);
                if (resultSN != 0)
                {
                    return 0;
                }


                // CalculateCheckSum only produces bytes 48–57 and 65–90, both inside this range,
                // so any byte outside it rejects the header.
                for (int i = 0; i < Checksumstr.Length; i++)
                {
                    if ((ReadcheckSum[i] < 0x30) || (ReadcheckSum[i] > 0x7a))
                    {
                        return 0;
                    }
                }

                // Each key is compared over its own length. A key and value that both match the
                // flash serial and checksum mean this content is already recorded, so the load is
                // skipped.
                foreach (KeyValuePair<string, string> tempserialnumbers in ExistingSerialNumberTable)
                {
                    int result = String.Compare(tempserialnumbers.Key, 0, Serialnumberstr, 0, tempserialnumbers.Key.Length);
                    if (result == 0)
                    {
                        int resultCheckSum = String.Compare(tempserialnumbers.Value, 0, Checksumstr, 0, tempserialnumbers.Value.Length);
                        if (resultCheckSum == 0)
                        {
                            return 0;
                        }
                    }
                }
            }
            catch (Exception e) 
            {
                // Exceptions here are reported, and control still reaches the return of 1.
                m_HadsErrorBuilder.insertReport(PelraRel.Physics.ReportEnumType.None,
               "RFFlatnessFlashAccess->ReadAndVerifyChecksumAndSerialnumber() - Exception thrown for cal file number " + Serialnumberstr + ": " + e.ToString());
            }
            return 1;
        }

        private void UpdateSerialNumberTableWithSerialNumberInFlash()
        {
            // Without the serial-number cal file there is nowhere to record the pair, so the
            // method returns quietly.
            var SerialnumberCalfile = AlignDataFactory.Instance.GetCalFile("FE_SerialNumber") as StringCalFile;
            if (SerialnumberCalfile == null)
            {
                return;
            }
            try
            {
                Dictionary<string, string> ExistingSerialNumberTable = new Dictionary<string, string>();
                ExistingSerialNumberTable.Clear();

                // Uses the serial and checksum strings from the last header check. The serial is
                // the full 64-byte field as read, which the key-length comparison in that check
                // still matches.
                ExistingSerialNumberTable.Add(Serialnumberstr, Checksumstr);
                SerialnumberCalfile.CopyFrom(ExistingSerialNumberTable);
                SerialnumberCalfile.Update();

            }
            catch (Exception e) 
            {
                m_HadsErrorBuilder.insertReport(PelraRel.Physics.ReportEnumType.None,
               "RFFlatnessFlashAccess->UpdateSerialNumberTableWithSerialNumberInFlash() - Exception thrown for cal file number " + Serialnumberstr + ": " + e.ToString());

            }
        }

        /// <summary>
        /// Concatenates the first Bytescnt bytes of each array in Source into DestArray from index
        /// 0, in list order. Callers size DestArray for the entries they pass, for example 128
        /// doubles for one 1024-byte page.
        /// </summary>
        private int ConvertArrayListintoByteArray(ArrayList Source, int Bytescnt, byte[] DestArray)
        {
            int j = 0;
            foreach (byte[] t1 in Source)
            {

                for (int i = 0; i < Bytescnt; i++)
                {
                    DestArray.SetValue(t1[i], j++);
                }

            }
            return 1;
        }

        /// <summary>
        /// Lays out the 2-byte directory entries in 1024-byte pages from the directory start,
        /// verifying each page after writing it, then ends with the end mark.
        /// </summary>
        private int WriteCalFileInforIntoFlash(ArrayList CalFileInfor)
        {
            byte[] PageEndMark = new byte[2] { 0x3f, 0 };
            byte[] PageFlash = new byte[FlatnessInfor.PageLen];
            byte[] ReadFlashPageOne = new byte[FlatnessInfor.PageLen];

            MD5 myMd5CheckSum = new MD5CryptoServiceProvider();
            int FlashPageCnt = 0;
            if (CalFileInfor.Count > 0)
            {


                string WriteCheckSum;
                string ReadCheckSum;
                int j = 0;
                foreach (byte[] B in CalFileInfor)
                {
                    // Only the first two bytes of each entry are used; every entry came from a
                    // UInt16.
                    for (int i = 0; i < 2; i++)
                    {
                        PageFlash.SetValue(B[i], j++);
                        // When a page fills it is written and verified, and j restarts at 0. The
                        // buffer is not cleared, so older bytes remain after later entries.
                        if ((j % FlatnessInfor.PageLen) == 0)
                        {
                            FEFlatnessCalFileInforLatch.Set(FlatnessInfor.PageLen, PageFlash, FlatnessInfor.PageLen + FlashPageCnt * FlatnessInfor.PageLen);

                            byte[] WritePageCheck = myMd5CheckSum.ComputeHash(PageFlash);

                            FEFlatnessCalFileInforLatch.Get(FlatnessInfor.PageLen, ReadFlashPageOne, FlatnessInfor.PageLen + FlashPageCnt * FlatnessInfor.PageLen);
                            byte[] ReadPageCheck = myMd5CheckSum.ComputeHash(ReadFlashPageOne);
                            WriteCheckSum = CalculateCheckSum(WritePageCheck);
                            ReadCheckSum = CalculateCheckSum(ReadPageCheck);
                            if (WriteCheckSum.Equals(ReadCheckSum) == false)
                            {
                                string HadsError = "CAL file information checksum not match and pagecnt is : " + FlashPageCnt.ToString();
                                throw new System.IndexOutOfRangeException(HadsError);
                            }
                            FlashPageCnt++;
                            j = 0;
                        }
                    }

                }

                // The end mark follows the last entry. Any bytes after it are leftovers, and the
                // reader stops at the mark.
                PageFlash.SetValue(PageEndMark[0], j++);
                PageFlash.SetValue(PageEndMark[1], j++);

                // The final page is always written, even when it holds only the end mark.
                FEFlatnessCalFileInforLatch.Set(FlatnessInfor.PageLen, PageFlash, FlatnessInfor.PageLen + FlashPageCnt * FlatnessInfor.PageLen);

                byte[] WritePage = myMd5CheckSum.ComputeHash(PageFlash);

                FEFlatnessCalFileInforLatch.Get(FlatnessInfor.PageLen, ReadFlashPageOne, FlatnessInfor.PageLen + FlashPageCnt * FlatnessInfor.PageLen);
                byte[] ReadPage = myMd5CheckSum.ComputeHash(ReadFlashPageOne);
                WriteCheckSum = CalculateCheckSum(WritePage);
                ReadCheckSum = CalculateCheckSum(ReadPage);
                if (WriteCheckSum.Equals(ReadCheckSum) == false)
                {
                    string HadsError = "CAL file information checksum not match and pagecnt is : " + FlashPageCnt.ToString();
                    throw new System.IndexOutOfRangeException(HadsError);
                }

            }
            return 1;
        }

        /// <summary>
        /// Writes the board header string as the serial number, then the checksum, then the OK
        /// flag, verifying each by read-back. The order leaves the flag absent unless the two
        /// fields before it were written correctly.
        /// </summary>
        private int WriteChecksumAndSerialNumber(String Checksum)
        {
            StringCalFile SerialnumberCalfile;
            SerialnumberCalfile = AlignDataFactory.Instance.GetCalFile("FE_SerialNumber") as StringCalFile;

            Dictionary<string, string> WriteSerialNumberTable = new Dictionary<string, string>();
            string ReadFrontBoardHeaderInfor = ReadFEboardHeader();

            byte[] WritechecksumbyteContent = new byte[FlatnessInfor.CheckSumLen];
            byte[] ReadChecksumbyteContent = new byte[FlatnessInfor.CheckSumLen];

            byte[] WriteserialNumberbyteContent = new byte[FlatnessInfor.SerialNumberLen];
            byte[] ReadserialNumberbyteContent = new byte[FlatnessInfor.SerialNumberLen];

            byte[] ReadOkflag = new byte[2];

            // The serial-number cal file gets the same pair that is written to flash, so a later
            // header check matches and skips reloading.
            WriteSerialNumberTable.Add(ReadFrontBoardHeaderInfor, Checksum);
            SerialnumberCalfile.CopyFrom(WriteSerialNumberTable);

            WriteserialNumberbyteContent = System.Text.Encoding.Default.GetBytes(ReadFrontBoardHeaderInfor);
            FEFlatnessInfoLatch.Set(ReadFrontBoardHeaderInfor.Length, System.Text.Encoding.Default.GetBytes(ReadFrontBoardHeaderInfor), FlatnessInfor.SerialNumberAdr);
            FEFlatnessInfoLatch.Get(FlatnessInfor.SerialNumberLen, ReadserialNumberbyteContent, FlatnessInfor.SerialNumberAdr);
            for (int i = 0; i < ReadFrontBoardHeaderInfor.Length; i++)
            {
                if (ReadserialNumberbyteContent[i] != WriteserialNumberbyteContent[i])
                {
                    string HadsError = "Serialnumber checksum not match ! ";
                    throw new System.IndexOutOfRangeException(HadsError);
                }
            }

            // This buffer holds the bytes being written, and WritechecksumbyteContent receives the
            // read-back.
            ReadChecksumbyteContent = System.Text.Encoding.Default.GetBytes(Checksum);
            // Always writes CheckSumLen bytes, matching the 16-character string CalculateCheckSum
            // returns.
            FEFlatnessInfoLatch.Set(FlatnessInfor.CheckSumLen, System.Text.Encoding.Default.GetBytes(Checksum), FlatnessInfor.CheckSumAdr);
            FEFlatnessInfoLatch.Get(FlatnessInfor.CheckSumLen, WritechecksumbyteContent, FlatnessInfor.CheckSumAdr);
            for (int i = 0; i < Checksum.Length; i++)
            {
                if (ReadChecksumbyteContent[i] != WritechecksumbyteContent[i])
                {
                    string HadsError = "Checksum checksum not match ";
                    throw new System.IndexOutOfRangeException(HadsError);
                }
            }

            // Compares the read-back bytes with the two bytes just written.
            FEFlatnessInfoLatch.Set(2, System.Text.Encoding.Default.GetBytes("OK"), FlatnessInfor.DateAdr);
            FEFlatnessInfoLatch.Get(2, ReadOkflag, FlatnessInfor.DateAdr);
            for (int i = 0; i < 2; i++)
            {
                if ((ReadOkflag[0] != 0x4f) || (ReadOkflag[1] != 0x4b))
                {
                    string HadsError = "Flag checksum not match  ";
                    throw new System.IndexOutOfRangeException(HadsError);
                }
            }

            // The cal file is saved only after all three flash fields have been verified. An
            // exception above leaves the table change in memory without Update.
            SerialnumberCalfile.Update();
            return 1;
        }

        /// <summary>
        /// Returns the header string of the first EEPROM header whose hardware id matches the first
        /// four characters of the literal, or an empty string when none does.
        /// </summary>
        public string ReadFEboardHeader()
        {
            string headerstr = "";
            List<ManagedEepromHeader> headers = HwMgr.HardwareManager.Instance.GetEepromHeaders();
            foreach (ManagedEepromHeader header in headers)
            {
                string str = header.HardwareIdString;
                int result = String.Compare(str, 0, "0148.00", 0, 4);
                if (result == 0)
                {
                    headerstr = header.HeaderString;
                    break;
                }
            }
            return headerstr;
        }

        /// <summary>
        /// Maps each of the first 16 hash bytes to one character from 0–9 or A–Z by taking it mod
        /// 36. For example, byte 7 becomes 7+48 = '7', and byte 200 gives 200 mod 36 = 20, then
        /// 20−10+65 = 75, which is 'K'.
        /// </summary>
        public string CalculateCheckSum(byte[] CheckHash)
        {
            string CheckSum="";
            int[] CheckIndex = new int[16];

            for (int i = 0; i < 16; i++)
            {
                CheckIndex[i] = CheckHash[i] % 36;

                if (CheckIndex[i] < 10)
                {
                    CheckIndex[i] = CheckIndex[i] + 48;
                }
                else
                {
                    CheckIndex[i] = CheckIndex[i] - 10;
                    CheckIndex[i] = CheckIndex[i] + 65;
                }

                // Writes the character code back into the caller's array, so the hash passed in is
                // changed after this call.
                CheckHash[i] = (byte)CheckIndex[i];
            }
            CheckSum = System.Text.Encoding.Default.GetString(CheckHash);
            return CheckSum;
        }

        /// <summary>
        /// Writes the temperature table and the AC coupling corner; the flatness overload above
        /// handles FlatnessCalFile.
        /// </summary>
        public override void WriteCalFile(int calFileNumber, BasicCalFile calFile)
        {
             WriteTempAtFlatnessTable(calFileNumber, calFile);
        }

        public override void ReadCalFile(int calFileNumber, BasicCalFile calFile)
        {
            ReadTempAtFlatnessTable(calFileNumber, calFile);
        }

        /// <summary>
        /// Writes 44 temperature values and the AC coupling corner to the info latch, verifying
        /// each block by read-back, and throws on mismatch.
        /// </summary>
        public int WriteTempAtFlatnessTable(int calFileNumber, BasicCalFile calFile)
        {
            double[] TempAtFlatnessData = new double[FlatnessInfor.TempCnt];
            byte[] WriteTempAtFlatnessArray = new byte[FlatnessInfor.TempAtFlatLen];
            byte[] ReadTempAtFlatnessArray = new byte[FlatnessInfor.TempAtFlatLen];
            ArrayList TempAtFlatnessList = new ArrayList();
            byte[] WriteFlashPageCheckSum, ReadFlashPageCheckSum;
            MD5 WriteMd5CheckSum = new MD5CryptoServiceProvider();
            string WriteCheckSum, ReadCheckSum;

            for (int i = 0; i < FlatnessInfor.TempCnt; i++)
            {
                // Cal file indices are 1-based here: slot 0 takes calFile[1], and slot 43 takes
                // calFile[44].
                TempAtFlatnessData[i] = calFile[i+1];
                TempAtFlatnessList.Add(System.BitConverter.GetBytes(TempAtFlatnessData[i]));
                // The buffer is rebuilt from the whole list on each pass, so after the last pass
                // it holds all 44 values.
                ConvertArrayListintoByteArray(TempAtFlatnessList, sizeof(double), WriteTempAtFlatnessArray);
            }

            // Writes all 376 bytes, so the 24 bytes after the 352 data bytes are stored as zeros.
            FEFlatnessInfoLatch.Set(FlatnessInfor.TempAtFlatLen, WriteTempAtFlatnessArray, FlatnessInfor.TempAtFlatnessAdr);
            FEFlatnessInfoLatch.Get(FlatnessInfor.TempAtFlatLen, ReadTempAtFlatnessArray, FlatnessInfor.TempAtFlatnessAdr);

            WriteFlashPageCheckSum = WriteMd5CheckSum.ComputeHash(WriteTempAtFlatnessArray);
            ReadFlashPageCheckSum = WriteMd5CheckSum.ComputeHash(ReadTempAtFlatnessArray);
            WriteCheckSum = CalculateCheckSum(WriteFlashPageCheckSum);
            ReadCheckSum = CalculateCheckSum(ReadFlashPageCheckSum);

            if (WriteCheckSum.Equals(ReadCheckSum) == false)
            {
                string HadsError = "Temperature data at flatness write not match read! ";
                throw new System.IndexOutOfRangeException(HadsError);
            }

            TempAtFlatnessList.Clear();

            // The corner value is index 1 of the ACCouplingCorner cal file, stored as one 8-byte
            // double.
            BasicCalFile  ACCouplerCorCalFile = AlignDataFactory.Instance.GetCalFile("ACCouplingCorner") as BasicCalFile;
            TempAtFlatnessList.Add(System.BitConverter.GetBytes(ACCouplerCorCalFile[1]));
            byte[] WriteACCouplerCorArray = new byte[FlatnessInfor.ACCouplerCorLen];
            ConvertArrayListintoByteArray(TempAtFlatnessList, sizeof(double), WriteACCouplerCorArray);
            FEFlatnessInfoLatch.Set(FlatnessInfor.ACCouplerCorLen, WriteACCouplerCorArray, FlatnessInfor.ACCouplerCorAdr);
            byte[] ReadACCouplerCorArray = new byte[FlatnessInfor.ACCouplerCorLen];
            FEFlatnessInfoLatch.Get(FlatnessInfor.ACCouplerCorLen, ReadACCouplerCorArray, FlatnessInfor.ACCouplerCorAdr);

            WriteFlashPageCheckSum = WriteMd5CheckSum.ComputeHash(WriteACCouplerCorArray);
            ReadFlashPageCheckSum = WriteMd5CheckSum.ComputeHash(ReadACCouplerCorArray);
            WriteCheckSum = CalculateCheckSum(WriteFlashPageCheckSum);
            ReadCheckSum = CalculateCheckSum(ReadFlashPageCheckSum);
            if (WriteCheckSum.Equals(ReadCheckSum) == false)
            {
                string HadsError = "ACCouplerCorner write not match read! ";
                throw new System.IndexOutOfRangeException(HadsError);
            }

            return 1;
        }

        /// <summary>
        /// Reads the temperature table into calFile and the corner into its own cal file. Returns 0
        /// only when the corner slot is unwritten, even if temperatures were loaded.
        /// </summary>
        public int ReadTempAtFlatnessTable(int calFileNumber, BasicCalFile calFile)
        {
            byte[] ReadTempAtFlatnessArray = new byte[FlatnessInfor.TempAtFlatLen];
            double[] ReadTempAtFlatnessData = new double[FlatnessInfor.TempCnt];
            int TrimDataFlag = 1;
            FEFlatnessInfoLatch.Get(FlatnessInfor.TempAtFlatLen, ReadTempAtFlatnessArray, FlatnessInfor.TempAtFlatnessAdr);
            // A single slot of eight 0xFF bytes skips loading every temperature value.
            for (int num = 0; num < FlatnessInfor.TempCnt * sizeof(double); num += sizeof(double))
            {
                if (ReadTempAtFlatnessArray[num] == 0xFF && ReadTempAtFlatnessArray[num + 1] == 0xFF
                    && ReadTempAtFlatnessArray[num + 2] == 0xFF && ReadTempAtFlatnessArray[num + 3] == 0xFF
                    && ReadTempAtFlatnessArray[num + 4] == 0xFF && ReadTempAtFlatnessArray[num + 5] == 0xFF
                    && ReadTempAtFlatnessArray[num + 6] == 0xFF && ReadTempAtFlatnessArray[num + 7] == 0xFF)
                {
                    TrimDataFlag = 0;//don't write trim values
                }
            }

            int flatnessDataFlag = 1;
            if (TrimDataFlag == 1)
            {
                for (int i = 0; i < FlatnessInfor.TempCnt; i++)
                {
                    ReadTempAtFlatnessData[i] = System.BitConverter.ToDouble(ReadTempAtFlatnessArray, i * sizeof(double));
                    // NaN, infinities and the double extremes are not assigned.
                    if (!Double.IsNaN(ReadTempAtFlatnessData[i]) && (ReadTempAtFlatnessData[i] != Double.MaxValue)
                        && (ReadTempAtFlatnessData[i] != Double.MinValue) && (ReadTempAtFlatnessData[i] != Double.NegativeInfinity)
                        && (ReadTempAtFlatnessData[i] != Double.PositiveInfinity))
                    {
                        calFile[i+1] = ReadTempAtFlatnessData[i];
                    }
                    else
                    {
                        // Valid values have already been assigned to calFile, but one invalid
                        // value stops Update from saving any of them.
                        flatnessDataFlag = 0;
                    }

                }

                if (flatnessDataFlag == 1)
                {
                    calFile.Update();
                }
            }

            BasicCalFile ACCouplerCorCalFile = AlignDataFactory.Instance.GetCalFile("ACCouplingCorner") as BasicCalFile;
            byte[] ReadACCouplerCorArray = new byte[FlatnessInfor.ACCouplerCorLen];
            FEFlatnessInfoLatch.Get(FlatnessInfor.ACCouplerCorLen, ReadACCouplerCorArray, FlatnessInfor.ACCouplerCorAdr);
            // An unwritten corner slot returns 0 without touching the corner cal file.
            if (ReadACCouplerCorArray[0] == 0xFF && ReadACCouplerCorArray[1] == 0xFF
                && ReadACCouplerCorArray[2] == 0xFF && ReadACCouplerCorArray[3] == 0xFF
                && ReadACCouplerCorArray[4] == 0xFF && ReadACCouplerCorArray[5] == 0xFF
                && ReadACCouplerCorArray[6] == 0xFF && ReadACCouplerCorArray[7] == 0xFF)
            {
                return 0;
            }

            double ACCouplerCornerdata = System.BitConverter.ToDouble(ReadACCouplerCorArray, 0);
            // An invalid corner value is not assigned, yet the method still returns 1.
            if (!Double.IsNaN(ACCouplerCornerdata) && (ACCouplerCornerdata != Double.MaxValue)
                && (ACCouplerCornerdata != Double.MinValue) && (ACCouplerCornerdata != Double.NegativeInfinity)
                && (ACCouplerCornerdata != Double.PositiveInfinity))
            {
                    ACCouplerCorCalFile[1] = ACCouplerCornerdata;
                    ACCouplerCorCalFile.Update();
            }

            return 1;

        }
    }
}
