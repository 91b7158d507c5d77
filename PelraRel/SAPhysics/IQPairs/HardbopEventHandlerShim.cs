/*
 * Wraps a HardbopEventHandler in a shim object, so the delegate that Create returns targets the
 * shim's forwarding method rather than the original handler. Each call passes the same ref sender
 * and outputs straight through.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.IQPairs
{
	public delegate void HardbopEventHandler( ref FeldsparHardbopControl sender, object outputs );

	public class HardbopEventHandlerShim : PhysicsResultShim1
	{
		/// <summary>
		/// Private, so shims are made only through Create.
		/// </summary>
		private HardbopEventHandlerShim( HardbopEventHandler hardbopEvent )
		{
			m_HardbopEvent += hardbopEvent;
		}
		public void HardbopEventShim( ref FeldsparHardbopControl sender, object outputs )
		{
			m_HardbopEvent( ref sender, outputs );
		}

		public static HardbopEventHandler Create( HardbopEventHandler target )
		{
			HardbopEventHandlerShim shim = new HardbopEventHandlerShim( target );
			return new HardbopEventHandler( shim.HardbopEventShim );
		}

		private HardbopEventHandler m_HardbopEvent;
	}
}
