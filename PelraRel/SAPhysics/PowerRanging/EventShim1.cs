/*
 * Wraps a CompleteEventHandler in a shim object and returns a new delegate bound to the shim's
 * CompleteEventShim, which forwards each sender and outputs to the wrapped target.
 */
using System;

namespace PelraRel.SAPhysics.PowerRanging
{
    public class EventShim1 : PelraRel.Physics.PhysicsResultShim1
    {
        CompleteEventHandler m_CompleteEvent;

        /// <summary>
        /// The constructor is private, so shims are only made through Create.
        /// </summary>
        EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }

        public void CompleteEventShim(Object sender, Object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }
    }
}
