/*
 * Wraps one named hardware latch from HwMgr.Latches and forwards scalar, floating-point, array and
 * control calls to it. The wrapped latch is either handed to the constructor or looked up by name
 * later through Bind, which also copies its byte size into the state kept in LatchBase. The access
 * methods dereference the wrapped latch, so the three-argument constructor or a successful Bind
 * must come first. Scalar Set overloads first pass the value to a static, name-filtered trace, and
 * the int[] overloads move signed words through a uint staging buffer.
 */
using System;
using System.Linq;
using HwMgr.Latches;

namespace HADS
{
    public class Latch : LatchBase
    {
        /// <summary>
        /// Null until Bind succeeds or the three-argument constructor supplies it.
        /// </summary>
        protected HwMgr.Latches.Latch m_InternalLatch;

        /// <summary>
        /// Unbound and nameless; a name has to be given through Bind(string, HardwareManager)
        /// before the latch can be used.
        /// </summary>
        public Latch()
        {
            m_InternalLatch = null;
            m_Bound = false;
            m_Name = "";
            m_NumberOfBytes = 0;
        }

        /// <summary>
        /// Keeps only the name; the hardware latch is looked up when Bind(HardwareManager) runs.
        /// </summary>
        public Latch(string name)
        {
            m_InternalLatch = null;
            m_Bound = false;
            m_Name = name;
            m_NumberOfBytes = 0;
        }

        /// <summary>
        /// Treats the supplied latch as already bound and takes its byte size from it, so a null
        /// latch throws here.
        /// </summary>
        public Latch(string name, HwMgr.Latches.Latch unmanagedLatch)
        {
            m_InternalLatch = unmanagedLatch;
            m_Bound = true;
            m_Name = name;
            m_NumberOfBytes = m_InternalLatch.NumBytes;
        }

        public bool Lock
        {
            get { return m_InternalLatch.Lock; }
            set { m_InternalLatch.Lock = value; }
        }

        public int NumberOfElements
        {
            get { return m_InternalLatch.NumElements; }
        }

        public bool ContinuousDataStream
        {
            get { return m_InternalLatch.ContinuousDataStream; }
        }

        /// <summary>
        /// Reads through the ulong Get overload on each access; the success flag is dropped and val
        /// starts at 0.
        /// </summary>
        public ulong Value
        {
            get
            {
                ulong val = 0;
                Get(ref val);
                return val;
            }
        }

        public bool UsesFloatingPointValues
        {
            get { return m_InternalLatch.UsesFloatingPointValues; }
        }

        /// <summary>
        /// The name is first passed through hardwareManager.CheckLatchName, then the latch is
        /// fetched from the HwMgr singleton instance rather than from the passed manager.
        /// </summary>
        public void Bind(HardwareManager hardwareManager)
        {
            m_InternalLatch = HwMgr.HardwareManager.Instance.GetLatch(hardwareManager.CheckLatchName(m_Name));

            if (m_InternalLatch != null)
            {
                m_Bound = true;
                m_NumberOfBytes = m_InternalLatch.NumBytes;
            } else
            {
                // No exception is thrown: m_InternalLatch is left null while m_Bound and
                // m_NumberOfBytes keep their earlier values.
                Console.WriteLine("WarningLatch.Bind() - Failed to bind to latch: " + m_Name);
            }
        }


        public void Bind(string name, HardwareManager hardwareManager)
        {
            m_Name = name;
            Bind(hardwareManager);
        }
        
