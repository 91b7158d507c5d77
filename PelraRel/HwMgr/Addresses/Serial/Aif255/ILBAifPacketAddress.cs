/*
 * Turns typed reads and writes into packets of word-sized command entries that the buffer manager
 * sends to a serial device through its packet registers. A write builds one packet in
 * vwriteValues: device address, launch register, header, an optional register or preamble entry,
 * then the values. A read in vreadValues first sends a request with LaunchPacketRead. It then
 * repeats PollPacketReady, SetupDataTransfer, GetPacketLength and ReadPacketData until a reply
 * with the expected header arrives, and copies the reply's tail into the caller's buffer.
 * Subclasses change the request layout by overriding the pack-count and register properties and
 * AppendPacketReadControl. On entries whose low bits are 0x1B, bit 0x0080 is set when another such
 * entry follows and cleared on the last one, and the high byte holds the entry's width in bits.
 */
using System;
using System.Threading;
using System.Diagnostics;

using PelraRel.Physics.Logging;
using HwMgr.Addresses;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;
using HwMgr.AddressHandles;
using Marshal = System.Runtime.InteropServices.Marshal;
using IPAddress = System.Net.IPAddress;

namespace HwMgr.Addresses.Serial.Aif255 {
    public class ILBAIFPacketAddress : AIFPacketTransport {
		protected const byte LoopTimeout = 0x01;
		protected const byte PacketHeaderPackCount = 1;
		protected const byte PacketHeaderByteCount = 2;
		protected const byte RtrnPacketHeaderIndx = 2;
		protected const byte ILBControlIDValue = 4;
		protected const byte StatusReg = 0x06;
		protected const byte PacketReadyMask = 2;
		protected const byte LANEndpointID = 1;
		protected const byte PSoCDEndpointID = 2;
		protected const byte PSoCAEndpointID = 3;
		protected const byte ILBEndpointID = 4;
		protected const byte USBEndpointID = 5;
		protected const byte V6EndpointID = 6;
		protected const byte WBDIFEndpointID = 7;
		protected const byte PSoCMAEndpointID = 8;
		protected const byte PSoCMDEndpointID = 9;
		protected const byte BroadcastEndpointID = 15;
		protected const byte PacketErrorCmd = 0x1F;
		protected const byte V6PacketSizeWrong = 16;
		protected const byte V6InvalidRegisterAddress = 33;
		protected const byte V6PacketUnknown = 34;
		protected const byte V6ErrorByteLength = 3;
		protected const byte LaunchPacketReg = 0x08;
		protected const byte ReadPacketReg = 0x09;
		protected const byte PacketBufferReadModeReg = 0x10;
		protected const byte ReadNextPacketCmd = 0x01;
		protected const byte PacketLengthReg = 0x11;
		protected const byte BoardAddressPackCount = 1;
		protected const byte WriteSetupPackCount = 1;
		protected const byte ReadDataPackCount = 2;
		protected const byte ReadSetupPackCount = 3;
		protected const byte PollPacketPackCount = 3;
		protected const byte GetPacketLengthCount = 3;
		protected const byte SetupDataTransferCount = 3;
        protected const byte ERROR_CODE_OK = 0;
        protected const byte ERROR_CODE_TIMEOUT = 1;
        protected const byte ERROR_CODE_UNEXPECTED_HEADER = 2;
        protected const byte ERROR_CODE_UNEXPECTED_REPLY = 3;
        protected const byte ERROR_CODE_UNEXPECTED_INDEX = 4;
        protected const byte ERROR_CODE_SPC_COMMAND_FAILED = 5;
        protected const byte ERROR_CODE_SPC_BUSY = 6;
        protected const byte ERROR_CODE_SPC_COMMAND_TIMEOUT = 7;
        protected const byte ERROR_CODE_MEAS_BUSY = 8;
        protected const byte ERROR_CODE_MEAS_UNKNOWN = 9;
        protected const byte ERROR_CODE_MEAS_NOT_REGISTERED = 10;
        /// <summary>
        /// Passed to DoSbusDelay before each status poll. Its reciprocal also sets how many polls
        /// vreadValues allows.
        /// </summary>
        private const double PacketReadyDelay = 40.0e-6;
        private const double PacketLengthDelay = 40.0e-6;
        /// <summary>
        /// The caller's values as bytes. vreadValues sets this only while a read whose request
        /// carries data bytes is in progress, and AppendPacketReadData consumes it while
        /// LaunchPacketRead builds the request. When it is null, the request's data entries carry
        /// 0.
        /// </summary>
        private byte[] m_SrcDataBuffer;
        /// <summary>
        /// Position of the next byte to take from m_SrcDataBuffer. It is reset to 0 whenever the
        /// buffer is set.
        /// </summary>
        private int m_SrcDataBufferIdx;

