/*
 * Implements a waveform download session. Begin creates a temporary directory and starts a
 * WPLStreamingExporter2 that writes into it; the Block methods stream IQ and marker data; End
 * stops the exporter and appends any settings file with a trailing length. End then either hands
 * the file to a WaveformIO for transfer to the instrument or moves it to FilePath plus FileName,
 * and finally deletes the temporary directory. Properties set before End decide the resource,
 * memory, name and command form. Numeric blocks are scaled by the Begin maximum into big-endian
 * 16-bit samples.
 */
using System;
using System.Linq;
using PelraRel.SignalStudio.ExportImport;
using System.IO;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace PelraRel.BasebandStudio.SybeTix
{
    public class WaveformPkg2 : IWaveformPkg2
    {
        /// <summary>
        /// Private, so instances come only from CreateInstance, typed as IWaveformPkg2.
        /// </summary>
        private WaveformPkg2()
        {
        }

        /// <summary>
        /// Opened on demand in the End and header methods, then closed and set back to null once
        /// their transfer finishes.
        /// </summary>
        private WaveformIO m_wfmIO;
        /// <summary>
        /// Non-null from a Begin call onward; each Block and End method returns early while it is
        /// null, so calls made before Begin do nothing.
        /// </summary>
        private WPLStreamingExporter2 m_streamingExporter;
        /// <summary>
        /// Built lazily by GetWaveformHeader; Begin reads its updated header and length, so it must
        /// exist by then.
        /// </summary>
        private WaveformHeader m_wfmHdr;
        /// <summary>
        /// Owns one session's temporary directory; End deletes its registered files and then the
        /// directory.
        /// </summary>
        private TempFileCollection m_tmpFileCollection;
        private DESTINATION_TYPE m_destinationType;
        /// <summary>
        /// Empty means not configured: Begin and the header methods return false while it is empty.
        /// </summary>
        private string m_wfmFileName = "";
        private string m_resourceName;
        private INST_MEMORY m_instrumentMemoryType;
        private string m_filePath;
        private string m_settingsFile;
        private string m_nvSuffix;
        private string m_nvExtension;
        /// <summary>
        /// Absolute value of the Begin maximum; every Convert2Bytes divides samples by it, so a
        /// sample equal to the maximum maps to 1.0.
        /// </summary>
        private double m_dataMaxValue;
        /// <summary>
        /// The working file: the collection's BasePath plus \aa.x. The exporter writes it, the
        /// settings trailer is appended to it, and End sends or moves it.
        /// </summary>
        private string m_tmpFileName = "";
        /// <summary>
        /// Copied onto the WaveformIO before each instrument transfer in the End methods, where
        /// they choose the data command.
        /// </summary>
        private bool targetIsN8300A = false;
		private bool targetIsM8190A = false;
        private bool targetIsM9381A = false;
        public bool TargetIsN8300A
        {
            set { targetIsN8300A = value; }
            get { return (targetIsN8300A); }
        }
        public bool TargetIsM8190A
        {
            set { targetIsM8190A = value; }
            get { return (targetIsM8190A); }
        }
        public bool TargetIsM9381A
        {
            set { targetIsM9381A = value; }
            get { return (targetIsM9381A); }
        }
        /// <summary>
        /// Creates an instance of ag_mixed_wfm_pkg.WaveformPkg2
        /// </summary>
        /// <returns></returns>
        public static IWaveformPkg2 CreateInstance()
        {
            return new WaveformPkg2();
        }



        /// <summary>
        /// Gets or sets file name.
        /// </summary>
        public string FileName
        {
            set { m_wfmFileName = value; }
            get { return m_wfmFileName; }
        }

        /// <summary>
        /// Gets or sets destination route.
        /// </summary>
        public DESTINATION_TYPE DestinationType
        {
            set { m_destinationType = value; }
            get { return m_destinationType; }
        }

        /// <summary>
        /// Gets or sets instrument resource name.
        /// </summary>
        public string ResourceName
        {
            set { m_resourceName = value; }
            get { return m_resourceName; }
        }
        /// <summary>
        /// Gets or sets instrument memory type.
        /// </summary>
        public INST_MEMORY InstrumentMemoryType
        {
            set { m_instrumentMemoryType = value; }
            get { return m_instrumentMemoryType; }
        }
        /// <summary>
        /// Gets or sets file path.
        /// </summary>
        public string FilePath
        {
            set { m_filePath = value; }
            get { return m_filePath; }
        }

        /// <summary>
        /// Used only for non-volatile transfers, where it follows the memory name in the instrument
        /// command.
        /// </summary>
        public string NvSuffix
        {
            set { m_nvSuffix = value; }
            get { return m_nvSuffix; }
        }
        /// <summary>
        /// Appended to the instrument-side file name for non-volatile memory and on the M9381A
        /// target.
        /// </summary>
        public string NvExtension
        {
            set { m_nvExtension = value; }
            get { return m_nvExtension; }
        }
        /// <summary>
        /// Returns referance to WaveformHeader.
        /// </summary>                                                                
        /// <returns></returns>
        public IWaveformHeader GetWaveformHeader()
        {
            // Creates the header once and returns the same object afterward, so fields set through
            // it are read when Begin starts the exporter.
            if (m_wfmHdr == null)
                m_wfmHdr = new WaveformHeader();
            return m_wfmHdr;
        }

        [Obsolete]
        bool DownloadWaveformHeader()
        {
            // A resource name is required even for a disk destination, because the connection is
            // opened before the destination is checked; a local copy named FileName plus .orig is
            // written in both cases.
            if (m_wfmHdr == null  || m_wfmFileName.CompareTo("") == 0)
                return false;
            if(m_resourceName == null || m_resourceName == "")
                    return false;
            if (m_wfmIO == null)
                m_wfmIO = new WaveformIO(m_resourceName);

            if (m_destinationType == DESTINATION_TYPE.INSTRUMENT)
                m_wfmIO.SendToInstrument(m_wfmFileName, m_instrumentMemoryType, WFM_BLK.HDR, m_wfmHdr.Header,false);
            byte[] buff = m_wfmHdr.Header;
            writeByteFile(m_wfmFileName + ".orig", ref buff);
            m_wfmIO.Close();
            m_wfmIO = null;
            return true;
        }

        /// <summary>
        /// Reads the header block back from the instrument and saves it locally as FileName plus
        /// .upload. For a disk destination the saved bytes are the zero-filled buffer sized to
        /// HeaderLength.
        /// </summary>
        bool UploadWaveformHeader()
        {
            if (m_wfmHdr == null || m_wfmFileName.CompareTo("") == 0)
                return false;
            if (m_resourceName == null || m_resourceName == "")
                    return false;
            if (m_wfmIO == null)
                m_wfmIO = new WaveformIO(m_resourceName);
            byte[] buff = new byte[m_wfmHdr.HeaderLength];
            if (m_destinationType == DESTINATION_TYPE.INSTRUMENT)
                m_wfmIO.QueryInstrument(m_wfmFileName, m_instrumentMemoryType, WFM_BLK.HDR, out buff);
            writeByteFile(m_wfmFileName + ".upload", ref buff);
            m_wfmIO.Close();
            m_wfmIO = null;
            return true;
        }

        /// <summary>
        /// OpenOrCreate does not truncate, so an existing longer file keeps any bytes beyond those
        /// written.
        /// </summary>
        void writeByteFile(string filename, ref byte[] buff)
        {
            FileStream fstreamWrite = null;
            try
            {
                fstreamWrite = new FileStream(filename,
                                              FileMode.OpenOrCreate, FileAccess.Write);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                System.Console.WriteLine(e.StackTrace);
                throw (e);
            }
            BinaryWriter binWrite = new BinaryWriter(fstreamWrite);
            binWrite.Write(buff);
            binWrite.Close();
            fstreamWrite.Close();
        }

        public bool DownloadWaveformBegin(double maxValue, long nSamples, bool hasMarkers)
        {
            if (m_wfmFileName.CompareTo("") == 0)
                return false;
            // Each Begin starts a fresh temporary collection. The file is registered with keepFile
            // false, so Delete at End removes it.
            m_tmpFileCollection = new TempFileCollection();
            m_tmpFileName = m_tmpFileCollection.BasePath + "\\aa.x";
            // BasePath is used as a directory path, so it is created before the exporter opens a
            // file inside it.
            Directory.CreateDirectory(m_tmpFileCollection.BasePath);
            m_tmpFileCollection.AddFile(m_tmpFileName, false);

            // The exporter receives the header's updated bytes and length here, so header fields
            // must be set before this call.
            m_streamingExporter = new WPLStreamingExporter2(m_tmpFileName,
                                                   m_wfmHdr.GetUpdatedHeader(),
                                                   m_wfmHdr.HeaderLength);
            m_streamingExporter.Start(nSamples, hasMarkers);
            // A negative maximum scales like its magnitude; a zero maximum makes the numeric
            // conversions fail.
            m_dataMaxValue = Math.Abs(maxValue);

            return true;
        }

        /// <summary>
        /// Identical to DownloadWaveformBegin except for the extra true argument to the exporter;
        /// the float Block and marker methods here behave like the plain ones.
        /// </summary>
        public bool DownloadFloatWaveformBegin(double maxValue, long nSamples, bool hasMarkers)
        {
            if (m_wfmFileName.CompareTo("") == 0)
                return false;
            m_tmpFileCollection = new TempFileCollection();
            m_tmpFileName = m_tmpFileCollection.BasePath + "\\aa.x";
            Directory.CreateDirectory(m_tmpFileCollection.BasePath);
            m_tmpFileCollection.AddFile(m_tmpFileName, false);

            m_streamingExporter = new WPLStreamingExporter2(m_tmpFileName,
                                                   m_wfmHdr.GetUpdatedHeader(),
                                                   m_wfmHdr.HeaderLength, true);
            m_streamingExporter.Start(nSamples, hasMarkers);
            m_dataMaxValue = Math.Abs(maxValue);

            return true;
        }

        /// <summary>
        /// Passes bytes through unscaled, so the caller supplies data already in the exporter's
        /// sample format; returns false when no Begin call has been made.
        /// </summary>
        public bool DownloadWaveformBlock(ref byte[] dataBlock)
        {
            if (m_streamingExporter == null)
                return false;

            
            m_streamingExporter.StreamIq(dataBlock, dataBlock.Length);
            return true;
        }

        public bool DownloadFloatWaveformBlock(ref byte[] dataBlock)
        {
            if (m_streamingExporter == null)
                return false;


            m_streamingExporter.StreamIq(dataBlock, dataBlock.Length);
            return true;
        }
        public bool DownloadWaveformBlock(ref double[] dataBlock)
        {
            // The conversion runs before the exporter check, so the caller's array is divided in
            // place even when the call returns false.
            byte[] buff = Convert2Bytes(ref dataBlock);

            if (m_streamingExporter == null)
                return false;
            m_streamingExporter.StreamIq(buff, buff.Length);
            return true;
        }

        public bool DownloadWaveformBlock(ref float[] dataBlock)
        {
            // Like the double overload, this divides the caller's array in place before the
            // exporter check.
            byte[] buff = Convert2Bytes(ref dataBlock);

            if (m_streamingExporter == null)
                return false;
            m_streamingExporter.StreamIq(buff, buff.Length);
            return true;
        }
        public bool DownloadWaveformBlock(ref short[] dataBlock)
        {
            // Scales into a new array, leaving the caller's samples unchanged.
            byte[] buff = Convert2Bytes(ref dataBlock);

            if (m_streamingExporter == null)
                return false;
            m_streamingExporter.StreamIq(buff, buff.Length);
            return true;
        }


        public void DownloadWaveformEnd()
        {
            DownloadWaveformEnd(false);
        }

        public void DownloadWaveformEnd(bool isAppend)
        {
            if (m_streamingExporter == null)
                return;
            // The exporter is stopped before the settings trailer is appended, so the trailer
            // follows all exporter output; sending or moving happens only after both.
            m_streamingExporter.Stop();
            try{
                AppendSettingsFileData();
            }catch (Exception e)
            {
                // Only an error carrying this text is ignored. AppendSettingsFileData itself just
                // traces and returns when the file is absent.
                if(e.Message.IndexOf("The settings file does not exist") == -1)
                    throw(e);
            }
            if (DestinationType == DESTINATION_TYPE.INSTRUMENT)
            {
                if (m_resourceName == null || m_resourceName == "")
                    return;
                if (m_wfmIO == null)
                    m_wfmIO = new WaveformIO(m_resourceName);
                m_wfmIO.TargetIsN8300A = targetIsN8300A;
                m_wfmIO.TargetIsM8190A = targetIsM8190A;
                m_wfmIO.TargetIsM9381A = targetIsM9381A;
                // Uses the overload taking the path and append flag; memory type, suffix and
                // extension set through the properties shape the instrument-side name.
                m_wfmIO.SendEncryptedFileToInstrument(m_tmpFileName, m_wfmFileName, FilePath,
                    m_instrumentMemoryType,
                    m_nvSuffix, m_nvExtension, isAppend);
                m_wfmIO.Close();
                m_wfmIO = null;
            }
            else
            {
                // An existing file at the target is replaced. FilePath and FileName are
                // concatenated directly, so FilePath must end with a separator.
                if (File.Exists(m_filePath + m_wfmFileName))
                    File.Delete(m_filePath + m_wfmFileName);
                File.Move(m_tmpFileName, m_filePath + m_wfmFileName);
            }
            // Removes the working file if it is still present, then deletes the directory and
            // anything left in it recursively.
            m_tmpFileCollection.Delete();
            Directory.Delete(m_tmpFileCollection.BasePath, true);
        }
        /// <summary>
        /// Same steps as DownloadWaveformEnd, but the transfer overload has no path or append flag.
        /// For non-volatile memory it loads the first 5 MiB and appends the rest in further
        /// transfers of up to 5 MiB.
        /// </summary>
        public void DownloadWaveformAppendMixEnd()
        {
            if (m_streamingExporter == null)
                return;
            m_streamingExporter.Stop();
            try
            {
                AppendSettingsFileData();
            }
            catch (Exception e)
            {
                if (e.Message.IndexOf("The settings file does not exist") == -1)
                    throw (e);
            }
            if (DestinationType == DESTINATION_TYPE.INSTRUMENT)
            {
                if (m_resourceName == null || m_resourceName == "")
                    return;
                if (m_wfmIO == null)
                    m_wfmIO = new WaveformIO(m_resourceName);
                m_wfmIO.TargetIsN8300A = targetIsN8300A;
                m_wfmIO.TargetIsM8190A = targetIsM8190A;
                m_wfmIO.TargetIsM9381A = targetIsM9381A;
                m_wfmIO.SendEncryptedFileToInstrument(m_tmpFileName, m_wfmFileName,
                    m_instrumentMemoryType,
                    m_nvSuffix, m_nvExtension);
                m_wfmIO.Close();
                m_wfmIO = null;
            }
            else
            {
                if (File.Exists(m_filePath + m_wfmFileName))
                    File.Delete(m_filePath + m_wfmFileName);
                File.Move(m_tmpFileName, m_filePath + m_wfmFileName);
            }
            m_tmpFileCollection.Delete();
            Directory.Delete(m_tmpFileCollection.BasePath, true);

        }

        public void DownloadSettingsFrom(string filename)
        {
            // Remembers the file only if it exists at call time; otherwise the earlier choice, or
            // none, stays.
            if(File.Exists(filename))
                m_settingsFile = filename;
        }

        /// <summary>
        /// Appends the whole settings file to the working file, followed by its length as a
        /// little-endian 4-byte int; UploadSettingsTo reads this trailer back. Example: a 300-byte
        /// file adds 300 bytes, then 2C 01 00 00.
        /// </summary>
        void AppendSettingsFileData()
        {
            // File.Exists is false for a null path, so when no settings file was chosen this only
            // traces and returns.
            if(!File.Exists(m_settingsFile))
            {
                Trace.WriteLine("The settings file for WaveformPkg2 does not exist.");
                return;
            }
            FileStream fstreamRead = new FileStream(m_settingsFile, FileMode.Open);
            byte[] buff = new byte[fstreamRead.Length];
            fstreamRead.Read(buff, 0, buff.Length);
            fstreamRead.Close();

            FileStream fstreamWrite = new FileStream(m_tmpFileName, FileMode.Append);
            BinaryWriter binWrite = new BinaryWriter(fstreamWrite);
            binWrite.Write(buff);
            binWrite.Write(buff.Length);
            binWrite.Close();
        }
        /// <summary>
        /// Reverses the trailer: reads the last four bytes as the length, seeks back length plus
        /// four from the end, and copies that many bytes into toFilename, replacing it. Example:
        /// for a 10,304-byte file ending in 300, the settings start at 10,304 − 304 = 10,000.
        /// </summary>
        public void UploadSettingsTo(string fromFilename, string toFilename)
        {
            FileStream fstreamRead = new FileStream(fromFilename, FileMode.Open);
            BinaryReader binRead = new BinaryReader(fstreamRead);
            binRead.BaseStream.Seek(-4, System.IO.SeekOrigin.End);
            int length = binRead.ReadInt32();
            binRead.BaseStream.Position = binRead.BaseStream.Length - (length + 4);
            byte[] buff = new byte[length];
            buff = binRead.ReadBytes(length);
            binRead.Close();

            FileStream fstreamWrite = new FileStream(toFilename, FileMode.Create);
            fstreamWrite.Write(buff, 0, length);
            fstreamWrite.Close();
        }
        /// <summary>
        /// Divides each sample in place by the maximum, scales by 32767, rounds to the nearest
        /// short and writes each value high byte first. Example: with a maximum of 2.0, a sample of
        /// 1.0 becomes 0.5, then 16383.5, which Math.Round's round-half-to-even turns into 16384,
        /// written as 0x40 0x00.
        /// </summary>
        private byte[] Convert2Bytes(ref double[] origData)
        {
            int i;
            for (i = 0; i < origData.Length; i++)
                origData[i] /= m_dataMaxValue;

            short[] origDataResolution = new short[origData.Length];
            double max_value = Math.Pow(2, 15) - 1;
            for (i = 0; i < origDataResolution.Length; i++)
                origDataResolution[i] = Convert.ToInt16(Math.Round(origData[i] * max_value));

            int size = 2;
            byte[] buff = new byte[size * origDataResolution.Length];

            int buffIx = 0;
            for (int idataIx = 0; idataIx < origDataResolution.Length; idataIx++)
            {
                // Shifting a negative short keeps the sign bits, and masking leaves 0..255 for
                // Convert.ToByte; −1 becomes 0xFF 0xFF.
                buff[buffIx++] = Convert.ToByte(((origDataResolution[idataIx] >> 8) & 0xFF));
                buff[buffIx++] = Convert.ToByte((origDataResolution[idataIx] & 0xFF));
            }
            return buff;
        }

        /// <summary>
        /// Same as the double version, but the division is done in float precision on the caller's
        /// array.
        /// </summary>
        private byte[] Convert2Bytes(ref float[] origData)
        {
            int i;
            for (i = 0; i < origData.Length; i++)
                origData[i] /= (float)m_dataMaxValue;

            short[] origDataResolution = new short[origData.Length];
            double max_value = Math.Pow(2, 15) - 1;
            for (i = 0; i < origDataResolution.Length; i++)
                origDataResolution[i] = Convert.ToInt16(Math.Round(origData[i] * max_value));

            int size = 2;
            byte[] buff = new byte[size * origDataResolution.Length];

            int buffIx = 0;
            for (int idataIx = 0; idataIx < origDataResolution.Length; idataIx++)
            {
                buff[buffIx++] = Convert.ToByte(((origDataResolution[idataIx] >> 8) & 0xFF));
                buff[buffIx++] = Convert.ToByte((origDataResolution[idataIx] & 0xFF));
            }
            return buff;
        }

        /// <summary>
        /// Each value is divided by the maximum as a double. With a maximum of 32767 the input
        /// passes through unchanged; with 16384, a value of 8192 becomes 16383.5 and rounds to
        /// 16384.
        /// </summary>
        private byte[] Convert2Bytes(ref short[] origData)
        {
            short[] origDataResolution = new short[origData.Length];
            double max_value = Math.Pow(2, 15) - 1;
            for (int i = 0; i < origDataResolution.Length; i++)
                origDataResolution[i] = Convert.ToInt16(Math.Round(origData[i] / m_dataMaxValue * max_value));

            int size = 2;
            byte[] buff = new byte[size * origDataResolution.Length];

            int buffIx = 0;
            for (int idataIx = 0; idataIx < origDataResolution.Length; idataIx++)
            {
                buff[buffIx++] = Convert.ToByte(((origDataResolution[idataIx] >> 8) & 0xFF));
                buff[buffIx++] = Convert.ToByte((origDataResolution[idataIx] & 0xFF));
            }
            return buff;
        }
        /// <summary>
        /// Returns false for a missing file name or resource name, and throws when no WaveformIO
        /// has been created.
        /// </summary>
        bool VerifySetup()
        {
            if (m_wfmFileName.CompareTo("") == 0)
                return false;
            if (m_resourceName == null || m_resourceName == "")
                    return false;

            if (m_wfmIO == null)
                throw (new Exception("Command missused. Must call DownloadWaveformBegin first."));             

            return true;           
        }

        /// <summary>
        /// Forwards marker bytes unchanged to the exporter; returns false before Begin.
        /// </summary>
        public bool DownloadMarkerBlock(ref byte[] markerBlock)
        {
            if (m_streamingExporter == null)
                return false;
            m_streamingExporter.StreamMarker(markerBlock, markerBlock.Length);
            return true;
        }
        /// <summary>
        /// Identical to DownloadMarkerBlock.
        /// </summary>
        public bool DownloadFloatMarkerBlock(ref byte[] markerBlock)
        {
            if (m_streamingExporter == null)
                return false;
            m_streamingExporter.StreamMarker(markerBlock, markerBlock.Length);
            return true;
        }
        /// <summary>
        /// Not implemented
        /// </summary>
        /// <returns></returns>
        private int UploadWaveformLength()
        {
            return -1;
        }
        /// <summary>
        /// Not implemented
        /// </summary>
        /// <param name="dataBlock"></param>
        /// <returns></returns>
        private int UploadWaveformBlock(out byte[] dataBlock)
        {
            dataBlock = null;
           return -1;
        }
        /// <summary>
        /// Not implemented
        /// </summary>
        /// <returns></returns>
        private int UploadMarkerLength()
        {
            return -1;
        }
        /// <summary>
        /// Not implemented
        /// </summary>
        /// <param name="markerBlock"></param>
        /// <returns></returns>
        private int UploadMarkerBlock(out byte[] markerBlock)
        {
            markerBlock = null;
            return -1;
        }
    }
}
