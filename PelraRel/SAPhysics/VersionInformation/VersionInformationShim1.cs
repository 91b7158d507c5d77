/*
 * Wraps a CompleteHandler in a PhysicsResultShim1 subclass, whose inherited
 * InitializeLifetimeService returns null, so a remoting lease on the shim never expires. Create
 * builds the shim and returns a delegate bound to it, and CompleteEventShim forwards sender and
 * outputs unchanged.
 */
using System.Security.Permissions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelraRel.Physics;
using IPCLibrary;

namespace PelraRel.SAPhysics.VersionInformation
{
    public class VersionInformationShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private VersionInformationShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            // A null target makes this call throw NullReferenceException.
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            VersionInformationShim1 shim = new VersionInformationShim1(target);
            return new CompleteHandler(shim.CompleteEventShim);
        }        
    } 
}
