#region using

using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Addresses.Usb;
using HwMgr.Devices;
#endregion using

namespace HwMgr.Addresses.Eeprom
{
	/// <summary>
	/// Special addressing mode for WinUsb eeprom devices interfaced with Cypress EZ-USB AN2131.
	/// All USB eeprom device is programmed to appear in 64-byte pages, so all 64 bytes of eeprom appear at any given address
	/// </summary>

	[XmlType("WinUsbEepromBlock")]
	public class WinUsbEepromBlockAddress : WinUsbAddress, IEepromAddress
	{
	    /// <summary>
	    /// Every USB transfer and every block command works on this many bytes; block numbers are
	    /// byte addresses divided by it.
	    /// </summary>
	    private const int sm_BlockSize = 64;

		/// <summary>
		/// Byte address of the last EEPROM byte, filled in by Init and used to clamp start offsets
		/// in read and write.
		/// </summary>
		protected int m_EeMaxAddress;

		public WinUsbEepromBlockAddress( HardwareDevice devIn, EventWaitHandle abortHandle )
			: base( devIn, abortHandle )
		{
		}

		public override AccessType DefaultAccess
		{
			get { return AccessType.ReadWrite; }
		}

		#region IEepromAddress Members
		public int MaxAddress
		{
			// Asks the device for its block count in hex and turns it into the last byte address.
			// For example, a reply of "10" means 16 blocks, so the last address is 16 * 64 - 1 =
			// 1023. If there is no reply, the cached m_EeMaxAddress is returned instead.
			get
			{

				string cmd = "SYST:MAXENTRY?";
				m_UsbDevice.Send ( cmd, cmd.Length, m_WritePipe, m_AbortHandle );
				int cnt;
				string eeStr;
				bool success = m_UsbDevice.Receive ( out eeStr, 64, out cnt, m_ReadPipe, m_AbortHandle );
				long maxaddr;
				if ( ( cnt > 0 ) && success )
				{
					// A reply that is not valid hex makes Convert throw here, before any fallback
					// is used.
					long ee = Convert.ToInt64 ( eeStr, 16 );
					maxaddr = ( ee * sm_BlockSize ) - 1;
				}
				else
				{
					maxaddr = m_EeMaxAddress;
				}
				// A block count above 33,554,432 would overflow int, so this cast only holds for
				// devices smaller than that.
				return (int)maxaddr;
			}
		}

		public int SlotValue
		{
			get { return(0); }
		}

		public EepromAddress.BusType AddressBusType
		{
			get { return EepromAddress.BusType.Usb; }
		}
		#endregion

		#region IAddress Members
		public override void Init()
		{
			base.Init();
			// Zeroing first means a failed query inside MaxAddress falls back to 0 and not to a
			// value left from an earlier Init.
			m_EeMaxAddress = 0;
			m_EeMaxAddress = MaxAddress;
		}
		#endregion
        #region Intermediate IO Protocols

