/*
 * Adds an optional query index to register reads and decodes an error byte from each matched
 * reply. The longer ConfigureTransport overload stores the index after the register configuration.
 * AppendPacketReadControl then merges Control and the index into one 16-bit entry when the
 * register is one byte wide. EvaluateErrorCode reads the code byte that follows the register bytes
 * in the reply and logs a message naming the function, the index and the error.
 */
using System;
using PelraRel.Physics.Logging;
using System.Text;
using HwMgr.AddressHandles;
using HwMgr.Addresses;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace HwMgr.Addresses.Serial.Aif255 {
    public class ILBAIFPacketMeasurementAddress : ILBAIFPacketRegisterAddress
    {
        /// <summary>
        /// A value of -1 means no index. Any value of 0 or more is sent with the request and named
        /// in error messages.
        /// </summary>
        private int m_QueryIndexValue;

        public ILBAIFPacketMeasurementAddress( HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle, int dataElementSize, int dataElementCount )
            : base( devIn, abortHandle, dataElementSize, dataElementCount)
        {
            m_QueryIndexValue = -1;
        }

        public void ConfigureTransport( uint destId, uint readCmd, uint replyCmd, uint writeCmd, uint dataBits, int clockReadDataSize, int registerAddressSize, int queryIndexValue ) {
            ConfigureTransport(destId, readCmd, replyCmd, writeCmd, dataBits, clockReadDataSize, registerAddressSize);
            m_QueryIndexValue = queryIndexValue;
        }

        override protected void AppendPacketReadControl(SpieDataBuffer<WordPack> packPtr, ref int packIndex) {
            ushort cmdRegSize = 0;
            ushort cmdProtocol = 0;

            // Without an index, the register entry matches the one the parent class builds. With
            // an index and a one-byte register, it becomes a 16-bit entry with Control in the high
            // byte and the index in the low byte; for example, Control 0x05 and index 3 give
            // 0x0503.
            if (0 > m_QueryIndexValue)
            {
                cmdRegSize = (ushort)((PacketRegisterBytes * 8) << 8 | 0x1B);
                cmdProtocol = Control;
            }
            else if (1 == PacketRegisterBytes)
            {
                cmdRegSize = 0x101B;
                cmdProtocol = (ushort)((Control << 8) | m_QueryIndexValue);
            }
            else
            {
                SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketAddress::appendPacketReadControl, Register size");
            }

            // When data entries follow, the register entry gets the continuation bit.
            if (0 < PacketReadDataBytes)
            {
                packPtr.data[++packIndex].cmdVal = (ushort)(cmdRegSize | 0x80);
                packPtr.data[packIndex].dataVal = cmdProtocol;
                AppendPacketReadData(PacketReadDataBytes, packPtr, ref packIndex);
            }
            else
            {
                packPtr.data[++packIndex].cmdVal = cmdRegSize;
                packPtr.data[packIndex].dataVal = cmdProtocol;
            }
        }

        /// <summary>
        /// The error code sits at byte offset 6 + PacketRegisterBytes. Byte 6 starts word 3, the
        /// first word after the header, where the register bytes are read first; with a one-byte
        /// register, the code is byte 7. A code of 0 logs nothing. Codes 1 to 10 line up with the
        /// base class's ERROR_CODE_* values.
        /// </summary>
        override protected void EvaluateErrorCode(UInt16[] rtrnData) {
            int bufferIdx = 0;
            byte[] src = new Byte[1];
            Buffer.BlockCopy(rtrnData, 6 + PacketRegisterBytes, src, 0, 1);
            UInt32[] errCode = new UInt32[1];
            AddressHandle.CopyContinuousData<byte, UInt32>(1, src, 1, errCode);
            bufferIdx = (int)errCode[0];

            if (0 != bufferIdx)
            {
                StringBuilder message = new StringBuilder();
                // The register bytes at offset 6 are converted to an integer and reported as the
                // measurement function number.
                if (0 < PacketRegisterBytes)
                {                    
                    Int32[] instructId = new Int32[1];
                    src = new Byte[PacketRegisterBytes];
                    Buffer.BlockCopy(rtrnData, 6, src, 0, PacketRegisterBytes);
                    AddressHandle.CopyContinuousData<byte, Int32>(PacketRegisterBytes, src, 1, instructId);
                    message.Append("Measurement function " + instructId[0].ToString() + ", ");
                }
                if (0 <= m_QueryIndexValue)
                {         
                    message.AppendFormat("Index {0}, ", m_QueryIndexValue);
                }
                switch (bufferIdx)
                {
                    case 1: message.Append("Timeout");
                            break;
                    case 2: message.Append("Unexpected Header");
                            break;
                    case 3: message.Append("Unexpected Reply");
                            break;
                    case 4: message.Append("Unexpected Index");
                            break;
                    case 5: message.Append("SPC Command Failed");
                            break;
                    case 6: message.Append("SPC Busy");
                            break;
                    case 7: message.Append("SPC Command Timeout");
                            break;
                    case 8: message.Append("Meas Busy");
                            break;
                    case 9: message.Append("Meas Unknown");
                            break;
                    case 10: message.Append("Meas Not Registered");
                             break;
                    default: message.Append("Undefined");
                             break;
                }
                message.Append(" Error");
                SerialAddressBufferMgr.TimeStampRuntimeError(message.ToString());
            }
        }
    }
}
