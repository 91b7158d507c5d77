/*
 * Gives named access to an address handle. Its typed scalar, floating-point and array Set and Get
 * overloads each take ResourceLock when present, call the matching handle read or write, and log
 * any exception, returning false instead of throwing. Writes are skipped while Lock is true,
 * though the caller still gets true; reads ignore Lock. Verbose tracing to Debug output is
 * controlled by a trace-level event that the constructor subscribes to. Ctrl passes control calls
 * to the handle and rethrows after logging.
 */
using System;
using System.Diagnostics;
using HwMgr.AddressHandles;
using HwMgr.Addresses.Eeprom;
using PelraRel.Physics.Logging;

namespace HwMgr.Latches
{
    /// <summary>
    /// Subclasses change behaviour through Lock, NumBytes and ReportErrors; the data access
    /// overloads are not virtual.
    /// </summary>
    public class Latch : LatchBase
    {
        /// <summary>
        /// Every read, write, size query and control call goes through this handle.
        /// </summary>
        protected AddressHandle m_AddrHandle;
        /// <summary>
        /// This equals SourceLevels.Verbose (31). SourceLevels.All is -1, which becomes
        /// uint.MaxValue when cast, so it also turns tracing on.
        /// </summary>
        private const uint TRACE_LEVEL_VERBOSE = 31;

        private bool m_ReportErrors;
        /// <summary>
        /// Stays 0 until the trace-level event fires, so no trace lines are written before then.
        /// </summary>
        private uint m_TraceLevel;

        /// <summary>
        /// A null resource lock is replaced by a new object before it reaches the base class. The
        /// subscription made here lets each latch follow later trace-level changes on its own.
        /// </summary>
        public Latch(string nameIn, AddressHandle addrHandleIn, object resourceLockIn, bool repErrorsIn)
            : base(nameIn, resourceLockIn != null? resourceLockIn: new object() )
        {
            m_AddrHandle = addrHandleIn;
            m_ReportErrors = repErrorsIn;
            PhysicsTrace.TraceLevelChanged +=new PhysicsTrace.TraceLevelMonitor(PhysicsTrace_TraceLevelChanged);
        }

        
        /// <summary>
        /// Always false here, and the setter discards its value; HdwLatch overrides both. When Lock
        /// is true, every Set and SetFloating overload returns true without writing.
        /// </summary>
        public virtual bool Lock
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Reads through Get(ref ulong) and writes through Set(ulong). A failed read is logged and
        /// yields 0; a failed write is logged, and the setter cannot report it.
        /// </summary>
        public ulong Value
        {
            get
            {
                ulong val = 0;
                Get(ref val);
                return val;
            }
            set
            {
                Set(value);
            }
        }

        /// <summary>
        /// Virtual so that subclasses can report a size other than the handle's.
        /// </summary>
        public virtual int NumBytes
        {
            get{ return m_AddrHandle.NumBytes; }
        }

        /// <summary>
        /// NumElements, ContinuousDataStream and UsesFloatingPointValues report the handle's values
        /// directly, without taking ResourceLock.
        /// </summary>
        public int NumElements
        {
            get { return m_AddrHandle.NumElements; }
        }

        public bool ContinuousDataStream
        {
            get { return m_AddrHandle.ContinuousDataStream; }
        }

        #region ErrorReporting 
        /// <summary>
        /// Returns the repErrorsIn value passed to the constructor.
        /// </summary>
        public virtual bool ReportErrors
        {
            get { return m_ReportErrors; }
        }
        #endregion 
        #region Data Reading

        /// <summary>
        /// Tells callers whether the handle works with floating-point values, which are read and
        /// written through GetFloating and SetFloating.
        /// </summary>
        public bool UsesFloatingPointValues
        {
            get { return m_AddrHandle.UseFloatingPointValues; }
        }

        /// <summary>
        /// Exposes the handle itself. Calls made on it directly bypass ResourceLock, Lock and
        /// tracing.
        /// </summary>
        public AddressHandle AddressHandle
        {
            get { return m_AddrHandle; }
        }
        #endregion
        #region Data Access ( non virtual, do not override)

        /// <summary>
        /// The trace line is written before the Lock check, so a skipped write is still traced.
        /// With ResourceLock set, the write runs under it. Any exception from the handle is logged
        /// and reported as false. bForceWrite is passed through to the handle.
        /// </summary>
        public bool Set(byte bitStream, bool bForceWrite = false)
        {
            // m_TraceLevel is read on each call, so a trace-level change takes effect on the next
            // access.
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" set to (byte) {1}", this.Name, bitStream));

