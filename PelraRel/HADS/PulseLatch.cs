using HwMgr.Latches;
using System;

namespace HADS
{
    /// <summary>
    /// This is to abstract the whole notion that a pulse latch has a set true and false because set true is the only meaningful operation
    /// </summary>
    public class PulseLatch : LatchBase
    {
        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        HwMgr.Latches.Latch m_InternalLatch;

        /// <summary>
        /// Defines the simplest constructor - no hardware manager attached.
        /// </summary>
        public PulseLatch()
        {
            m_Bound = false;
            m_Name = "";

            m_InternalLatch = null;
            m_NumberOfBytes = 0;
        }

        /// <summary>
        /// Defines a constructor which attaches the provided name AND an already bound hardware latch
        /// </summary>
        /// <param name="name"></param>
        public PulseLatch(string name, HwMgr.Latches.Latch unmanagedLatch)
        {
            m_InternalLatch = unmanagedLatch;            
            m_Bound = true;
            m_Name = name;
            m_NumberOfBytes = m_InternalLatch.NumBytes;            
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
                throw new System.Exception("TypedLatch.Bind() - Failed to bind to latch: " + m_Name);
            }
        }


        public void Bind(string name, HardwareManager hardwareManager)
        {
            m_Name = name;
            Bind(hardwareManager);
        }

        /// <summary>
        /// Launches the Pulse - is equivalent to setting 1 then to 0
        /// </summary>
        /// <returns></returns>
        public bool Pulse()
        {
            // Returns false instead of throwing when unbound, because only Bind and the binding
            // constructor set m_Bound.
            bool retVal = true;

            if (!m_Bound)
                return false;

            // Writes 1 and then 0 with no delay between them. Both writes are always tried, and
            // the result is false if either one failed.
            switch (m_NumberOfBytes)
            {
                case 1:
                    retVal &= m_InternalLatch.Set((byte)1, false);
                    retVal &= m_InternalLatch.Set((byte)0, false);
                    break;
                case 2:
                    retVal &= m_InternalLatch.Set((UInt16)1, false);
                    retVal &= m_InternalLatch.Set((UInt16)0, false);
                    break;
                case 4:
                    retVal &= m_InternalLatch.Set((UInt32)1, false);
                    retVal &= m_InternalLatch.Set((UInt32)0, false);
                    break;
                case 8:
                    retVal &= m_InternalLatch.Set((UInt64)1, false);
                    retVal &= m_InternalLatch.Set((UInt64)0, false);
                    break;
                default:
                    throw new ArgumentException("Unsupported latch size");
            }

            return retVal;
        }

        public bool Set(bool value)
        {
            bool retVal = true;
            int val;

            if (value)
                val = 1;
            else
                val = 0;

            if (!m_Bound)
                return false;

            // Writes 0 or 1 at the latch width, with no force flag.
            switch (m_NumberOfBytes)
            {
                case 1:
                    retVal &= m_InternalLatch.Set((byte)val, false);                    
                    break;
                case 2:
                    retVal &= m_InternalLatch.Set((UInt16)val, false);                    
                    break;
                case 4:
                    retVal &= m_InternalLatch.Set((UInt32)val, false);                    
                    break;
                case 8:
                    retVal &= m_InternalLatch.Set((UInt64)val, false);                    
                    break;
                default:
                    throw new ArgumentException("Unsupported latch size");
            }

            return retVal;
        }  
  }
}
