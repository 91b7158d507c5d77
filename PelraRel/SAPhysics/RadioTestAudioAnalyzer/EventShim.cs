/*
 * Create wraps a CompleteEventHandler: it stores the target in a new private EventShim and returns
 * a fresh delegate to that shim's CompleteEventShim, which passes sender and outputs on unchanged.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RadioTestAudioAnalyzer
{
	/// <summary>
	/// Summary description for EventShim.
	/// </summary>
	public class EventShim : PhysicsResultShim
	{
		CompleteEventHandler m_CompleteEvent;
		
		private EventShim( CompleteEventHandler completeEvent )
		{
			m_CompleteEvent += completeEvent;
		}

		public void CompleteEventShim( object sender, object outputs )
		{
			m_CompleteEvent( sender, outputs );
		}
		
		public static CompleteEventHandler Create( CompleteEventHandler target )
		{
			EventShim shim = new EventShim( target );
			return new CompleteEventHandler( shim.CompleteEventShim );
		}
	}
}
