/*
 * Presents a byte window over a chain of EEPROM address objects as one contiguous range, so
 * callers read and write with offsets relative to the window start. The constructor adds up the
 * chain's sizes to find the last usable byte and may shrink that to the requested count. Get and
 * Set take the optional resource lock and hand off to DoGet and DoSet, which clip each request to
 * that last byte and split it into one transfer per chain segment. Slot, control and bus-type
 * queries go to the first address in the chain; failures are logged and returned as results,
 * except in Ctrl.
 */
using System;
using HwMgr.Addresses.Eeprom;
using EepromAddress = HwMgr.Addresses.Eeprom.EepromAddress;
using PelraRel.Physics.Logging;

namespace HwMgr.Latches
{
    /// <summary>
    /// Each address in m_Addr covers local offsets 0 through its MaxAddress, and the chain is
    /// addressed end to end, so the second address starts at the first one's MaxAddress + 1.
    /// </summary>
    public class EepromLatch : LatchBase
    {
        /// <summary>
        /// IsHeader folds Virtual into True, while HeaderType returns the stored value unchanged.
        /// </summary>
        public enum Header
        {
            True = 0,
            False = 1,
            Virtual = 2
        }

        /// <summary>
        /// Local mirror of EepromAddress.BusType, which is what GetBusType returns.
        /// </summary>
        public enum BusType
        {
            SerialBus = 0,
            PciBus = 1,
            Usb = 2
        }

        /// <summary>
        /// Start of this latch's window in the combined chain address space; every public offset is
        /// added to it.
        /// </summary>
        protected uint m_ByteOffset;
        protected uint m_ByteCount;
        protected Header m_IsHeader;
		/// <summary>
		/// Absolute, inclusive index of the last byte in the window. DoGet, DoSet and
		/// GetAddressStatus clip or reject requests against it.
		/// </summary>
		protected uint m_LastEeByte;

		protected IEepromAddress[] m_Addr;

        public EepromLatch(string nameIn, IEepromAddress[] addrIn, uint byteOffsetIn, uint byteCountIn,
                Header isHeaderIn, object lockIn)
            : base(nameIn, lockIn)
        {
			m_ByteCount = byteCountIn;
			m_ByteOffset = byteOffsetIn;
			m_IsHeader = isHeaderIn;
			m_Addr = addrIn;

			// Now do constructor work
			// Determine LastEeByte.
			m_LastEeByte = 0;
			// Each address spans MaxAddress + 1 bytes, so summing MaxAddress undercounts by one
			// per address. The next statement adds back all but one of those, leaving an inclusive
			// last index: two addresses with MaxAddress 255 give 255 + 255 + 1 = 511.
			foreach (IEepromAddress adrs in m_Addr)
			{
				m_LastEeByte += (uint) (adrs.MaxAddress);
			}

			// Add in one byte for each subsequent address in the chain.
			m_LastEeByte += (uint) (m_Addr.Length - 1);
			// The window end is narrowed only when a count is given and fits inside the chain. For
			// example, offset 16 and count 32 give 16 + 32 - 1 = 47. A count of 0, or one that
			// would reach past 511 on the chain above, keeps the chain's last byte as the window
			// end.
			if (byteCountIn > 0 && m_ByteOffset + byteCountIn - 1 <= m_LastEeByte)
				m_LastEeByte = m_ByteOffset + byteCountIn - 1;
		}

		/// <summary>
		/// This is writable after construction, and NumBytes and the clipping in DoGet and DoSet
		/// follow the new value.
		/// </summary>
		public uint LastEeByte
		{
			get { return m_LastEeByte; }
			set { m_LastEeByte = value; }
		}

        public uint ByteOffset
        {
            get { return m_ByteOffset; }
            set { m_ByteOffset = value; }
        }
        
		/// <summary>
		/// Virtual is reported as True here, so callers see only True or False; use HeaderType to
		/// tell Virtual apart.
		/// </summary>
		public Header IsHeader
        {
            get 
            { 
                 if( m_IsHeader == Header.True || m_IsHeader == Header.Virtual)
                    return Header.True;
                return m_IsHeader;

            }
        }

        public Header HeaderType
        {
            get { return m_IsHeader; }
        }

        /// <summary>
        /// This is true once LocalHeaderInfo has been assigned a non-null header.
        /// </summary>
        public bool HasLocalHeaderInfo
        {
            get { return LocalHeaderInfo != null; }
        }

        public EepromHeader.EeHeader LocalHeaderInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Parses the text after the last underscore of Name. For example, "EE_3" gives 3, and a
        /// name without an underscore gives 0. Convert.ToInt32 throws on a non-numeric suffix, and
        /// this getter does not catch it.
        /// </summary>
        public virtual int Instance
		{
			get 
			{
				int retval = 0;
				int index = this.Name.LastIndexOf("_");
				if (index >= 0)
				{
					string s = Name.Substring(index + 1);
					retval = Convert.ToInt32(s);
				}
				return retval;
			}
		}