		public ILBAIFPacketAddress( HardwareDevice devIn, EventWaitHandle abortHandle, int dataElementSize, int dataElementCount )
            : base( devIn, abortHandle, dataElementSize, dataElementCount )
        {
            m_SrcDataBuffer = null;
            m_SrcDataBufferIdx = 0;
		}

        protected override UInt16 TransportControlId { // override PacketTransport's
            get {
    		    return ILBControlIDValue;
            }
        }

        /// <summary>
        /// Counts the entries in a read request: three setup entries (device address, launch
        /// register, header) plus one per two data bytes, rounded up. For example, 3 data bytes
        /// give 3 + 2 = 5 entries.
        /// </summary>
        protected virtual int PackCountPacketRead {
            get {
    		    return (ReadSetupPackCount + ((PacketReadDataBytes + 1) / 2));
            }
        }

        /// <summary>
        /// Width in bytes of the register entry. It is 0 here, so vwriteValues adds no register
        /// entry at this level.
        /// </summary>
        protected virtual UInt16 PacketRegisterBytes {
            get {
    		    return 0;
            }
        }

        /// <summary>
        /// Width of the preamble entry. A value of 0 leaves the preamble out of write packets.
        /// </summary>
        protected virtual UInt16 PacketDevicePreambleBytes {
            get {
    		    return 0;
            }
        }

        protected virtual UInt16 WritePreamble {
            get {
    		    return 0;
            }
        }

		/// <summary>
		/// Counts the entries after the launch-register entry that come before the first value:
		/// here only the header. vwriteValues allocates 2 + this + the value count.
		/// </summary>
		protected virtual int PacketWriteHeaderPacks {
            get {
    		    return BoardAddressPackCount;
            }
        }

		/// <summary>
		/// Each single-value read or write wraps its value in a one-element array and calls the
		/// array overload, so it builds the same packet as a count of 1.
		/// </summary>
		protected override void vread( out byte rtrn ) {
            byte[] src = new Byte[1];
            vread(1, src);
            rtrn = src[0];
        }

		protected override void vread( out UInt16 rtrn ) {
            UInt16[] src = new UInt16[1];
            vread(1, src);
            rtrn = src[0];
        }

		protected override void vread( out UInt32 rtrn ) {
            UInt32[] src = new UInt32[1];
            vread(1, src);
            rtrn = src[0];
        }

		protected override void vread( out UInt64 rtrn ) {
            UInt64[] src = new UInt64[1];
            vread(1, src);
            rtrn = src[0];
        }

		protected override void vwrite( byte value, UInt32 bitEnable = 0 ) {
            var temp = new byte[1];
            temp[0] = value;
            vwrite(1, temp);
        }

		protected override void vwrite( UInt16 value, UInt32 bitEnable = 0 ) {
            var temp = new UInt16[1];
            temp[0] = value;
            vwrite(1, temp);
        }

		protected override void vwrite( UInt32 value, UInt32 bitEnable = 0 ) {
            var temp = new UInt32[1];
            temp[0] = value;
            vwrite(1, temp);
        }

		protected override void vwrite( UInt64 value, UInt32 bitEnable = 0 ) {
            var temp = new UInt64[1];
            temp[0] = value;
            vwrite(1, temp);
        }

		/// <summary>
		/// Each typed array read forwards to vreadValues with the element type unchanged.
		/// </summary>
		protected override void vread( int count, byte[] buffer ) {
            vreadValues<byte>(count, buffer);
        }

		protected override void vread( int count, UInt16[] buffer ) {
            vreadValues<UInt16>(count, buffer);
        }

		protected override void vread( int count, UInt32[] buffer ) {
            vreadValues<UInt32>(count, buffer);
        }

		protected override void vread( int count, UInt64[] buffer ) {
            vreadValues<UInt64>(count, buffer);
        }

        protected override void vread<DataType>( int count, DataType[] buffer ) {
            vreadValues<DataType>(count, buffer);
        }

		/// <summary>
		/// Bytes and 16-bit values travel in WordPack entries, 32-bit values in LongPack and 64-bit
		/// values in LongLongPack.
		/// </summary>
		protected override void vwrite( int count, byte[] valueArray ) {
            vwriteValues<byte, WordPack>(count, valueArray);
        }

		protected override void vwrite( int count, UInt16[] valueArray ) {
            vwriteValues<UInt16, WordPack>(count, valueArray);
        }

		protected override void vwrite( int count, UInt32[] valueArray ) {
            vwriteValues<UInt32, LongPack>(count, valueArray);
        }

