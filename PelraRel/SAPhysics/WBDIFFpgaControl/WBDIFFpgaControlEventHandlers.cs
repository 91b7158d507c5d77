/*
 * Defines a completion callback whose type is distinct from the ListSequence one, despite the
 * identical signature.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.WBDIFFpgaControl
{
	public delegate void CompleteEventHandler( object sender, object outputs );
}
