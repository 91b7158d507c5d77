using PelraRel.Physics;

namespace PelraRel.Physics.RequestTypesList
{
	/// <summary>
	/// The RequestTypesListShim provides static methods for creating a 
	/// serializable delegate for a corresponding event.  A Create method,
	/// when invoked with an event delegate instance, returns a serializable instance 
	/// that when invoked, will invoke the event delegate instance.  
	/// 
	/// This class is necessary to support event delegates because of a limitation in 
	/// .Net Remoting.  Specifically, a remote object cannot register an event with a 
	/// local (to the server) process.
	/// </summary>
	public class RequestTypesListShim : PhysicsResultShim
	{
        /// <summary>
        /// Create
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static CompleteHandler Create(CompleteHandler target)
        {
            // Wraps the handler so the server can call back across remoting.
            return RequestTypesListShim1.Create(target);
        }
	}
}
