/*
 * Holds the result of a bucket acquisition: point counters, an RBW noise bandwidth and one
 * BucketSignal per detector channel, with room for SacqBucketConfig.MaxChannelCount channels.
 * Channel 0 is the primary signal behind Signal and AcquiredPoints. copyFrom and SetBufferRef
 * either share or copy another result's channel signals. SetDataBufferSize resizes the channels a
 * configuration uses to its point count.
 */
using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.DSPSignal;

namespace HADS.SigAcq
{
    //*************************************************************************
    /// <summary>
    /// class that contains data and returned status of the Buket Acqusition
    /// This class can contain data and signal for multiple detectors
    /// </summary>
    public class SacqBucketResult : SacqBaseResult
    {
        private int m_StartPoint;
        private int m_NewlyValid;
        private int m_TotalValid;
        private double m_rbwNoiseBW;


        private BucketSignal[] m_Signals;

        #region Construction & Destruction

        /// <summary>
        /// Scalars are copied whenever the source is a bucket result. ShallowNoSignal leaves the
        /// signals alone. Deep copies data into this result's own signals only where both sides
        /// hold a signal with data. Any other copy type shares the source's signal objects. The
        /// loops run over this result's channel count and index the source by the same channel, and
        /// the base copy runs even on a type mismatch.
        /// </summary>
        public override void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {
			if (source is SacqBucketResult src)
			{
				m_StartPoint = src.m_StartPoint;
				m_NewlyValid = src.m_NewlyValid;
				m_TotalValid = src.m_TotalValid;
				m_rbwNoiseBW = src.m_rbwNoiseBW;

				if (copyType != SacqCopyType.ShallowNoSignal)
				{
					if (copyType == SacqCopyType.Deep)
					{
						for (int chan = 0; chan < m_Signals.Length; ++chan)
						{
							if ((m_Signals[chan] != null) &&
								(m_Signals[chan].Data != null))
							{
								if ((src.m_Signals[chan] != null) &&
									(src.m_Signals[chan].Data != null))
								{
									m_Signals[chan].CopyFrom(src.m_Signals[chan]);
								}
							}
						}
					}
					else
					{
						for (int chan = 0; chan < m_Signals.Length; ++chan)
						{
							m_Signals[chan] = src.m_Signals[chan];
						}
					}
				}
			}
			else
			{
				PhysicsTrace.Trace(TraceEventType.Error, "Warning: SacqBucketResult::copyFrom()source not same type.");
			}

			base.copyFrom(source, copyType);
		}

		/// <summary>
		/// Shares the source's signal objects channel by channel; the cast throws if src is not a
		/// bucket result.
		/// </summary>
		public override void SetBufferRef(SacqBaseResult src)
		{
			SacqBucketResult sbsrc = (SacqBucketResult)src;
			for (int chan = 0; chan < m_Signals.Length; ++chan)
			{
				m_Signals[chan] = sbsrc.m_Signals[chan];
			}
		}

		/// <summary>
		/// Resizes only the first NumDetectors channels when the config is a bucket config with a
		/// count from 1 up to the array length; otherwise it resizes all channels. For example,
		/// NumDetectors 1 resizes just channel 0, and null channels are skipped.
		/// </summary>
		public override void SetDataBufferSize(SacqBaseConfig config)
		{
			SacqBucketConfig bconfig = config as SacqBucketConfig;
			int NumDetectors;

			if ((bconfig != null) &&
				bconfig.NumDetectors > 0 &&
				(m_Signals.Length >= bconfig.NumDetectors))
			{
				NumDetectors = bconfig.NumDetectors;
			}
			else
			{
				NumDetectors = m_Signals.Length;
			}

			for (int detectorNum = 0; detectorNum < NumDetectors; ++detectorNum)
			{
				if (m_Signals[detectorNum] != null)
				{
					m_Signals[detectorNum].Resize(config.AcquisitionPoints);
				}
			}
		}

		//---------------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		public SacqBucketResult()
		{
			m_Signals = new BucketSignal[SacqBucketConfig.MaxChannelCount];
		}
		#endregion
		public double RBWNoiseBandwidth
		{
			get { return m_rbwNoiseBW; }
			set { m_rbwNoiseBW = value; }
		}

		public int StartPoint
		{
			get { return m_StartPoint; }
			set { m_StartPoint = value; }
		}

		public int NewlyValid
		{
			get { return m_NewlyValid; }
			set { m_NewlyValid = value; }
		}

		public int TotalValid
		{
			get { return m_TotalValid; }
			set { m_TotalValid = value; }
		}

		/// <summary>
		/// Reads and writes channel 0 only, so channel 0 must hold a signal.
		/// </summary>
		public override int AcquiredPoints
		{
            // this is correct as both detectors have the same number of points
			get { return m_Signals[0].NumberOfPoints; }
			set { m_Signals[0].NumberOfPoints = value; }
		}


		public BucketSignal Signal
		{
			get { return m_Signals[0]; }
			set { m_Signals[0] = value; }
		}

		public BucketSignal[] Signals
		{
			get { return m_Signals; }
			set { m_Signals = value; }
		}

	}
}
