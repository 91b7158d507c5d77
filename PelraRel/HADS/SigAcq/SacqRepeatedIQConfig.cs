using System;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    /// <summary>
    /// Repeated I/Q acquisition request. By default it has no retrigger period and updates the
    /// receiver.
    /// </summary>
    public class SacqRepeatedIQConfig : SacqIQConfig
    {
        public SacqRepeatedIQConfig() : base()
        {
            m_SacqReqType = SacqReqTypes.RepeatedIQAcq;

            this.FeldsparRetriggerPeriod = 0.0;
            this.UpdateReceiver = true;
        }

        /// <summary>
        /// Optional setting; if FELDSPAR hardware is being used, fires all channels simultaneously first and THEN switches to next set of triggers
        /// Unit: seconds between firings
        /// </summary>
        public Double FeldsparRetriggerPeriod { get; set; }

        public bool UpdateReceiver { get; set; }

        public override void copyFrom(SacqBaseConfig source)
        {
            SacqRepeatedIQConfig sourcec = source as SacqRepeatedIQConfig;
            if (sourcec != null)
            {
                this.FeldsparRetriggerPeriod = sourcec.FeldsparRetriggerPeriod;
                this.UpdateReceiver = sourcec.UpdateReceiver;
            }
            else
            {
                // Only logs on a type mismatch. The base data is still copied below.
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "SacqRepetativeIQConfig::copyFrom()source not same type.");
            }

            // copy parent's data
            base.copyFrom(source);
        }
    }
}
