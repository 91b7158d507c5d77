/*
 * Wraps a completion handler in a shim object and hands back a delegate bound to that shim, so
 * invoking the delegate forwards sender and outputs unchanged to the wrapped handler.
 */
using System.Runtime.Remoting;

using System.Diagnostics;  //  ***FORDEBUG

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
public class EventShim1 : PelraRel.Physics.PhysicsResultShim1
	{
	    private CompleteEventHandler m_CompleteEvent;

	    private EventShim1(CompleteEventHandler completeEvent)
	    {
	        m_CompleteEvent += completeEvent;
	    }

	    public void CompleteEventShim(object sender, object outputs)
	    {
	        // Outputs are not inspected or copied here.
	        m_CompleteEvent.Invoke(sender, outputs);
	    }

	    // this function returns the event handler function.
	    public static CompleteEventHandler Create(CompleteEventHandler target)
	    {
	        EventShim1 shim = new EventShim1(target);
	        return new CompleteEventHandler(shim.CompleteEventShim);
	    }
	}	
}
