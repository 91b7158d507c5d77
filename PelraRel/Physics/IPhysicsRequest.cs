using System;
using System.Runtime.InteropServices;

namespace PelraRel.Physics
{
	/// <summary>
	/// Describes the status of some physical porcess, for example, an 
	/// instrument's execution state 
	/// </summary>
	public enum ExecutionStatus
	{
		///<summary> Dispatched but not started</summary>
		Pending,

		/// <summary>begun but not finished</summary>
		Executing,

		/// <summary>inactive</summary>
		Idle,

		/// <summary>running, but waiting for a hardware event</summary>
		WAITING,

		// Names the physics algorithms use for the states above.
		IDLE = Idle,
		BUSY = Executing,
		Active = Executing,
		Completed = Idle
	}

	public interface IPhysicsRequest
	{
		void Process();
		/// <summary>
		/// ASAP lets a caller ask for earlier handling than the plain Process overload gives.
		/// </summary>
		void Process(bool ASAP);
		void Abort();
		void Dispose();
		/// <summary>
		/// Signaled when an instrument request completes
		/// </summary>
		event BaseCompleteEventHandler BaseComplete;

		/// <summary>
		/// Signalled after the instrument has been aborted 
		/// </summary>
		event AbortCompleteEventHandler AbortComplete;

		System.EventArgs PreviewSettings();
		/// <summary>
		/// Channel, offset and length pick the slice to read, and resourceHandle names the resource
		/// it comes from.
		/// </summary>
		double[] DataRead(int channel, int offset, int length, Guid resourceHandle);
		/// <summary>
		/// Takes the same arguments as DataRead but hands the samples back as single-precision
		/// floats.
		/// </summary>
		float[] DataReadFloat(int channel, int offset, int length, Guid resourceHandle);
		/// <summary>
		/// Gives the data length a caller can use to choose offset and length before calling
		/// DataRead or DataReadFloat.
		/// </summary>
		int DataReadLength();

		/// <summary>
		/// thin accessor to some existing request Parameters
		/// </summary>
		IPhysicsParameters PhysicsParameters { get; }
		
		/// <summary>
		/// The request's version must be compatible with that of its supporting hardware (the server). 
		/// The opportunity to check compatibility and act accordingly must be provided to the caller.
		/// The compatibility comparison is not defined here but by the target item's semantic versioning specification. 
		/// </summary>
		Version ServerVersion { get; }

		///<summary>
		/// This back reference helps the server to identify sets of harmonious request-handling plugins. 
		/// Someone using an old request interface instance name should be notified of an incompatibility with a  
		/// a combination of client (offering a given interface) and server (without it) implementations.
		/// Sentinel versions are introduced when a request versions cannot differentiate such a situation.
		/// </summary>
		Version ClientVersion { get; }

		/// <summary>
		/// Lets a caller ask for an optional interface by its type at run time.
		/// </summary>
		object GetRequestInterface (Type interfaceType);
		void ChangeParameters();
		/// <summary>
		/// The setter lets a caller replace the identifier after the request has been created.
		/// </summary>
		Guid RequestID
		{ get; set; }
	}
}
