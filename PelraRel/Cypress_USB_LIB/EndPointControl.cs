/*
 * Reads and writes 32-bit values in a device's address space over CyUSB bulk endpoints. Each
 * access is a 24-byte command frame sent on the OUT endpoint, and a read then takes a 4-byte reply
 * from the IN endpoint. The endpoints and the lock object are assigned from outside through the
 * properties. Every transfer method returns false until ObjInterruptLock is set, and then holds
 * that lock for its whole exchange, so a read's command and reply cannot interleave with another
 * caller's frames. Single-frame methods reuse the shared m_sendBuffer under that lock, while
 * setListLatches builds its own array and sends all its frames in one transfer.
 */
using System;
using System.Collections.Generic;


using System.Diagnostics;
using System.Runtime.CompilerServices;

using CyUSB;

namespace Cypress_USB_LIB
{
    public class EndPointControl
    {
        private CyUSBEndPoint bulkInEndpoint;
        private CyUSBEndPoint bulkOutEndpoint;
        // IN 端点（读操作）
        private CyUSBEndPoint bulkInEndpointRead;
    
        private readonly object objLock = new object();
        /// <summary>
        /// Starts null, and each transfer method returns false until a caller supplies a lock
        /// through ObjInterruptLock, so the owner decides which lock this object shares with other
        /// code.
        /// </summary>
        private object objInterruptLock = null;

        public object ObjInterruptLock
        {
            set
            {
                objInterruptLock = value;
            }
        }
        
        public CyUSBEndPoint BulkInEndpoint
        {
            get
            {
                return this.bulkInEndpoint;
            }
            set
            {
                this.bulkInEndpoint = value;
            }

        }
        
        public CyUSBEndPoint BulkOutEndpoint
        {
            get
            {
                return this.bulkOutEndpoint;
            }
            set
            {
                this.bulkOutEndpoint = value;
            }

        }
        
        public CyUSBEndPoint BulkInEndpointRead
        {
            get
            {
                return this.bulkInEndpointRead;
            }
            set
            {
                this.bulkInEndpointRead = value;
            }

        }

        /// <summary>
        /// The transfer methods below lock on objInterruptLock, not on this object.
        /// </summary>
        public object ObjLock
        {
            get
            {
                return this.objLock;
            }
        }

        /// <summary>
        /// Frame layout: bytes 0-3 byte enable, byte 4 function plus area, bytes 8-11 address and
        /// bytes 12-15 data, all little-endian. Shared by every single-frame method, so it is only
        /// touched while objInterruptLock is held.
        /// </summary>
        byte[] m_sendBuffer = new byte[24]; // WR端点写入需为24字节

        
        /// <summary>
        /// Endpoints stay null until assigned, and a transfer called before that throws
        /// NullReferenceException on XferData.
        /// </summary>
        public EndPointControl()
        {
            bulkInEndpoint = null;
            bulkOutEndpoint = null;
        }
              

