using System;

using PelraRel.Physics;


namespace PelraRel.SAPhysics.PhysicsStatus
{
	/// <summary>
	/// Defines events to be fired by the PhysicsStatus request.
	/// </summary>

	public interface IPhysicsStatusEvents
	{
		event CompleteEventHandler Complete;
	}

	/// <summary>
	/// Splits status into the separate Connection, HardwareStatus and Measurement events.
	/// </summary>
	public interface IPhysicsStatusEvents2 : IPhysicsStatusEvents
	{	
		event EventHandler Connection;
		event EventHandler HardwareStatus;
		event EventHandler Measurement;
	}
	public  interface IPhysicsStatusEvents3 : IPhysicsStatusEvents2
	{	
		event EventHandler PhysicsDebug;
	}
}
