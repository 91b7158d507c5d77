using System;
using System.Linq;
using System.Text;
using System.Net;

namespace HADS
{
    /// <summary>
    /// Equivalent to the CALDATA struct in CUBE.
    /// </summary>
    public abstract class EepromCalData
    {
        public enum EepromCalDataSyncOptions
        {
            FromFieldsToByteArray,
            FromByteArrayToFields,
        }

        /// <summary>
        /// The first two bytes of the EEPROM image hold the checksum, and the calibration data
        /// starts at byte 2.
        /// </summary>
        public const Int32 STARTINDEX = 0;
        public const Int32 BYTEARRAYINDEX = 0;
        public const Int32 CHECKSUMINDEX = 0;
        public const Int32 CALDATALEN = 2;
        public const Int32 CALDATAINDEX = 2;
        public const Int32 DATETIMEINDEX = 2;

        #region Fields
        /// <summary>
        /// HADS EEPROM latch object associated with this object.
        /// </summary>
        protected EepromLatch m_EepromLatch;
        /// <summary>
        /// The data read from the EEPROM associated with this object.
        /// </summary>
        protected byte[] m_EepromData;

        protected int m_ByteCount;
        protected short m_CheckSum;
        #endregion

        #region Properties
        public EepromLatch EepromLatch
        {
            get { return m_EepromLatch; }
        }
        public byte[] EepromData
        {
            get { return m_EepromData; }
        }
        public int ByteCount
        {
            get { return m_ByteCount; }
        }
        /// <summary>
        /// Setting this also writes the value into bytes 0 and 1 of the image in machine byte
        /// order. The image must therefore already be allocated, which the constructor ensures.
        /// </summary>
        public short CheckSum
        {
            get { return m_CheckSum; }
            set
            {
                m_CheckSum = value;
                Buffer.BlockCopy(BitConverter.GetBytes(m_CheckSum), 0, m_EepromData, 0, sizeof(short));
            }
        }
        #endregion

        #region Constructors

        public EepromCalData(EepromLatch eepromLatch, int byteCount)
        {
            // check that both related objects have same byte length, if not throw exception
            if (eepromLatch.NumberOfBytes != byteCount)
            {
                String errString;
                errString = "EepromCalData() - EEPROM latch, " + eepromLatch.Name + ", byte count, " +
                    eepromLatch.NumberOfBytes + ", does not match specified byte count, " + byteCount;
                throw new Exception(errString);
            }
            m_EepromLatch = eepromLatch;
            m_ByteCount = byteCount;
            m_EepromData = new Byte[m_ByteCount];
        }
        #endregion

        #region Methods
        // synchronization with caldata and eeprom

        /// <summary>
        /// Read the specified EEPROM to obtain a copy of the EEPROM output data.
        /// </summary>
        public void Read()
        {
            m_EepromLatch.Get(m_ByteCount, m_EepromData, 0);
            // The image is filled from the latch first, and only then are the checksum and fields
            // parsed from it.
            BaseSynchronize(EepromCalDataSyncOptions.FromByteArrayToFields);            
        }

        /// <summary>
        /// Write to the specified EEPROM to replace the EEPROM output data with a copy of the LatchBuffer.
        /// </summary>
        public void Write()
        {
            // The fields are packed into the image before it is sent. Reversing the order would
            // write stale bytes.
            BaseSynchronize(EepromCalDataSyncOptions.FromFieldsToByteArray);
            m_EepromLatch.Set(m_ByteCount, m_EepromData, 0);
        }

        /// <summary>
        /// Computes the checksum required for the CALDATA EEPROM data.
        /// </summary>
        /// <returns></returns>
        public short ComputeCheckSum()
        {
            Int16 checkSum = 0;
            // The bytes after the 2-byte checksum are summed as 16-bit words. With an odd count,
            // the last byte is ignored.
            int caldataLen = m_ByteCount - CALDATALEN;

            // This packs the derived class's fields into the image but does not copy m_CheckSum.
            // The checksum bytes are outside the summed range anyway.
            Synchronize(EepromCalDataSyncOptions.FromFieldsToByteArray);
            // compute sum of low order and high order bytes
            for (int i = 0; i < (caldataLen / 2); i++)
            {
                byte lowByte = m_EepromData[CALDATAINDEX + i * 2];
                byte highByte = m_EepromData[CALDATAINDEX + i * 2 + 1];
                UInt16 retVal = highByte;
                retVal = (UInt16)(retVal << 8);
                retVal |= lowByte;
                // Each word is assembled little-endian and then byte-swapped to network order
                // before adding. Int16 addition wraps around on overflow.
                checkSum += IPAddress.HostToNetworkOrder((Int16)retVal);
            }
            // make two's complement negative
            checkSum = (Int16)(-checkSum);

            return (checkSum);
        }

        /// <summary>
        /// Synchronize the EEPROM data with the member variable data.
        /// </summary>
        /// 
        private void BaseSynchronize(EepromCalDataSyncOptions syncDirection)
        {
            // If direction is from byte array to fields, read the checksum from the byte array; otherwise copy it into the byte array
            if (syncDirection == EepromCalDataSyncOptions.FromByteArrayToFields)
            {
                // The checksum is read in machine byte order. The computed checksum uses swapped
                // words, so the two byte orders differ.
                m_CheckSum = BitConverter.ToInt16(m_EepromData, BYTEARRAYINDEX);

            }
            else
            {
                Buffer.BlockCopy(BitConverter.GetBytes(m_CheckSum), 0, m_EepromData, 0, sizeof(short));
            }
            // call pure virtual function
            Synchronize(syncDirection);
        }

        /// <summary>
        /// Abstract method to be defined in the child class
        /// where the derived class parses the member elements to
        /// the specific EEPROM layout.
        /// In CUBE, the correspondent method is the BaseSynchronize,
        /// just changed the name since HADS has its own BaseSynchronize
        /// where the generic stuff is done.
        /// </summary>
        /// <param name="syncDirection"></param>
        public abstract void Synchronize(EepromCalData.EepromCalDataSyncOptions syncDirection);
        #endregion
    }
}
