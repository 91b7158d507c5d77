using System;
using System.Threading;
using HwMgr.Devices;
using PelraRel.Physics.Timing;
using HwMgr.Addresses.Serial;


namespace HwMgr.Addresses.Eeprom
{
    /// <summary>
    /// Driver for a serial EEPROM built of 16-bit words. Byte offsets are halved into word
    /// addresses, and the even byte is the high half of each word.
    /// </summary>
    public class SpieNM93Cx6EepromAddress : EepromAddress
    {
        private const byte writeShift = 16;
        private const byte readShift = 17;

        /// <summary>
        /// Bus command of a packet that clocks its data field out.
        /// </summary>
        private static class Cmd
        {
            public const int doData = PcsBits.BusDataMask;
        }

        private EepromPart m_EeProm;
        private ushort m_PauseCount;

        protected SpieNM93Cx6EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle, EepromPart part)
            : base(devIn, abortHandle)
        {
            m_EeProm = part;
        }

        public override int MaxAddress
        {
            get
            {
                return m_EeProm.MaxByteAdrs;
            }
        }

        /// <summary>
        /// write a block data. The start and end adresses need not be word
        /// aligned.
        /// </summary>
        /// <param name="byteCount">number of bytes to write</param>
        /// <param name="srcPtr">pointer for data bytes</param>
        /// <param name="startOffset">byte offset to write to</param>
        public override void write(int byteCount, byte[] srcPtr, int startOffset)
        {
            uint eeAdrs;
            ushort value;
            int decstr = 0;

            // For example, byte offset 7 is word 3, low byte.
            eeAdrs = (uint)startOffset / 2;

            // An odd start lands in the low half. The high half is kept by reading the word and
            // modifying it.
            if ((startOffset & 1) != 0)
            {
                value = readWord(eeAdrs); // two byte boundary
                value &= 0xff00; // clear the lower byte
                value |= srcPtr[decstr++];
                byteCount--;
                writeWord(eeAdrs++, value); // write the initial byte
            }

            while (byteCount != 0)
            {
                // The even byte goes in the high half.
                value = (ushort)(srcPtr[decstr++] << 8);
                if ((--byteCount) != 0)
                {
                    value |= srcPtr[decstr++];
                    byteCount--;
                }
                else
                {
                    // An odd trailing byte keeps the stored low half of its word.
                    value |= (ushort)(readWord(eeAdrs) & 0xff);
                }

                writeWord(eeAdrs++, value);
            }
        }

        /// <summary>
        /// read a block of data bytes. The address range need not to be
        /// word aligned.
        /// 
        /// Assumes simple byte array, sizeof des[i] ==1
        /// </summary>
        /// <param name="byteCount">number of bytes to read</param>
        /// <param name="trgtPtr">array to write read data to</param>
        /// <param name="startOffset">byte offset to begin read from</param>
        public override void read(int byteCount, byte[] trgtPtr, int startOffset)
        {
            uint eeAdrs;
            int i;
            int wordCount;

            // determine the number of words required
            if ((startOffset & 1) != 0)
            {
                // handle the trailing one pair byte case by adding extra
                wordCount = (byteCount + 2) / 2;
            }
            else
            {
                wordCount = (byteCount + 1) / 2;
            }

            // The two extra entries hold the header, so data results start at index 2.
            wordCount += 2; // pad for hardware loop pipelines

            uint[] tmpBuf;

            // since length as unknown at compile time steel use a buffer
            using (SpieDataBuffer<LongPack> tran1 = new SpieDataBuffer<LongPack>(wordCount))
            {
                tmpBuf = new uint[wordCount];

                SetupHeader(tran1, wordCount);
                SetupAddressAndDirection(tran1, 0);
                i = 1;
                eeAdrs = (uint)startOffset / 2;
                // One read command is queued per word, filling entries 2 onward.
                for (int n = 2; n < wordCount; n++)
                {
                    ++i;
                    tran1.data[i].cmdVal = (ushort)((m_EeProm.CmdWidth + readShift) << 8 | Cmd.doData);
                    tran1.data[i].dataVal = (m_EeProm.ReadCmd | eeAdrs) << readShift;
                    eeAdrs++; // is next word.
                }
                SetupBlockingIo();
                try
                {
                    BufferMgr.ReadWait(tran1, tran1.Size, tmpBuf, (uint)(tmpBuf.Length * 4), BufferIoCtrl, -1);
                }
                catch (Exception e)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("SpieNM93Cx6EepromAddress::read, " + e.Message);
                }
            }// SpieDataBuffer<LongPack> using b

