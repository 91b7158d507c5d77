using HwMgr.Latches;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
 /// <summary>
    /// Encapsulates multiple 'latches' with multiple bytes up to 8 per latch (this is from a documentation/naming standpoint - latches are in the hardware, bindings to the latches are in the driver)
    /// The class is a simple data-type bug free version of latch list that would hold it's values cohesively and verify the input at run time
    /// </summary>
    /// <typeparam name="T">A struct that implements the IConvertible (most of the existence structs)</typeparam>
    public class TypedLatchList<T> where T : struct, IConvertible
    {
        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        bool m_Bound;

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
        List <LatchItem> m_LatchList;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        List<String> m_Names;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        System.Collections.Generic.EqualityComparer<T> m_Comparer;

        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// This does not however override the boolean from any enums - typically all enums would be treated as signed
        /// </summary>
        bool m_SignedType;

        /// <summary>
        /// If true, the latches are accessed from the last bound one to the first
        /// </summary>
        bool m_ReverseAccess;

        /// <summary>
        /// Defines the simplest constructor - no hardware manager attached.
        /// </summary>
        public TypedLatchList()
        {
            // The names must be given, either through Names or through Bind(names, ...), before
            // Bind is called. The value is stored as one T across all the latches.
            m_Bound = false;
            m_Names = new List<string>();            
            m_LatchList = new List<LatchItem>();            
            m_Dirty = true;
            m_Cache = true;
            m_CurrentValue = default(T);
            m_Comparer = EqualityComparer<T>.Default;
            m_SignedType = DetermineSign();
            m_ReverseAccess = false;

        }

        /// <summary>
        /// Behavior varies based on what the intent is - if the boolean is True, means that it had been Bound to hardware
        /// </summary>
        public bool Bound
        {
            get
            {
                return m_Bound;
            }
        }

        /// <summary>
        /// This exists mostly for tooling purposes - identifying the joint names if they exist
        /// </summary>
        public List<string> Names
        {
            get
            {
                return m_Names;
            }
            set
            {
                m_Names = value;
            }
        }
        
        /// <summary>
        /// Despite the local name, this sums bytes, not bits.
        /// </summary>
        public int NumberOfBytes
        {
            get
            {
                int bitLength = 0;
                foreach (LatchItem item in m_LatchList)
                {
                    bitLength += item.NumberOfBytes;
                }

                return bitLength;
            }            
        }

        /// <summary>
        /// Get/Sets the current value of the bitlist - essentialy proxy pass-thrus to the Set/Get methods
        /// </summary>
        public T Value
        {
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
        /// This is applying once a latch has been modified - there is now a need for the application of the bitlist to the underlying latches that it's connected to
        /// </summary>
        public bool IsDirty 
        {
            get { return m_Dirty; }
        }

  
        /// <summary>
        /// If true - every time the latch list is modified it would be immediately applied to the latches - otherwise the timing of application is on the consumer of the class
        /// </summary>
        public bool Cache 
        { 
            get
            {
                return m_Cache;
            }
            set
            {
                m_Cache= value;
            }
        }

        /// <summary>
        /// DSP BInd/Sync registers are exposed - TLDR: sometimes they need to be read from least significant first, and sometimes they need to be read from most significant first
        /// </summary>
        public bool ReverseAccess
        {
            get { return m_ReverseAccess; }
            set { m_ReverseAccess = value; }
        }

        /// <summary>
        /// Enumerates the bound latches in the order given by the reverse access setting
        /// </summary>
        private System.Collections.Generic.IEnumerable<LatchItem> Latches
        {
            // Only the order in which the latches are read and written changes. Each latch keeps
            // the bit offset it was given at Bind, so the combined value is the same either way.
            get 
            {
                if (m_ReverseAccess)
                {
                    for (int i = m_LatchList.Count - 1; i >= 0 ; i--)
                    {
                        yield return m_LatchList[i];
                    }
                }
                else
                {
                    for (int i = 0; i < m_LatchList.Count; i++)
                    {
                        yield return m_LatchList[i];
                    }
                }
            }
        }


        /// <summary>
        /// For a provided valid hardware manager with a valid name of the latch - following the call to this function the latch is ready to be used
        /// </summary>
        /// <param name="hardwareManager"></param>
        public void Bind(HardwareManager hardwareManager)
        {
            // Offsets are in bits and follow the order of the names. For example, names of 1, 2
            // and 1 bytes get offsets 0, 8 and 24, so the first name holds the least significant
            // bits.
            int index = 0;
            foreach (String name in m_Names)
            {                
                // Calling Bind again appends to m_LatchList without clearing it, so each latch is
                // counted twice in NumberOfBytes and in every Apply and Sync.
                HwMgr.Latches.Latch temp = HwMgr.HardwareManager.Instance.GetLatch(hardwareManager.CheckLatchName(name));

                if (temp != null)
                {   
                    m_LatchList.Add(new LatchItem(temp, index));
                    index += temp.NumBytes * sizeof(byte) * 8;
                    
                }
                else
                {
                    // Latches bound before the failing name stay in m_LatchList, and m_Bound stays
                    // false.
                    throw new System.Exception("TypedLatch.Bind() - Failed to bind to latch: " + name);
                }
            }

            m_Bound = true;
        }

        /// <summary>
        /// For a provided valid hardware manager with a valid name of the latch - following the call to this function the latch is ready to be used
        /// </summary>
        /// <param name="hardwareManager"></param>
        public void Bind(List<string> names, HardwareManager hardwareManager)
        {
            m_Names = names;
            Bind(hardwareManager);
        }

        public bool Set(T value)
        {
            if (!m_Comparer.Equals(value, m_CurrentValue))
            {
                m_CurrentValue = value;
                m_Dirty = true;

                if (!m_Cache)
                {
                    Apply(false);
                }
            }
            return true;            
        }

        /// <summary>
        /// For get statements
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool Get(ref T val)
        {
            val = m_CurrentValue;
            return true;
        }

        /// <summary>
        /// When you have cached the updates to the latches to a latch list - flush the bit by bit changes into a given latch down to the hardware
        /// </summary>
        /// <param name="force">If true, force update, otherwise apply all the latches that had been changed</param>
        /// <returns></returns>
        public bool Apply(bool force)
        {
            if (m_SignedType)
                return SignedApply(force);
            else
                return UnSignedApply(force);
        }

        /// <summary>
        /// This method actually pulls the underlying hardware values and aligns them to the data type properly
        /// </summary>
        /// <returns></returns>
        public bool Sync()
        {
            // Unlike TypedLatch.Sync, this clears the dirty flag, so a cached Set that has not
            // been applied yet is lost. m_CurrentValue is replaced only if every read succeeded.
            m_Dirty = false;

            bool retVal = true;
            ulong val = 0;
            foreach (LatchItem item in Latches)
            {
                switch (item.NumberOfBytes)
                {
                    case 1:
                        byte temp8 = 0;
                        retVal &= item.InternalLatch.Get(ref temp8);
                        // A latch at offset 64 or more gets a shift count that C# masks to its low
                        // 6 bits, so it would wrap into the low bits. The total width should stay
                        // within 8 bytes.
                        val |= (ulong)temp8 << item.Offset;                        
                        break;
                    case 2:                        
                        UInt16 temp16 = 0;
                        retVal &= item.InternalLatch.Get(ref temp16);
                        val |= (ulong)temp16 << item.Offset;                        
                        break;
                    case 4:                                                
                        UInt32 temp32 = 0;
                        retVal &= item.InternalLatch.Get(ref temp32);
                        val |= (ulong)temp32 << item.Offset;                        
                        break;
                    case 8:                        
                        UInt64 temp64 = 0;
                        retVal &= item.InternalLatch.Get(ref temp64);
                        val |= temp64 << item.Offset;                        
                        break;
                    default:
                        throw new ArgumentException("Unsupported internal latch length");
                }
            }

            if (retVal)
            {
                Type target = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
                TypeCode code = Type.GetTypeCode(target);
                bool signedTarget = code == TypeCode.SByte || code == TypeCode.Int16 || code == TypeCode.Int32 || code == TypeCode.Int64;
                int bits = NumberOfBytes * 8;
                if (signedTarget && bits > 0 && bits < 64 && ((val >> (bits - 1)) & 1UL) != 0)
                    val |= ulong.MaxValue << bits;
                object raw = signedTarget ? unchecked((long)val) : val;
                m_CurrentValue = typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), raw) : (T)Convert.ChangeType(raw, typeof(T));
            }

            return retVal;
        }

        /// <summary>
        /// For applying many latches at once - have to cache the 'set' operations and bit-shift them into each of the latches
        /// </summary>
        /// <param name="force">Force to write latch even if latch hadn't been changed since initialization</param>
        /// <returns></returns>
        bool SignedApply(bool force)
        {
            bool retVal = true;

            // The conversion runs even when nothing is written, so a value that does not fit Int64
            // (a large ulong) throws an OverflowException here.
            Int64 val = m_CurrentValue.ToInt64(null);

            if (m_Dirty || force)
            {

                foreach (LatchItem item in Latches)
                {
                    // The arithmetic shift copies the sign bit into the upper latches. For
                    // example, -1 across two one-byte latches writes 0xFF to both.
                    Int64 temp = val >> item.Offset;

                    switch (item.NumberOfBytes)
                    {
                        case 1:
                            retVal &= item.InternalLatch.Set((byte)((0xFF & temp)), false);
                            break;
                        case 2:
                            retVal &= item.InternalLatch.Set((UInt16)((0xFFFF & temp)), false);
                            break;
                        case 4:
                            retVal &= item.InternalLatch.Set((UInt32)((0xFFFFFFFF & temp)), false);
                            break;
                        case 8:
                            retVal &= item.InternalLatch.Set((UInt64)temp, false);
                            break;
                        default:
                            throw new ArgumentException("Unsupported internal latch length");
                    }
                }

                m_Dirty = false;
            }            

            return retVal;
        }
 

        /// <summary>
        /// For applying many latches at once - have to cache the 'set' operations and bit-shift them into each of the latches
        /// </summary>
        /// <param name="force">Force to write latch even if latch hadn't been changed since initialization</param>
        /// <returns></returns>
        bool UnSignedApply(bool force)
        {
            bool retVal = true;

            // The masks below keep only the bits for each latch's width. For example, 0x1234 over
            // two one-byte latches writes 0x34 at offset 0 and 0x12 at offset 8.
            UInt64 val = m_CurrentValue.ToUInt64(null);

            if (m_Dirty || force)
            {
               
                foreach (LatchItem item in Latches)
                {
                    UInt64 temp = val >> item.Offset;

                    switch (item.NumberOfBytes)
                    {
                        case 1:
                            retVal &= item.InternalLatch.Set((byte)((0xFF & temp)), false);
                            break;
                        case 2:
                            retVal &= item.InternalLatch.Set((UInt16)((0xFFFF & temp)), false);
                            break;
                        case 4:
                            retVal &= item.InternalLatch.Set((UInt32)((0xFFFFFFFF & temp)), false);
                            break;
                        case 8:
                            retVal &= item.InternalLatch.Set(temp, false);
                            break;
                        default:
                            throw new ArgumentException("Unsupported internal latch length");
                    }
                }

                m_Dirty = false;
            }

            return retVal;
        }      


        private bool DetermineSign()
        {
            Type valueType = typeof(T);

            // Same rule as TypedLatch: only UInt16, UInt32 and UInt64 are unsigned.
            if (valueType.Equals(typeof(UInt16)) || valueType.Equals(typeof(UInt32)) || valueType.Equals(typeof(UInt64)))
            {
                return false;
            }
            
                return true;
            
        }

        /// <summary>
        /// Inner class for the purposes of bookkeeping the latches that are bound to each other
        /// </summary>
        private class LatchItem
        {
            HwMgr.Latches.Latch m_InternalLatch;
            int m_NumberOfBytes;
            int m_Offset;

            public HwMgr.Latches.Latch InternalLatch
            {
                get
                {
                    return m_InternalLatch;
                }
            }

            public int NumberOfBytes
            {
                get
                {
                    return m_NumberOfBytes;
                }
            }

            public int Offset
            {
                get
                {
                    return m_Offset;
                }
            }


            /// <summary>
            /// The byte count is taken once, at Bind time.
            /// </summary>
            public LatchItem(HwMgr.Latches.Latch latchIn, int offsetIn)
            {
                m_InternalLatch = latchIn;
                m_Offset = offsetIn;
                m_NumberOfBytes = latchIn.NumBytes;
            }

        }
    }
}
