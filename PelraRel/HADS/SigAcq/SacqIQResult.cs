/*
 * Holds the result of an I/Q acquisition: one IQSignal plus the ADC range peak, gain
 * compensations, streaming marks and capture sample limit reported with it. copyFrom and
 * SetBufferRef share or copy another result's signal. SetDataBufferSize sizes the signal from the
 * configuration, dividing the point count by a ratio chosen by the software filter.
 */
using System;

using System.Diagnostics;

using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    //*************************************************************************
    /// <summary>
    /// class that contains data and returned status of the I Q acqusition
    /// This class can contain a single I Q sample and I Q samples
    /// </summary>
    public class SacqIQResult : SacqBaseResult
    {
        private SacqAdcGainSELECT m_AdcRangePeakOut;
        private IQSignal m_Signal;
        private double m_ReceiverGainCompensation;
        private double m_IQStreamGainCompensation;
        private bool m_StreamingMark1;
        private bool m_StreamingMark2;
        private ulong m_ActualMaxCaptureSamples;

        /// <summary>
        /// The sample period and scalars are copied from any IQ result. Deep copies into this
        /// result's own signal when it has one, logging if that copy fails. Deep with no signal of
        /// its own, and every copy type other than ShallowNoSignal, share the source's signal
        /// object instead.
        /// </summary>
        public override void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {
			SacqIQResult iqSrc = source as SacqIQResult;

			if (iqSrc != null)
			{
				ActualSamplePeriod = iqSrc.ActualSamplePeriod;
				m_AdcRangePeakOut = iqSrc.m_AdcRangePeakOut;
				m_ReceiverGainCompensation = iqSrc.m_ReceiverGainCompensation;
				m_IQStreamGainCompensation = iqSrc.m_IQStreamGainCompensation;
				m_StreamingMark1 = iqSrc.m_StreamingMark1;
				m_StreamingMark2 = iqSrc.m_StreamingMark2;
				m_ActualMaxCaptureSamples = iqSrc.m_ActualMaxCaptureSamples;

				if (copyType != SacqCopyType.ShallowNoSignal)
				{
					if ((copyType == SacqCopyType.Deep) && (m_Signal != null))
					{
						if (!m_Signal.CopyFrom(iqSrc.m_Signal))
						{
							PhysicsTrace.Trace(TraceEventType.Critical, "SacqIQResult::copyFrom IQSignal copy returned error.");
						}
					}
					else
					{
						m_Signal = iqSrc.m_Signal;
					}
				}
			}
			else
			{
				PhysicsTrace.Trace(TraceEventType.Error, "Warning: SacqIQResult::copyFrom()source not same class.");
			}

			base.copyFrom(source, copyType);
		}

		/// <summary>
		/// Shares the source's signal object; the cast throws unless src is an IQ result.
		/// </summary>
		public override void SetBufferRef(SacqBaseResult src)
		{
			SacqIQResult iqSrc = ((SacqIQResult)src);
			m_Signal = iqSrc.m_Signal;
		}

		/// <summary>
		/// Deep captures and a null signal are left at their current size.
		/// </summary>
		public override void SetDataBufferSize(SacqBaseConfig config)
		{
			SacqIQConfig iqConfig = ((SacqIQConfig)config);

			if ((iqConfig != null) && !iqConfig.DeepCapture)
			{
				if (m_Signal != null)
				{
					if (iqConfig.SoftwareFilterSelect == SoftwareFirFilterType.None)
						m_Signal.Resize(config.AcquisitionPoints);
					else
					{
						// The size is the point count divided by the filter ratio, rounded up. For
						// 1000 points that gives 4 with MWider, 40 with Wider and 334 with Narrow
						// (1000 / 3 = 333.3). Full and unlisted filters keep a ratio of 1 and the
						// full count.
						double Ratio = 1;

						switch (iqConfig.SoftwareFilterSelect)
						{
							case (SoftwareFirFilterType.MWider):
								Ratio = 250;
								break;
							case (SoftwareFirFilterType.Wider):
								Ratio = 25;
								break;
							case (SoftwareFirFilterType.Narrow):
								Ratio = 3;
								break;
							case (SoftwareFirFilterType.Full):
							case (SoftwareFirFilterType.None):
							default:
								break;

						}
						Int32 NewEnvelopSize = (Int32)Math.Ceiling(config.AcquisitionPoints / Ratio);
						m_Signal.Resize(NewEnvelopSize);
					}
				}
			}
		}

		public IQSignal Signal
		{
			get { return m_Signal; }
			set { m_Signal = value; }
		}

		public SacqAdcGainSELECT AdcRangePeakOut
		{
			get { return m_AdcRangePeakOut; }
			set { m_AdcRangePeakOut = value; }
		}

		public double ReceiverGainCompensation
		{
			get { return m_ReceiverGainCompensation; }
			set { m_ReceiverGainCompensation = value; }
		}
		public double IQStreamGainCompensation
		{
			get { return m_IQStreamGainCompensation; }
			set { m_IQStreamGainCompensation = value; }
		}

		public bool StreamingMark1
		{
			get { return m_StreamingMark1; }
			set { m_StreamingMark1 = value; }
		}

		public bool StreamingMark2
		{
			get { return m_StreamingMark2; }
			set { m_StreamingMark2 = value; }
		}

		public ulong ActualMaxCaptureSamples
		{
			get { return m_ActualMaxCaptureSamples; }
			set { m_ActualMaxCaptureSamples = value; }
		}
	}
}
