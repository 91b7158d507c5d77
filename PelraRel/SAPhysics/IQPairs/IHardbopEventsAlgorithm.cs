/*
 * Declares adding and removing hardbop event handlers, each delegate passed alongside a Guid.
 */
namespace PelraRel.SAPhysics.IQPairs
{
	public interface IHardbopEventsAlgorithm
	{
		void AddHardbopEventHandler( HardbopEventHandler d, System.Guid guid );
		void RemoveHardbopEventHandler( HardbopEventHandler d, System.Guid guid );

	}
}
