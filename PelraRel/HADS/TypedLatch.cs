using HwMgr.Latches;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
    /// <summary>
    /// Encapsulates a 'latch' with multiple bytes up to 8 (this is from a documentation/naming standpoint - latches are in the hardware, bindings to the latches are in the driver)
    /// The class is a simple data-type bug free version of latch that would hold it's values cohesively and verify the input at run time
    /// </summary>
    /// <typeparam name="T">A struct that implements the IConvertible (most of the existence structs)</typeparam>
    public class TypedLatch<T> : LatchBase where T : struct, IConvertible
    {
        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        T m_CurrentValue;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        bool m_Dirty;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        bool m_Cache;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        HwMgr.Latches.Latch m_InternalLatch;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        System.Collections.Generic.EqualityComparer<T> m_Comparer;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        bool m_IsEnum;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        bool m_SignedType;

        /// <summary>
        /// Defines the simplest constructor - no hardware manager attached.
        /// </summary>
        public TypedLatch()
        {
            // Unbound, with zero bytes. Apply and Sync throw ArgumentException on this size until
            // Bind succeeds.
            m_Bound = false;
            m_Name = "";
 
            m_InternalLatch = null;
            m_NumberOfBytes = 0;

            // Starts dirty so that the first Apply writes the default value even if Set was never
            // called.
            m_Dirty = true;
            m_Cache = true;
            m_CurrentValue = default(T);
            m_Comparer = EqualityComparer<T>.Default;
            // The default value of T is boxed here only to test whether T is an enum type.
            m_IsEnum = m_CurrentValue is System.Enum;
            m_SignedType = DetermineSign();
        }

        /// <summary>
        /// Defines a constructor which attaches the provided name AND an already bound hardware latch
        /// </summary>
        /// <param name="name"></param>
        public TypedLatch(string name, HwMgr.Latches.Latch unmanagedLatch)
        {
            // unmanagedLatch must not be null because NumBytes is read from it at once.
            m_InternalLatch = unmanagedLatch;
            m_Bound = true;
            m_Name = name;
            m_NumberOfBytes = m_InternalLatch.NumBytes;

            m_Dirty = true;
            m_Cache = true;
            m_CurrentValue = default(T);
            m_Comparer = EqualityComparer<T>.Default;
            m_IsEnum = m_CurrentValue is System.Enum;
            m_SignedType = DetermineSign();
        }

        ///// <summary>
        ///// For a provided valid hardware manager with a valid name of the latch - following the call to this function the latch is ready to be used
        ///// </summary>
        ///// <param name="hardwareManager"></param>
        public void Bind(HardwareManager hardwareManager)
        {
            m_InternalLatch = HwMgr.HardwareManager.Instance.GetLatch(hardwareManager.CheckLatchName(m_Name));

            if (m_InternalLatch != null)
            {
                m_Bound = true;
                m_NumberOfBytes = m_InternalLatch.NumBytes;
            }
            else
            {
                // Unlike Latch.Bind, a failed lookup throws, so a TypedLatch that finished Bind is
                // always bound.
                throw new System.Exception("TypedLatch.Bind() - Failed to bind to latch: " + m_Name);
            }
        }


        public void Bind(string name, HardwareManager hardwareManager)
        {
            m_Name = name;
            Bind(hardwareManager);
        }

        /// <summary>
        /// Gets the value of the register
        /// </summary>
        public T Value
        {
            // Returns the cached value. It reflects the hardware only after Sync has been called.
            get
            {
                return m_CurrentValue;
            }
            set
            {
                Set(value);
            }
        }


        /// <summary>
        /// If set to true it means that since the last "apply" the value had change and it needs to be reapplied.
        /// </summary>
        public bool IsDirty
        {
            get { return m_Dirty; }
        }

        /// <summary>
        /// WARNING: Experimenal. If set to true, all changes to the variable are cached and wait for a single (or batch) apply method call to be pushed into the hardware
        /// </summary>
        public bool Cache
        {
            get
            {
                return m_Cache;
            }
            set
            {
                m_Cache = value;
            }
        }

        /// <summary>
        /// Alters the internal value of the latch
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Set(T value)
        {
            // Setting the value it already holds is a no-op and keeps the dirty flag as it was.
            // The return value is always true, even when the immediate Apply fails.
            if (!m_Comparer.Equals(value, m_CurrentValue))
            {
                m_CurrentValue = value;
                m_Dirty = true;

                // With Cache off, each change is pushed at once. The result of that write is
                // discarded.
                if (!m_Cache)
                {
                    Apply(false);
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the latch value
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool Get(ref T val)
        {
            val = m_CurrentValue;
            return true;
        }

        /// <summary>
        /// If the latch is dirty or if requested to force write the latch to the hardware
        /// </summary>
        /// <param name="force"></param>
        /// <returns>returns true if write was succesful</returns>
        public bool Apply(bool force)
        {
            // DetermineSign treats every type except UInt16, UInt32 and UInt64, and enums based on
            // them, as signed, so byte, bool and other enums go through SignedApply.
            if (m_SignedType)
                return SignedApply(force);
            else
                return UnSignedApply(force);
        }

        public bool UnSignedApply(bool force)
        {
            bool retVal = true;

            // m_Dirty is cleared even when the hardware write returned false, so a failed write is
            // not retried unless force is passed.
            if (m_Dirty || force)
            {
                switch (m_NumberOfBytes)
                {
                    case 1:
                        // The IConvertible conversions are checked: a value out of range for the
                        // latch width throws an OverflowException. For example, 300 on a one-byte
                        // latch throws.
                        retVal = m_InternalLatch.Set(m_CurrentValue.ToByte(null), false);
                        break;
                    case 2:
                        retVal = m_InternalLatch.Set(m_CurrentValue.ToUInt16(null), false);
                        break;
                    case 4:
                        retVal = m_InternalLatch.Set(m_CurrentValue.ToUInt32(null), false);
                        break;
                    case 8:
                        retVal = m_InternalLatch.Set(m_CurrentValue.ToUInt64(null), false);
                        break;
                    default:
                        throw new ArgumentException("Unsupported internal latch length");
                }

                m_Dirty = false;
            }

            return retVal;
        }

        public bool SignedApply(bool force)
        {
            bool retVal = true;

            if (m_Dirty || force)
            {
                switch (m_NumberOfBytes)
                {
                    case 1:
                        // A negative value is written as its two's complement byte, so -1 becomes
                        // 0xFF; other values still go through the checked ToByte.
                        retVal = m_InternalLatch.Set(m_CurrentValue.ToInt64(null) < 0 ? unchecked((byte)m_CurrentValue.ToSByte(null)) : m_CurrentValue.ToByte(null), false);
                        break;
                    case 2:
                        retVal = m_InternalLatch.Set(m_CurrentValue.ToInt16(null), false);
                        break;
                    case 4:
                        retVal = m_InternalLatch.Set(m_CurrentValue.ToInt32(null), false);
                        break;
                    case 8:
                        // unchecked keeps the two's complement bits of a negative long. For
                        // example, -1 becomes 0xFFFFFFFFFFFFFFFF.
                        retVal = m_InternalLatch.Set(unchecked((ulong)m_CurrentValue.ToInt64(null)), false);
                        break;
                    default:
                        throw new ArgumentException("Unsupported internal latch length");
                }

                m_Dirty = false;
            }

            return retVal;
        }

        /// <summary>
        /// Syncs the internal backing variable with the hardware latch
        /// </summary>
        /// <returns></returns>
        public bool Sync()
        {
            // Sync marks the latch dirty, so the next Apply writes back the value just read even
            // if nothing changed.
            m_Dirty = true;

            if (m_IsEnum)
                return EnumSync();
            else if (m_SignedType)
                return ValueSignedSync();
            else
                return ValueSync();
        }

        private bool ValueSync()
        {
            bool retVal;

            switch (m_NumberOfBytes)
            {
                case 1:
                    byte temp8 = 0;
                    retVal = m_InternalLatch.Get(ref temp8);
                    // Convert.ChangeType is checked, so a register value out of range for T
                    // throws. For example, 200 read into an sbyte throws an OverflowException.
                    m_CurrentValue = (T)Convert.ChangeType(temp8, typeof(T));
                    break;
                case 2:
                    UInt16 temp16 = 0;
                    retVal = m_InternalLatch.Get(ref temp16);                    
                    m_CurrentValue = (T)Convert.ChangeType(temp16, typeof(T));
                    break;
                case 4:
                    UInt32 temp32 = 0;
                    retVal = m_InternalLatch.Get(ref temp32);
                    m_CurrentValue = (T)Convert.ChangeType(temp32, typeof(T));
                    break;
                case 8:
                    UInt64 temp64 = 0;
                    retVal = m_InternalLatch.Get(ref temp64);
                    m_CurrentValue = (T)Convert.ChangeType(temp64, typeof(T));
                    break;
                default:
                    throw new ArgumentException("Unsupported internal latch length");
            }

            return retVal;
        }

        private bool ValueSignedSync()
        {
            bool retVal;

            switch (m_NumberOfBytes)
            {
                case 1:
                    byte temp8 = 0;
                    retVal = m_InternalLatch.Get(ref temp8);
                    m_CurrentValue = typeof(T) == typeof(SByte) ? (T)(object)unchecked((SByte)temp8) : (T)Convert.ChangeType(temp8, typeof(T));
                    break;
                case 2:
                    UInt16 temp16 = 0;
                    retVal = m_InternalLatch.Get(ref temp16);
                    // Casting to the signed type of the same width sign-extends the register
                    // value. For example, 0xFFFF reads back as -1.
                    m_CurrentValue = (T)Convert.ChangeType((Int16)temp16, typeof(T));
                    break;
                case 4:
                    UInt32 temp32 = 0;
                    retVal = m_InternalLatch.Get(ref temp32);
                    m_CurrentValue = (T)Convert.ChangeType((Int32)temp32, typeof(T));
                    break;
                case 8:
                    UInt64 temp64 = 0;
                    retVal = m_InternalLatch.Get(ref temp64);
                    m_CurrentValue = (T)Convert.ChangeType((Int64)temp64, typeof(T));
                    break;
                default:
                    throw new ArgumentException("Unsupported internal latch length");
            }

            return retVal;
        }

        /// <summary>
        /// Enum.ToObject accepts values that no enum member names, so any register value
        /// round-trips without validation.
        /// </summary>
        private bool EnumSync()
        {
            bool retVal;

            UInt16 temp16 = 0;

            switch(m_NumberOfBytes)
            {                                    
                case 1:
                    byte temp8 = 0;
                    retVal = m_InternalLatch.Get(ref temp8);    
                    m_CurrentValue = (T)Enum.ToObject(typeof(T), temp8);
                    break;
                case 2:
                    retVal = m_InternalLatch.Get(ref temp16);
                    m_CurrentValue = (T)Enum.ToObject(typeof(T), temp16);                    
                    break;
                case 4:
                    UInt32 temp32 = 0;
                    retVal = m_InternalLatch.Get(ref temp32);
                    m_CurrentValue = (T)Enum.ToObject(typeof(T), temp32);                    
                    break;
                case 8:
                    UInt64 temp64 = 0;
                    retVal = m_InternalLatch.Get(ref temp64);
                    m_CurrentValue = (T)Enum.ToObject(typeof(T), temp64);                    
                    break;
                default:
                    throw new ArgumentException("Unsupported internal latch length");
            }

            return retVal; 
        }

        /// <summary>
        /// Specific control requests
        /// </summary>
        /// <param name="function">Function number</param>
        /// <param name="data">Data value passed to and returned from the request</param>
        public int Ctrl(int function, ref ulong data)
        {
            return m_InternalLatch.Ctrl(function, ref data);
        }


        /// <summary>
        /// Helper private method which identifies if the value type of the register is treated as signed
        /// </summary>
        /// <returns></returns>
        private bool DetermineSign()
        {
            Type valueType = typeof(T);
            if (valueType.IsEnum)
                valueType = Enum.GetUnderlyingType(valueType);

            // Only the three wider unsigned types, or enums based on them, count as unsigned;
            // every other T, including byte, is signed.
            if (valueType.Equals(typeof(UInt16)) || valueType.Equals(typeof(UInt32)) || valueType.Equals(typeof(UInt64)))
            {
                return false;
            }

            return true;
            
        }
  }
}
