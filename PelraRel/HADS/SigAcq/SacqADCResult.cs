/*
 * These classes define the parameters needed to set up data acquisitions.
 * They also define the data that needs to be generated at the end of an
 * acquisition 
 * 
 * These classes-are used into the data acquisition system through the use
 * of the Interface classes.
 */
using System;
using System.Diagnostics;

using PelraRel.Physics.Logging;

using PelraRel.SAPhysics.DSPSignal;

namespace HADS.SigAcq
{
    /// <summary>
    /// Result holding the raw converter signal plus the base result fields.
    /// </summary>
    public class SacqADCResult : SacqBaseResult
    {


        /// <summary>
        /// Piece of acquired data
        /// </summary>
        private ADCSignal m_Signal;


        /// <summary>
        /// Propert for reference to a raw voltage signal
        /// </summary>
        public ADCSignal Signal
        {
            get { return m_Signal; }
            set { m_Signal = value; }
        }


        #region ICloneable Members

        /// <summary>
        ///     Create a deep or shallow copy of the source
        /// </summary>
        /// <param name="source">Source Config object</param>
        /// <param name="copyType">
        ///		deep : Create a complete physical copy of the object
        ///		shallow : Copy the references only
        /// </param>
        public override void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {
            SacqADCResult adcSource = source as SacqADCResult;

            if (adcSource != null)
            {
                this.ActualSamplePeriod = adcSource.ActualSamplePeriod;

                // ShallowNoSignal copies only the sample period and base fields.
                if (copyType != SacqCopyType.ShallowNoSignal)
                {
                    if (copyType == SacqCopyType.Deep)
                    {
                        // A deep copy copies into the existing signal, so m_Signal must already be
                        // allocated; a shallow copy shares the source's signal.
                        if (!m_Signal.CopyFrom(adcSource.m_Signal))
                        {
                            PhysicsTrace.Trace(TraceEventType.Critical, "SacqIQResult::copyFrom IQSignal copy returned error.");
                        }
                    }
                    else
                    {
                        this.m_Signal = adcSource.m_Signal;
                    }
                }
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Error,"Warning: SacqADCResult::copyFrom()source not same class.");
            }

            base.copyFrom(source, copyType);
        }

        /// <summary>
        /// just sets signals
        /// </summary>
        /// <param name="source"></param>
        public override void SetBufferRef(SacqBaseResult source)
        {
            // The direct cast throws if source is not a SacqADCResult.
            SacqADCResult TmpSrc = (SacqADCResult)source;

            m_Signal = TmpSrc.m_Signal;
        }

        public override void SetDataBufferSize(SacqBaseConfig config)
        {
            // Without a signal, resizing is skipped quietly.
            if (null != m_Signal)
                m_Signal.Resize(config.AcquisitionPoints);
        }

        #endregion

    }


}