            int trg = 0;
            // Read results begin after the two header entries.
            wordCount = 2; // skip over the header
            if ((startOffset & 1) != 0)
            {
                // handle trailing front of data bytes
                trgtPtr[trg++] = (byte)tmpBuf[wordCount++];
                byteCount--;
            }

            while (byteCount > 0)
            {
                trgtPtr[trg++] = (byte)(tmpBuf[wordCount] >> 8);
                if ((--byteCount) != 0)
                {
                    trgtPtr[trg++] = (byte)tmpBuf[wordCount++];
                    byteCount--;
                }
            }
        }

        public override void Init()
        {
            base.Init();

            // we need a small delay after the address byte is sent.
            m_PauseCount = (ushort)(SerialAddress.SBusDelayCount(0.0025, DevSpeed));
        }

        private ushort readWord(uint eeAdrs)
        {
            uint[] readData = new uint[3];
            using (SpieDataBuffer<LongPack> wrt1 = new SpieDataBuffer<LongPack>(3))
            {
                SetupHeader(wrt1, 3);
                SetupAddressAndDirection(wrt1, (ushort)(m_EeProm.CmdWidth + readShift));
                wrt1.data[2].dataVal = (m_EeProm.ReadCmd | eeAdrs) << readShift;
                SetupBlockingIo();

                try
                {
                    BufferMgr.ReadWait(wrt1, wrt1.Size, readData, (uint)(readData.Length * 4), BufferIoCtrl, -1);
                }
                catch (Exception e)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("AD9954Address::vread, " + e.Message);
                }
            }// SpieDataBuffer<LongPack> using b

            // The word result comes back in slot 2, after the header.
            return (ushort)readData[2];
        }

        private void writeWord(uint eeAdrs, ushort value)
        {
            using (SpieDataBuffer<LongPack> tran3 = new SpieDataBuffer<LongPack>(9))
            {
                SetupHeader(tran3, 9);
                SetupAddressAndDirection(tran3, (ushort)m_EeProm.CmdWidth);

                //
                // write enable
                //
                tran3.data[2].dataVal = m_EeProm.WriteEnableCmd;

                //
                // write word
                //
                tran3.data[3].cmdVal = (ushort)((m_EeProm.CmdWidth + writeShift) << 8 | Cmd.doData);
                // The data fills the low 16 bits, with the command and word address shifted above
                // it.
                tran3.data[3].dataVal = value | (m_EeProm.WriteCmd | eeAdrs) << writeShift;

                //
                // delay loop, note cs must be low in this loop during writes
                //
                tran3.data[4].cmdVal = tran3.data[5].cmdVal = tran3.data[6].cmdVal =
                    tran3.data[7].cmdVal = 0x104F;
                tran3.data[4].dataVal = tran3.data[5].dataVal = tran3.data[6].dataVal =
                    tran3.data[7].dataVal = m_PauseCount;

                //
                // deselect - write disable off
                //
                tran3.data[8].cmdVal = (ushort)(m_EeProm.CmdWidth << 8 | Cmd.doData);
                // Write disable is sent after every word so the part does not stay write-enabled.
                tran3.data[8].dataVal = m_EeProm.WriteDisableCmd;

                try
                {
                    BufferMgr.WriteNoWait(tran3, tran3.Size);
                }
                catch (Exception e)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("SpieNM93Cx6EepromAddress::writeWord, " + e.Message);
                }
            }// SpieDataBuffer<LongPack> using
        }
    }
}
