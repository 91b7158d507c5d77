/*
 * Defines BandwidthInfo, a cache entry that pairs a gain delta with a time stamp and an expiry
 * interval, which the switching-gain classes use to decide when to remeasure. The outer class owns
 * an interval-sweep enable latch, bound in Bind, and a pool of double buffers created in its
 * constructor.
 */
using PelraRel.SAPhysics.DSPSignal;

namespace HADS.SigAcq
{
	public class SnapshotAlignment : LogicalMeasHW
    {
        public class BandwidthInfo
        {
            private double m_Delta;

            private readonly System.TimeSpan m_Interval;
            /// <summary>
            /// The default DateTime value serves as the marker for "never stamped".
            /// </summary>
            private System.DateTime m_TimeStamp = new System.DateTime();

			#region Constructor

            public BandwidthInfo()
            {
                m_Delta = 0.0;
                m_TimeStamp = new System.DateTime();
                m_Interval = new System.TimeSpan(0, 10, 0);   //10 minutes
            }

            public BandwidthInfo(System.TimeSpan interval)
            {
                m_Delta = 0.0;
                m_TimeStamp = new System.DateTime();
                m_Interval = interval;
            }

			#endregion Constructor

			#region Public Members

            public double Delta
            {
                get { return m_Delta; }
                set { m_Delta = value; }
            }

            public bool Expired
            {
                get
                {
                    // Entries that were never stamped, or were reset by ResetTime, count as
                    // expired whatever the interval.
                    if (m_TimeStamp == new System.DateTime())
                        return true;
                    else
                    {
                        System.DateTime now = System.DateTime.Now;
                        // Uses local time, and the comparison is inclusive. For example, with a
                        // 10-minute interval an entry stamped at 10:00 is expired from exactly
                        // 10:10.
                        return (now - m_TimeStamp) >= m_Interval;
                    }
                }
            }

            public void StampTime()
            {
                m_TimeStamp = System.DateTime.Now;
            }

            public void ResetTime()
            {
                // Restores the unstamped marker, so Expired returns true until the next StampTime.
                m_TimeStamp = new System.DateTime();
            }
			#endregion Public Members
        }


		public Latch ml_IntSwpEnable;
		protected SegmentedMemoryPool<double> m_SegmentedMemoryPool;
		
		
		public SnapshotAlignment()
        {
            // The pool draws its arrays from the shared double array manager.
            m_SegmentedMemoryPool = new SegmentedMemoryPool<double>(PelraRel.Physics.MemoryManager.ArrayManagerDouble);
        }

		public override void Bind(HardwareManager hardwareManager)
        {
            // The latch must be assigned before Bind is called, and this override does not call
            // the base Bind.
            ml_IntSwpEnable.Bind(hardwareManager);
        }
    }
}