        /// <summary>
        /// Writes an arbitrary amount of data at a given address. This method is used by higher-level
        /// classes to interact with the eeprom.
        /// </summary>
        /// <param name="byteCount">Number of bytes to write</param>
        /// <param name="srcPtr">Location of data to write</param>
        /// <param name="startOffset">Eeprom address at which to write the data</param>
        public virtual void write(int byteCount, byte[] srcPtr, int startOffset)
		{
		    // Only the start offset is clamped. The byte count is not trimmed to fit inside the
		    // EEPROM.
		    if (startOffset > m_EeMaxAddress)
		    {
		        startOffset = m_EeMaxAddress;
		    }
            BlockParams parms = new BlockParams();
            // The range is split into a partial head block, whole body blocks and a partial tail
            // block, and each part is sent with its own command.
            parms = CalculateBlockParameters(startOffset, byteCount);
            //take the EEPROM out of read-only mode. Unlock it.
            SetLock(false);
            
            // if HEAD Block
            if (parms.Head.len != 0)
            {
                // Squash it to 64 bytes for 64-byte USB
                byte[] headCacheBlock = new byte[sm_BlockSize];
                // A partial block is read, patched and written back in full, so bytes outside the
                // requested range keep their stored values.
                ReadBlock(parms.Head.blockNumber, headCacheBlock);
                Buffer.BlockCopy(srcPtr, parms.Head.bufferOffset, headCacheBlock, parms.Head.blockOffset, parms.Head.len);
                WriteBlock(parms.Head.blockNumber, headCacheBlock);
            }
            if (parms.Body.numBlocks != 0)
            {
                WriteBlocks(parms.Body.firstBlock, parms.Body.numBlocks, srcPtr, parms.Body.bufferOffset);
            }
            // if TAIL Block               
            if (parms.Tail.len != 0)
            {
                // Squash it to 64 bytes for 64-byte USB
                byte[] tailCacheBlock = new byte[sm_BlockSize];
                ReadBlock(parms.Tail.blockNumber, tailCacheBlock);
                Buffer.BlockCopy(srcPtr, parms.Tail.bufferOffset, tailCacheBlock, parms.Tail.blockOffset, parms.Tail.len);
                WriteBlock(parms.Tail.blockNumber, tailCacheBlock);
            }
            //put the EEPROM back into read-only mode. Lock it.
            SetLock(true);
		}

        /// <summary>
        /// Reads an arbitrary amount of data from eeprom. This method is used by higher-level classes to
        /// interact with the eeprom.
        /// </summary>
        /// <param name="byteCount">Amount of data to read</param>
        /// <param name="trgtPtr">Location in which to store read-back data</param>
        /// <param name="startOffset">Eeprom address from which to read</param>
        public virtual void read(int byteCount, byte[] trgtPtr, int startOffset)
		{
		    if (startOffset > m_EeMaxAddress)
		    {
		        startOffset = m_EeMaxAddress;
		    }
            BlockParams parms = new BlockParams();
            parms = CalculateBlockParameters(startOffset, byteCount);
            // if HEAD Block
            if (parms.Head.len != 0) 
            {
                // Squash it to 64 bytes for 64-byte USB
                byte[] headCacheBlock = new byte[sm_BlockSize];
                ReadBlock(parms.Head.blockNumber, headCacheBlock);
                Buffer.BlockCopy(headCacheBlock, parms.Head.blockOffset, trgtPtr, parms.Head.bufferOffset, parms.Head.len);
            }
            if (parms.Body.numBlocks != 0)
            {
                ReadBlocks(parms.Body.firstBlock, parms.Body.numBlocks, trgtPtr, parms.Body.bufferOffset);
            }
            // if TAIL Block            
            if (parms.Tail.len != 0)
            {
                // Squash it to 64 bytes for 64-byte USB
                byte[] tailCacheBlock = new byte[sm_BlockSize];
                ReadBlock(parms.Tail.blockNumber, tailCacheBlock);
                Buffer.BlockCopy(tailCacheBlock, parms.Tail.blockOffset, trgtPtr, parms.Tail.bufferOffset, parms.Tail.len);
            }
		}
        #endregion


        #region implementation of EepromAddress

        public EepromAddress.Status GetStatus()
        {
            return EepromAddress.Status.StatusDefault;
        }

