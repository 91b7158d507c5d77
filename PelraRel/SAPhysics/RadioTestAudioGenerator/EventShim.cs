/*
 * Wraps a CompleteEventHandler in an EventShim object and returns a new handler bound to that
 * object's CompleteEventShim, which passes sender and outputs on to the wrapped target. Because
 * the constructor is private, Create is the only way to build one.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RadioTestAudioGenerator
{
	public class EventShim: PhysicsResultShim
	{				
		private CompleteEventHandler m_CompleteEvent;
		
		private EventShim(CompleteEventHandler completeEvent)
		{
			m_CompleteEvent += completeEvent;
		}

		public void CompleteEventShim(Object sender, Object outputs)
		{
			m_CompleteEvent(sender, outputs);
		}

		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			EventShim shim = new EventShim(target);
			return new CompleteEventHandler(shim.CompleteEventShim);
		}
				
	}
}
