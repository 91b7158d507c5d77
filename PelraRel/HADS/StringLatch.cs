/*
 * Sends and reads text through the byte-array operations of Latch, encoding with ASCII unless
 * another Encoding is given.
 */
using System;
using System.Text;

namespace HADS
{
    public class StringLatch : Latch
    {
        public StringLatch() : base() { }

        public StringLatch(string name) : base(name) { }

        public StringLatch(string name, HwMgr.Latches.Latch unmanagedLatch) : base(name, unmanagedLatch) { }

        public void SetString(string output, System.Text.Encoding encoder=null)
        {
            encoder = encoder ?? new System.Text.ASCIIEncoding();

            byte[] data = encoder.GetBytes(output);

            Set(data);
        }

        public string GetString(System.Text.Encoding encoder = null)
        {
            encoder = encoder ?? new System.Text.ASCIIEncoding();

            byte[] data = new byte[NumberOfElements];
            Get(data);

            // Reads NumberOfElements bytes, then drops any trailing NUL and newline characters.
            return encoder.GetString(data).TrimEnd('\0','\n');
        }
    }
}
