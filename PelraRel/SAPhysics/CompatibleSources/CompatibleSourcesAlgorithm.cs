using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalSourceDriver;

namespace PelraRel.SAPhysics.CompatibleSources
{
    /// <summary>
    /// Lists external sources for the request type (SourceInfoUtility over the approved-sources list
    /// of the external source drivers): the approved models (CompatibleSourcesList), the approved
    /// instruments found on LAN, USB and GPIB (ScanInterfaces) or on one of them, or the one at
    /// VisaAddress (ValidateVisaAddress). Nothing in the library holds internal sources or
    /// source locks, so ScanInternal and ReleaseAll list none. A missing list, or an address with
    /// no approved source, is reported in the result's errors. Process sends the list with
    /// Complete; PreviewSettings returns it at once.
    /// </summary>
    public class CompatibleSourcesAlgorithm : PhysicsAlgorithm, ICompatibleSourcesEventsAlgorithm
    {
        private readonly Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();

        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public CompatibleSourcesAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            m_CompleteArgs = FindSources(parameters as CompatibleSourcesParameters);
        }

        protected override EventArgs LockedPreviewSettings(IPhysicsParameters parameters)
        {
            return FindSources(parameters as CompatibleSourcesParameters);
        }

        private CompleteEventArgs FindSources(CompatibleSourcesParameters parameters)
        {
            CompleteEventArgs args = new CompleteEventArgs();
            CompatibleSource[] sources = null;
            try
            {
                switch (parameters.RequestType)
                {
                    case CompatibleSourcesRequestType.CompatibleSourcesList:
                        sources = SourceInfoUtility.CompatibleSources;
                        break;
                    case CompatibleSourcesRequestType.ScanInterfaces:
                        sources = SourceInfoUtility.ScanSources;
                        break;
                    case CompatibleSourcesRequestType.ValidateVisaAddress:
                        CompatibleSource source = parameters.VisaAddress == null ? null : SourceInfoUtility.CheckCompatibleSource(parameters.VisaAddress);
                        if (source == null)
                            insertError(ReportEnumType.eRequiredHardwareUnavailable, "CompatibleSourcesAlgorithm: no approved source at " + parameters.VisaAddress);
                        else
                            sources = new CompatibleSource[] { source };
                        break;
                    case CompatibleSourcesRequestType.ScanUSBDevices:
                        sources = SourceInfoUtility.ScanUSBSources();
                        break;
                    case CompatibleSourcesRequestType.ScanGpibDevices:
                        sources = SourceInfoUtility.ScanGpibSources();
                        break;
                    case CompatibleSourcesRequestType.ScanLanDevices:
                        sources = SourceInfoUtility.ScanLanSources();
                        break;
                }
            }
            catch (TypeInitializationException e)
            {
                // The approved-sources list could not be read.
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "CompatibleSourcesAlgorithm: no approved-sources list: " + (e.InnerException ?? e).Message);
            }
            // The scans give null when they find nothing.
            args.SetCompatibleSources(sources ?? new CompatibleSource[0]);
            return args;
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

        #region ICompatibleSourcesEventsAlgorithm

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
