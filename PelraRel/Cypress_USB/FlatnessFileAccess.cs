/*
 * Loads RF flatness calibration tables from files into RfFlatnessObject entries, and maps segment
 * numbers to band indices. ReadFlatnessFiles takes a key (preamp, band, attenuation) from fixed
 * positions in each file name. It reuses any entry already holding that key through
 * FindRfFlatnessObject, then appends the file's frequency/calibration pairs to that entry.
 * GetBandBySegmentNO is a separate instance lookup and shares no state with the static readers.
 */
namespace Cypress_USB
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal class FlatnessFileAccess
    {
        #region RF Flatness File Read / Write
        public FlatnessFileAccess()
        {

        }

        /// <summary>
        /// 读Flatness文件
        /// </summary>
        /// <param name="arryFiles"></param>
        /// <returns></returns>
        public static List<RfFlatnessObject> ReadFlatnessFiles(string[] arryFiles)
        {
            // A null array gives null, while an empty array gives an empty list.
            if (arryFiles == null)
            {
                return null;
            }

            List<RfFlatnessObject> objList = new List<RfFlatnessObject>();

            for (int j = 0; j < arryFiles.Length; j++)
            {
                string pathName = arryFiles[j];
                // Only backslash separators are stripped. A name shorter than 15 characters makes
                // Substring throw below, outside the try, so that error is not wrapped with the
                // path.
                string[] strPath = pathName.Split('\\');
                string fileName = strPath[strPath.Length - 1];
                // Example: if the name holds "10520" from index 10, PreAmp is 1, Band is 5 and
                // AttenValue is 20.
                int bPreampON = Convert.ToInt32(fileName.Substring(10, 1));
                int nBand = Convert.ToInt32(fileName.Substring(11, 2));
                int iAttn = Convert.ToInt32(fileName.Substring(13, 2));
                // Files with the same key merge into one object, with their points appended in
                // file order.
                RfFlatnessObject obj = FindRfFlatnessObject(objList, bPreampON, nBand, iAttn);
                if (obj == null)
                {
                    obj = new RfFlatnessObject();
                    objList.Add(obj);
                }
                obj.PreAmp = bPreampON;
                obj.Band = nBand;
                obj.AttenValue = iAttn;
                // 读出当前频段的flatness文件
                try
                {
                    using (StreamReader sr = new StreamReader(pathName))
                    {
                        String line;
                        int i = 0;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (i > 2)
                            {
                                Flatness flat = new Flatness();
                                string[] data = line.Split(',');
                                if (data.Length != 2)
                                {
                                    throw new Exception("文件读取出错");
                                }
                                // The frequency column is multiplied by one million, so
                                // "100.5,-0.3" gives dFreq 100500000 and dCalibration -0.3.
                                flat.dFreq = Convert.ToDouble(data[0]) * 1000000;
                                flat.dCalibration = Convert.ToDouble(data[1]);
                                obj.listFlatness.Add(flat);
                            }
                            i++;
                            Console.WriteLine(line);
                        }
                        sr.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any read or parse failure, including the column-count check, is rethrown
                    // with the path and the original inner exception, and this stops the remaining
                    // files.
                    throw new Exception("文件读取出错: " + pathName, ex);
                }
            }
            return objList;
        }

        /// <summary>
        /// 查找FlatnessObject
        /// </summary>
        /// <param name="objList"></param>
        /// <param name="bPreampON"></param>
        /// <param name="nBand"></param>
        /// <param name="iAttn"></param>
        /// <returns></returns>
        public static RfFlatnessObject FindRfFlatnessObject(List<RfFlatnessObject> objList, int bPreampON, int nBand, int iAttn)
        {
            // Linear search returning the first entry whose three key fields all match, or null if
            // none does.
            foreach (RfFlatnessObject obj in objList)
            {
                if (obj.Band == nBand && obj.PreAmp == bPreampON && obj.AttenValue == iAttn)
                {
                    return obj;
                }
            }
            return null;
        }


        /// <summary>
        /// Upper bounds are checked in rising order, for example 0–3 → 0, 11–12 → 4, 14–15 → 6 and
        /// 21–23 → 11. Segments above 23 also return 0.
        /// </summary>
        public int GetBandBySegmentNO(int segmentNO)
        {
            if (segmentNO <= 3)
            {
                return 0;
            }
            if (segmentNO <= 6)
            {
                return 1;
            }
            if (segmentNO <= 9)
            {
                return 2;
            }
            if (segmentNO <= 10)
            {
                return 3;
            }
            if (segmentNO <= 12)
            {
                return 4;
            }
            if (segmentNO <= 13)
            {
                return 5;
            }
            if (segmentNO <= 15)
            {
                return 6;
            }
            if (segmentNO <= 16)
            {
                return 7;
            }
            if (segmentNO <= 17)
            {
                return 8;
            }
            if (segmentNO <= 19)
            {
                return 9;
            }
            if (segmentNO <= 20)
            {
                return 10;
            }
            if (segmentNO <= 23)
            {
                return 11;
            }
            return 0;
        }
        #endregion
    }
}
