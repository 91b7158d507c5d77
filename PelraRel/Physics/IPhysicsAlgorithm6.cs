/*
 * Extends IPhysicsAlgorithm5 by exposing an integer Port as read-only.
 */
using System;


namespace PelraRel.Physics
{
	public interface IPhysicsAlgorithm6 : IPhysicsAlgorithm5
	{
		Int32 Port { get; }
	}
}
