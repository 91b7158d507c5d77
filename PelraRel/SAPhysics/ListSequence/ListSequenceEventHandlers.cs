/*
 * Defines the list-sequence completion callback, taking an untyped sender and outputs object.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ListSequence
{
	public delegate void CompleteEventHandler( object sender, object outputs );
}