        /// <summary>
        /// Static switches shared by all latches; the trace runs only when m_IsPrintLatch is true
        /// and a non-empty prefix or substring filter matches the latch name.
        /// </summary>
        private static bool m_IsPrintLatch = false;
        private static string m_PrintLatchStartWith = string.Empty;
        private static string m_PrintLatchContains = string.Empty;
        /// <summary>
        /// Writes the name and the hex-formatted value to debug output and appends the same pair as
        /// one line to LatchInfo.txt in the executing assembly's folder, opening and closing the
        /// file on each call.
        /// </summary>
        private void IsPrintLatchInfo(IFormattable value)
        {
            if(m_IsPrintLatch && (
                (!string.IsNullOrEmpty(m_PrintLatchStartWith) && Name.StartsWith(m_PrintLatchStartWith)) || (!string.IsNullOrEmpty(m_PrintLatchContains) && Name.Contains(m_PrintLatchContains))
                ))
            {
                System.Diagnostics.Debug.WriteLine("寄存器名称:{0},  配置的值为{1}", Name, value.ToString("X", null));                          
                var assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                var dir = System.IO.Path.GetDirectoryName(assemblyPath);
                var logFile = System.IO.Path.Combine(dir, @"LatchInfo.txt");
                using (var sw = new System.IO.StreamWriter(logFile, true))
                {
                    sw.WriteLine(Name + "  " +value.ToString("X", null));
                }
            }
        }

        public virtual bool Set(byte value, bool bForceWrite = false)
        {
            IsPrintLatchInfo(value);
            return m_InternalLatch.Set(value, bForceWrite);
        }

        public virtual bool Set(ushort value, bool bForceWrite = false)
        {
            IsPrintLatchInfo(value);
            return m_InternalLatch.Set(value, bForceWrite);
        }

        public virtual bool Set(uint value, bool bForceWrite = false)
        {
            IsPrintLatchInfo(value);
            return m_InternalLatch.Set(value, bForceWrite);
        }

        /// <summary>
        /// Returns false without tracing or writing when no latch is bound.
        /// </summary>
        public virtual bool Set(int value, bool bForceWrite = false)
        {
            if (m_InternalLatch == null)
                return false;

            IsPrintLatchInfo(value);
            return m_InternalLatch.Set(value, bForceWrite);
        }

        public virtual bool Set(ulong value, bool bForceWrite = false)
        {
            IsPrintLatchInfo(value);
            return m_InternalLatch.Set(value, false);
        }

        public virtual bool SetReal(float value, bool bForceWrite = false)
        {
            IsPrintLatchInfo(value);
            return m_InternalLatch.SetFloating(value);
        }

        public virtual bool SetReal(double value, bool bForceWrite = false)
        {
            IsPrintLatchInfo(value);
            return m_InternalLatch.SetFloating(value);
        }

        public bool Set(int count, byte[] buffer, uint targetStartPos)
        {
            return m_InternalLatch.Set(count, buffer, targetStartPos);
        }

        public bool Set(int count, ushort[] buffer, uint targetStartPos)
        {
            return m_InternalLatch.Set(count, buffer, targetStartPos);
        }

        public bool Set(int count, uint[] buffer, uint targetStartPos)
        {
            return m_InternalLatch.Set(count, buffer, targetStartPos);
        }

        /// <summary>
        /// Copies count ints starting at element bufferOffset bit for bit into a uint buffer, so -1
        /// is written as 0xFFFFFFFF; for example, bufferOffset 2 and count 3 copy source bytes 8 to
        /// 19. The source must hold bufferOffset + count elements or BlockCopy throws.
        /// </summary>
        public bool Set(int count, int[] buffer, uint targetStartPos, uint bufferOffset)
        {
            uint[] tempus = new uint[count];

            Buffer.BlockCopy(buffer, sizeof(int)*(int)bufferOffset, tempus, 0, count * sizeof(int));
            return m_InternalLatch.Set(count, tempus, targetStartPos);
        }

        public bool Set(int count, ulong[] buffer, uint targetStartPos)
        {
            return m_InternalLatch.Set(count, buffer, targetStartPos);
        }

        /// <summary>
        /// Writes the whole array starting at position 0 of the latch.
        /// </summary>
        public bool Set(byte[] buffer)
        {
            return m_InternalLatch.Set(buffer.Length, buffer, 0);
        }