		protected override void vwrite( int count, UInt64[] valueArray ) {
            vwriteValues<UInt64, LongLongPack>(count, valueArray);
        }

		/// <summary>
		/// Picks the pack type from the element's marshalled size, matching the fixed overloads
		/// above. Any size other than 1, 2, 4 or 8 reaches the default case, and nothing is
		/// written.
		/// </summary>
		protected override void vwrite<DataType>( int count, DataType[] valueArray ) {
            int dataSize = Marshal.SizeOf(typeof(DataType));
            switch (dataSize) {
                case 1:
                case 2:
                    vwriteValues<DataType, WordPack>(count, valueArray);
                    break;
                case 4:
                    vwriteValues<DataType, LongPack>(count, valueArray);
                    break;
                case 8:
                    vwriteValues<DataType, LongLongPack>(count, valueArray);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds whatever follows the header entry in a read request. With no data bytes, the header
        /// entry just written is the last entry, so its continuation bit is cleared and 0x109B
        /// becomes 0x101B.
        /// </summary>
        virtual protected void AppendPacketReadControl(SpieDataBuffer<WordPack> packPtr, ref int packIndex) { 
            if (0 < PacketReadDataBytes) {
                AppendPacketReadData(PacketReadDataBytes, packPtr, ref packIndex);
            }
            else {
                packPtr.data[packIndex].cmdVal &= 0xFF7F;
            }
        }

        /// <summary>
        /// Appends data entries after packIndex and advances it. Each byte pair becomes a 16-bit
        /// entry with the continuation bit (0x109B), and an odd final byte becomes an 8-bit last
        /// entry (0x081B). Bytes are taken high byte first, so 0x12 and 0x34 become 0x1234. Five
        /// bytes give two 16-bit entries and one 8-bit entry.
        /// </summary>
        protected void AppendPacketReadData(int dataBytes, SpieDataBuffer<WordPack> packPtr, ref int packIndex) {
            while (1 < dataBytes) {
                ++packIndex;
                packPtr.data[packIndex].cmdVal = 0x109B;
                if (m_SrcDataBuffer != null)
                {
                    packPtr.data[packIndex].dataVal = (UInt16)(m_SrcDataBuffer[m_SrcDataBufferIdx++] << 8);
                    packPtr.data[packIndex].dataVal |= m_SrcDataBuffer[m_SrcDataBufferIdx++];
                }
                else
                {
                    packPtr.data[packIndex].dataVal = 0;
                }
                dataBytes -= 2;
            }

            if (0 < dataBytes) {
                ++packIndex;
                packPtr.data[packIndex].cmdVal = 0x081B;
                if (m_SrcDataBuffer != null)
                {
                    packPtr.data[packIndex].dataVal = m_SrcDataBuffer[m_SrcDataBufferIdx++];
                }
                else
                {
                    packPtr.data[packIndex].dataVal = 0;
                }
            } else {                
                // With an even byte count, the last 16-bit entry is the final one, so its
                // continuation bit is cleared.
                packPtr.data[packIndex].cmdVal &= 0xFF7F;
            }
        }

        /// <summary>
        /// Hook that vreadValues calls on the matched reply. It does nothing here; subclasses
        /// inspect the reply words.
        /// </summary>
        virtual protected void EvaluateErrorCode(UInt16[] rtrnData) {
        }

		/// <summary>
		/// Sends the read request and returns the value that vreadValues ORs into ReplyPacketHeader
		/// to form the header it waits for. A failed write is reported through
		/// TimeStampRuntimeError and is not retried here.
		/// </summary>
		private byte LaunchPacketRead() {
			int packetCount = PackCountPacketRead;
			// The packet id is shifted left by five bits before it is ORed into the header and the
			// returned value.
			UInt16 transportId = (UInt16)(NextPacketId() << 5);

			using (var cmdPack = new SpieDataBuffer<WordPack>(packetCount)) {
				SetupHeader(cmdPack, packetCount);

                int packIndex = 0;
				// send packet with instructions and data
				cmdPack.data[packIndex].cmdVal = 0x080E;
    		    cmdPack.data[packIndex].dataVal = (UInt16)this.m_SerialDevice.DeviceAddress;
                ++packIndex;
				cmdPack.data[packIndex].cmdVal = 0x080D;
    		    cmdPack.data[packIndex].dataVal = LaunchPacketReg;
                ++packIndex;
				cmdPack.data[packIndex].cmdVal = 0x109B;
    		    cmdPack.data[packIndex].dataVal = (UInt16)(ReadPacketHeader | transportId);
				AppendPacketReadControl(cmdPack, ref packIndex);

                if (3 <= PhysicsTrace.ConvertTraceLevelToInt(PhysicsTrace.TraceLevel))
                {
					PhysicsTrace.Trace(TraceEventType.Information, "--Begin Packet Network Read Request--" );
					// Starts at index 2 so the trace shows the header and data entries and skips
					// the address and register entries.
					for (int indx = 2; indx < packetCount; ++indx) {
    					PhysicsTrace.Trace(TraceEventType.Information, String.Format("Transmitted Data: 0x{0:X4}", cmdPack.data[indx].dataVal));
                    }
					PhysicsTrace.Trace(TraceEventType.Information, "--End Packet Network Read Request--");
                }
				SetupBlockingIo();

				try {
					this.BufferMgr.WriteWait(cmdPack, cmdPack.Size, BufferIoCtrl, -1);
				}
				catch (Exception ex) {
					SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::launchPacketRead, " + ex.Message);
				}
			}

            // The cast keeps only the low eight bits. For example, id 9 shifts to 0x120 and is
            // returned as 0x20.
            return (byte)transportId;
		}

		/// <summary>
		/// Reads the status register with one 8-bit read and reports whether bit PacketReadyMask
		/// (0x02) is set. Reply word 2 answers the third entry, which is the read itself. The delay
		/// before each read spaces out the repeated polls from vreadValues.
		/// </summary>
		private bool PollPacketReady() {
			bool rtrn = false;
			var rtrnData = new UInt16[PollPacketPackCount];

			using (var dataPack = new SpieDataBuffer<WordPack>(PollPacketPackCount)) {
				SetupHeader(dataPack, PollPacketPackCount);

                int packIndex = 0;
				dataPack.data[packIndex].cmdVal = 0x080E;
				dataPack.data[packIndex++].dataVal = (UInt16)this.m_SerialDevice.DeviceAddress;
				dataPack.data[packIndex].cmdVal = 0x080D;
				dataPack.data[packIndex++].dataVal = StatusReg;
				dataPack.data[packIndex].cmdVal = 0x081B;
				dataPack.data[packIndex++].dataVal = 0x0000;

				DoSbusDelay(PacketReadyDelay, true);
				SetupBlockingIo();

				try {
					this.BufferMgr.ReadWait(dataPack, dataPack.Size, rtrnData, (uint)(2 * rtrnData.Length), BufferIoCtrl, -1);
				}
				catch (Exception ex) {
					SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::pollPacketReady, " + ex.Message);
				}
			}

			if (PacketReadyMask == (rtrnData[RtrnPacketHeaderIndx] & PacketReadyMask)) {
				rtrn = true;
			}
			return rtrn;
		}

		/// <summary>
		/// Reads the length register the same way as PollPacketReady and returns the low byte, so
		/// lengths range from 0 to 255 bytes. The count includes the two header bytes, which is why
		/// vreadValues waits for at least 2.
		/// </summary>
		private UInt16 GetPacketLength() {
			var rtrnData = new UInt16[GetPacketLengthCount];

			using (var dataPack = new SpieDataBuffer<WordPack>(GetPacketLengthCount)) {
				SetupHeader(dataPack, GetPacketLengthCount);

                int packIndex = 0;
				dataPack.data[packIndex].cmdVal = 0x080E;
				dataPack.data[packIndex++].dataVal = (UInt16)this.m_SerialDevice.DeviceAddress;
				dataPack.data[packIndex].cmdVal = 0x080D;
				dataPack.data[packIndex++].dataVal = PacketLengthReg;
				dataPack.data[packIndex].cmdVal = 0x081B;
				dataPack.data[packIndex++].dataVal = 0x0000;

				DoSbusDelay(PacketLengthDelay, true);
				SetupBlockingIo();

				try {
					this.BufferMgr.ReadWait(dataPack, dataPack.Size, rtrnData, (uint)(2 * rtrnData.Length), BufferIoCtrl, -1);
				}
				catch (Exception ex) {
					SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::getPacketLength, " + ex.Message);
				}
			}
			return (UInt16)(rtrnData[RtrnPacketHeaderIndx] & 0x00FF);
		}

		/// <summary>
		/// Writes ReadNextPacketCmd to the buffer read-mode register. vreadValues calls this after
		/// the status poll and before reading the length and data.
		/// </summary>
		private void SetupDataTransfer()
		{
			using (var dataPack = new SpieDataBuffer<WordPack>(SetupDataTransferCount)) {
				SetupHeader(dataPack, SetupDataTransferCount);

				dataPack.data[0].cmdVal = 0x080E;
			    dataPack.data[0].dataVal = (UInt16)this.m_SerialDevice.DeviceAddress;

				dataPack.data[1].cmdVal = 0x080D;
			    dataPack.data[1].dataVal = PacketBufferReadModeReg;

				dataPack.data[2].cmdVal = 0x081B;
			    dataPack.data[2].dataVal = ReadNextPacketCmd;
                SetupBlockingIo();

				try {
					this.BufferMgr.WriteWait(dataPack, dataPack.Size, BufferIoCtrl, -1);
				}
				catch (Exception ex) {
					SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::setupDataTransfer, " + ex.Message);
				}
			}
	    }

		/// <summary>
		/// Logs details for a reply whose header differs from the one expected. It is treated as an
		/// error reply only when bits 5 and up match and all five low bits are set; the top four
		/// bits then select the endpoint. For example, expected 0x1240 and received 0x125F both
		/// shift to 0x92, the low bits are 0x1F, and 0x125F &gt;&gt; 12 = 1, so a LAN error is
		/// logged. The closing warning is logged in every case.
		/// </summary>
		private void ParsePacketHeader(UInt16 hdrExpected, UInt16[] rtrnData, int packetBytes) {
			UInt16 packetHeader = rtrnData[RtrnPacketHeaderIndx];

            // same transfer but response error
			if ((hdrExpected >> 5) == (packetHeader >> 5)) {
                if (PacketErrorCmd == (packetHeader & PacketErrorCmd)) {
				    switch (packetHeader >> 12) {
				    case (LANEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("LAN Read Error");
				        break;
				    case (PSoCDEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("PSoCD Read Error");
				        break;
				    case (PSoCAEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("PSoCA Read Error");
				        break;
				    case (ILBEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("ILB Read Error");
				        break;
				    case (USBEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("USB Read Error");
				        break;
				    case (V6EndpointID):
        				// A V6 error reply of exactly three bytes carries a detail code in the
        				// high byte of the word after the header. That detail is logged before the
        				// general V6 message.
        				if (V6ErrorByteLength == packetBytes) {
                		switch (rtrnData[3] >> 8) {
                		case V6PacketSizeWrong:
				            SerialAddressBufferMgr.TimeStampRuntimeError("V6 Read Error: Packet Size Wrong");
                		    break;
                		case V6InvalidRegisterAddress:
				            SerialAddressBufferMgr.TimeStampRuntimeError("V6 Read Error: Invalid Register Address");
                		    break;
                		case V6PacketUnknown:
				            SerialAddressBufferMgr.TimeStampRuntimeError("V6 Read Error: Packet Unknown");
                		    break;
                		default:
                		    break;
                		}
        				}
				        SerialAddressBufferMgr.TimeStampRuntimeError("V6 Read Error");
				        break;
				    case (WBDIFEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("WBDIF Read Error");
				        break;
				    case (PSoCMAEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("PSoCMA Read Error");
				        break;
				    case (PSoCMDEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("PSoCMD Read Error");
				        break;
				    case (BroadcastEndpointID):
				        SerialAddressBufferMgr.TimeStampRuntimeError("Broadcast Read Error");
				        break;
				    default:
				        SerialAddressBufferMgr.TimeStampRuntimeError("Undefined Endpoint Error");
				        break;
					}
				}
			}
            DateTime myNow =  DateTime.Now;
            PhysicsTrace.Trace(TraceEventType.Information, String.Format("Warning: Unanticipated packet header. Expected 0x{0:X4}. Received 0x{1:X4}. Packet Length {2}. {3}", hdrExpected, packetHeader, packetBytes, myNow));
		}

		/// <summary>
		/// Reads dataBytes bytes from the packet register into a new rtrnData array. Words 0 and 1
		/// answer the address and register entries, word 2 holds the packet header, and the data
		/// starts at word 3. For example, 5 bytes give 2 + 3 = 5 words, read as two 16-bit reads
		/// and a final 8-bit read.
		/// </summary>
		private void ReadPacketData(int dataBytes, ref UInt16[] rtrnData) {
			int packetCount = RtrnPacketHeaderIndx + ((dataBytes + 1) / 2);
			rtrnData = new UInt16[packetCount];

			using (var dataPack = new SpieDataBuffer<WordPack>(packetCount)) {
            	int dataPackIndx = 0;

				SetupHeader(dataPack, packetCount);

				dataPack.data[dataPackIndx].cmdVal = 0x080E;
			    dataPack.data[dataPackIndx++].dataVal = (UInt16)this.m_SerialDevice.DeviceAddress;

				dataPack.data[dataPackIndx].cmdVal = 0x080D;
			    dataPack.data[dataPackIndx++].dataVal = ReadPacketReg;
            	// This loop counts dataBytes down, so afterwards it holds the odd-byte remainder,
            	// 0 or 1, which the code after the transfer tests.
            	while (1 < dataBytes) {
					dataPack.data[dataPackIndx].cmdVal = 0x109B;
			        dataPack.data[dataPackIndx++].dataVal = 0x0000;
            	    dataBytes -= 2;
            	}

            	if (0 < dataBytes) {
					dataPack.data[dataPackIndx].cmdVal = 0x081B;
					dataPack.data[dataPackIndx++].dataVal = 0x0000;
            	} else {
					// With an even byte count, the last 16-bit read is the final entry, so its
					// continuation bit is cleared.
					dataPack.data[dataPackIndx - 1].cmdVal &= 0xFF7F;
            	}
				SetupBlockingIo();

				try {
				    this.BufferMgr.ReadWait(dataPack, dataPack.Size, rtrnData, (uint)(2 * packetCount), BufferIoCtrl, -1);
				}
				catch (Exception ex) {
				    rtrnData = null;
					SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::readPacketData, " + ex.Message);
				}
			}

			// if odd byte compensate for LSB shift
			if (0 < dataBytes) {
                // The 8-bit read arrives in the low byte. Shifting it up places it where the byte
                // swap below turns it into the first byte in memory: 0x00CC becomes 0xCC00, which
                // swaps back to 0x00CC, stored as CC, 00.
                rtrnData[packetCount - 1] = (UInt16)(rtrnData[packetCount - 1] << 8);
            }

			// Each word after the header is converted from network to host order. On a
			// little-endian host, each word's original high byte then comes first in memory, and
			// the byte copy in vreadValues relies on that layout. The header at word 2 stays as
			// read so it can be compared with the expected header.
			for (int indx = RtrnPacketHeaderIndx + 1; indx < packetCount; ++indx) {
                rtrnData[indx] = (UInt16)System.Net.IPAddress.NetworkToHostOrder((Int16)rtrnData[indx]);
			}
                if (3 <= PhysicsTrace.ConvertTraceLevelToInt(PhysicsTrace.TraceLevel))
                {
					PhysicsTrace.Trace(TraceEventType.Information, "--Begin Packet Network Read--" );
					for (int indx = RtrnPacketHeaderIndx; indx < packetCount; ++indx) {
						PhysicsTrace.Trace(TraceEventType.Information, String.Format("Retrieved Data: 0x{0:X4}", rtrnData[indx]));
                    }
					PhysicsTrace.Trace(TraceEventType.Information, "--End Packet Network Read--");
                }
		}

        /// <summary>
        /// Builds and sends one write packet holding at most count values. The number of values
        /// comes from DataBitCount when that is set, otherwise from m_Bytes, and in both cases is
        /// limited to count.
        /// </summary>
        private void vwriteValues<DataType, PackType>(int count, DataType[] valueArray) where DataType : struct where PackType : struct, IPackInterface {
            
            if ( 0 == WritePacketHeader )
            {
                SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress.vwriteValues, read-only");
            }

			int packetValues;
			int valIndx = 0;
			int instructSize = 8 * Marshal.SizeOf(typeof(DataType));
            DataType tempMask;
            tempMask = new DataType();
            // The mask keeps the low DataBitCount % element-width bits. For example, 12 bits with
            // UInt16 elements give 0x0FFF. When the bit count is a whole multiple of the width,
            // the mask stays 0 and no value is masked.
            UInt16 AdjustMask = (UInt16)(DataBitCount % (8 * Marshal.SizeOf(typeof(DataType))));
            
            if (0 != AdjustMask)
            {
                UInt64 tInt = SafeIntegerTypeConverter.ConvertTo<UInt64>(tempMask);
                for (int i2 = 0; i2 < AdjustMask; ++i2)
                {
                    tInt = (tInt << 1) | 1;
                }
                tempMask = SafeIntegerTypeConverter.ConvertTo<DataType>(tInt);
            }

			if (count > 0) {
				if (valueArray == null) {
					SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::vwriteValues, null buffer");
	    		}
				valIndx = 0;
			}

            if (DataBitCount > 0) 
            {
                int TypeBitSize = 8 * Marshal.SizeOf(typeof(DataType));
                // Rounds up to whole elements: 12 bits of UInt16 need (12 + 15) / 16 = 1 value,
                // and 40 bits of UInt32 need 2.
                packetValues = (DataBitCount + (TypeBitSize - 1)) / TypeBitSize;
            }
            else
            {
                // Without a bit count, the byte size is rounded up to whole elements: 6 bytes of
                // UInt32 give 2 values.
                packetValues = (m_Bytes + Marshal.SizeOf(typeof(DataType)) - 1) / Marshal.SizeOf(typeof(DataType));
            }

			if (count < packetValues) {
				packetValues = count;
			}

			// Allocates the address and launch-register entries, then PacketWriteHeaderPacks
			// entries for the header and any register entry, then one entry per value.
			int packetCount = 2 + PacketWriteHeaderPacks + packetValues;
			using (var cmdPack = new SpieDataBuffer<PackType>(packetCount)) {
    		    int packetIndex = 0;
				SetupHeader(cmdPack, packetCount);

                // send packet with instructions and data
				cmdPack.data[packetIndex].cmdVal = 0x080E;
				cmdPack.data[packetIndex].dataVal = (UInt16)this.m_SerialDevice.DeviceAddress;

                ++packetIndex;
				cmdPack.data[packetIndex].cmdVal = 0x080D;
				cmdPack.data[packetIndex].dataVal = LaunchPacketReg;

                ++packetIndex;
				cmdPack.data[packetIndex].cmdVal = 0x101B;
				cmdPack.data[packetIndex].dataVal = (UInt16)(WritePacketHeader | (UInt16)(NextPacketId() << 5));
		    	// Each optional entry first sets the continuation bit on the entry before it. Its
		    	// high byte is the width in bits, so a 2-byte register gives 0x101B.
		    	if (0 < PacketRegisterBytes) {
					cmdPack.data[packetIndex].cmdVal |= 0x0080;
                    ++packetIndex;
                    cmdPack.data[packetIndex].cmdVal = (UInt16)(((PacketRegisterBytes * 8) << 8) | 0x001B);
    		        cmdPack.data[packetIndex].dataVal = Control;
				}
		    	if (0 < PacketDevicePreambleBytes) {
					cmdPack.data[packetIndex].cmdVal |= 0x0080;
                    ++packetIndex;
                    cmdPack.data[packetIndex].cmdVal = (UInt16)(((PacketDevicePreambleBytes * 8) << 8) | 0x001B);
    		        cmdPack.data[packetIndex].dataVal = WritePreamble;
				}

				// Each value entry is as wide as the element type. For UInt32 this gives 32 << 8 |
				// 0x1B = 0x201B.
				for (UInt32 valueIdx = 0; valueIdx < packetValues; ++valueIdx) {
					cmdPack.data[packetIndex].cmdVal |= 0x0080;
					++packetIndex;
					cmdPack.data[packetIndex].cmdVal = (UInt16)((instructSize << 8) | 0x001B);
    				cmdPack.data[packetIndex].dataVal = SafeIntegerTypeConverter.ConvertTo<UInt64>(valueArray[valIndx]);
                    ++valIndx;
                    // The mask is cleared after its first use, so only the first value in the
                    // packet is trimmed.
                    if (SafeIntegerTypeConverter.ConvertTo<UInt64>(tempMask) != 0 ){
                        cmdPack.data[packetIndex].dataVal &= SafeIntegerTypeConverter.ConvertTo<UInt64>(tempMask);
                        tempMask = new DataType();
                    }
                }

                if (3 <= PhysicsTrace.ConvertTraceLevelToInt(PhysicsTrace.TraceLevel))
                {
					PhysicsTrace.Trace(TraceEventType.Information, "--Begin Packet Network Write--" );
					for (int indx = 2; indx < packetCount; ++indx) {
						PhysicsTrace.Trace(TraceEventType.Information, String.Format("Transmitted Data: 0x{0:x4}", cmdPack.data[indx].dataVal));
                    }
					PhysicsTrace.Trace(TraceEventType.Information, "--End Packet Network Write--");
                }
				SetupBlockingIo();

				try {
					this.BufferMgr.WriteWait(cmdPack, cmdPack.Size, BufferIoCtrl, -1);
				}
				catch (Exception ex) {
					SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::vwriteValues, " + ex.Message);
				}
			}
		}

        /// <summary>
        /// Reads up to count values in a fixed order. It stages the caller's buffer when the
        /// request carries data, sizes the read, and launches the request. It then loops until a
        /// reply has the expected header, runs EvaluateErrorCode, and copies the reply's last
        /// byteCount bytes into the buffer. m_SrcDataBuffer is cleared both on return and before an
        /// exception is rethrown, so a later request cannot pick up stale bytes.
        /// </summary>
        private void vreadValues<DataType>(int count, DataType[] buffer) {
            if ( 0 == ReadPacketHeader || 0 == ReplyPacketHeader ) 
            {
                SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::vreadValues, write-only");
            }
			int byteCount, packetValues;
			UInt16[] rtrnData = null;
            byte[] srcBuffer = null;

            try
            {			    
                if (count > 0) 
                {
				    if (buffer == null) 
                    {
					    SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::vreadValues, null buffer");
	    		    }
                    // Here the caller's buffer is also an input: its values become the data bytes
                    // sent with the request. They must be staged before LaunchPacketRead below
                    // builds the request.
                    if (0 < this.PacketReadDataBytes)
                    {
                        srcBuffer = new byte[count * Marshal.SizeOf(typeof(DataType))];
                        AddressHandle.CopyContinuousData<DataType, byte>(count, buffer, count * Marshal.SizeOf(typeof(DataType)), srcBuffer);
                        m_SrcDataBuffer = srcBuffer;
                        m_SrcDataBufferIdx = 0;
                    }
                }

                if (DataBitCount > 0)
                {
                    // For example, 12 bits give 2 bytes and, with UInt16 elements, one value.
                    byteCount = ((DataBitCount + 7) / 8);
                    int TypeBitSize = 8 * Marshal.SizeOf(typeof(DataType));
                    packetValues = (DataBitCount + (TypeBitSize - 1)) / TypeBitSize;
                }
                else
                {
                    byteCount = ByteSize;
                    packetValues = (byteCount + Marshal.SizeOf(typeof(DataType)) - 1) / Marshal.SizeOf(typeof(DataType));
                }

			    // Requesting fewer values shrinks the byte count to whole elements. For example,
			    // count 1 of UInt32 against an 8-byte address gives 4 bytes.
			    if (count < packetValues) {
    				packetValues = count;
				    byteCount = packetValues * Marshal.SizeOf(typeof(DataType));
			    }

                int packetLengthBytes = 0;
                UInt16 packetHeader;
    		    UInt16 tempPacketHeader = 0;
                UInt16 expectedHeader = (UInt16)(ReplyPacketHeader | LaunchPacketRead());

			    while (true) {
					rtrnData = null;
	    		    bool packetReady = false;
                    // About 25,000 polls, each preceded by the poll delay, bound the wait for a
                    // packet.
                    for (int retryCounter = 0; retryCounter < (int)Math.Ceiling(1.0 / PacketReadyDelay); ++retryCounter)
                    {
                        packetReady = PollPacketReady();
                        if( packetReady )
                        {
                            break;
                        }
                    }

                    // Sanity check to make sure that the packet is really already there
    			    if (!packetReady) {
	        			SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::vreadValues, pollPacketReady");
    			    }

    			    SetupDataTransfer();

					// Repeats until the reported length covers at least the two header bytes.
					for (int retryCounter = 0; retryCounter < (int)Math.Ceiling(1.0 / PacketReadyDelay); ++retryCounter) {
	        			packetLengthBytes = GetPacketLength();
	        			if (2 <= packetLengthBytes) {
	        				break;
						}
					}
	        		if (2 > packetLengthBytes) {
	        			SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::vreadValues, packetLengthBytes");
					}

	        		ReadPacketData(packetLengthBytes, ref rtrnData);

    				packetHeader = rtrnData[RtrnPacketHeaderIndx];
					// A reply with another header is skipped, and the loop reads the next packet.
					// A header equal to the previous mismatch is logged as an exhausted buffer
					// instead of being parsed again. Because tempPacketHeader starts at 0, a first
					// mismatch with a nonzero header is always parsed.
					if (expectedHeader == packetHeader) {
	    				break;
					}
					if (tempPacketHeader == packetHeader) {
	        			SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::vreadValues, Packet buffer exhausted");
					} else {
					    ParsePacketHeader(expectedHeader, rtrnData, packetLengthBytes);
					}
			        tempPacketHeader = packetHeader;
				}

				EvaluateErrorCode(rtrnData);

				if (0 < packetValues) {
					var temp = new byte[byteCount];
    		       	// Byte offset 4 is the start of word 2, the header, and packetLengthBytes
    		       	// counts from there, so the copy takes the packet's last byteCount bytes. For
    		       	// example, a 6-byte packet with byteCount 4 starts at offset 6, just after the
    		       	// header. A 5-byte packet with byteCount 3 takes bytes 6 to 8, including the
    		       	// odd byte placed by ReadPacketData.
    		       	Buffer.BlockCopy(rtrnData, (2 * RtrnPacketHeaderIndx) + packetLengthBytes - byteCount, temp, 0, byteCount);
                    AddressHandle.CopyContinuousData<byte, DataType>(byteCount, temp, packetValues, buffer);
                }
                m_SrcDataBuffer = null;
            }
            catch
            {
                m_SrcDataBuffer = null;
                throw;
            }
		}
	}
}
