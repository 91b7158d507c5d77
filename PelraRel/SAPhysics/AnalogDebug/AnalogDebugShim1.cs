/*
 * Wraps a CompleteHandler in a PhysicsResultShim1 subclass, so it inherits the lifetime override
 * that returns null; Create returns a delegate bound to the new shim, which forwards sender and
 * outputs unchanged.
 */
using PelraRel.Physics;
using System.Security.Permissions;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PelraRel.SAPhysics.AnalogDebug
{
    public class AnalogDebugShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private AnalogDebugShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            // A null target makes this call throw NullReferenceException every time.
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            AnalogDebugShim1 shim = new AnalogDebugShim1(target);
            return new CompleteHandler(shim.CompleteEventShim);
        }        
    }
}
