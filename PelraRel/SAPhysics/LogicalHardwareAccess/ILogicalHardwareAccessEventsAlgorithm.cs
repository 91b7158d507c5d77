/*
 * Declares the completion callback signature and an interface for adding and removing such
 * callbacks, each paired with a Guid.
 */
using System;

namespace PelraRel.SAPhysics.LogicalHardwareAccess
{
	public delegate void CompleteEventHandler(object sender, object outputs);

	public interface ILogicalHardwareAccessEventsAlgorithm
	{
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
	}
}
