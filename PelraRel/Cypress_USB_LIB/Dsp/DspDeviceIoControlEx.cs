/*
 * Serves a ReadFile-style request from an EndPointManager. ReadFile has AcquisitionData fill a
 * reusable managed buffer, then copies the reported byte count into the caller's unmanaged
 * InBuffer and returns that count through nOutBufferSize. The manager must be assigned through
 * endPointManager before the first read, and hDevice and Overlapped are not used.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Cypress_USB_LIB.Dsp
{
    public class DspDeviceIoControlEx
    {
        public EndPointManager endPointManager
        {
            set { m_ptManager = value; }
        }

        public bool ReadFile(SafeFileHandle hDevice, IntPtr InBuffer, uint nInBufferSize,
                             out uint nOutBufferSize, IntPtr Overlapped)
        {
            if (m_aryTempRead == null)
            {
                m_aryTempRead = new byte[nInBufferSize];
            }
            else
            {
                // The array grows but never shrinks, so one buffer is reused across calls.
                if (m_aryTempRead.Length < nInBufferSize)
                {
                    Array.Resize<byte>(ref m_aryTempRead, (int)nInBufferSize);
                }
            }
            Array.Clear(m_aryTempRead, 0, m_aryTempRead.Length);
            Int32 lenInOut = (Int32)nInBufferSize;
            bool bRet = m_ptManager.AcquisitionData(ref m_aryTempRead, ref lenInOut);

            if (bRet == false)
            {
                nOutBufferSize = 0;
                Debug.WriteLine("采集数据失败");
                return false;
            }
            // Copies lenInOut bytes as AcquisitionData left it; for example, a 512-byte request
            // answered with 200 bytes writes 200 bytes and reports 200.
            Marshal.Copy(m_aryTempRead, 0, InBuffer, lenInOut);
            nOutBufferSize = (uint)lenInOut;

            return bRet;
        }

        private byte[] m_aryTempRead;
        private EndPointManager m_ptManager;

    }
}
