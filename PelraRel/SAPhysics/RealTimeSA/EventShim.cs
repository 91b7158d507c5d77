/*
 * Lets callers wrap event handlers from one place: each Create overload passes its target, plus an
 * optional client buffer for persistence data, to the matching EventShim1.Create and returns the
 * wrapper delegate that it builds. The wrapper, not the target, is what gets subscribed.
 */
using System.Runtime.Remoting;
using System.IO;
using System.IO.Compression;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RealTimeSA
{
    public class EventShim : PhysicsResultShim
    {
        public static new CompleteEventHandler Create(CompleteEventHandler target)
        {
            return EventShim1.Create(target);
        }
        public static NewPersistenceDataEventHandler Create(NewPersistenceDataEventHandler target)
        {
            return EventShim1.Create(target);
        }
        /// <summary>
        /// The wrapper keeps the buffer, offset and length and reuses them for every remote
        /// persistence event instead of allocating a histogram array each time.
        /// </summary>
        public static NewPersistenceDataEventHandler Create(NewPersistenceDataEventHandler target, int[] buffer, int offset, int length)
        {
            return EventShim1.Create(target, buffer, offset, length);
        }
        public static NewSpectrumDataEventHandler Create(NewSpectrumDataEventHandler target)
        {
            return EventShim1.Create(target);
        }
        public static NewSpectrogramDataEventHandler Create(NewSpectrogramDataEventHandler target)
        {
            return EventShim1.Create(target);
        }
        public static NewPowerVsTimeDataEventHandler Create(NewPowerVsTimeDataEventHandler target)
        {
            return EventShim1.Create(target);
        }
        public static NewRealTimePowerVsTimeDataEventHandler Create(NewRealTimePowerVsTimeDataEventHandler target)
        {
            return EventShim1.Create(target);
        }
    }
}
