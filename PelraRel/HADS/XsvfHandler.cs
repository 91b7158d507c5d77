/*
 * Plays an XSVF stream from a file. XsvfExecute reads one instruction byte at a time and hands it
 * to DoCommand. Some instructions only set scan parameters that persist for the rest of the run:
 * DR length, TDO mask and expected value, end states, run-test wait and repeat count. The rest
 * shift data through Shift (whole scans, with retries) or ShiftPiece (multi-part DR scans). Both
 * move the TAP through GotoState, which plans TMS paths from m_TapState and the s_Next table and
 * sends them with SendTms.
 */
using System;
using System.IO;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HADS
{
    /// <summary>
    /// Plays a Xilinx XSVF (JTAG programming) file over the ILB JTAG port: each instruction moves
    /// the TAP with TMS buffers (LatchAction.WriteTms) and shifts TDI/TDO with ShiftJtagIoData.
    /// XsvfExecute returns 0, or the XSVF error code of the first failing instruction.
    /// </summary>
    public class XsvfHandler : JtagToIlb
    {
        // XSVF instructions
        private const byte XCOMPLETE = 0, XTDOMASK = 1, XSIR = 2, XSDR = 3, XRUNTEST = 4,
            XREPEAT = 7, XSDRSIZE = 8, XSDRTDO = 9, XSDRB = 12, XSDRC = 13, XSDRE = 14,
            XSDRTDOB = 15, XSDRTDOC = 16, XSDRTDOE = 17, XSTATE = 18, XENDIR = 19, XENDDR = 20,
            XSIR2 = 21, XCOMMENT = 22, XWAIT = 23;

        // XSVF error codes
        public const int XSVF_ERROR_NONE = 0;
        /// <summary>
        /// Returned when the stream ends at an instruction boundary before XCOMPLETE, or when
        /// ShiftJtagIoData reports failure; a stream cut off inside an instruction throws
        /// EndOfStreamException instead.
        /// </summary>
        public const int XSVF_ERROR_UNKNOWN = 1;
        public const int XSVF_ERROR_TDOMISMATCH = 2;
        /// <summary>
        /// Only Shift returns this, and only when the scan allowed retries; with zero retries, and
        /// in ShiftPiece, a mismatch gives XSVF_ERROR_TDOMISMATCH.
        /// </summary>
        public const int XSVF_ERROR_MAXRETRIES = 3;
        public const int XSVF_ERROR_ILLEGALCMD = 4;
        /// <summary>
        /// Given by XSTATE and XWAIT when a state number is above 15.
        /// </summary>
        public const int XSVF_ERROR_ILLEGALSTATE = 5;
        public const int XSVF_ERROR_DATAOVERFLOW = 6;

        // TAP states as XSVF numbers them
        private const int TLR = 0, RTI = 1, SHIFTDR = 4, EXIT1DR = 5, PAUSEDR = 6,
            SHIFTIR = 11, EXIT1IR = 12, PAUSEIR = 13;

        // Next state for TMS 0 and TMS 1
        private static readonly int[,] s_Next = new int[16, 2]
        {
            { 1, 0 }, { 1, 2 }, { 3, 9 }, { 4, 5 }, { 4, 5 }, { 6, 8 }, { 6, 7 }, { 4, 8 },
            { 1, 2 }, { 10, 0 }, { 11, 12 }, { 11, 12 }, { 13, 15 }, { 13, 14 }, { 11, 15 }, { 1, 2 }
        };

        private readonly string m_FileName;
        /// <summary>
        /// The TAP state the code believes the chain is in; GotoState plans from it, so every TMS
        /// movement made elsewhere must update it, as Shift and ShiftPiece do after the last
        /// shifted bit.
        /// </summary>
        private int m_TapState;
        private int m_EndIr;
        private int m_EndDr;
        private int m_RunTestUs;
        /// <summary>
        /// Retries for XSDR and XSDRTDO scans.
        /// </summary>
        private int m_Repeat;
        /// <summary>
        /// DR scan length in bits; DoCommand derives the byte count of every DR data field from it.
        /// </summary>
        private int m_SdrBits;
        /// <summary>
        /// Null until an XTDOMASK instruction; it is passed to EqualLenVal on every TDO check.
        /// </summary>
        private LenVal m_TdoMask;
        /// <summary>
        /// Kept across instructions so a later plain XSDR is still checked against the last XSDRTDO
        /// value.
        /// </summary>
        private LenVal m_TdoExpected;

        public XsvfHandler(string sourceFile, EepromLatch jtagPort)
            : base(jtagPort)
        {
            // Only the path is stored; the file is opened afresh on each XsvfExecute call.
            m_FileName = sourceFile;
        }

        /// <summary>
        /// Runs the file from the start to XCOMPLETE.
        /// </summary>
        public int XsvfExecute()
        {
            // Every scan parameter is reset here, so one run never inherits state from an earlier
            // run.
            int err = XSVF_ERROR_NONE;
            m_TapState = TLR;
            m_EndIr = RTI;
            m_EndDr = RTI;
            m_RunTestUs = 0;
            m_Repeat = 32;
            m_SdrBits = 0;
            m_TdoMask = null;
            m_TdoExpected = null;
            using (m_InStream = new FileStream(m_FileName, FileMode.Open, FileAccess.Read))
            {
                // Start from Test-Logic-Reset whatever state the chain is in.
                SendTms(0x1F, 5);
                bool done = false;
                while (!done && err == XSVF_ERROR_NONE)
                {
                    // ReadByte gives -1 at the end of the stream; running out before XCOMPLETE
                    // counts as an error.
                    int cmd = m_InStream.ReadByte();
                    if (cmd < 0)
                    {
                        err = XSVF_ERROR_UNKNOWN;
                        break;
                    }
                    err = DoCommand((byte)cmd, out done);
                }
            }
            m_InStream = null;
            if (err != XSVF_ERROR_NONE)
            {
                PhysicsTrace.Trace(TraceEventType.Error, "XsvfHandler.XsvfExecute() - XSVF error " + err);
            }
            return err;
        }

        private int DoCommand(byte cmd, out bool done)
        {
            done = false;
            // Computed before the switch, so an XSDRSIZE instruction affects only the instructions
            // after it.
            int sdrBytes = GetAsNumberOfBytes(m_SdrBits);
            switch (cmd)
            {
                case XCOMPLETE:
                    done = true;
                    return XSVF_ERROR_NONE;
                case XTDOMASK:
                    // The mask is as long as the current DR scan, so XSDRSIZE must come first.
                    m_TdoMask = ReadLenVal(sdrBytes);
                    return XSVF_ERROR_NONE;
                case XSIR:
                case XSIR2:
                    {
                        // XSIR carries a one-byte length and XSIR2 a two-byte one. IR scans pass
                        // no expected TDO, so they are never checked or retried.
                        int bits = (cmd == XSIR) ? ReadNumber(1) : ReadNumber(2);
                        LenVal tdi = ReadLenVal(GetAsNumberOfBytes(bits));
                        return Shift(SHIFTIR, bits, tdi, null, m_EndIr, m_RunTestUs, 0);
                    }
                case XSDR:
                    {
                        LenVal tdi = ReadLenVal(sdrBytes);
                        // Before any XSDRTDO, m_TdoExpected is null and the scan is not checked.
                        return Shift(SHIFTDR, m_SdrBits, tdi, m_TdoExpected, m_EndDr, m_RunTestUs, m_Repeat);
                    }
                case XSDRTDO:
                    {
                        LenVal tdi = ReadLenVal(sdrBytes);
                        m_TdoExpected = ReadLenVal(sdrBytes);
                        return Shift(SHIFTDR, m_SdrBits, tdi, m_TdoExpected, m_EndDr, m_RunTestUs, m_Repeat);
                    }
                case XRUNTEST:
                    m_RunTestUs = ReadNumber(4);
                    return XSVF_ERROR_NONE;
                case XREPEAT:
                    m_Repeat = ReadNumber(1);
                    return XSVF_ERROR_NONE;
                case XSDRSIZE:
                    m_SdrBits = ReadNumber(4);
                    return XSVF_ERROR_NONE;
                case XSDRB:
                case XSDRC:
                case XSDRE:
                case XSDRTDOB:
                case XSDRTDOC:
                case XSDRTDOE:
                    {
                        // B starts the shift, C continues it and E ends it in the XENDDR state.
                        bool withTdo = cmd >= XSDRTDOB;
                        // B, C and E give part 0, 1 and 2. For example XSDRTDOC is 16, and 16 - 15
                        // = 1.
                        int part = withTdo ? cmd - XSDRTDOB : cmd - XSDRB;
                        LenVal tdi = ReadLenVal(sdrBytes);
                        LenVal tdo = withTdo ? ReadLenVal(sdrBytes) : null;
                        if (part == 0)
                        {
                            // Only the first piece enters Shift-DR; the C and E pieces rely on the
                            // TAP still being there.
                            GotoState(SHIFTDR);
                        }
                        return ShiftPiece(tdi, tdo, part == 2);
                    }
                case XSTATE:
                    {
                        int state = ReadNumber(1);
                        // The check runs before any TMS is sent, so an invalid state leaves the
                        // TAP where it was.
                        if (state > 15)
                            return XSVF_ERROR_ILLEGALSTATE;
                        GotoState(state);
                        return XSVF_ERROR_NONE;
                    }
                case XENDIR:
                    // Zero selects Run-Test/Idle; any other byte selects Pause-IR.
                    m_EndIr = (ReadNumber(1) == 0) ? RTI : PAUSEIR;
                    return XSVF_ERROR_NONE;
                case XENDDR:
                    m_EndDr = (ReadNumber(1) == 0) ? RTI : PAUSEDR;
                    return XSVF_ERROR_NONE;
                case XCOMMENT:
                    {
                        int c;
                        // Skips through the terminating zero byte. It also stops at the end of the
                        // stream, which the main loop then reports.
                        while ((c = m_InStream.ReadByte()) > 0) { }
                        return XSVF_ERROR_NONE;
                    }
                case XWAIT:
                    {
                        int waitState = ReadNumber(1);
                        int endState = ReadNumber(1);
                        int usecs = ReadNumber(4);
                        // All three fields are read before the check.
                        if (waitState > 15 || endState > 15)
                            return XSVF_ERROR_ILLEGALSTATE;
                        GotoState(waitState);
                        // The TAP waits in the wait state, then moves to the end state.
                        JtagWaitTime(usecs);
                        GotoState(endState);
                        return XSVF_ERROR_NONE;
                    }
                default:
                    // Any byte that names no handled instruction, such as 5, ends the run.
                    return XSVF_ERROR_ILLEGALCMD;
            }
        }

        /// <summary>
        /// Shifts one IR or DR scan and checks TDO; on a mismatch the scan is repeated through
        /// Pause and Exit2 up to retries times, as the XSVF format prescribes.
        /// </summary>
        private int Shift(int shiftState, int bits, LenVal tdi, LenVal tdoExpected, int endState, int waitUs, int retries)
        {
            // A zero-length scan leaves the TAP untouched.
            if (bits == 0)
                return XSVF_ERROR_NONE;
            LenVal captured = null;
            if (tdoExpected != null)
            {
                captured = new LenVal();
                captured.Len = tdi.Len;
                captured.Val = new byte[tdi.Len];
            }
            int attempt = 0;
            // The shift state is entered once; retries come back to it through Pause below.
            GotoState(shiftState);
            while (true)
            {
                if (!ShiftJtagIoData(bits, tdi, captured, 1))
                    return XSVF_ERROR_UNKNOWN;
                // Recording Exit1 assumes the last bit was shifted with TMS high.
                m_TapState = (shiftState == SHIFTDR) ? EXIT1DR : EXIT1IR;
                if (captured == null || EqualLenVal(tdoExpected, captured, m_TdoMask))
                    break;
                // With retries at 32, the scan is shifted up to 33 times before failing.
                if (attempt++ >= retries)
                {
                    PrintLenVal("XSVF TDO expected: ", tdoExpected, TraceEventType.Error);
                    PrintLenVal("XSVF TDO captured: ", captured, TraceEventType.Error);
                    return (retries > 0) ? XSVF_ERROR_MAXRETRIES : XSVF_ERROR_TDOMISMATCH;
                }
                // Exit1 -> Pause -> Exit2 -> Shift, then a longer wait before the next try.
                GotoState(shiftState == SHIFTDR ? PAUSEDR : PAUSEIR);
                // From Pause, GotoState's search finds the Exit2 to Shift path.
                GotoState(shiftState);
                // Each retry adds a quarter to the wait, for example 100 µs becomes 125 and then
                // 156. The longer wait also applies to the final run-test wait, but m_RunTestUs
                // itself stays unchanged.
                waitUs += waitUs >> 2;
            }
            GotoState(endState);
            // The run-test wait applies only when the scan ends in Run-Test/Idle.
            if (endState == RTI && waitUs > 0)
            {
                JtagWaitTime(waitUs);
            }
            return XSVF_ERROR_NONE;
        }

        /// <summary>
        /// One piece of a multi-part DR shift (XSDRB/C/E and their TDO forms).
        /// </summary>
        private int ShiftPiece(LenVal tdi, LenVal tdoExpected, bool last)
        {
            LenVal captured = null;
            if (tdoExpected != null)
            {
                captured = new LenVal();
                captured.Len = tdi.Len;
                captured.Val = new byte[tdi.Len];
            }
            // Every piece is shifted with the full m_SdrBits length. Only the last piece raises
            // TMS on its final bit.
            if (!ShiftJtagIoData(m_SdrBits, tdi, captured, last ? 1 : 0))
                return XSVF_ERROR_UNKNOWN;
            // Pieces are not retried; the first mismatch ends the run.
            if (captured != null && !EqualLenVal(tdoExpected, captured, m_TdoMask))
                return XSVF_ERROR_TDOMISMATCH;
            if (last)
            {
                m_TapState = EXIT1DR;
                GotoState(m_EndDr);
                if (m_EndDr == RTI && m_RunTestUs > 0)
                    JtagWaitTime(m_RunTestUs);
            }
            return XSVF_ERROR_NONE;
        }

        /// <summary>
        /// Moves the TAP to the target state by the shortest TMS path. Test-Logic-Reset is always
        /// reached with five TMS ones.
        /// </summary>
        private void GotoState(int target)
        {
            // Five TMS ones reach Test-Logic-Reset from any state, so they are sent even if the
            // TAP is already there.
            if (target == TLR)
            {
                SendTms(0x1F, 5);
                m_TapState = TLR;
                return;
            }
            if (target == m_TapState)
                return;
            // Breadth-first search over the 16 states; the path is kept as TMS bits.
            int[] pathBits = new int[16];
            int[] pathLen = new int[16];
            bool[] seen = new bool[16];
            int[] queue = new int[16];
            int head = 0, tail = 0;
            queue[tail++] = m_TapState;
            seen[m_TapState] = true;
            while (head < tail)
            {
                int s = queue[head++];
                for (int tms = 0; tms < 2; tms++)
                {
                    int n = s_Next[s, tms];
                    if (!seen[n])
                    {
                        seen[n] = true;
                        // The first step ends up as the most significant bit, which matches
                        // SendTms's order. From Run-Test/Idle (1) to Shift-DR (4) the steps are
                        // TMS 1 to state 2, TMS 0 to state 3 and TMS 0 to state 4, so the bits are
                        // 100 with length 3.
                        pathBits[n] = (pathBits[s] << 1) | tms;
                        pathLen[n] = pathLen[s] + 1;
                        queue[tail++] = n;
                    }
                }
            }
            SendTms(pathBits[target], pathLen[target]);
            m_TapState = target;
        }

        /// <summary>
        /// Sends count TMS bits, most significant first, as a TMS buffer: a count byte followed by
        /// one pin state per bit.
        /// </summary>
        private void SendTms(int bits, int count)
        {
            // The count byte comes first, so the buffer is one byte longer than the number of
            // bits.
            byte[] buf = new byte[count + 1];
            buf[0] = (byte)count;
            for (int i = 0; i < count; i++)
            {
                // Output bit i is taken from bit count-1-i.
                bool high = ((bits >> (count - 1 - i)) & 1) != 0;
                buf[i + 1] = (byte)(high ? PinState.Hi : PinState.Lo);
            }
            m_EepromLatch.Ctrl((int)LatchAction.WriteTms, buf);
        }

        private int ReadNumber(int bytes)
        {
            // Big-endian, so the bytes 0x01 0x00 read as 256.
            int val = 0;
            for (int i = 0; i < bytes; i++)
            {
                int b = m_InStream.ReadByte();
                // This exception is not caught in XsvfExecute and passes to its caller.
                if (b < 0)
                    throw new EndOfStreamException("XsvfHandler - unexpected end of " + m_FileName);
                val = (val << 8) | b;
            }
            return val;
        }

        private LenVal ReadLenVal(int bytes)
        {
            LenVal lv = new LenVal();
            lv.Len = (short)bytes;
            lv.Val = new byte[bytes];
            // A single Read that returns fewer bytes than requested is treated as the end of the
            // stream.
            if (m_InStream.Read(lv.Val, 0, bytes) != bytes)
                throw new EndOfStreamException("XsvfHandler - unexpected end of " + m_FileName);
            return lv;
        }
    }
}
