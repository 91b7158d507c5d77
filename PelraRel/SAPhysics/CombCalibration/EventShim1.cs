/*
 * Wraps a calibration-complete handler in a new delegate bound to a private shim instance, and
 * calls to that delegate pass sender and outputs on to the wrapped handler.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CombCalibration
{
    public class EventShim1 : PhysicsResultShim1
    {
        private CalibrationCompleteEventHandler m_CompleteEvent;

        private EventShim1(CalibrationCompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }


        public void CompleteEventShim(object sender, object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CalibrationCompleteEventHandler Create(CalibrationCompleteEventHandler target)
        {
            // The returned delegate's target is the new shim, so it is not equal to target;
            // unsubscribing needs this returned delegate.
            return new EventShim1(target).CompleteEventShim;
        }
    }
}