        /// <summary>
        /// Splits byte range [offset, offset+len) into head, body and tail. For example, offset 100
        /// and len 200 gives a head of 28 bytes in block 1 at block offset 36, a body of 2 blocks
        /// from block 2 (buffer offset 28), and a tail of 44 bytes in block 4 (buffer offset 156).
        /// When offset is aligned, the head length is 0.
        /// </summary>
        protected static BlockParams CalculateBlockParameters(int offset, int len)
        {
            BlockParams parms = new BlockParams();
            parms.Head.len = (sm_BlockSize - (offset % sm_BlockSize)) % sm_BlockSize;

            // When the whole range fits inside the first partial block, only the head is used.
            // Note that this test is never true when the head is 0, so a short range that starts
            // on a block boundary takes the else branch.
            if (parms.Head.len > len)
            {
                parms.Head.len = len;
                parms.Tail.len = 0;
                parms.Body.numBlocks = 0;
            }
            else
            {
                // The tail is whatever runs past the last block boundary. It is 0 when the range
                // ends on a boundary.
                parms.Tail.len = (offset + len) % sm_BlockSize;
                parms.Body.numBlocks = (len - (parms.Head.len + parms.Tail.len)) / sm_BlockSize;
            }

            if (parms.Head.len != 0)
            {
                parms.Head.blockNumber = (offset / sm_BlockSize);
                parms.Head.blockOffset = (offset % sm_BlockSize);
                parms.Head.bufferOffset = 0;
            }
            if (parms.Tail.len != 0)
            {
                parms.Tail.blockNumber = (offset + len) / sm_BlockSize;
                parms.Tail.blockOffset = 0;
                parms.Tail.bufferOffset = parms.Head.len + (parms.Body.numBlocks * sm_BlockSize);

            }
            if (parms.Body.numBlocks != 0)
            {
                // Rounds the offset up to the next block boundary, so the body starts right after
                // the head block.
                parms.Body.firstBlock = (offset + (sm_BlockSize - 1)) / sm_BlockSize;
                parms.Body.bufferOffset = parms.Head.len;
            }
            return parms;
        }


        protected class BlockParams 
        {
            public HeadOrTail Head = new HeadOrTail();
            public HeadOrTail Tail = new HeadOrTail();

            public class HeadOrTail
            {
                public int blockNumber = 0;
                public int blockOffset = 0;
                public int bufferOffset = 0;
                public int len = 0;
            }

            public BodyClass Body = new BodyClass();

            public class BodyClass
            {
                public int firstBlock = 0;
                public int numBlocks = 0;
                public int bufferOffset = 0;
            }
        }

        protected void ReadBlock(int block, byte[] buffer)
        {
            StringBuilder newSb = new StringBuilder();

            // Block numbers go on the wire in uppercase hex with no prefix.
            newSb.AppendFormat("SYST:RD {0:X}?", block);
            m_UsbDevice.Send(newSb.ToString(), newSb.Length, m_WritePipe, m_AbortHandle);
            int bytesRec = 0;
            // The reply is taken as exactly one block, and the returned byte count is not checked.
            m_UsbDevice.Receive(buffer, sm_BlockSize, out bytesRec, m_ReadPipe, m_AbortHandle);
        }
        
        protected void ReadBlocks( int firstBlock, int numBlocks, byte[] buffer, int bufferOffset = 0 )
        {
			StringBuilder newSb = new StringBuilder ( );
			// The end block is inclusive, so a range of n blocks ends at firstBlock + n - 1.
			newSb.AppendFormat ( "SYST:RANGERD {0:X},{1:X}?", firstBlock, firstBlock + numBlocks - 1 );
			m_UsbDevice.Send ( newSb.ToString ( ), newSb.Length, m_WritePipe, m_AbortHandle );
			int bytesRec;

			// add an offset to the buffer being read into
			if ( bufferOffset == 0 )
			    m_UsbDevice.Receive ( buffer, numBlocks * sm_BlockSize, out bytesRec, m_ReadPipe, m_AbortHandle );
			else
			    m_UsbDevice.Receive ( new ArraySegment<byte> (buffer, bufferOffset, numBlocks * sm_BlockSize), numBlocks * sm_BlockSize, out bytesRec, m_ReadPipe, m_AbortHandle );

			// Keep receiving 1-byte responses until nothing more arrives
			byte[] response = new byte[1];
			// Drains any single-byte leftovers after the bulk data, so they are not read as part
			// of the next command's reply.
			do
			{
				m_UsbDevice.Receive ( response, 1, out bytesRec, m_ReadPipe, m_AbortHandle );
			} while ( bytesRec != 0 );
		}
        
