/*
 * Wraps a CompleteHandler in a PhysicsResultShim1 subclass, which inherits the lifetime override
 * that returns null; Create builds the shim and returns a delegate bound to it, and
 * CompleteEventShim forwards sender and outputs unchanged.
 */
using PelraRel.Physics;
using System.Security.Permissions;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PelraRel.SAPhysics.AssemblyUpdate
{
    public class AssemblyUpdateShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private AssemblyUpdateShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            // Invoked without a null check, so a null target throws NullReferenceException here.
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            AssemblyUpdateShim1 shim = new AssemblyUpdateShim1(target);
            return new CompleteHandler(shim.CompleteEventShim);
        }        
    } 
}
