using System;
using System.Collections.Generic;
using System.Runtime;
using IPCLibrary;

namespace PelraRel.Physics
{
    /// <summary><c>PhysicsResultShim1</c></summary> 
    /// <remarks>This class defines the AppDomain Boundary seen all through the Physics domain for a special object called the PhysicsResultShim.
    /// The PhysicsResultShim object is created and derived from the .NET Boundary Marshalling Object class and redirects events raised within one AppDomain so
    /// that other non-null listeners in another AppDomain can receive those same events.  In fact, Complete Events will always travel this AppDomain Boundary
    /// via the Shim Object, regardless of whether or not the Complete Event has listeners or not, and will get Serialized Events for listeners whose delegates are
    /// located in different AppDomains.
    /// 
    /// NOTE:  The Shim Object certainly has the capability to redirect Events raised on the UI Level to the Physics Level of our system, however, this has not been
    /// validated for additional memory requrements or feasibility.
    /// 
    /// Also the effort in taking the Events associated with the DSP Module in DSPResultShim, has not been made and if required, should be done by making a call like
    /// to Create<> to address those boundaries as well.
    /// </remarks>
    public class PhysicsResultShim1 : MarshalByRefObject
    {
        /// <summary>
        /// Only the non-swept allocators take this lock. The swept allocators and the shared memory
        /// table are used without it.
        /// </summary>
        protected static object m_lockBuffer = new object();

        /// <summary>
        /// These buffers are static and shared by every shim in the AppDomain, keyed by output
        /// buffer index. The arrays handed to clients are these same arrays, so they are
        /// overwritten by the next event that uses the same key.
        /// </summary>
        protected static Dictionary<int, double[]> m_OutputBuffersDouble = new Dictionary<int, double[]>();
        protected static Dictionary<int, float[]> m_OutputBuffersFloat = new Dictionary<int, float[]>();

        private static Dictionary<int, MemoryMappedFile> m_SharedMemory = new Dictionary<int, MemoryMappedFile>();
        private static readonly object m_lockSharedMemory = new object();

        /// <summary>PhysicsResultShim1 - This is the complete feature list of the use of the Shim Object</summary>
        /// <remarks>Description:
        /// The Shim class provides supports for generic boundary crossing for several event Handler Types, including the generic System.EventHandler, the BaseCompleteEventHandler,
        /// which is another generic event handler declaration used for providing direct support for legacy Physics Object Interfaces and Implementations, a special delegate type,
        /// WaitForTriggerEventHandler, which is used for triggering and synchronizing events, and the Create<T> static template method which simply creates and router declarations for
        /// said event handler types.
        /// 
        /// When creating Shim objects with a significant numer of bytes sent over a shim, such as large Earliest arrays, we will have to use a MemoryMappedFile or another mechanism for moving 
        /// that data back and forth, as one data packet packed into a defined delegate, memory-mapped file storage arrays, and the native Shared Memory Pool.
        /// </remarks>
        protected PhysicsResultShim1() { }
        private PhysicsResultShim1(System.EventHandler eventHandler) { m_EventHandler += eventHandler; }
        private PhysicsResultShim1(BaseCompleteEventHandler eventHandler) { m_CompleteBaseEventHandler += eventHandler; }
        private PhysicsResultShim1(WaitForTriggerEventHandler handler) { m_WaitForTriggerEvent += handler; }
        
        public static System.EventHandler Create(System.EventHandler target)
        {
            PhysicsResultShim1 shim = new PhysicsResultShim1(target);
            return new System.EventHandler(shim.EventHandlerShim);
        }

        public static BaseCompleteEventHandler Create(BaseCompleteEventHandler target)
        {
            PhysicsResultShim1 shim = new PhysicsResultShim1(target);
            return new BaseCompleteEventHandler(shim.EventHandlerShim);
        }

        public static WaitForTriggerEventHandler Create(WaitForTriggerEventHandler target)
        {
            PhysicsResultShim1 shim = new PhysicsResultShim1(target);
            return new WaitForTriggerEventHandler(shim.WaitForTriggerEventShim);
        }

        private BaseCompleteEventHandler m_CompleteBaseEventHandler;
        public void EventHandlerShim(object sender, object args)
        {
            m_CompleteBaseEventHandler(sender, args);
        }


        private WaitForTriggerEventHandler m_WaitForTriggerEvent;
        public void WaitForTriggerEventShim(object sender, object outputs)
        {
            m_WaitForTriggerEvent(sender, outputs);
        }


        private System.EventHandler m_EventHandler;
        public void EventHandlerShim(object sender, EventArgs args)
        {
            m_EventHandler(sender, args);
        }

        /// <summary><c>InitializeLifetimeService</c></summary> 
        /// <remarks>When using remoting, the default lifetime of a MarshalByRefObject is 5 minutes. To remedy this situation the Initialize­Lifetime­Service method must be overridden
        ///  to return null. This makes the object's lifetime infinite and therefore the object will not be deleted.
        ///</remarks>
        /// 
        public override object InitializeLifetimeService()
        {
            // A null lease means unlimited lifetime, so the remoting proxy stays valid for as long
            // as the process runs.
            return null;
        }

