/*
 * Collects the instrument's hardware limits into one CompleteEventArgs and hands them to whichever
 * request asked. ReadCapabilities does all the reading: the model and options first, then the
 * scalar limits of the HWCapabilitiesContainer, then the IQ limits taken as the maximum over its
 * digital IF containers. Execute stores that result with the request's Guid, and FireComplete
 * later sends it to the handler registered under that Guid. PreviewSettings returns a fresh read
 * and stores nothing.
 */
using System;
using System.Collections.Generic;
using HADS;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.HWCapability
{
    /// <summary>
    /// Reports the instrument's hardware capabilities: model and options from PathModelOptions,
    /// the frequency, attenuator, preamp and IF bandwidth limits the HWCapabilitiesContainer holds
    /// from the HWCapabilities cal data, and the IQ limits of its digital IF capabilities (the
    /// largest over all of them). PreviewSettings returns them at once; Process sends them with
    /// Complete.
    /// </summary>
    public class HWCapabilityAlgorithm : PhysicsAlgorithm, IHWCapabilityEventsAlgorithm
    {
        /// <summary>
        /// At most one handler per request: adding again under the same Guid replaces the earlier
        /// handler.
        /// </summary>
        private readonly Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();

        /// <summary>
        /// Execute sets these and FireComplete reads them; if FireComplete runs first, the Guid is
        /// empty and an empty args object is sent.
        /// </summary>
        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public HWCapabilityAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            // The results are only stored here; they reach the client when FireComplete runs.
            m_CompleteArgs = ReadCapabilities();
        }

        protected override EventArgs LockedPreviewSettings(IPhysicsParameters parameters)
        {
            // Nothing is stored here, so a preview never changes what FireComplete later sends.
            return ReadCapabilities();
        }

        private CompleteEventArgs ReadCapabilities()
        {
            CompleteEventArgs args = new CompleteEventArgs();
            PathModelOptions pathModelOptions = PathModelOptions.Instance;
            // Without PathModelOptions the model and options stay unset, but the hardware limits
            // are still read.
            if (pathModelOptions != null)
            {
                args.SetModelNumber(pathModelOptions.Model);
                args.SetOptions(pathModelOptions.Options);
            }

            HADS.HardwareManager hwMgr = HardwareFactory.Instance.HardwareManager;
            HWCapabilitiesContainer capabilities = hwMgr == null ? null : hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            if (capabilities == null)
            {
                // The args go back with at most the model and options set, so the client still
                // gets a result alongside the error.
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "HWCapabilityAlgorithm: no HWCapabilitiesContainer in the hardware");
                return args;
            }

            args.SetMinFreq(capabilities.MinFreq);
            args.SetMaxFreq(capabilities.MaxFreq);
            args.SetMinExtRefFreq(capabilities.MinExtRefFreq);
            args.SetMaxExtRefFreq(capabilities.MaxExtRefFreq);
            args.SetRefFreqSource(capabilities.FreqRefTypes);
            args.SetMaxRFInputLevel(capabilities.MaxRFInputLevel);
            args.SetMinMechAtten(capabilities.MechAttenMinInDB);
            args.SetMaxMechAtten(capabilities.MechAttenMaxInDB);
            args.SetMechAttenStep(capabilities.MechAttenStepInDB);
            args.SetElecAttenPresent(capabilities.ElecAttenPresent);
            args.SetMinElecAtten(capabilities.ElecAttenMinInDB);
            args.SetMaxElecAtten(capabilities.ElecAttenMaxInDB);
            args.SetElecAttenStep(capabilities.ElecAttenStepInDB);
            args.SetMaxElecAttenFreq(capabilities.EAttenMaxFreq);
            args.SetRFPreampPresent(capabilities.RFPreampPresent);
            args.SetMaxRFPreampFreq(capabilities.RFPreampMaxFreq);
            args.SetUWPreampPresent(capabilities.UWPreampPresent);
            args.SetMaxUWPreampFreq(capabilities.UWPreampMaxFreq);
            args.SetMinIFBWFlat(capabilities.MinIFBWFlat);
            args.SetMaxIFBWFlat(capabilities.MaxIFBWFlat);
            args.SetTGPresent(capabilities.TGPresent);

            // These start at 0, so with no digital IF containers all three report 0; with two
            // containers of 4096 and 8192 IQ points, 8192 is reported.
            int maxIQPoints = 0;
            double maxSampleRate = 0.0;
            uint maxCaptureSamples = 0;
            foreach (DifCapabilitiesContainer dif in capabilities.GetDifCapabilitiesContainers())
            {
                maxIQPoints = Math.Max(maxIQPoints, dif.MaxIQPoints);
                maxSampleRate = Math.Max(maxSampleRate, dif.MaxSampleRate);
                maxCaptureSamples = Math.Max(maxCaptureSamples, dif.MaxCaptureSamples);
            }
            args.SetMaxIQPoints(maxIQPoints);
            args.SetMaxSampleRate(maxSampleRate);
            // Clamps the unsigned count before the cast: 3,000,000,000 becomes 2,147,483,647
            // instead of wrapping to a negative int.
            args.SetMaxCaptureSamples((int)Math.Min(maxCaptureSamples, int.MaxValue));
            return args;
        }

        public override void FireComplete()
        {
            CompleteEventArgs args = m_CompleteArgs ?? new CompleteEventArgs();
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            CompleteEventHandler handler;
            // The lookup runs under the lock, but the handler is called outside it, so a slow
            // handler does not block Add or Remove calls.
            lock (m_CompleteHandlers)
            {
                m_CompleteHandlers.TryGetValue(m_RunGuid, out handler);
            }
            if (handler != null)
                handler(this, args);
        }

        #region IHWCapabilityEventsAlgorithm

        public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            // Removes the entry by Guid alone; d is not compared.
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        #endregion
    }
}
