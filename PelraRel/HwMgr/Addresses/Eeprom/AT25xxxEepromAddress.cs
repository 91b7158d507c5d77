/*
 * Drives an SPI serial EEPROM through serial-bus command buffers. Each operation fills a
 * SpieDataBuffer, starting with SetupHeader and SetupAddressAndDirection. It then puts the part's
 * command from the EepromPart descriptor, plus any address, into the entry at index 2, and hands
 * the buffer to BufferMgr. Reads unpack 32-bit result words into the caller's array, most
 * significant byte first. WriteData splits writes into full pages, reading back the bytes it does
 * not change on a partly covered page, and ends with a write-disable. Init must run first, because
 * it computes the page-write pause and writes the initial status value.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using PelraRel.Physics.Logging;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom {
    public class AT25xxxEepromAddress : EepromAddress {
        protected EepromPart m_Part;
        private const int statusInit = 0x00;
        /// <summary>
        /// Index of the first buffer entry that this class fills; the entries before it are left to
        /// SetupHeader and SetupAddressAndDirection.
        /// </summary>
        private const int headOfst = 2;
        /// <summary>
        /// ioSize adds this count to the number of data words, and unpacking of the result starts
        /// at this index of localBuffer.
        /// </summary>
        private const int initialReadBytes = 3; // at the data start an instruction is output, so extra words are read
        /// <summary>
        /// Set in Init from 0.0025 s at DevSpeed; it is 0 until Init runs, and WritePage sends its
        /// pause entries with whatever value it holds.
        /// </summary>
        protected ushort pauseCount; // 5msec in SPI clock values (minimum delay to page writes)

        /// <summary>
        /// Shift that places a read or write command above a 16-bit address in one data word; it is
        /// also part of the transfer width for those commands.
        /// </summary>
        protected int adrsBits     = 16;
        protected uint adrsMask     = 0x0ffff;

        public AT25xxxEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle, EepromPart partIn)
            : base(devIn, abortHandle) {
            m_Part = partIn;
            // ReadData and WritePage move data as 32-bit words of four bytes each, so a page must
            // be a whole number of words.
            Debug.Assert(m_Part.BytesPerPage % 4 == 0);
        }

        public override int MaxAddress {
            get { return m_Part.MaxByteAdrs; }
        }

        public override void Init() {
            base.Init();
            // WritePage appends two pause entries carrying this count after each page's data.
            pauseCount = (ushort)SerialAddress.SBusDelayCount(0.0025, DevSpeed);
            // Every Init writes status value 0 to the part.
            WriteStatus(statusInit);
        }

        public override void read(int byteCount, byte[] trgtPtr, int startOffset) {
            // Zero or negative counts and negative device offsets are ignored without error;
            // trgtPtr is filled from index 0, and startOffset is the EEPROM byte address.
            if(byteCount > 0 && startOffset>=0)
                ReadData(byteCount, trgtPtr, startOffset);
        }

        public override void write(int byteCount, byte[] trgtPtr, int startOffset) {
            // Zero or negative counts and negative offsets do nothing; srcPtr is read from index
            // 0, and startOffset is the EEPROM byte address of its first byte.
            if (byteCount > 0 && startOffset>=0)
                WriteData(byteCount, trgtPtr, startOffset);
        }

        protected virtual void WriteStatus(byte value) {
            using(var sbBuffer = new SpieDataBuffer<WordPack>(3)) {
                // set up header for operation
                SetupHeader(sbBuffer, 3);
                // The width is the command plus 8 data bits: the command goes in the upper byte of
                // entry 2 and the new status byte in the lower byte.
                SetupAddressAndDirection(sbBuffer, (ushort)(m_Part.CmdWidth+8));
                sbBuffer.data[2].dataVal =(ushort)( (m_Part.WriteStatusCmd << 8) | value);
                try {
                    BufferMgr.WriteNoWait(sbBuffer, sbBuffer.Size);
                } catch(Exception e) {
                    // The error is logged, not rethrown, so the caller sees no failure.
                    SerialAddressBufferMgr.TimeStampRuntimeError("At25xxxEepromAddress.writeStatus, "+ e.Message);
                }
            }
        }

        protected virtual void WriteDisable() {
            using(var sbBuffer = new SpieDataBuffer<WordPack>(3)) {
                // set up header for operation
                SetupHeader(sbBuffer, 3);
                // Write-disable is a bare command with no address or data, so the width is just
                // CmdWidth.
                SetupAddressAndDirection(sbBuffer, (ushort) m_Part.CmdWidth);
                sbBuffer.data[2].dataVal = (ushort)m_Part.WriteDisableCmd;
                try {
                    BufferMgr.WriteNoWait(sbBuffer, sbBuffer.Size);
                } catch(Exception e) {
                    SerialAddressBufferMgr.TimeStampRuntimeError("AtX25xxxEepromAddress::writeDisable, " + e.Message);
                }
            }
        }

        protected virtual void WriteData(int byteCount, byte[] srcPtr, int startOffset) {
            // 1. convert srcPtr data to the write pages
            // 2. write those pages
            byte[] pgBuffer;
            var pgOffset = 0;                                           // offset within page
            var pgSize = m_Part.BytesPerPage;                           // # of bytes in a page
            // Rounds startOffset down to its page start; with 16-byte pages, startOffset 20 gives
            // pgPosition 16.
            var pgPosition = pgSize * (startOffset / pgSize);           // page starting byte address
            var usrSrcOfst = 0;                                         // user buffer data start offset

            // prepare a generic page buffer
            pgBuffer = new byte[pgSize];

            // handle mid page start
            if (!(startOffset == pgPosition)) {
                // The bytes between the page start and startOffset (4 in the example) are read
                // from the part into pgBuffer[0..3], so they are written back unchanged.
                var leftOverData = startOffset - pgPosition;
                read(leftOverData, pgBuffer, pgPosition);       // read leading page data in
                pgOffset = leftOverData;                        // set offset to the data end in the page buffer

                // if write fits is single page
                if (!((byteCount+leftOverData) < pgSize)) {
                    // Runs only when the write reaches the end of this page: the rest of the page
                    // is filled from srcPtr and written. For 30 bytes at 20, 12 bytes complete
                    // page 16 and 18 remain; a shorter write keeps pgOffset and is finished in the
                    // last-page step.
                    for (var i = leftOverData; i < pgSize;++i) {
                        pgBuffer[pgOffset++] = srcPtr[usrSrcOfst++];
                        --byteCount;
                    }
                    WritePage(pgBuffer, pgPosition);
                    pgPosition += pgSize;
                    pgOffset = 0;
                }
            }

            // 1-N page handling, whole pages only
            while(!((byteCount) < pgSize)) {
                // Whole pages are copied straight from srcPtr; in the example this writes page 32
                // and leaves 2 bytes.
                for (var i = 0; i < pgSize;++i) {
                    pgBuffer[pgOffset++] = srcPtr[usrSrcOfst++];
                    --byteCount;
                }
                WritePage(pgBuffer, pgPosition);
                pgPosition += pgSize;
                pgOffset = 0;
            }

            // handle partial last page
            if (byteCount > 0) {
                // The page tail after the new bytes is read from the part and placed behind them.
                // In the example, 14 bytes from address 50 go to pgBuffer[2..15]. For 5 bytes at
                // 20, 7 bytes from address 25 go to pgBuffer[9..15], and the 4 leading bytes are
                // already at [0..3].
                var cpyOfst = pgOffset;  // add partial to user src
                var leftOverData = new byte[pgSize - cpyOfst - byteCount];
                read((pgSize - cpyOfst - byteCount), leftOverData, pgPosition+cpyOfst+byteCount);
                Array.Copy(leftOverData,0,pgBuffer,cpyOfst+byteCount, leftOverData.Length);
                for(var i = 0; i < byteCount; ++i) {
                    pgBuffer[pgOffset++] = srcPtr[usrSrcOfst++];
                }
                WritePage(pgBuffer, pgPosition);
            }
            // Sent after each write, including one that ends exactly on a page boundary.
            WriteDisable();
        }

        protected virtual void ReadData(int byteCount, byte[] trgtPtr, int startOffset) {

            // Rounds up to whole 32-bit words: 5 bytes give (4/4)+1 = 2 words.
            var dataCount = ((byteCount - 1) / 4 + 1);
            // With 2 data words there are 5 entries: index 2 carries the command and address, and
            // indices 3 and 4 each return one data word.
            var ioSize = initialReadBytes + dataCount;

            // first buffer read is garbage (clocking instruction into part)
            // Then address, then data requests

            var localBuffer = new uint[ioSize];

            using(var sbBuffer = new SpieDataBuffer<LongPack>(ioSize)) {
               // set up header for operation
                SetupHeader(sbBuffer, ioSize);
                SetupAddressAndDirection(sbBuffer, (ushort)(m_Part.CmdWidth+adrsBits), false, true);

                // middle buffer segment to read first data from part after clocking out instruction
                var bufPos = headOfst;
                // The read command sits above a 16-bit address; the ushort cast keeps only the low
                // 16 bits of startOffset.
                sbBuffer.data[bufPos].dataVal = (m_Part.ReadCmd<<adrsBits) | (ushort)startOffset;

                // Every data entry except the last gets the same command word; the final entry
                // below gets a different one.
                for(var i = 1 ; i < dataCount; ++i) {
                    ++bufPos;
                    sbBuffer.data[bufPos].cmdVal = 0x209B;
                    sbBuffer.data[bufPos].dataVal = 0;
                }

                // the last word
                ++bufPos;
                sbBuffer.data[bufPos].cmdVal = 0x201B;
                sbBuffer.data[bufPos].dataVal = 0;
                SetupBlockingIo();
                try {
                    // Requests ioSize*4 bytes, one uint per entry. A failure is only logged, and
                    // the unpacking below still runs on whatever localBuffer holds.
                    BufferMgr.ReadWait(sbBuffer, sbBuffer.Size, localBuffer, (uint)(ioSize*4), BufferIoCtrl);
                } catch(Exception e) {
                    SerialAddressBufferMgr.TimeStampRuntimeError("AtX25xxxEepromAddress::readData, " + e.Message);
                }
            }
            int lclCnt, trgtCnt;
            uint lclData;
            trgtCnt = 0;
            // Skips the first initialReadBytes results and unpacks each later word top byte first;
            // the last word may give fewer than four bytes. For example, 5 bytes take 4 from
            // localBuffer[3] and 1 from localBuffer[4].
            for(var i = initialReadBytes; i < ioSize;++i) {
                lclCnt = 0;
                lclData = localBuffer[i];
                while(lclCnt < 4 && byteCount != 0) {
                    trgtPtr[trgtCnt++] = (byte) (lclData >> 24);
                    lclData <<= 8;
                    --byteCount;
                    ++lclCnt;
                }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ioBuffer
        {
            public SpieDataHeader head;
            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 3)]
            public WordPack[] data;
        }

        protected virtual void WritePage(byte[] srcPtr, int pageStart) {
            uint trgtData;
            var trgtDataOfst = 0;
            // Page size in 32-bit words; 16-byte pages give 4.
            var pageSize = m_Part.BytesPerPage / 4;
            // Two header entries, write-enable, command plus address, the data words and two
            // pauses: 4+4+2 = 10 entries for 16-byte pages.
            var wrPgSize = 4 + pageSize + 2;

            SpieDataBuffer<LongPack> sbBuffer = new SpieDataBuffer<LongPack>(wrPgSize);
            try {
                // set up header for operation
                SetupHeader(sbBuffer, wrPgSize);
                SetupAddressAndDirection(sbBuffer,(ushort) (m_Part.CmdWidth));
                // Entry 2 sends write-enable ahead of the write command in the same buffer.
                var bufPos = 2;
                // the Nth to last buffer segment
                sbBuffer.data[bufPos].dataVal = m_Part.WriteEnableCmd;

                // middle buffer segment initiating first data write part
                ++bufPos;
                // Entry 3 carries the write command and page address, with the width
                // CmdWidth+adrsBits in the upper byte of its command value; no page data goes in
                // this entry.
                sbBuffer.data[bufPos].cmdVal = (ushort) ((m_Part.CmdWidth+adrsBits)<<8 | 0x1B | 0x80);
                sbBuffer.data[bufPos].dataVal = (m_Part.WriteCmd<<adrsBits) | (ushort)pageStart;

                // Entries 4 onward hold the page bytes, four per word, big-endian; for 16-byte
                // pages, entries 4 to 6 take bytes 0 to 11.
                for (var i = 1; i < pageSize; ++i) {
                    ++bufPos;
                    sbBuffer.data[bufPos].cmdVal = 0x209B;
                    trgtData = 0;
                    for (var j = 0; j < 4; ++j) {
                        trgtData <<= 8;
                        trgtData |= srcPtr[trgtDataOfst++];
                    }
                    sbBuffer.data[bufPos].dataVal = trgtData;
                }

                // the third to last buffer segment
                ++bufPos;
                // The final data word (bytes 12 to 15 of a 16-byte page) uses a different command
                // value from the data entries before it.
                sbBuffer.data[bufPos].cmdVal = 0x201B;

                // the last words
                trgtData = 0;
                for (var j = 0; j < 4; ++j) {
                    trgtData <<= 8;
                    trgtData |= srcPtr[trgtDataOfst++];
                }
                sbBuffer.data[bufPos].dataVal = trgtData;

                ++bufPos;
                // Two identical pause entries, each carrying pauseCount, follow the page data in
                // the same buffer.
                sbBuffer.data[bufPos].cmdVal = 0x104F;
                sbBuffer.data[bufPos].dataVal = pauseCount;

                ++bufPos;
                sbBuffer.data[bufPos].cmdVal = 0x104F;
                sbBuffer.data[bufPos].dataVal = pauseCount;

                try {
                    BufferMgr.WriteNoWait(sbBuffer,sbBuffer.Size);
                 } catch (Exception e) {
                    SerialAddressBufferMgr.TimeStampRuntimeError("AtX25xxxEepromAddress::writePage, " + e.Message);
                }
            } finally {
                 if (sbBuffer!=null) sbBuffer.Dispose();
            }
        }

        protected virtual byte ReadStatus() {
            var localBuffer = new ushort[3];

            using(var sbBuffer = new SpieDataBuffer<WordPack>(3)) {
                // set up header for operation
                SetupHeader(sbBuffer, 3);
                SetupAddressAndDirection(sbBuffer, (ushort) (m_Part.CmdWidth+8));
                sbBuffer.data[2].dataVal = (ushort) (m_Part.ReadStatusCmd<<8);
                SetupBlockingIo();
                try {
                    BufferMgr.ReadWait(sbBuffer, sbBuffer.Size, localBuffer, (uint)(2*localBuffer.Length),BufferIoCtrl);
                } catch(Exception e) {
                    SerialAddressBufferMgr.TimeStampRuntimeError("AtX25xxxEepromAddress::readStatus, " + e.Message);
                }
            }
            // The status byte is the low byte of the third returned ushort; after a logged read
            // failure it is whatever localBuffer holds there, which starts at 0.
            return((byte)localBuffer[2]);
        }
    }
}
