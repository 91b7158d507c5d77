/*
 * Answers a source capability request by looking up the selected external source in the
 * approved-sources list and copying its capabilities into CompleteEventArgs. Execute stores that
 * result together with the run's Guid. FireComplete later adds the HADS physics information and
 * raises the handler registered under that Guid, so Execute must run first for a run's data to
 * reach its client. LockedPreviewSettings does the same lookup but returns the args directly and
 * stores nothing.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalSourceDriver;

namespace PelraRel.SAPhysics.SourceCapability
{
    /// <summary>
    /// Reports the capabilities of the external source the request selects, as the approved-sources
    /// list of the external source drivers gives them (SourceInfoUtility.GetSourceCapability). No
    /// selected source, or one the list does not hold, is reported in the result's errors.
    /// PreviewSettings returns the capabilities at once; Process sends them with Complete.
    /// </summary>
    public class SourceCapabilityAlgorithm : PhysicsAlgorithm, ISourceCapabilityEventsAlgorithm
    {
        /// <summary>
        /// Holds one handler per request Guid, guarded by locking the dictionary itself.
        /// Registering again under the same Guid replaces the earlier handler instead of adding to
        /// it.
        /// </summary>
        private readonly Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();

        /// <summary>
        /// These two fields are set by Execute and read by FireComplete. A later Execute overwrites
        /// both, so the instance holds the result of one run at a time.
        /// </summary>
        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public SourceCapabilityAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            // Parameters of another type become null through the as cast, and ReadCapability then
            // reports them like a missing source.
            m_CompleteArgs = ReadCapability(parameters as SourceCapabilityParameters);
        }

        protected override EventArgs LockedPreviewSettings(IPhysicsParameters parameters)
        {
            return ReadCapability(parameters as SourceCapabilityParameters);
        }

        private CompleteEventArgs ReadCapability(SourceCapabilityParameters parameters)
        {
            CompleteEventArgs args = new CompleteEventArgs();
            CompatibleSource source = parameters == null ? null : parameters.SelectedSource;
            if (source == null)
            {
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "SourceCapabilityAlgorithm: no external source is connected");
                return args;
            }

            ExternalSourceDriver.SourceCapability capability;
            // Only a TypeInitializationException is caught here; any other exception from the
            // lookup reaches the caller.
            try
            {
                capability = SourceInfoUtility.GetSourceCapability(source);
            }
            catch (TypeInitializationException e)
            {
                // The approved-sources list could not be read.
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "SourceCapabilityAlgorithm: no approved-sources list: " + (e.InnerException ?? e).Message);
                return args;
            }
            if (capability == null)
            {
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "SourceCapabilityAlgorithm: " + source.Manufacturer + " " + source.Model + " is not an approved source");
                return args;
            }

            args.SetFrequencyMinimum(capability.FrequencyMinimum);
            args.SetFrequencyMaximum(capability.FrequencyMaximum);
            args.SetFrequencyResolution(capability.FrequencyResolution);
            args.SetAmplitudeMinimum(capability.AmplitudeMinimum);
            args.SetAmplitudeMaximum(capability.AmplitudeMaximum);
            args.SetAmplitudeResolution(capability.AmplitudeResolution);
            args.SetStepSweepCapable(capability.StepSweepCapable);
            args.SetStepSweepPointsMaximum(capability.StepSweepPointsMaximum);
            args.SetStepSweepLogCapable(capability.StepSweepLogCapable);
            args.SetSweepReverseCapable(capability.SweepReverseCapable);
            args.SetListSweepCapable(capability.ListSweepCapable);
            args.SetListSweepPointsMaximum(capability.ListSweepPointsMaximum);
            args.SetBusTriggerCapable(capability.BusTriggerCapable);
            args.SetExtTriggerCapable(capability.ExtTriggerCapable);
            return args;
        }

        public override void FireComplete()
        {
            // Without a prior Execute an empty args object is used. m_RunGuid is then still
            // Guid.Empty, so a handler is found only if one was registered under that Guid.
            CompleteEventArgs args = m_CompleteArgs ?? new CompleteEventArgs();
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            CompleteEventHandler handler;
            // The handler is fetched under the lock but invoked outside it, so other threads can
            // add or remove handlers while it runs.
            lock (m_CompleteHandlers)
            {
                m_CompleteHandlers.TryGetValue(m_RunGuid, out handler);
            }
            if (handler != null)
                handler(this, args);
        }

        #region ISourceCapabilityEventsAlgorithm

        public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            // The delegate d is not compared: whatever handler is stored under guid is removed.
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        #endregion
    }
}
