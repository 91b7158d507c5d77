using System;

namespace PelraRel.Physics
{
	/// <summary>
	/// The PhysicsResultShim provides static methods for creating a 
	/// serializable delegate for a corresponding event.  A Create method,
	/// when invoked with an event delegate instance, returns a serializable instance 
	/// that when invoked, will invoke the event delegate instance.  
	/// 
	/// This class is necessary to support event delegates because of a limitation in 
	/// .Net Remoting.  Specifically, a remote object cannot register an event with a 
	/// local (to the server) process.
	/// </summary>
	public class PhysicsResultShim : MarshalByRefObject
	{
        /// <summary>
        /// Create
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static BaseCompleteEventHandler Create (BaseCompleteEventHandler target)
		{
            // Each overload hands off to a helper that wraps the handler so the server can call
            // back into this process.
            return PhysicsResultShim1.Create(target);
		}

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static WaitForTriggerEventHandler Create (WaitForTriggerEventHandler target)
		{
            return PhysicsResultShim1.Create(target);
		}

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static EventHandler Create (EventHandler target)
		{
            return PhysicsResultShim1.Create(target);
        }

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static WaitingToArmTriggerEventHandler Create(WaitingToArmTriggerEventHandler target)
        {
            // The arm-trigger and abort handlers go through a different helper from the first
            // three.
            return PhysicsResultShim2.Create(target);
        }

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static AbortCompleteEventHandler Create (AbortCompleteEventHandler target)
		{
            return PhysicsResultShim2.Create(target);
		}
	}
    
}