        public bool Set(ushort[] buffer)
        {
            return m_InternalLatch.Set(buffer.Length, buffer, 0);
        }

        public bool Set(uint[] buffer)
        {
            return m_InternalLatch.Set(buffer.Length, buffer, 0);
        }

        public bool Set(ulong[] buffer)
        {
            return m_InternalLatch.Set(buffer.Length, buffer, 0);
        }

        public bool Get(ref byte value)
        {
            return m_InternalLatch.Get(ref value);
        }

        public bool Get(ref ushort value)
        {
            return m_InternalLatch.Get(ref value);
        }

        public bool Get(ref uint value)
        {
            return m_InternalLatch.Get(ref value);
        }

        public bool Get(ref int value)
        {
            return m_InternalLatch.Get(ref value);
        }

        public bool Get(ref ulong value)
        {
            return m_InternalLatch.Get(ref value);
        }

        public bool GetReal(ref float value)
        {
            return m_InternalLatch.GetFloating(ref value);
        }

        public bool GetReal(ref double value)
        {
            return m_InternalLatch.GetFloating(ref value);
        }

        public bool Get(int count, byte[] buffer, uint targetStartPos)
        {
            return m_InternalLatch.Get(count, buffer, targetStartPos);
        }

        public bool Get(int count, ushort[] buffer, uint targetStartPos)
        {
            return m_InternalLatch.Get(count, buffer, targetStartPos);
        }

        public bool Get(int count, uint[] buffer, uint targetStartPos)
        {
            return m_InternalLatch.Get(count, buffer, targetStartPos);
        }

        public bool Get(int count, ulong[] buffer, uint targetStartPos)
        {
            return m_InternalLatch.Get(count, buffer, targetStartPos);
        }

        /// <summary>
        /// Reads count uints into a temporary buffer and copies them bit for bit into buffer from
        /// element bufferOffset; buffer is left untouched when the read fails.
        /// </summary>
        public bool Get(int count, int[] buffer, uint targetStartPos, uint bufferOffset)
        {
            uint[] outputBuffer = new uint[count];

            if (m_InternalLatch.Get(count, outputBuffer, targetStartPos))
            {
                Buffer.BlockCopy(outputBuffer, 0, buffer, sizeof(int) * (int)bufferOffset, count * sizeof(int));
                return true;
            }

            return false;
        }

        public bool Get(byte[] buffer)
        {
            return m_InternalLatch.Get(buffer);
        }

        public bool Get(ushort[] buffer)
        {
            return m_InternalLatch.Get(buffer);
        }

        public bool Get(uint[] buffer)
        {
            return m_InternalLatch.Get(buffer);
        }

        public bool Get(ulong[] buffer)
        {
            return m_InternalLatch.Get(buffer);
        }

        /// <summary>
        /// Same as Ctrl(0).
        /// </summary>
        public int Ctrl()
        {
            return m_InternalLatch.Ctrl(0);
        }

        public int Ctrl(int function)
        {
            return m_InternalLatch.Ctrl(function);
        }

        /// <summary>
        /// Widened to ulong for the call; only the low 32 bits of the result are kept.
        /// </summary>
        public int Ctrl(int function, ref uint data)
        {
            ulong temp = data;
            int retVal = m_InternalLatch.Ctrl(function, ref temp);
            data = (uint)temp;
            return retVal;
        }

        public int Ctrl(int function, ref ulong data)
        {
            return m_InternalLatch.Ctrl(function, ref data);
        }

        /// <summary>
        /// Going through uint zero-extends the input, so -1 is passed as 0x00000000FFFFFFFF rather
        /// than all ones; the result is cut back to its low 32 bits, so 0xFFFFFFFF returns as -1.
        /// </summary>
        public int Ctrl(int function, ref int data)
        {
            uint temp = (uint)data;
            ulong val64 = temp;
            int retVal = m_InternalLatch.Ctrl(function, ref val64);
            data = (int)val64;
            return retVal;
        }

        
  }
}