        // Used for traditional Complete Events that hand off double arrays
        protected void AllocateOutputBufferDoubleIfNeeded(Dictionary<int, double[]> outputBuffers, int length, int index)
        {
            lock (m_lockBuffer)
            {
                if (!outputBuffers.ContainsKey(index))
                {
                    outputBuffers.Add(index, new double[length]);
                }
                else if (outputBuffers[index].Length < length)
                {
                    outputBuffers.Remove(index);
                    outputBuffers.Add(index, new double[length]);
                }
            }
        }

        // Used for traditional Complete Events that hand off float arrays
        // It's a copy of the above function for double due to code bloat 
        protected void AllocateOutputBufferFloatIfNeeded(Dictionary<int, float[]> outputBuffers, int length, int index)
        {
            lock (m_lockBuffer)
            {
                if (!outputBuffers.ContainsKey(index))
                {
                    outputBuffers.Add(index, new float[length]);
                }
                else if (outputBuffers[index].Length < length)
                {
                    outputBuffers.Remove(index);
                    outputBuffers.Add(index, new float[length]);
                }
            }
        }

        // Used for Swept Paths that hand off double arrays
        // uses the alternate version of the above function - the only difference is if we need more buffer space, we just destroy the old one
        // rather than growing the old one, since we don't want the physics proccess to stop while traversing a sweep
        protected void AllocateSweptOutputBufferDoubleIfNeeded(Dictionary<int, double[]> outputBuffers, int length, int index)
        {
            if (!outputBuffers.ContainsKey(index))
            {
                outputBuffers.Add(index, new double[length]);
            }
            else if (outputBuffers[index].Length != length)
            {
                outputBuffers.Remove(index);
                outputBuffers.Add(index, new double[length]);
            }
        }

        // Used for Swept Paths that hand off float arrays
        // It's a copy of the above function for double due to code bloat 
        // uses the alternate version of the above function - the only difference is if we need more buffer space, we just destroy the old one
        // rather than growing the old one, since we don't want the physics proccess to stop while traversing a sweep
        protected void AllocateSweptOutputBufferFloatIfNeeded(Dictionary<int, float[]> outputBuffers, int length, int index)
        {
            if (!outputBuffers.ContainsKey(index))
            {
                outputBuffers.Add(index, new float[length]);
            }
            else if (outputBuffers[index].Length != length)
            {
                outputBuffers.Remove(index);
                outputBuffers.Add(index, new float[length]);
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        protected void SharedMemoryPool_Read(double[] buffer, int bufferOffset, int dataOffset, int count, int port)
        {
            // The pool for a port is created lazily on the first read. Creation is serialized
            // by a lock in SharedMemoryPool_Init.
            if (!m_SharedMemory.ContainsKey(port))
            {
                SharedMemoryPool_Init(port);
            }

            if (buffer != null)
            {
                m_SharedMemory[port].Read(buffer, bufferOffset, dataOffset, count);
            }
            else
            {
                throw new Exception("PhysicsResultShim1.SharedMemoryPool_Read() - Read buffer is null");
            }
        }

        protected void SharedMemoryPool_Read(float[] buffer, int bufferOffset, int dataOffset, int count)
        {
            // Port -1 selects the default pool.
            int port = -1;
            SharedMemoryPool_Read(buffer, bufferOffset, dataOffset, count, port);
        }

        protected void SharedMemoryPool_Read(double[] buffer, int bufferOffset, int dataOffset, int count)
        {
            int port = -1;
            SharedMemoryPool_Read(buffer, bufferOffset, dataOffset, count, port);
        }

        // Another version of Read, this time using the port argument
        protected void SharedMemoryPool_Read(float[] buffer, int bufferOffset, int dataOffset, int count, int port)
        {
            if (!m_SharedMemory.ContainsKey(port))
            {
                SharedMemoryPool_Init(port);
            }

            if (buffer != null)
            {
                m_SharedMemory[port].Read(buffer, bufferOffset, dataOffset, count);
            }
            else
            {
                throw new Exception("PhysicsResultShim1.SharedMemoryPool_Read() - Read buffer is null");
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////

        // Initializes a Shared Memory Pool
        public static void SharedMemoryPool_Init(int port)
        {
            lock (m_lockSharedMemory)
            {
            if (!m_SharedMemory.ContainsKey(port))
            {
                if (port == -1)
                {
                    // Each pool maps 64000000 bytes under the name "PhysicsData". Other ports use
                    // "PhysicsData:" followed by the port, so the writer must use the same name.
                    m_SharedMemory.Add(port, new MemoryMappedFile(64000000, "PhysicsData"));
                }
                else
                {
                    m_SharedMemory.Add(port, new MemoryMappedFile(64000000, "PhysicsData" + ":" + port));
                }
            }
            }
        }

    }
}
