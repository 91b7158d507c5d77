using System;
using Cypress_USB;
using Cypress_USB_LIB;

namespace PelraRel.Physics
{
    /// <summary>
    /// Reads the instrument's identity from the header that the calibration flash image starts
    /// with (see FlashTest and EiTest, which write it): the first 1024 words of flash hold the
    /// marshalled HeadTest.
    /// </summary>
    public class HardwareManagerFlash
    {
        private const int HeaderWords = 1024;

        private bool m_ReadSuccess;

        /// <summary>Serial number stored in the flash header, or null when the flash cannot be read.</summary>
        public string ReadSerialNumber()
        {
            try
            {
                EndPointManager endPointManager = EndPointManager.GetInstance();
                int[] words = new int[HeaderWords];
                m_ReadSuccess = endPointManager.ReadDataFromFlash(0, ref words, HeaderWords) && endPointManager.IsReadFlashSuccess;
                if (!m_ReadSuccess)
                    return null;

                object header = FlashTest.ByteToStruct(FlashTest.IntToBytes(words, 0), typeof(HeadTest));
                return header == null ? null : ((HeadTest)header).sSn;
            }
            catch (Exception)
            {
                m_ReadSuccess = false;
                return null;
            }
        }

        /// <summary>Whether the last ReadSerialNumber got the header from flash.</summary>
        public bool IsReadDataFromFlashSuccess()
        {
            return m_ReadSuccess;
        }
    }
}
