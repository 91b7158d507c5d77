namespace PelraRel.SAPhysics.IQPairsStream
{	
	/// <summary>
	/// Marshalling around the <see cref="CompleteEventHandler"/> and <see cref="NewDataEventHandler"/>.
	/// Passing .NET Delegates from server to client is not supported.
	/// </summary>
	public class EventShim : Physics.PhysicsResultShim
	{
		/// <summary>Creates a <see cref="CompleteEventHandler"/></summary>
		/// <param name="target">Target</param>
		/// <returns>The event handler wich is called on both sides.</returns>
		
		public static CompleteEventHandler Create( CompleteEventHandler target ) { return EventShim1.Create( target ); }
		/// <summary>Creates a <see cref="NewDataEventHandler"/></summary>
		/// <param name="target">Target</param>
		/// <returns>The event handler wich is called on both sides.</returns>
		public static NewDataEventHandler Create( NewDataEventHandler target ) { return EventShim1.Create( target ); }
	}
}