        /// <summary>
        /// Inclusive window size: with ByteOffset 16 and LastEeByte 47, this is 47 - 16 + 1 = 32.
        /// </summary>
        public virtual int NumBytes 
        {
            get { return (int)(m_LastEeByte - m_ByteOffset) + 1; }
        }

        public string AssemblyID
        {
            get;
            set;
        }
        /// <summary>
        /// Reads the slot from the first chain address only. It returns -1 when there is no such
        /// address, or when reading it throws, in which case the exception is logged.
        /// </summary>
        public int SlotValue()
        {
            try
            {
                if (m_Addr != null && m_Addr[0] != null)
                {
                    return m_Addr[0].SlotValue;
                }
                return -1;
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return -1;
            }
        }

		
		#region Data access
		/// <summary>
		/// Reads byteCount bytes, starting startOffset bytes into the window, into trgtPtr from
		/// index 0, holding ResourceLock when one is set. An exception is logged and turned into
		/// false. A request clipped short at the window end still returns true.
		/// </summary>
		public virtual bool Get(int byteCount, byte[] trgtPtr, int startOffset = 0)
		{
			try
			{
				if (ResourceLock != null)
				{
					lock (ResourceLock)
					{
                        DoGet(byteCount, trgtPtr, startOffset);
					}
				}
				else
				{
                    DoGet(byteCount, trgtPtr, startOffset);
				}
			}
			catch (Exception ex)
			{
				LogException(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Write counterpart of Get from srcPtr, with the same locking, the same clipping and the
		/// same rule of returning false on an exception.
		/// </summary>
		public virtual bool Set(int byteCount, byte[] srcPtr, int startOffset = 0)
		{
			try
			{
				if (ResourceLock != null)
				{
					lock (ResourceLock)
					{
                        DoSet(byteCount, srcPtr, startOffset);
					}
				}
				else
				{
                    DoSet(byteCount, srcPtr, startOffset);
				}
			}
			catch (Exception ex)
			{
				LogException(ex.Message);
				return false;
			}
			return true;
		}


        /// <summary>
        /// Convenience overload that passes a null data object to the full Ctrl.
        /// </summary>
        public int Ctrl(int function=0)
        {
            object data=null;
            return Ctrl(function, ref data);
        }
        /// <summary>
        /// Forwards the call to the first chain address and returns -1 when there is none. Unlike
        /// Get and Set, an exception here is logged and then rethrown to the caller.
        /// </summary>
        public int Ctrl(int function, ref object data)
        {
            try
            {
                if (m_Addr != null && m_Addr[0] != null)
                {
                    return m_Addr[0].Ctrl(function, ref data);
                }
                return -1;
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                throw;
            }
        }

		/// <summary>
		/// Maps the first address's bus type onto this class's enum. With no address, or a value
		/// not listed in the switch, the result is SerialBus.
		/// </summary>
		public virtual BusType GetBusType()
		{
		    EepromAddress.BusType bt = EepromAddress.BusType.SerialBus;
		    if (m_Addr != null && m_Addr[0] != null)
            {
                bt = m_Addr[0].AddressBusType;
            }
            switch (bt)
            {
                case EepromAddress.BusType.SerialBus:
                    return BusType.SerialBus;
                case EepromAddress.BusType.PciBus:
                    return BusType.PciBus;
				case EepromAddress.BusType.Usb:
					return BusType.Usb;
            }
            return BusType.SerialBus;
        }

		/// <summary>
		/// Finds which chain address holds the window offset and returns that address's status.
		/// Example: with two addresses of MaxAddress 255, ByteOffset 16 and offset 300, the
		/// absolute index 316 exceeds 255, so 256 is subtracted and the status comes from the
		/// second address at local index 60. A negative offset, or one past LastEeByte, throws
		/// ArgumentException.
		/// </summary>
		protected EepromAddress.Status GetAddressStatus(int offset = 0)
		{
			if (offset < 0)
			{
				throw new ArgumentException("EepromLatch.getAddressStatus(): offset < 0");
			}

			if (offset + m_ByteOffset > m_LastEeByte)
			{
				throw new ArgumentException("EepromLatch::getAddressStatus(): offset beyond end of range");
			}

			int realOffset = (Int32)(offset + m_ByteOffset);
			int i = 0;
			while (realOffset > m_Addr[i].MaxAddress)
			{
                realOffset -= (m_Addr[i].MaxAddress + 1);
				i++;
			}

			return m_Addr[i].GetStatus();
		}

		#endregion

		#region Private methods
        /// <summary>
        /// Walks the chain from the absolute start index, reading one chunk per address until the
        /// clipped count is used up.
        /// </summary>
        private void DoGet(int byteCount, byte[] trgtPtr, int startOffset)
        {
            byte[] thisPtr = trgtPtr;
            // The destination index always starts at 0: startOffset moves the position within the
            // window, not within trgtPtr.
            int trgtIndex = 0;
            // Debug builds stop on a negative offset, while release builds treat it as 0.
            if (startOffset < 0)
            {
                System.Diagnostics.Debug.Assert(startOffset >= 0);
                startOffset = 0;
            }

            startOffset += (Int32)m_ByteOffset;
            // Clips the request to the window end. With LastEeByte 511, a start of 500 and a count
            // of 20, the last index 519 is too far, so the count becomes 511 + 1 - 500 = 12. A
            // start already past the end gives a count of zero or less, and no read happens.
            if (startOffset + byteCount - 1 > m_LastEeByte)
            {
                byteCount = (Int32)(m_LastEeByte + 1 - startOffset);
            }

            // Go through the chain...
            if (m_Addr != null && m_Addr[0] != null)
            {
                int addrIndex = 0;
                IEepromAddress currentAdd = m_Addr[addrIndex];
                int maxAddr = currentAdd.MaxAddress;

                int eeAddr = startOffset;
                while (byteCount > 0)
                {
                    // Find bus.
                    while (eeAddr > maxAddr)
                    {
                        // eeAddr is kept relative to the current address, and moving to the next
                        // address subtracts the previous one's size. For example, a start of 300
                        // on a 255/255 chain lands on the second address at 44.
                        addrIndex++;
                        eeAddr -= (maxAddr + 1);
                        maxAddr = m_Addr[addrIndex].MaxAddress;
                    }

                    // Read as much as we can in this section.
                    int currentCount = (maxAddr - eeAddr) + 1;
                    // A chunk stops at the end of the current address. Starting at 250 with 10
                    // bytes, the first read takes 255 - 250 + 1 = 6 bytes. eeAddr then reaches 256
                    // and moves to the next address as 0, and the last 4 bytes come from there.
                    if (currentCount > byteCount)
                        currentCount = byteCount;

                    byte[] ptemp = new byte[currentCount];

                    // The temporary buffer is preloaded with the caller's current bytes and copied
                    // back after the read, so any byte the address leaves untouched keeps its old
                    // value in trgtPtr.
                    Buffer.BlockCopy(trgtPtr, trgtIndex, ptemp, 0, currentCount);
                    m_Addr[addrIndex].read(currentCount, ptemp, eeAddr);
                    Buffer.BlockCopy(ptemp, 0, trgtPtr, trgtIndex, currentCount);
                    // All three cursors advance by the chunk size, so the next pass continues in
                    // the chain and in the destination together.
                    byteCount -= currentCount;
                    trgtIndex += currentCount;
                    eeAddr += currentCount;

                }
            }
        }

        /// <summary>
        /// Write counterpart of DoGet, with the same offset defaulting, clipping and per-address
        /// chunking. Each chunk is copied from srcPtr, starting at index 0, into a fresh buffer
        /// that is passed to that address's write.
        /// </summary>
        private void DoSet(int byteCount, byte[] srcPtr, int startOffset)
        {
            int srcIndex = 0;
            IEepromAddress[] adrs = m_Addr;

            if (startOffset < 0)
            {
                System.Diagnostics.Debug.Assert(startOffset >= 0);
                startOffset = 0;
            }

            startOffset += (Int32)m_ByteOffset;
            // Uses the same clipping as DoGet: bytes beyond LastEeByte are dropped without any
            // error.
            if (startOffset + byteCount - 1 > m_LastEeByte)
            {
                byteCount = (Int32)(m_LastEeByte + 1 - startOffset);
            }

            // Go through the chain...
            if (adrs != null && adrs[0] != null)
            {
                int currentCount;
                int maxAddr = adrs[0].MaxAddress;


                int eeAddr = startOffset;
                int nIndex = 0;
                while (byteCount > 0)
                {
                    // Find bus.
                    while (eeAddr > maxAddr)
                    {
                        // This uses the same relative-offset walk as DoGet, so a chunk never
                        // crosses from one address into the next.
                        nIndex++;
                        eeAddr -= (maxAddr + 1);
                        maxAddr = adrs[nIndex].MaxAddress;
                    }

                    // Write as much as we can in this section.
                    currentCount = (maxAddr - eeAddr) + 1;
                    if (currentCount > byteCount)
                        currentCount = byteCount;

                    byte[] ptemp = new byte[currentCount];
                    Buffer.BlockCopy(srcPtr, srcIndex, ptemp, 0, currentCount);
                    adrs[nIndex].write(currentCount, ptemp, eeAddr);
                    
                    byteCount -= currentCount;
                    srcIndex += currentCount;
                    eeAddr += currentCount;
                }
            }
        }
		#endregion
	}
}
