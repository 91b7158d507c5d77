/*
 * Stream port choices: none, LVDS or PCI Express.
 */
namespace PelraRel.SAPhysics.IQPairsStream
{
	public enum StreamPort
	{
		None,
		LVDS,
		PciExpress,
	}
}
