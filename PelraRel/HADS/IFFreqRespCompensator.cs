/*
 * Applies software IF flatness correction to interleaved IQ buffers (real, imaginary doubles). It
 * either runs overlap-add FFT convolution with a complex correction kernel or, when only an RF
 * correction is set, applies a single scalar gain. Init allocates one set of work buffers for each
 * of the two kernel FFT sizes, and the ActualBandwidth setter points the active buffers at the set
 * matching the kernel's FftCount, so Init must run before any bandwidth is set. Bind looks up the
 * hardware, the UpdateFlatness overloads build the kernel, and Compensate or LowpassFilterOnly
 * then run Filter in place on a caller's buffer. Two static helpers write double arrays as level 5
 * MAT-files.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Numerics;
using PelraRel.SA.BackusDsp;
using PelraRel.Physics.Logging;
using System.Diagnostics;
using PelraRel.SAPhysics.DSPSignal;

namespace HADS
{
    /// <summary>
    /// Compensator holding one CorrectionKernel that filters IQ data through it; the attribute tags
    /// it as a software IF compensator.
    /// </summary>
    [CompensatorTypeAttribute(CompensatorAttributeType.CompensatorType.IFCompensator,
        CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation)]
    public class IFFreqRespCompensator : CompensatorHw
    {
        /// <summary>
        /// Lower IF bandwidth limit of 160 kHz, exposed through MinAifBandwidth.
        /// </summary>
        private const double sm_MinAifBandwidth = 160e3;
        /// <summary>
        /// Hardware name Bind uses to fetch the digital IF; set it before Bind is called.
        /// </summary>
        public string DifName;

        /// <summary>
        /// Created once in the constructor and never reassigned, so it is not null after
        /// construction.
        /// </summary>
        private CorrectionKernel m_CurrentFlatness;

        /// <summary>
        /// Active FFT workspace of FftCount complex points (2*FftCount doubles). The first half
        /// receives one chunk of input and the second half is zero padding, so the convolution tail
        /// lands there instead of wrapping onto the start.
        /// </summary>
        private double[] m_ToCorrect;
        private double[] m_ToCorrectLarge;
        private double[] m_ToCorrectSmall;

        /// <summary>
        /// Active overlap buffer, half the workspace length, holding the filtered tail of the
        /// previous chunk that is added to the next chunk's output.
        /// </summary>
        private double[] m_Overlap;
        private double[] m_OverlapLarge;
        private double[] m_OverlapSmall;
        /// <summary>
        /// Complex pairs per chunk, FftCount/2; Filter advances m_ChunkCount*2 doubles per chunk.
        /// </summary>
        private int m_ChunkCount;

        /// <summary>
        /// Response buffers used by the IF-prediction UpdateFlatness: the predicted response is
        /// FFT-shifted into the unwindowed buffer, then windowed back into the working buffer.
        /// </summary>
        private double[] m_UnwindowedResponse;
        private double[] m_UnwindowedResponseLarge;
        private double[] m_UnwindowedResponseSmall;

        private double[] m_WorkingResponse;
        private double[] m_WorkingResponseLarge;
        private double[] m_WorkingResponseSmall;

        /// <summary>
        /// Reused FFT engine; ApplyFilter reconfigures it on every forward and inverse pass.
        /// </summary>
        private DspVector m_Dsp;
        private SigAcq.ToronadoDigitalIf m_ToronadoDigitalIf;
        private SigAcq.ToronadoWideBandIQCreator m_ToronadoWideBandIQCreator;
        private FreqRespCompensator m_freqRespComp;

        /// <summary>
        /// When false, LowpassFilterOnly leaves data untouched and wideband comb corrections get no
        /// low-pass taps.
        /// </summary>
        private bool m_FilterSignal;
        /// <summary>
        /// Set true only by the RF-only UpdateFlatness; then Compensate scales instead of
        /// filtering, and IfFlatnessDelayCount reports a delay only in wideband mode.
        /// </summary>
        private bool m_RfCorrectionOnly;
        /// <summary>
        /// RF flatness in dB that Compensate applies as a scalar in RF-only mode.
        /// </summary>
        private double m_CurrentRfCorrection;
        /// <summary>
        /// A Mutex is owned by the thread that acquired it, so Unlock must run on the same thread
        /// as the matching Lock.
        /// </summary>
        private Mutex m_Lock;

        private double m_ActualBandwidth;
        private bool m_WideBand;

        public IFFreqRespCompensator()
        {
            m_FilterSignal = true;
            m_Lock = new Mutex();
            m_CurrentFlatness = new CorrectionKernel();
            m_Dsp = new DspVector();
        }

        public bool FilterSignal
        {
            get { return m_FilterSignal; }
            set { m_FilterSignal = value; }
        }

        /// <summary>
        /// Delay in IQ pairs added by the kernel, counted only while the full kernel is in use or
        /// in wideband mode; e.g. WindowSize 63 gives ceil(31.5) - 2 = 30.
        /// </summary>
        public int IfFlatnessDelayCount
        {
            get
            {
                int rval = 0;
                if ((!m_RfCorrectionOnly && m_CompensationState) || m_CurrentFlatness.Wideband)
                {
                    // assumes there will always be a half pair of unused data at the beginning/end
                    rval += (int)(Math.Ceiling(m_CurrentFlatness.WindowSize / 2.0) - 2);
                }
                return rval;
            }
        }

        public static double MinAifBandwidth
        {
            get { return sm_MinAifBandwidth; }
        }

        public double ActualBandwidth
        {
            get
            {
                return m_ActualBandwidth;
            }
            set
            {
                m_ActualBandwidth = value;
                // FftCount is read only after the kernel has been given the new bandwidth, so this
                // line must come first.
                m_CurrentFlatness.Bandwidth = value;

                // e.g. FftCount 1024 gives 512 pairs per chunk.
                m_ChunkCount = m_CurrentFlatness.FftCount / 2;

#region KernelSelection

                // Points the active buffers at the preallocated set for this FFT size without
                // copying; before Init they are null. Any other FftCount throws, after
                // m_ChunkCount has already been changed.
                if (m_CurrentFlatness.FftCount == CorrectionKernel.FftCountLarge)
                {
                    m_ToCorrect = m_ToCorrectLarge;
                    m_Overlap = m_OverlapLarge;
                    m_UnwindowedResponse = m_UnwindowedResponseLarge;
                    m_WorkingResponse = m_WorkingResponseLarge;
                }
                else if (m_CurrentFlatness.FftCount == CorrectionKernel.FftCountSmall)
                {
                    m_ToCorrect = m_ToCorrectSmall;
                    m_Overlap = m_OverlapSmall;
                    m_UnwindowedResponse = m_UnwindowedResponseSmall;
                    m_WorkingResponse = m_WorkingResponseSmall;
                }
                else
                {
                    throw new Exception("Invalid FftCount in IFFreqRespCompensator");
                }
#endregion
            }
        }

        public bool WideBand
        {
            get
            {
                return m_WideBand;
            }
            set
            {
                m_WideBand = value;
                // The kernel's Wideband flag is what IfFlatnessDelayCount checks.
                m_CurrentFlatness.Wideband = value;
            }
        }

        /// <summary>
        /// Fetches use 'as', so a missing or mismatched entry leaves the field null; only
        /// m_freqRespComp is null-checked before use.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            m_ToronadoDigitalIf = hwMgr.GetHardware(DifName) as SigAcq.ToronadoDigitalIf;
            m_ToronadoWideBandIQCreator = hwMgr.GetHardware("ToronadoWideBandIQCreator") as SigAcq.ToronadoWideBandIQCreator;
            m_freqRespComp = hwMgr.GetHardware("FrequencyResponseCompensator") as FreqRespCompensator;
        }

        /// <summary>
        /// Both sets are allocated up front so switching FFT size later never allocates; workspace
        /// and response buffers hold FftCount complex points, overlap buffers half that.
        /// </summary>
        public override void Init()
        {
            // allocate the sub buffers at the beginning
            m_ToCorrectLarge = new double[CorrectionKernel.FftCountLarge * 2];
            m_OverlapLarge = new double[CorrectionKernel.FftCountLarge];

            m_UnwindowedResponseLarge = new double[CorrectionKernel.FftCountLarge * 2];
            m_WorkingResponseLarge = new double[CorrectionKernel.FftCountLarge * 2];

            m_ToCorrectSmall = new double[CorrectionKernel.FftCountSmall * 2];
            m_OverlapSmall = new double[CorrectionKernel.FftCountSmall];

            m_UnwindowedResponseSmall = new double[CorrectionKernel.FftCountSmall * 2];
            m_WorkingResponseSmall = new double[CorrectionKernel.FftCountSmall * 2];
        }

        /// <summary>
        /// Corrects dataCount doubles of destination in place from its offset. Returns true only
        /// when the kernel filter ran; otherwise the data is scaled by the RF correction, or left
        /// as is, because source and destination are the same array.
        /// </summary>
        public bool Compensate(IQSignal destination, int dataCount)
        {
            bool processed = false;
            // The signal buffer must be a double[] of interleaved I/Q values or the cast throws.
            double[] iqData = (double[])destination.Data.Buffer;
            int iqDataStart = destination.Data.Offset;

            // do the compensation
            if (m_CompensationState && !m_RfCorrectionOnly && m_CurrentFlatness != null && m_CurrentFlatness.Kernel != null)
            {
                Filter(iqData, iqDataStart, dataCount, m_CurrentFlatness.Kernel);
                processed = true;
            }
            else
            {
                AdjustForRFFlatness(iqData, iqDataStart, iqData, iqDataStart, dataCount, m_CurrentRfCorrection);
            }
            return processed;
        }

        /// <summary>
        /// Runs fixed complex low-pass taps through the same overlap-add path when FilterSignal is
        /// set; returns true even when nothing was filtered.
        /// </summary>
        public bool LowpassFilterOnly(IQSignal destination, int dataCount)
        {
            if (FilterSignal)
            {
                var iqData = (double[])destination.Data.Buffer;
                int iqDataStart = destination.Data.Offset;
                Filter(iqData, iqDataStart, dataCount, LowPassFilterTaps.ComplexCoeffs);
            }
            return true;
        }

        /// <summary>
        /// In-place overlap-add convolution; dataCount counts doubles. Output is written one chunk
        /// behind the read position, so each chunk is read before its region is overwritten, and
        /// the result is shifted earlier by m_ChunkCount pairs. Returns (dataCount/2) -
        /// 2*m_ChunkCount.
        /// </summary>
        public int Filter(double[] iqData, int iqDataOffset, int dataCount, double[] kernel)
        {
            if (kernel == null || iqData == null || m_CurrentFlatness.FftCount == 0)
            {
                return 0;
            }

            int count = dataCount;
            int iqDataStart = iqDataOffset;
            double[] inData = iqData;

            // Chunks needed to cover the data, rounded up; e.g. 4096 doubles = 2048 pairs with
            // m_ChunkCount 512 gives 4.
            int chunkCount = (int)Math.Ceiling((count / 2 / ((double)m_ChunkCount)));
            // Too few chunks is only traced and processing continues; with one chunk the last
            // chunk's write offset is negative, so its loop writes nothing.
            if (chunkCount < 2)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "IFFreqRespCompensator::Filter - Number of Chunks is too small!!!");
            }

            int currentRead = 0;
            int currentWrite = 0;

            // first chunk
            // copy FftCount/2 of data, zero out last FftCount of data then filter
            Array.Copy(inData, iqDataStart + currentRead, m_ToCorrect, 0, (m_ToCorrect.Length / 2));

            // The first chunk's filtered head is never written out; only its tail, saved into
            // m_Overlap below, reaches the output, added to chunk 1's result.
            Array.Clear(m_ToCorrect, (m_ToCorrect.Length / 2), (m_ToCorrect.Length / 2));

            //filter
            ApplyFilter(m_ToCorrect, kernel);

            // copy to overlap buffer
            Array.Copy(m_ToCorrect, m_ToCorrect.Length / 2, m_Overlap, 0, (m_ToCorrect.Length / 2));

            // chunks 1..N - 2
            for (int chunk = 1; chunk < (chunkCount - 1); chunk++)
            {
                // Read offset is chunk k, write offset chunk k-1 (in doubles); e.g. chunk 2 with
                // m_ChunkCount 512 reads from 2048 and writes to 1024.
                currentRead = chunk * m_ChunkCount * 2;
                currentWrite = (chunk - 1) * m_ChunkCount * 2;

                Array.Copy(inData, iqDataStart + currentRead, m_ToCorrect, 0, (m_ToCorrect.Length / 2));
                Array.Clear(m_ToCorrect, (m_ToCorrect.Length / 2), (m_ToCorrect.Length / 2));

                ApplyFilter(m_ToCorrect, kernel);

                for (int i = 0; i < (m_ToCorrect.Length / 2); i += 2)
                {
                    // Output is this chunk's filtered head plus the tail carried over from the
                    // previous chunk.
                    inData[iqDataStart + i + currentWrite] = m_ToCorrect[i] + m_Overlap[i];
                    inData[iqDataStart + i + currentWrite + 1] = m_ToCorrect[i + 1] + m_Overlap[i + 1];
                }
                // Keep this chunk's tail for the next iteration.
                Array.Copy(m_ToCorrect, m_ToCorrect.Length / 2, m_Overlap, 0, (m_ToCorrect.Length / 2));
            }

            // chunk N - 1
            // last chunk
            currentRead = (chunkCount - 1) * m_ChunkCount * 2;
            currentWrite = (chunkCount - 2) * m_ChunkCount * 2;

            // Doubles left for the last chunk; e.g. 4096 doubles with m_ChunkCount 512 gives
            // currentRead 3072 and remaining 1024.
            int remaining = (count - currentRead);
            Array.Copy(inData, iqDataStart + currentRead, m_ToCorrect, 0, remaining);
            // Clear the rest so leftovers from earlier chunks do not enter the FFT.
            Array.Clear(m_ToCorrect, remaining, m_ToCorrect.Length - remaining);

            ApplyFilter(m_ToCorrect, kernel);

            for (int i = 0; i < (m_ToCorrect.Length / 2); i += 2)
            {
                int index = i + currentWrite;
                // Writing stops at the end of the caller's data; the last chunk's tail is dropped,
                // and values after this final region keep their input values.
                if ((index + 1) < count && (index >= 0))
                {
                    inData[iqDataStart + index] = m_ToCorrect[i] + m_Overlap[i];
                    inData[iqDataStart + index + 1] = m_ToCorrect[i + 1] + m_Overlap[i + 1];
                }
                else
                {
                    break;
                }
            }
            // e.g. 2048 pairs with m_ChunkCount 512 returns 1024.
            return (((count / 2) - (2 * m_ChunkCount)));
        }

        /// <summary>
        /// Builds the kernel from measured comb magnitudes and phases. They are copied into arrays
        /// of combTeeth length, so neither input may be longer than combTeeth, and fewer than two
        /// teeth makes the spacing infinite.
        /// </summary>
        public void UpdateFlatness(double[] combMags, double[] combPhases, double sampleRate, double measuredBandwidth, double combBandwidth, int combTeeth, double requestedBandwidth, IfBwTypeSELECT ifbwType, int videoDecimation)
        {
            WideBand = sampleRate >= SigAcq.ToronadoDigitalIf.SampleClockRate;

            double[] newMags = new double[combTeeth];
            double[] newPhases = new double[combTeeth];

            m_RfCorrectionOnly = false;
            combMags.CopyTo(newMags, 0);
            combPhases.CopyTo(newPhases, 0);

            double delta;
            if (WideBand)
            {
                // ActualBandwidth is set before delta because delta reads the kernel's FftCount,
                // which is read only after the bandwidth update.
                ActualBandwidth = measuredBandwidth;
                // Tooth spacing in FFT bins: e.g. a 10 MHz comb with 11 teeth, FftCount 1024 and
                // 102.4 MHz sampling gives 1 MHz / 100 kHz = 10 bins.
                delta = (combBandwidth * m_CurrentFlatness.FftCount) / sampleRate / (combTeeth - 1);
            }
            else
            {
                ActualBandwidth = m_ToronadoDigitalIf.PreviewIfBandwidth(requestedBandwidth, ifbwType);
                double decRate = m_ToronadoDigitalIf.PreviewIQDecRate(ActualBandwidth, ifbwType, videoDecimation);

                // Narrowband data is decimated, so bins are measured against sampleRate/decRate.
                delta = (combBandwidth * m_CurrentFlatness.FftCount) / (sampleRate / decRate) / (combTeeth - 1);

                double start = - combBandwidth / 2;
                double step = combBandwidth / (combTeeth - 1);

                // Folds the predicted IF magnitude into the comb: each negative-side tooth and its
                // mirror get the factor taken at the negative frequency; with an odd tooth count
                // the centre tooth is unchanged.
                for (int i = 0; i < combTeeth / 2; i++)
                {
                    double freq = start + i * step;
                    double mag = m_ToronadoDigitalIf.PreviewIfBwMagResponsePoint(ActualBandwidth, ifbwType, videoDecimation, true, false, freq);

                    newMags[i] *= mag;
                    newMags[combTeeth - i - 1] *= mag;
                }
            }

            // Teeth spanning the actual bandwidth; e.g. 5 MHz of a 10 MHz, 11-tooth comb gives
            // 5/10*10 + 1 = 6.
            double N = (ActualBandwidth / combBandwidth * (combTeeth - 1)) + 1;
            // Low-pass magnitude taps are added only for wideband data with FilterSignal set.
            var taps = (FilterSignal && WideBand) ? LowPassFilterTaps.MagOnlyCoeffs : null;
            m_CurrentFlatness.CreateFlatnessCorrection(newMags, newPhases, N, delta, true, taps);
        }

        /// <summary>
        /// Builds a narrowband kernel from the digital IF's predicted response. ActualBandwidth is
        /// set first so the response buffers match the FFT size in use.
        /// </summary>
        public void UpdateFlatness(double ifbw, IfBwTypeSELECT ifbwType, int videoDec, double rfCorrection)
        {
            m_RfCorrectionOnly = false;
            WideBand = false;
            ActualBandwidth = m_ToronadoDigitalIf.PreviewIfBandwidth(ifbw, ifbwType);
            this.m_ToronadoDigitalIf.PreviewIfBwFreqResponse(ifbw, ifbwType, videoDec, true, true, true, m_WorkingResponse);

            // Both real and imaginary parts are divided, scaling the whole complex response.
            AdjustForRFFlatness(m_WorkingResponse, 0, m_WorkingResponse, 0, m_WorkingResponse.Length, rfCorrection);
            for (int i = 0; i < m_WorkingResponse.Length / 2; i++)
            {
                // Reorders bins with the kernel's FftShift, moving each complex pair as a unit.
                int k = m_CurrentFlatness.FftShift(i) * 2;
                m_UnwindowedResponse[k] = m_WorkingResponse[i * 2];
                m_UnwindowedResponse[k + 1] = m_WorkingResponse[i * 2 + 1];
            }
            m_CurrentFlatness.WindowResponse(m_UnwindowedResponse, m_WorkingResponse);
            // The windowed working buffer is handed to the kernel as its Kernel.
            m_CurrentFlatness.Kernel = m_WorkingResponse;
        }

        /// <summary>
        /// RF-only mode: Compensate will divide by 10^(rfCorrection/20) instead of filtering; the
        /// kernel is left alone apart from its wideband flag.
        /// </summary>
        public void UpdateFlatness(double rfCorrection, double sampleRate)
        {
            m_RfCorrectionOnly = true;
            m_CurrentRfCorrection = rfCorrection;
            WideBand = sampleRate >= SigAcq.ToronadoDigitalIf.SampleClockRate;
        }

        /// <summary>
        /// Sets mode and bandwidth, and with them the FFT size and active buffers, without building
        /// a kernel.
        /// </summary>
        public void InitializeBandwidthSetup(double measuredBandwidth, double requestedBandwidth, double sampleRate, IfBwTypeSELECT ifbwType)
        {
            WideBand = sampleRate >= SigAcq.ToronadoDigitalIf.SampleClockRate;
            if (WideBand)
            {
                ActualBandwidth = measuredBandwidth;
            }
            else
            {
                ActualBandwidth = m_ToronadoDigitalIf.PreviewIfBandwidth(requestedBandwidth, ifbwType);
            }
        }

        // because the amount of data that we compensate at a time comes in multiple packets,
        // the CompensateIQ code will hold on to incoming requests until the filter is complete
        // to prevent switching parameters mid-request
        public void Lock()
        {
            if (m_Lock != null)
            {
                // The same thread may acquire the mutex again; each WaitOne needs a matching
                // Unlock.
                m_Lock.WaitOne();
            }
        }

        public void Unlock()
        {
            if (m_Lock != null)
            {
                // ReleaseMutex throws if the calling thread does not own the mutex.
                m_Lock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Extra IQ pairs a caller must supply for the kernel window at this IF bandwidth: window
        /// size minus one.
        /// </summary>
        public static int CalculateExtraPairsRequired(double actualIfbw)
        {
            return CorrectionKernel.CalculateWindowSize(actualIfbw) - 1;
        }

        /// <summary>
        /// Writes interleaved IQ data as a complex 1 x N double row vector named name, N =
        /// data.Length/2; all real parts are written as one block, then all imaginary parts.
        /// </summary>
        public static void SaveIQAsMatlab(string filename, double[] data, string name)
        {
            // create + overwrite the file
            FileStream f = new FileStream(filename, FileMode.Create);
            BinaryWriter stream = new BinaryWriter(f);

            // write the header
            DateTime dt = DateTime.Now;
            string subsysdata = dt.ToString("ddd MMM dd HH':'mm':'ss yyyy");
            string headerString = "MATLAB 5.0 MAT-file, Platform: PCWIN, Created on: " + subsysdata;
            // The text field is padded with spaces to exactly 124 characters.
            string spaceString = new string(' ', 124 - headerString.Length);

            headerString += spaceString;
            char[] headerBytes = new char[124];
            headerBytes = headerString.ToCharArray(0, 124);

            stream.Write(headerBytes, 0, 124);
            // Version and the two-byte endian indicator complete the 128-byte header.
            stream.Write((Int16)256);
            stream.Write((byte)73);
            stream.Write((byte)77);

            // Name length rounded up to a multiple of 8; e.g. 5 becomes 8 and 9 becomes 16.
            int padding = (name.Length + 7) & ~7;
            stream.Write(14); // miMatrix
            // 56 = 16 bytes array flags + 16 dimensions + 8 name tag + 8 real tag + 8 imaginary
            // tag; data.Length*8 covers both parts.
            stream.Write(data.Length * 8 + padding + 56); // total number of bytes for the ENTIRE matrix

            stream.Write(6); // miUInt32
            stream.Write(8); // value's num bytes

            // 2054 is 0x0806; it differs from SaveScalarAsMatlab's value 6 only by the 0x0800 bit,
            // which sets the array's complex flag.
            stream.Write(2054); // 0z09060000, 2054 = flags = this is double
            stream.Write(0);

            stream.Write(5); // miInt32
            stream.Write(8); // value num bytes

            stream.Write(1); // num rows
            stream.Write(data.Length / 2); // num columns

            stream.Write(1); // miInt8
            stream.Write(name.Length);

            // Name is padded to the 8-byte boundary with null characters, while only name.Length
            // is recorded as its size.
            string fullString = name + new string(' ', padding - name.Length);
            headerBytes = fullString.ToCharArray();
            for (int i = name.Length; i < padding; i++)
            {
                headerBytes[i] = '\0';
            }
            stream.Write(headerBytes, 0, headerBytes.Length);

            double temp;

            // write the real data
            stream.Write(9); // miDOUBLE
            // Each part holds N doubles, so its byte count is data.Length/2*8.
            stream.Write(data.Length / 2 * 8); // value num bytes

            for (int i = 0; i < data.Length; i += 2)
            {
                temp = data[i];
                stream.Write(temp);
            }

            // write the imaginary data
            stream.Write(9); // miDOUBLE
            stream.Write(data.Length / 2 * 8); // value num bytes

            for (int i = 0; i < data.Length; i += 2)
            {
                temp = data[i + 1];
                stream.Write(temp);
            }

            // cleanup
            stream.Flush();
            stream.Close();
        }

        /// <summary>
        /// Writes a real double array as a 1 x data.Length row vector; same layout as
        /// SaveIQAsMatlab without the imaginary block, hence 48 instead of 56.
        /// </summary>
        public static void SaveScalarAsMatlab(string filename, double[] data, string name)
        {
            // create + overwrite the file
            FileStream f = new FileStream(filename, FileMode.Create);
            BinaryWriter stream = new BinaryWriter(f);

            // write the header
            DateTime dt = DateTime.Now;
            string subsysdata = dt.ToString("ddd MMM dd HH':'mm':'ss yyyy");
            string headerString = "MATLAB 5.0 MAT-file, Platform: PCWIN, Created on: " + subsysdata;
            string spaceString = new string(' ', 124 - headerString.Length);

            headerString += spaceString;
            char[] headerBytes = new char[124];
            headerBytes = headerString.ToCharArray(0, 124);

            stream.Write(headerBytes, 0, 124);
            stream.Write((Int16)256);
            stream.Write((byte)73);
            stream.Write((byte)77);

            int padding = (name.Length + 7) & ~7;
            stream.Write(14); // miMatrix
            stream.Write(data.Length * 8 + padding + 48); // total number of bytes for the ENTIRE matrix

            stream.Write(6); // miUInt32
            stream.Write(8); // value's num bytes

            stream.Write(6); // flags
            stream.Write(0);

            stream.Write(5); // miInt32
            stream.Write(8); // value num bytes

            stream.Write(1); // num rows
            stream.Write(data.Length); // num columns

            stream.Write(1); // miInt8
            stream.Write(name.Length);

            string fullString = name + new string(' ', padding - name.Length);
            headerBytes = fullString.ToCharArray();
            for (int i = name.Length; i < padding; i++)
            {
                headerBytes[i] = '\0';
            }
            stream.Write(headerBytes, 0, headerBytes.Length);

            double temp;

            // write the real data
            stream.Write(9); // miDOUBLE
            stream.Write(data.Length * 8); // value num bytes

            for (int i = 0; i < data.Length; i++)
            {
                temp = data[i];
                stream.Write(temp);
            }

            // cleanup
            stream.Flush();
            stream.Close();
        }

        /// <summary>
        /// Forward FFT of the padded block, complex multiply of each bin by the matching kernel
        /// pair, then inverse FFT, all in place; kernel must hold at least toCorrect.Length
        /// doubles.
        /// </summary>
        private void ApplyFilter(double[] toCorrect, double[] kernel)
        {
            m_Dsp.SetData(toCorrect);
            m_Dsp.IsComplex = true;
            m_Dsp.Points = toCorrect.Length / 2;
            // Delta is the time step here and the bin spacing, rate/Points, for the inverse pass.
            m_Dsp.Delta = 1.0 / SigAcq.ToronadoDigitalIf.UndecimatedSampleClockRate;
            m_Dsp.Inplace_FFT(DirectionType.Forward);

            for (int i = 0; i < toCorrect.Length; i += 2)
            {
                double re = toCorrect[i];
                double im = toCorrect[i + 1];
                double kr = kernel[i];
                double ki = kernel[i + 1];

                // (re + j im)(kr + j ki), the same product Multiply computes.
                toCorrect[i] = re * kr - im * ki;
                toCorrect[i + 1] = re * ki + im * kr;
            }

            // take the inverse FFT
            m_Dsp.SetData(toCorrect);
            m_Dsp.IsComplex = true;
            m_Dsp.Points = toCorrect.Length / 2;
            m_Dsp.Delta = (SigAcq.ToronadoDigitalIf.UndecimatedSampleClockRate / m_Dsp.Points);
            m_Dsp.Inplace_FFT(DirectionType.Inverse);
        }

        /// <summary>
        /// Divides count values by the linear form of a dB flatness; e.g. 6 dB gives mag about
        /// 1.995, halving each value. With zero flatness, no FreqRespCompensator or its corrections
        /// off, data is copied unchanged instead.
        /// </summary>
        private void AdjustForRFFlatness(double[] source, int sourceOffset, double[] destination, int destinationOffset, int count, double rfFlatness)
        {
            if (rfFlatness != 0 && m_freqRespComp != null && m_freqRespComp.FlatnessCorrections)
            {
                // rf flatness data corrections are in db, therefore this has to be the inverse
                double mag = Math.Pow(10, rfFlatness / 20);
                for (int i = 0; i < count; i++)
                {
                    destination[destinationOffset + i] = (source[sourceOffset + i] / mag);
                }
            }
            else
            {
                // Arrays compare by reference here, so in-place calls skip the copy.
                if (!source.Equals(destination))
                {
                    Array.Copy(source, sourceOffset, destination, destinationOffset, count);
                }
            }
        }

        /// <summary>
        /// Estimates the value at the midpoint of startFreq and stopFreq. With nearestFreq strictly
        /// inside, it uses the slope of the segment spanning the centre; e.g. start 0 at 0 Hz,
        /// nearest 4 at 8 Hz, stop at 10 Hz gives t = 0.5 and 2.5. Otherwise it averages start and
        /// stop.
        /// </summary>
        private double FindCenterFlatness(double start, double startFreq, double stop, double stopFreq, double nearest, double nearestFreq)
        {
            double center = (startFreq + stopFreq) / 2;

            double rval = 0.0;
            if (nearestFreq > startFreq && nearestFreq < stopFreq)
            {
                double tr = 0.0;
                double t = 0.0;
                if (nearestFreq > center)
                {
                    tr = start;
                    t = (nearest - start) / (nearestFreq - startFreq);

                    rval = t * (center - startFreq) + tr;
                }
                else if (nearestFreq < center)
                {
                    tr = nearest;
                    t = (stop - nearest) / (stopFreq - nearestFreq);

                    rval = t * (stopFreq - center) + tr;
                }
                else
                {
                    // nearestFreq sits exactly on the centre, so its value is used directly.
                    rval = nearest;
                }
            }
            else
            {
                rval = (start + stop) / 2;
            }

            return rval;
        }

        /// <summary>
        /// Complex product of (in1Real + j in1Imag) and (in2Real + j in2Imag), returned through the
        /// ref outputs.
        /// </summary>
        private void Multiply(ref double outReal, ref double outImag, double in1Real, double in1Imag, double in2Real, double in2Imag)
        {
            outReal = in1Real * in2Real - in1Imag * in2Imag;
            outImag = in1Real * in2Imag + in1Imag * in2Real;
        }
    }
}