        // 读操作
        public bool getLatches(uint addr, ref int value, int func, int addrArea)
        {
            if (objInterruptLock == null)     return false;
            lock (objInterruptLock)
            {
                DateTime dtstart = DateTime.Now;
                // Byte enable
                m_sendBuffer[0] = 0x00;
                m_sendBuffer[1] = 0x00;
                m_sendBuffer[2] = 0x00;
                m_sendBuffer[3] = 0x00;
                // Byte 4 packs the function in its low bits and the area shifted left by 4, added
                // with byte wraparound; for example, func 3 and addrArea 2 give 0x03 + 0x20 =
                // 0x23. Only the low 4 bits of addrArea survive the shift and mask.
                m_sendBuffer[4] = m_sendBuffer[12] = (byte)(func & 0xff);
                m_sendBuffer[4] += (byte)((addrArea << 4) & 0xff);
                m_sendBuffer[5] = 0x00;
                m_sendBuffer[6] = 0x00;
                m_sendBuffer[7] = 0x00;
                // Address goes out least significant byte first, so 0x12345678 becomes 78 56 34 12
                // in bytes 8-11.
                m_sendBuffer[8] = (byte)(addr & 0xff);
                m_sendBuffer[9] = (byte)((addr >> 8) & 0xff);
                m_sendBuffer[10] = (byte)((addr >> 16) & 0xff);
                m_sendBuffer[11] = (byte)((addr >> 24) & 0xff);
                // A read frame carries no data, so bytes 12-15 are zeroed, which also overwrites
                // the function copy just written to byte 12.
                m_sendBuffer[12] = 0x00;
                m_sendBuffer[13] = 0x00;
                m_sendBuffer[14] = 0x00;
                m_sendBuffer[15] = 0x00;

                int len = 24;

                //从device向LatticeECP3-25E上写数据
                bool ret = false;
                ret = bulkOutEndpoint.XferData(ref m_sendBuffer, ref len);
                // If the command fails, no reply is read and value keeps what the caller passed
                // in.
                if (ret == false)
                {
                    Debug.WriteLine("cy3014's status is {0}", bulkOutEndpoint.LastError);
                    return false;
                }


                //从LatticeECP3-25E上接收32Bit数据
                len = 1024;
                // len is the buffer capacity going in, and XferData replaces it with the number of
                // bytes actually received.
                byte[] inBuffer = new byte[len];
                inBuffer[0] = 0xFF;
                inBuffer[1] = 0xFF;
                inBuffer[2] = 0xFF;
                inBuffer[3] = 0xFF;
                ret = bulkInEndpoint.XferData(ref inBuffer, ref len);
                DateTime dtend = DateTime.Now;
                // Only an exact 4-byte reply counts as success; any other length returns false
                // with value unchanged.
                if (ret && len == 4)
                {
                    // Reassembles the little-endian reply; bytes 01 00 00 80 give 0x80000001,
                    // which as an int is -2147483647.
                    value = inBuffer[0] + (inBuffer[1] << 8) + (inBuffer[2] << 16) + (inBuffer[3] << 24);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        // 写操作
        public bool setLatches(uint addr, uint value, int function, int addrArea, uint byteEnable)
        {
            if (objInterruptLock == null)       return false;
            lock (objInterruptLock)
            {
                // Clearing all 24 bytes keeps bytes 16-23 zero and drops anything left from an
                // earlier read frame.
                Array.Clear(m_sendBuffer, 0, 24);
                // Byte enable
                m_sendBuffer[0] = (byte)(byteEnable & 0xff);
                m_sendBuffer[1] = (byte)((byteEnable >> 8) & 0xff);
                m_sendBuffer[2] = (byte)((byteEnable >> 16) & 0xff);
                m_sendBuffer[3] = (byte)((byteEnable >> 24) & 0xff);
                // The copy into byte 12 is overwritten by the data bytes further down.
                m_sendBuffer[4] = m_sendBuffer[12] = (byte)(function & 0xff);

                // Address FIFOs */
                m_sendBuffer[4] += (byte)((addrArea << 4) & 0xff);
                m_sendBuffer[5] = 0x00;
                m_sendBuffer[6] = 0x00;
                // Byte 7 is 0x80 in every write frame here, whereas getLatches sends 0.
                m_sendBuffer[7] = 0x80;
                m_sendBuffer[8] = (byte)(addr & 0xff);
                m_sendBuffer[9] = (byte)((addr >> 8) & 0xff);
                m_sendBuffer[10] = (byte)((addr >> 16) & 0xff);
                m_sendBuffer[11] = (byte)((addr >> 24) & 0xff);
                // Read/Write Data FIFO

                m_sendBuffer[12] = (byte)(value & 0xff);
                m_sendBuffer[13] = (byte)((value >> 8) & 0xff);

                m_sendBuffer[14] = (byte)((value >> 16) & 0xff);
                m_sendBuffer[15] = (byte)((value >> 24) & 0xff);    
                    
                int len = 24;
                bool ret = bulkOutEndpoint.XferData(ref m_sendBuffer, ref len);
                if (ret == false)
                {
                    Debug.WriteLine("cy3014's status is {0}", bulkOutEndpoint.LastError);
                }
                // A write waits for no reply; the result is just whether the OUT transfer
                // succeeded.
                return ret;

            }
        }


        public bool setListLatches(List<SendDataStruct> lstSendData)
        {
            // An empty list sends nothing and returns false, even before the lock check.
            if (lstSendData.Count == 0)
            {
                return false;
            }

            if (objInterruptLock == null)            return false;
            lock (objInterruptLock)
            {
                int index = 0;
                // One 24-byte frame per entry, laid out back to back; with 3 entries the array is
                // 72 bytes and the third frame starts at offset 48.
                byte[] bArrData = new byte[24 * lstSendData.Count];
                foreach (SendDataStruct sendData in lstSendData)
                {
                    bArrData[index * 24] = (byte)(sendData.byEnable & 0xff);
                    bArrData[1 + index * 24] = (byte)((sendData.byEnable >> 8) & 0xff); 
                    bArrData[2 + index * 24] = (byte)((sendData.byEnable >> 16) & 0xff);
                    bArrData[3 + index * 24] = (byte)((sendData.byEnable >> 24) & 0xff);
                    // Besides byte 4, the function is also written to byte 16 of each frame, a
                    // byte single-frame writes leave zero; bytes 5-6 and 17-23 stay zero from the
                    // new array.
                    bArrData[4 + index * 24] = bArrData[16 + index * 24] = (byte)(sendData.nFun & 0xff);
                    bArrData[4 + index * 24] += (byte)((sendData.addrArea << 4) & 0xff);
                    bArrData[5 + index * 24] = 0x00;
                    bArrData[6 + index * 24] = 0x00;
                    bArrData[7 + index * 24] = 0x80;
                    bArrData[8 + index * 24] = (byte)(sendData.addrReal & 0xff);
                    bArrData[9 + index * 24] = (byte)((sendData.addrReal >> 8) & 0xff);
                    bArrData[10 + index * 24] = (byte)((sendData.addrReal >> 16) & 0xff);
                    bArrData[11 + index * 24] = (byte)((sendData.addrReal >> 24) & 0xff);

                    bArrData[12 + index * 24] = (byte)(sendData.value & 0xff);
                    bArrData[13 + index * 24] = (byte)((sendData.value >> 8) & 0xff);
                    bArrData[14 + index * 24] = (byte)((sendData.value >> 16) & 0xff);
                    bArrData[15 + index * 24] = (byte)((sendData.value >> 24) & 0xff);
                    index++;
                }
                //写入LatticeECP3-25E总数据
                bool retda = false;
                // Passed by ref, so after the call lenda holds the count XferData reports, not the
                // requested size.
                int lenda = 24 * lstSendData.Count;

                // This local array is used instead of the shared m_sendBuffer field, so a batch send
                // does not disturb the shared single-frame buffer.
                byte[] batchBuffer = new byte[lenda];
                Buffer.BlockCopy(bArrData, 0, batchBuffer, 0, lenda);

                retda = bulkOutEndpoint.XferData(ref batchBuffer, ref lenda);
                if (retda == false)
                {
                    Debug.WriteLine("cy3014's status is {0}", bulkOutEndpoint.LastError);
                }
                return retda;
            }
        }


        public bool setLatches(uint addr, List<uint> values, int function, int addrArea, uint byteEnable)
        {

            if (objInterruptLock == null)              return false;
            // Stays false for an empty values list, so nothing is sent and false is returned.
            bool retda = false;
            lock (objInterruptLock)
            {
                // Sends one frame per value, all to the same address with the same function and
                // enable bits, and keeps going after a failed frame.
                foreach(var value in values)
                { 
                    Array.Clear(m_sendBuffer, 0, 24);
                    // Byte enable
                    m_sendBuffer[0] = (byte)(byteEnable & 0xff);
                    m_sendBuffer[1] = (byte)((byteEnable >> 8) & 0xff);
                    m_sendBuffer[2] = (byte)((byteEnable >> 16) & 0xff);
                    m_sendBuffer[3] = (byte)((byteEnable >> 24) & 0xff);
                    m_sendBuffer[4] = m_sendBuffer[12] = (byte)(function & 0xff);

                    // Address FIFOs */
                    m_sendBuffer[4] += (byte)((addrArea << 4) & 0xff);
                    m_sendBuffer[5] = 0x00;
                    m_sendBuffer[6] = 0x00;
                    m_sendBuffer[7] = 0x80;
                    m_sendBuffer[8] = (byte)(addr & 0xff);
                    m_sendBuffer[9] = (byte)((addr >> 8) & 0xff);
                    m_sendBuffer[10] = (byte)((addr >> 16) & 0xff);
                    m_sendBuffer[11] = (byte)((addr >> 24) & 0xff);
                    // Read/Write Data FIFO

                    m_sendBuffer[12] = (byte)(value & 0xff);
                    m_sendBuffer[13] = (byte)((value >> 8) & 0xff);

                    m_sendBuffer[14] = (byte)((value >> 16) & 0xff);
                    m_sendBuffer[15] = (byte)((value >> 24) & 0xff);    
                    
                    int len = 24;
                    retda = bulkOutEndpoint.XferData(ref m_sendBuffer, ref len);
                    if (retda == false)
                    {
                        Debug.WriteLine("cy3014's status is {0}", bulkOutEndpoint.LastError);
                    }
                }
                // Only the result of the last frame is returned, so an earlier failure is visible
                // only in the debug output.
                return retda;
            }
        }


        public bool AcquisitionData(ref byte[] outBuffer,ref int nLen)
        {
            if (objInterruptLock == null)         return false;
            lock(objInterruptLock)
            {
                bool ret = false;

                // outBuffer and nLen go straight to XferData on the separate read endpoint, so
                // nLen enters as the buffer capacity and comes back as the number of bytes read.
                ret = BulkInEndpointRead.XferData(ref outBuffer, ref nLen);

                return true;
            }

        }
    }
}
