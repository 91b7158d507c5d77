/*
 * Drives a memory-mapped serial bridge by writing command words and data through pointers derived
 * from one base address, then polling a status register and checking an error register. Register
 * reads and writes of 8, 16 or 32 bits go through readIlb and writeIlb. The Presto methods pack an
 * address and data into serial words and unpack 16-bit results, and the 64-bit variants span four
 * consecutive addresses. Each transfer is bracketed by LockIlb and UnlockIlb on an optional shared
 * monitor object. SetBaseAddress must come before any access, and SetLockHandle after it, since
 * SetBaseAddress clears the lock handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

using PelraRel.Physics.Timing;

namespace HwMgr.Devices
{
    public class CrfsSerialDevice
            : HardwareDevice
    {
        #region Private members
        const int sm_bridgeTemplate = 0x4F00;               // CRFS bridge command
        const int sm_baudRate = 14;
        const int sm_bridgeOffset = 0x100;                  // CRFS bridge command offset
        const int sm_statusOffset = 0x400;                  // CRFS status register offset
        const int sm_errorOffset = 0x418;                   // CRFS error register offset
        const int sm_dataOffset = 0x020800;                 // CRFS data buffer offset
        const int sm_writeOffset = 0x024000;                // CRFS serial write buffer offset

        const int sm_prestoWriteReadAddr = 30;
        const int sm_prestoReadAddr = 31;

        /// <summary>
        /// The derived pointers below are set only when a non-zero base is given; otherwise they
        /// keep their earlier values, which start as IntPtr.Zero.
        /// </summary>
        IntPtr baseAddress;
        IntPtr bridgeAddress;
        IntPtr writeAddress;
        IntPtr dataAddress;
        IntPtr statusAddress;
        IntPtr errorAddress;
        /// <summary>
        /// Optional shared monitor; when it is null, LockIlb and UnlockIlb do nothing and transfers
        /// run without synchronization.
        /// </summary>
        object m_LockHandle;
        #endregion

        public CrfsSerialDevice()
            : base("", "")
        {
        }

        public void SetBaseAddress(IntPtr baseAddressIn)
        {
            baseAddress = baseAddressIn;

            // Compute specific addresses
            if (baseAddress != IntPtr.Zero)
            {
                bridgeAddress = IntPtr.Add(baseAddress, sm_bridgeOffset);
                writeAddress = IntPtr.Add(baseAddress, sm_writeOffset);
                dataAddress = IntPtr.Add(baseAddress, sm_dataOffset);
                statusAddress = IntPtr.Add(baseAddress, sm_statusOffset);
                errorAddress = IntPtr.Add(baseAddress, sm_errorOffset);
            }

            // Clearing the lock here means SetLockHandle has to be called after SetBaseAddress for
            // locking to take effect.
            m_LockHandle = null;
        }

        public void SetLockHandle(object lockHandleIn)
        {
            m_LockHandle = lockHandleIn;
        }

        #region CRFS register access
        public void readRegister(uint address, ref byte rtrnVal)
        {
            // The incoming value is sent as the initial data word and the result overwrites it;
            // the byte cast keeps only the low 8 bits of what readIlb returns.
            uint data = rtrnVal;
            rtrnVal = (byte)readIlb(address, data, 8);
        }

        public void writeRegister(uint address, byte rtrnVal)
        {
            writeIlb(address, rtrnVal, 8);
        }

        public void readRegister(uint address, ref ushort rtrnVal)
        {
            uint data = rtrnVal;
            rtrnVal = (ushort)readIlb(address, data, 16);
        }

        public void writeRegister(uint address, ushort rtrnVal)
        {
            writeIlb(address, rtrnVal, 16);
        }

        public void readRegister(uint address, ref uint rtrnVal)
        {
            uint data = rtrnVal;
            rtrnVal = readIlb(address, data, 32);
        }

        public void writeRegister(uint address, uint rtrnVal)
        {
            writeIlb(address, rtrnVal, 32);
        }

        #endregion

        #region CRFS PRestoC access
        public uint readPresto(uint address)
        {
            int bridgeCmd;
            uint serialCmd;
            uint retVal;

            // address PRestoC read
            bridgeCmd = unchecked((int)0xE0004F1E);
            // The address is shifted left by two and bit 0 is set, so address 5 gives 0x15.
            serialCmd = (address << 2) | 1;

            LockIlb();
            Marshal.WriteInt32(bridgeAddress, bridgeCmd);
            Marshal.WriteInt32(writeAddress, (int)serialCmd);

            // read PRestoC value
            bridgeCmd = unchecked((int)0xE0006F1F);
            serialCmd = 0;

            Marshal.WriteInt32(bridgeAddress, bridgeCmd);
            Marshal.WriteInt32(dataAddress, (int)serialCmd);

            waitForIdle();
            retVal = (uint)Marshal.ReadInt32(dataAddress);
            // The value sits in bits 7 through 22 of the data word; shifting right by 7 and
            // masking with 0xFFFF keeps those 16 bits.
            retVal = (retVal >> 7) & 0xFFFF;
            checkForError();
            UnlockIlb();

            return (retVal);
        }

        public void writePresto(uint address, uint data)
        {
            int bridgeCmd = unchecked((int)0xE0006F1E);
            // Data is placed from bit 8 up and the address from bit 2 up, with bit 0 clear. For
            // example, address 5 with data 0x1234 gives 0x123414. Data bits above bit 23 are
            // shifted out of the 32-bit word.
            int serialCmd = (int)(data << 8) | (int)(address << 2);

            LockIlb();
            Marshal.WriteInt32(bridgeAddress, bridgeCmd);
            Marshal.WriteInt32(writeAddress, serialCmd);
            waitForIdle();
            checkForError();
            UnlockIlb();
        }

        public ulong readPresto64(uint address)
        {
            int bridgeCmd;
            uint serialCmd;
            uint rtrnVal;
            ulong retVal = 0;
            int addrIdx;

            LockIlb();
            // All four reads are queued first, each into its own 4-byte slot of the data buffer,
            // before any result is collected.
            for (addrIdx = 0; addrIdx < 4; addrIdx++)
            {
                // address PRestoC read
                bridgeCmd = unchecked((int)0xE0004F1E);
                serialCmd = (uint)(((address + addrIdx) << 2) | 1);
                Marshal.WriteInt32(bridgeAddress, bridgeCmd);
                Marshal.WriteInt32(writeAddress, (int)serialCmd);

                // read PRestoC value
                bridgeCmd = unchecked((int)0xE0006F1F);
                serialCmd = 0;

                Marshal.WriteInt32(bridgeAddress, bridgeCmd);
                // This offset is addrIdx * 4 bytes, matching the collection loop below.
                Marshal.WriteInt32(IntPtr.Add(dataAddress, addrIdx * 4), (int)serialCmd);
            }
            for (addrIdx = 0; addrIdx < 4; addrIdx++)
            {
                waitForIdle();
                rtrnVal = (uint)Marshal.ReadInt32(IntPtr.Add(dataAddress, addrIdx * 4));
                rtrnVal = (rtrnVal >> 7) & 0xFFFF;
                // Word i lands at bits 16*i, so the word at address fills the lowest 16 bits and
                // the word at address+3 the highest.
                retVal |= (ulong)rtrnVal << (addrIdx * 16);
            }
            checkForError();
            UnlockIlb();

            return (retVal);
        }

        public void writePresto64(uint address, ulong data)
        {
            // Each word is a separate writePresto call that takes and releases the lock on its
            // own, so other threads can run between the four writes.
            for (int wordIdx = 0; wordIdx < 4; wordIdx++)
            {
                uint wordData = (uint)((data >> (wordIdx * 16)) & 0xFFFF);
                writePresto(address + (uint)wordIdx, wordData);
            }
        }

        #endregion

        #region Low level IO
        void waitForIdle()
        {
            int idleBits;
            DelayTimer delayTmr = new DelayTimer();

            // Delay for max 1 msec
            delayTmr.SetDelay(0.001);

            // Polls until status bit 0x1000 is set or the 1 ms timer expires. It returns the same
            // way in both cases, so callers go on to read data or check errors either way.
            do
            {
                idleBits = System.Runtime.InteropServices.Marshal.ReadInt32(statusAddress);
            } while (((idleBits & 0x1000) == 0) && (delayTmr.DelayDone() == false));
        }

        UInt32 readIlb(uint address, uint data, int bitCount)
        {
            // For 8, 16 and 32 bits, byteCount is 1, 2 and 4, and bitOffset is 0 each time, so the
            // shifts by bitOffset leave the data unchanged.
            int byteCount = (bitCount + 7) / 8;
            int bitOffset = bitCount % 8;

            // The command adds (byteCount-1) at bit 12 and the low byte of the address. For
            // example, 16 bits at address 0x12 gives 0xE0004F00 + 0x1000 + 0x12 = 0xE0005F12.
            int bridgeCmd = unchecked((int)0xE0004F00) + ((byteCount - 1) << 12) + (Byte)address;

            LockIlb();
            Marshal.WriteInt32(bridgeAddress, bridgeCmd);
            Marshal.WriteInt32(dataAddress, (int)data << bitOffset);
            waitForIdle();
            data = (uint)Marshal.ReadInt32(dataAddress);
            checkForError();
            UnlockIlb();

            return (data >> bitOffset);
        }

        void writeIlb(uint address, uint value, int bitCount)
        {
            int byteCount = (bitCount + 7) / 8;
            int bitOffset = bitCount % 8;
            int bridgeCmd = unchecked((int)0xE0004F00) + ((byteCount - 1) << 12) + (Byte)address;

            LockIlb();
            Marshal.WriteInt32(bridgeAddress, bridgeCmd);
            // Unlike readIlb, the value goes to the write buffer and nothing is read back.
            Marshal.WriteInt32(writeAddress, (int)value << bitOffset);
            waitForIdle();
            checkForError();
            UnlockIlb();
        }
        #endregion

        void checkForError()
        {
            int errorBits;

            errorBits = Marshal.ReadInt32(errorAddress);

            // Only bit 0 of the error register is tested; other bits are ignored. A 1 is written
            // back to the register before the exception is raised.
            if ((errorBits & 0x0001) != 0)
            {
                Marshal.WriteInt32(errorAddress, 1);
                // When this throws, the caller's UnlockIlb is skipped, so the shared lock taken by
                // LockIlb is released here first.
                UnlockIlb();
                throw new Exception("CRFS ILB error detected");
            }
        }

        private void LockIlb()
        {
            // Monitor.Enter is reentrant, so a thread that already holds the lock can nest calls,
            // but each Enter needs a matching Exit.
            if (m_LockHandle != null)
            {
                Monitor.Enter(m_LockHandle);
            }
        }

        private void UnlockIlb()
        {
            if (m_LockHandle != null)
            {
                Monitor.Exit(m_LockHandle);
            }
        }
    }
}
