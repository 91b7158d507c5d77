/*
 * Create builds a private shim around a completion callback and returns a delegate pointing at the
 * shim, so each call is relayed to the wrapped callback with the same arguments.
 */
using System;

namespace PelraRel.SAPhysics.RFIOSelfTest
{
    public delegate void CompleteEventHandler(object sender, object outputs);

	public class EventShim1 : PelraRel.Physics.PhysicsResultShim1
	{
		CompleteEventHandler m_CompleteEvent;

		private EventShim1(CompleteEventHandler completeEvent)
		{	
			m_CompleteEvent += completeEvent;
		}

		public void CompleteEventShim(System.Object sender, System.Object outputs)
		{
			// With a null target from Create, this invocation throws NullReferenceException.
			m_CompleteEvent.Invoke(sender, outputs);
		}

		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			EventShim1 shim = new EventShim1(target);
			return new PelraRel.SAPhysics.RFIOSelfTest.CompleteEventHandler(shim.CompleteEventShim);
		}
	}
}