            if (!Lock)
            {
                try
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write(bitStream, bForceWrite);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write(bitStream, bForceWrite);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex.Message);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Follows the same flow as the byte overload, for 16-bit values.
        /// </summary>
        public bool Set(UInt16 bitStream, bool bForceWrite = false)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" set to (ushort) {1}", this.Name, bitStream));
            if (!Lock)
            {
                try
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write(bitStream, bForceWrite);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write(bitStream, bForceWrite);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The 32-bit form of the same write path, passing bForceWrite to the handle.
        /// </summary>
        public bool Set(UInt32 bitStream, bool bForceWrite = false)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" set to (uint) {1}", this.Name, bitStream));
            if (!Lock)
            {
                try
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write(bitStream, bForceWrite);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write(bitStream, bForceWrite);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex.Message);
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// The value is reinterpreted as UInt32 before writing. In the default unchecked context,
        /// -1 reaches the handle as 4294967295 (0xFFFFFFFF).
        /// </summary>
        public bool Set(Int32 bitStream, bool bForceWrite = false)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" set to (int){1}", this.Name, bitStream));
            if (!Lock)
            {
                try
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write((UInt32)bitStream, bForceWrite);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write((UInt32)bitStream, bForceWrite);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The 64-bit form, which is also the path used by the Value setter.
        /// </summary>
        public bool Set(UInt64 bitStream, bool bForceWrite = false)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" set to (ulong){1}", this.Name, bitStream));
            if (!Lock)
            {
                try
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write(bitStream, false);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write(bitStream, false);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hands the float to the handle's WriteFloating under ResourceLock when set; this class
        /// does no conversion of its own.
        /// </summary>
        public bool SetFloating(float value)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" set to (float){1}", this.Name, value));
            if (!Lock)
            {
                try
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.WriteFloating(value, false);
                        }
                    }
                    else
                    {
                        m_AddrHandle.WriteFloating(value, false);
                    }
                }
                catch (Exception e)
                {
                    LogException(e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The double form of SetFloating, with the same Lock check, locking and false-on-exception
        /// result.
        /// </summary>
        public bool SetFloating(double value)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" set to (double){1}", this.Name, value));
            if (!Lock)
            {
                try
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.WriteFloating(value, false);
                        }
                    }
                    else
                    {
                        m_AddrHandle.WriteFloating(value, false);
                    }
                }
                catch (Exception e)
                {
                    LogException(e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// count and start are passed unchanged to the handle's array write. This method does not
        /// check them against srcArray's length, leaving that to the handle.
        /// </summary>
        public bool Set(int count, byte[] srcArray, uint start = 0)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" array write of byte data (count={1})", this.Name, count));
            try
            {
                if (!Lock)
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write(count, srcArray, start);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write(count, srcArray, start);
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ushort array write, following the same flow as the byte array form.
        /// </summary>
        public bool Set(int count, UInt16[] srcArray, uint start = 0)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" array write of ushort data (count={1})", this.Name, count));

            try
            {

                if (!Lock)
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write(count, srcArray, start);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write(count, srcArray, start);
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uint array write, following the same flow as the byte array form.
        /// </summary>
        public bool Set(int count, UInt32[] srcArray, uint start = 0)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" array write of uint data (count={1})", this.Name, count));

            try
            {

                if (!Lock)
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write(count, srcArray, start);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write(count, srcArray, start);
                    }
                }
            }
            catch (Exception e)
            {
                LogException(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ulong array write, following the same flow as the byte array form.
        /// </summary>
        public bool Set(int count, UInt64[] srcArray, uint start = 0)
        {
            if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                Debug.WriteLine(String.Format("\"{0}\" array write of ulong data (count={1})", this.Name, count));
            try
            {
                if (!Lock)
                {
                    if (ResourceLock != null)
                    {
                        lock (ResourceLock)
                        {
                            m_AddrHandle.write(count, srcArray, start);
                        }
                    }
                    else
                    {
                        m_AddrHandle.write(count, srcArray, start);
                    }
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
        /// Reads are allowed even while Lock is true. The trace line is written only after a
        /// successful read and shows the value read.
        /// </summary>
        public bool Get(ref byte bitStream)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(out bitStream);
                    }
                }
                else
                {
                    m_AddrHandle.read(out bitStream);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" read as (byte) {1}", this.Name, bitStream));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 16-bit read, following the same flow as the byte read.
        /// </summary>
        public bool Get(ref UInt16 bitStream)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(out bitStream);
                    }
                }
                else
                {
                    m_AddrHandle.read(out bitStream);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" read as (ushort) {1}", this.Name, bitStream));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 32-bit read, following the same flow as the byte read.
        /// </summary>
        public bool Get(ref UInt32 bitStream)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(out bitStream);
                    }
                }
                else
                {
                    m_AddrHandle.read(out bitStream);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" read as (uint) {1}", this.Name, bitStream));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a UInt32 and reinterprets it, so 0xFFFFFFFF comes back as -1. The conversion
        /// happens inside the lock, together with the read.
        /// </summary>
        public bool Get(ref int bitStream)
        {
            try
            {
                UInt32 temp;
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(out temp);
                        bitStream = (int)temp;
                    }
                }
                else
                {
                    m_AddrHandle.read(out temp);
                       bitStream = (int)temp;
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" read as (int) {1}", this.Name, bitStream));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 64-bit read, which also backs the Value getter.
        /// </summary>
        public bool Get(ref UInt64 bitStream)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(out bitStream);
                    }
                }
                else
                {
                    m_AddrHandle.read(out bitStream);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" read as (byte){1}", this.Name, bitStream));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads through the handle's ReadFloating, under ResourceLock when it is set.
        /// </summary>
        public bool GetFloating(ref float value)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.ReadFloating(out value);
                    }
                }
                else
                {
                    m_AddrHandle.ReadFloating(out value);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" read as (float){1}", this.Name, value));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// The double form of GetFloating, with the same locking and false-on-exception result.
        /// </summary>
        public bool GetFloating(ref double value)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.ReadFloating(out value);
                    }
                }
                else
                {
                    m_AddrHandle.ReadFloating(out value);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" read as (double){1}", this.Name, value));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills destArray from the handle, passing count and start to it unchanged.
        /// </summary>
        public bool Get(int count, byte[] destArray, uint start = 0)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(count, destArray, start);
                    }
                }
                else
                {
                    m_AddrHandle.read(count, destArray, start);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" array read of bytes (count={1})", this.Name, count));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Ushort array read, following the same flow as the byte array form.
        /// </summary>
        public bool Get(int count, UInt16[] destArray, uint start = 0)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(count, destArray, start);
                    }
                }
                else
                {
                    m_AddrHandle.read(count, destArray, start);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" array read of ushorts (count={1})", this.Name, count));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uint array read, following the same flow as the byte array form.
        /// </summary>
        public bool Get(int count, UInt32[] destArray, uint start = 0)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(count, destArray, start);
                    }
                }
                else
                {
                    m_AddrHandle.read(count, destArray, start);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" array read of uints (count={1})", this.Name, count));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ulong array read, following the same flow as the byte array form.
        /// </summary>
        public bool Get(int count, UInt64[] destArray, uint start = 0)
        {
            try
            {
                if (ResourceLock != null)
                {
                    lock (ResourceLock)
                    {
                        m_AddrHandle.read(count, destArray, start);
                    }
                }
                else
                {
                    m_AddrHandle.read(count, destArray, start);
                }
                if (m_TraceLevel >= TRACE_LEVEL_VERBOSE)
                    Debug.WriteLine(String.Format("\"{0}\" array read of ulongs (count={1})", this.Name, count));
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Reads a whole array, with count set to array.Length and start set to 0. A null array
        /// throws here when Length is read, outside the try block of the called overload.
        /// </summary>
        public bool Get(byte[] array)
        {
            return Get(array.Length, array);
        }

        public bool Get(UInt16[] array)
        {
            return Get(array.Length, array);
        }

        public bool Get(UInt32[] array)
        {
            return Get(array.Length, array);
        }

        public bool Get(UInt64[] array)
        {
            return Get(array.Length, array);
        }

        #endregion

        /// <summary>
        /// Sends the function with data 0 and discards whatever comes back through data.
        /// </summary>
        public int Ctrl(int function = 0)
        {
            UInt64 data = 0;
            return Ctrl(function, ref data);
        }

        /// <summary>
        /// Exceptions from the handle are logged and then rethrown, unlike the Set and Get
        /// overloads, which turn them into false.
        /// </summary>
        public int Ctrl(int function, ref ulong data)
        {
            try
            {
                return m_AddrHandle.ctrl(function, ref data);
            }
            catch (Exception ex)
            {
                LogException(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Stores the new level as a uint, so the data access methods can compare it with
        /// TRACE_LEVEL_VERBOSE; SourceLevels.Off (0) turns tracing off.
        /// </summary>
        void PhysicsTrace_TraceLevelChanged(System.Diagnostics.SourceLevels level)
        {
            m_TraceLevel = (uint)level;
        }

        /// <summary>
        /// Passes the handle's mask and shift through unchanged, without taking ResourceLock.
        /// </summary>
        public void GetShiftAndMask(out ulong ulMask, out uint uShift)
        {
            m_AddrHandle.GetShiftAndMask(out ulMask, out uShift);
        }
    }
}
