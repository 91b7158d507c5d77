using HwMgr.Latches;
using System;
using System.Linq;

namespace HADS
{
    /// <summary>
    /// Encapsulates an 'Eeprom latch' that represents an addressable portion of memory with special control codes targeted at it
    /// The class is a simple data-type bug free version of latch list that would hold it's values cohesively and verify the input at run time
    /// </summary>    
    public class EepromLatch : LatchBase
    {
        /// <summary>
        /// For internal usage - no need to be directly exposed
        /// </summary>
        HwMgr.Latches.EepromLatch m_InternalLatch;

        /// <summary>
        /// Defines the simplest constructor - no hardware manager attached.
        /// </summary>
        public EepromLatch()
        {
            m_InternalLatch = null;
            m_Bound = false;
            m_Name = "";
            m_NumberOfBytes = 0;
        }

        /// <summary>
        /// Defines a constructor which attaches the provided name for a later bind
        /// </summary>
        /// <param name="name"></param>
        public EepromLatch(string name)
        {
            m_InternalLatch = null;
            m_Bound = false;
            m_Name = name;
            m_NumberOfBytes = 0;
        }

        public EepromLatch(string name, HwMgr.Latches.EepromLatch unmanagedLatch)
        {
            m_InternalLatch = unmanagedLatch;
            m_Bound = true;
            m_Name = name;
            m_NumberOfBytes = m_InternalLatch.NumBytes;
        }

        public HwMgr.Devices.ManagedEepromHeader Header
        {
            get
            {
                // A parsed header is returned only when the latch is a header latch; otherwise
                // this returns null. It is parsed again on every access.
                if (m_InternalLatch.IsHeader == HwMgr.Latches.EepromLatch.Header.True)
                {
                    HwMgr.Devices.EeHeaderAccessInfo admin = HwMgr.HardwareManager.ParseEeHeader(m_InternalLatch);
                    return new HwMgr.Devices.ManagedEepromHeader(admin);
                }

                return null;
            }
        }

        ///// <summary>
        ///// For a provided valid hardware manager with a valid name of the latch - following the call to this function the latch is ready to be used
        ///// </summary>
        ///// <param name="hardwareManager"></param>
        public void Bind(HardwareManager hardwareManager)
        {
            // Unlike the other latch types, this does not pass the name through CheckLatchName,
            // and the hardwareManager argument is not used.
            m_InternalLatch = HwMgr.HardwareManager.Instance.GetEepromLatch(m_Name);

            if (m_InternalLatch != null)
            {
                m_Bound = true;
                m_NumberOfBytes = m_InternalLatch.NumBytes;
            }
            else
            {
                throw new System.Exception("EepromLatch.Bind() - Failed to bind to latch: " + m_Name);
            }
        }


        public void Bind(string name, HardwareManager hardwareManager)
        {
            m_Name = name;
            Bind(hardwareManager);
        }

        public bool Set(int count, byte[] buffer, int targetStartPos = 0)
        {
            return m_InternalLatch.Set(count, buffer, targetStartPos);
        }

        public bool Get(int count, byte[] buffer, int targetStartPos = 0)
        {
            return m_InternalLatch.Get(count, buffer, targetStartPos);
        }
        
        /// <summary>
        /// Specific control requests
        /// </summary>
        /// <param name="function">Function number</param>
        public int Ctrl(int function=0)
        {
           return m_InternalLatch.Ctrl(function);
        }

        /// <summary>
        /// The hardware Ctrl takes a boxed object. The unboxing cast afterwards throws
        /// InvalidCastException if the callee replaced it with a value of another type.
        /// </summary>
        public int Ctrl(int function, ref uint data)
        {
            object temp = data;
            int retVal = m_InternalLatch.Ctrl(function, ref temp);
            data = (uint)temp;
            return retVal;
        }

        public int Ctrl(int function, ref int data)
        {
            object temp = data;
            int retVal = m_InternalLatch.Ctrl(function, ref temp);
            data = (int)temp;
            return retVal;
        }

        public int Ctrl(int function, ref double data)
        {
            object temp = data;
            int retVal = m_InternalLatch.Ctrl(function, ref temp);
            data = (double)temp;
            return retVal;
        }

        /// <summary>
        /// Copies back at most buffer.Length bytes. If the returned array is shorter, the rest of
        /// buffer keeps its old contents.
        /// </summary>
        public int Ctrl(int function, byte[] buffer)
        {
            object temp = buffer;
            int retVal = m_InternalLatch.Ctrl(function, ref temp);            
            System.Buffer.BlockCopy((byte[])temp, 0, buffer, 0, Math.Min(buffer.Length, ((byte[])temp).Length));
            return retVal;
        }
        
    }
}
