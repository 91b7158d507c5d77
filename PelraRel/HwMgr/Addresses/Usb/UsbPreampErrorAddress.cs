/*
 * Reads SYST:ERR? and turns the reply into a bit mask, with bit n set when entry n is marked F.
 * The reply must be tokens separated by spaces or NULs. Each token is one leading character, a
 * decimal index, a dash and P or F, with indices counting up from 0. Any other shape throws.
 */
using System;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampError")]
    public class UsbPreampErrorAddress: WinUsbAddress
    {
        public UsbPreampErrorAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadOnly; }
        }

        protected override void doRead(out UInt64 rtrn)
        {
            String sendString = "SYST:ERR?";
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);
            string recvBuf;
            int bytesTransferred;
            m_UsbDevice.Receive(out recvBuf, 255, out bytesTransferred, m_ReadPipe);
            string base10Buff = recvBuf.ToString();
            int index = -1;
            int errorExpected = 0;
            char failPass;
            int parsePos;
            UInt64 errorBits = 0;
            int parseSize = 0;
            // Consecutive separators yield empty tokens, and each one counts as one character in
            // parseSize.
            string[] splitBuff = base10Buff.Split(" \0".ToCharArray());
            foreach(string s in splitBuff)
            {
                if (s.Length == 0)
                {
                    ++parseSize;
                }
                else
                { 
                    // For a token like E12-F, this takes 12, and parsePos 4 then points at F. A
                    // token that is too short makes s[parsePos] throw, and non-digits make
                    // Int32.Parse throw.
                    string sIndex = s.Substring(1).Split("-".ToCharArray())[0];
                    index = Int32.Parse(sIndex);
                    parsePos = 2 + sIndex.Length;
                    failPass = s[parsePos];
                    // Indices must appear in order 0, 1, 2 and so on, with none skipped or
                    // repeated.
                    if (index != errorExpected)
                    {
                        string error = string.Format("UsbPreampErrorAddress: Parse error - Expected {0} at character {1} of \"{2}\"",
                            errorExpected, parseSize + 1, base10Buff);
                        throw new Exception(error);
                    }

                    switch (failPass)
                    {
                        case 'P':
                            break;
                        case 'F':
                            errorBits |= (1ul << index);
                            break;
                        default:
                            string failError = string.Format("UsbPreampErrorAddress: Parse error - Expected 'P' or 'F' at character {0} of \"{1}\"",
                                parsePos, base10Buff);
                            throw new Exception(failError);
                    }

                    parseSize += 4 + sIndex.Length;//"x_sss " where sss is the error number.
                    ++errorExpected;
                }
            }

            // A token longer than its expected length leaves parseSize short of the reply length
            // and is rejected here. For example, E0-P E1-F gives parseSize 10 against length 9 and
            // returns mask 2.
            if (parseSize < base10Buff.Length)
            {
                string error = string.Format("UsbPreampErrorAddress: Parse error - Expected 't' at character {0} of \"{1}\"",
                    parseSize, recvBuf);
                throw new Exception(error);
            }

            rtrn = errorBits;
        }

        protected override void doWrite(UInt64 value)
        {
        }
    }
}
