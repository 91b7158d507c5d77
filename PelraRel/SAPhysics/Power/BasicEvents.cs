/*
 * Declares a completion callback, a wrapper that sends completion calls through its own object,
 * and an interface for adding and removing three kinds of handlers, each paired with a Guid.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.Power
{
    public delegate void CompleteEventHandler(object sender, Object outputs);

    public class EventShim1 : PhysicsResultShim1
    {
        private CompleteEventHandler m_CompleteEvent;
        /// <summary>
        /// Private, so instances exist only through Create.
        /// </summary>
        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }
        public void CompleteEventShim(Object sender, Object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }
        /// <summary>
        /// The returned delegate targets a new EventShim1 instance, and invoking it passes sender
        /// and outputs unchanged to target.
        /// </summary>
        static public CompleteEventHandler Create(CompleteEventHandler target)
        {
            return new CompleteEventHandler(new EventShim1(target).CompleteEventShim);
        }
    }

    public interface IPowerEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void AddTriggeredEventHandler(EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
    }
}
