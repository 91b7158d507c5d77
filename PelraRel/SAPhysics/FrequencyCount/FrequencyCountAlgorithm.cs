using System;
using System.Collections.Generic;
using HADS;
using HADS.SigAcq;
using PelraRel.Physics;
using Roles;

namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Runs frequency count requests. On hardware the signal path role tunes to the center
    /// frequency and the frequency-count generator counts the signal's offset in the digital IF;
    /// the measured frequency is the center frequency plus that offset. With simulated hardware
    /// there is no counter (the virtual instrument only makes swept traces), so the result carries
    /// an error saying so. The measured frequency goes out with Complete.
    /// </summary>
    public class FrequencyCountAlgorithm : PhysicsAlgorithm, IFrequencyCountEventsAlgorithm
    {
        private readonly Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();

        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public FrequencyCountAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            m_CompleteArgs = new CompleteEventArgs();

            FrequencyCountParameters count = parameters as FrequencyCountParameters;
            if (count == null)
                return;

            if (RegistryAccess.Instance.GetBoolSAPhysicsRegistryValue("SimulatedHardware"))
            {
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "FrequencyCountAlgorithm: no frequency counter in simulated hardware");
                return;
            }

            double ifFrequency;
            if (!Acquire(count, out ifFrequency))
                return;
            m_CompleteArgs.SetMeasuredFrequency(count.CenterFrequency + ifFrequency);
        }

        /// <summary>
        /// Tunes the signal path to the center frequency and runs the frequency-count generator
        /// through its capture sequence; ifFrequency is the counted offset in the digital IF.
        /// </summary>
        private bool Acquire(FrequencyCountParameters count, out double ifFrequency)
        {
            ifFrequency = 0.0;
            HADS.HardwareManager hwMgr = HardwareFactory.Instance.HardwareManager;
            SacqFreqCountGenerator generator = hwMgr == null ? null : hwMgr.GetHardware("SacqFreqCountGenerator") as SacqFreqCountGenerator;
            if (generator == null)
            {
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "FrequencyCountAlgorithm: frequency count generator");
                return false;
            }

            SignalPathRole role = SignalPathRole.Instance;
            IList<SweepSegmentInfo> segments = role.Tune(count.CenterFrequency, count.LOMode, count.SignalInput,
                IFTypes.MB, new PreampSetting(count.PreAmpMode));
            if (segments == null || segments.Count == 0)
                return false;

            SacqFreqCountConfig config = new SacqFreqCountConfig();
            config.IfBw = count.ResolutionBW;
            config.IfBwType = IfBwTypeSELECT.ifbwGAUSSIAN;
            config.AccuracyMode = count.AccuracyMode;
            config.TriggerConfig.TriggerType = TriggerSource.Free;
            // The generator's gate is timed internally and started by software once the trigger is
            // verified; a zero duration is raised to the shortest gate the bandwidth allows.
            config.GateConfig.GateMethod = GateMethod.GateMethodPulse;
            config.GateConfig.GateSource = GateSource.GateSourceTrigger;
            config.GateConfig.GateDuration = 0.0;
            SacqFreqCountResult result = new SacqFreqCountResult();

            bool success = false;
            try
            {
                success = generator.EarlyConfigure(config, result);
                success &= generator.LateConfigure(m_currentAbortHandler);
                success &= generator.SetupTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK;
                success &= generator.ArmTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK;
                success &= generator.VerifyTrigger(m_currentAbortHandler) == SacqReturnCODE.sacqReturnOK;
                success &= generator.AutoRetrieval(m_currentAbortHandler);
                success &= generator.PostAcquire();
            }
            finally
            {
                success &= generator.DoneWithHw();
                role.AcquisitionComplete(!success);
            }
            if (!success)
            {
                insertError(ReportEnumType.HARDWARE_SETUP_ERROR, "FrequencyCountAlgorithm: count failed");
                return false;
            }
            ifFrequency = result.IFFreqCount;
            return true;
        }

        public override void FireComplete()
        {
            CompleteEventArgs args = m_CompleteArgs ?? new CompleteEventArgs();
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            CompleteEventHandler handler;
            lock (m_CompleteHandlers)
            {
                m_CompleteHandlers.TryGetValue(m_RunGuid, out handler);
            }
            if (handler != null)
                handler(this, args);
        }

        #region IFrequencyCountEventsAlgorithm

        public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        #endregion
    }
}
