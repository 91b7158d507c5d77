/*
 * Declares adding and removing completion handlers with a Guid, using this namespace's own
 * CompleteEventHandler type.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.WBDIFFpgaControl
{
	public interface IWBDIFFpgaControlEventsAlgorithm
	{
		void AddCompleteEventHandler( CompleteEventHandler d, System.Guid guid );
		void RemoveCompleteEventHandler( CompleteEventHandler d, System.Guid guid );
	}
}