        protected void WriteBlock(int block, byte[] buffer)
        {
			// The device confirms the command before the 64 data bytes are sent. The confirmation
			// text is read and then ignored.
			string tempAddr = "SYST:FULLWR " + block.ToString ( "X" );

			m_UsbDevice.Send ( tempAddr, tempAddr.Length, m_WritePipe, m_AbortHandle );
			// Get confirmation message
			string resetRsp;
			int dataCnt;
			m_UsbDevice.Receive ( out resetRsp, 64, out dataCnt, m_ReadPipe, m_AbortHandle );
			// Write Data Block
            
            m_UsbDevice.Send ( buffer, sm_BlockSize, m_WritePipe, m_AbortHandle );
        }
        
        /// <summary>
        /// Sends numBlocks * 64 bytes from bufferOffset, so the source buffer must hold that many
        /// bytes past the offset.
        /// </summary>
        protected void WriteBlocks(int firstBlock, int numBlocks, byte[] buffer, int bufferOffset = 0)
        {
			// send a range-based write command SYST:RANGEWR START,END
			StringBuilder newSb = new StringBuilder();
			newSb.AppendFormat("SYST:RANGEWR {0:X},{1:X}", firstBlock, firstBlock + numBlocks - 1);
			m_UsbDevice.Send( newSb.ToString(), newSb.Length, m_WritePipe, m_AbortHandle);
			// get confirmation message
			string resetRsp;
			int dataCnt;
			m_UsbDevice.Receive ( out resetRsp, 64, out dataCnt, m_ReadPipe, m_AbortHandle );

			// NOTE: MUST PAD THIS TO 64-byte aligned segments

			// add an offset to the buffer being written from
			if ( bufferOffset == 0 )
			    m_UsbDevice.Send ( buffer, numBlocks * sm_BlockSize, m_WritePipe, m_AbortHandle );
			else
			    m_UsbDevice.Send ( new ArraySegment<byte> ( buffer, bufferOffset, numBlocks * sm_BlockSize ), numBlocks * sm_BlockSize, m_WritePipe, m_AbortHandle );

			// Need to do an empty SEND to complete the transfer!!
			m_UsbDevice.Send ( buffer, 0, m_WritePipe, m_AbortHandle );
			// get confirmation message
			m_UsbDevice.Receive ( out resetRsp, 64, out dataCnt, m_ReadPipe, m_AbortHandle );
		}
        
        /// <summary>
        /// ADMINSTAT 1 unlocks the EEPROM for writing and 0 locks it again.
        /// </summary>
        protected void SetLock(bool locked)
        {
            StringBuilder newSb = new StringBuilder("SYST:ADMINSTAT ");
            if (locked)
            {
                newSb.Append('0');
            }
            else
            {
                newSb.Append('1');
            }
            m_UsbDevice.Send(newSb.ToString(), newSb.Length, m_WritePipe, m_AbortHandle);
            //we don't do anything with the response so just receive the answer
            string resetRsp;
            int dataCnt;
            m_UsbDevice.Receive(out resetRsp, sm_BlockSize, out dataCnt, m_ReadPipe, m_AbortHandle);
        }
        #endregion

        #region implementation of AddressBase

        /// <summary>
        /// Single-value access is not supported by this block device. Use read and write instead.
        /// </summary>
        protected override void doRead( out UInt64 rtrn )
        {
            Debug.Assert( false, "UsbPreampEepromAddress: doRead not supported" );
            rtrn = 0;
        }

        protected override void doWrite(UInt64 value)
        {
            Debug.Assert( false, "UsbPreampEepromAddress: doWrite not supported" );
        }

        #endregion
    }
}
