/*
 * Wraps either a completion handler or a new-data handler in a private shim and returns a delegate
 * bound to the shim's forwarding method. Each instance fills only the one field that matches the
 * constructor used.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerAcquisition
{
    public class EventShim1 : PhysicsResultShim1
    {
        private CompleteEventHandler m_CompleteEvent;

        private NewDataEventHandler m_NewDataEvent;

        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 es = new EventShim1(target);

            return new CompleteEventHandler(es.CompleteEventShim);
        }

        /// <summary>
        /// The overloaded constructors differ only in delegate type, so the argument type alone
        /// picks which field is set.
        /// </summary>
        private EventShim1(NewDataEventHandler newDataEvent)
        {
            m_NewDataEvent += newDataEvent;
        }

        public void NewDataEventShim(object sender, object outputs)
        {
            m_NewDataEvent(sender, outputs);
        }

        /// <summary>
        /// Both delegate types share the (object, object) signature, so passing a bare method group
        /// to Create is ambiguous and the call does not compile unless it is typed.
        /// </summary>
        public static NewDataEventHandler Create(NewDataEventHandler target)
        {
            EventShim1 es = new EventShim1(target);

            return new NewDataEventHandler(es.NewDataEventShim);
        }


    }
}
