/*
 * Result of a frequency count acquisition, carrying the counted IF frequency on top of the base
 * result.
 */
using System.Diagnostics;





using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    //*************************************************************************
    /// <summary>
    /// class that contains data and returned status of the frequency count acqusition
    /// </summary>
    public class SacqFreqCountResult : SacqBaseResult
    {
        double m_IFFreqCount;

        /// <summary>
        /// The count is copied only from another frequency count result; any other source is
        /// logged. The base copy runs in both cases.
        /// </summary>
        public override void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {
            SacqFreqCountResult fcSrc = source as SacqFreqCountResult;

            if (fcSrc != null)
            {
                m_IFFreqCount = fcSrc.m_IFFreqCount;
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Error, "Warning: SacqFreqCountResult::copyFrom()source not same class.");
            }

            base.copyFrom(source, copyType);
        }

        public double IFFreqCount
        {
            get { return m_IFFreqCount; }
            set { m_IFFreqCount = value; }
        }

    }
}
