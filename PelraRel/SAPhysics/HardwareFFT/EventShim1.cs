namespace PelraRel.SAPhysics.HardwareFFT
{
	/// <summary>
	/// The hardware FFT results are IQ pair results, so their Complete event is reassembled by the
	/// IQPairs shim; this class only takes and hands back the hardware FFT delegate type.
	/// </summary>
	public class EventShim1 : PelraRel.SAPhysics.IQPairs.EventShim1
	{
		protected EventShim1(CompleteEventHandler completeEvent)
			: base(new PelraRel.SAPhysics.IQPairs.CompleteEventHandler(completeEvent))
		{
		}

		public static new CompleteEventHandler Create(CompleteEventHandler target)
		{
			EventShim1 shim = new EventShim1(target);
			return new CompleteEventHandler(shim.CompleteEventShim);
		}
	}
}
