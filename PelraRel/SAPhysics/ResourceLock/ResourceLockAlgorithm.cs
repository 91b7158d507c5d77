/*
 * Turns a ResourceLock request into calls on the process-wide ResourceManager and reports the
 * outcome through the request's Complete handler. Execute records the run's Guid and a fresh
 * result object. Then, under one static lock, it performs the acquire step before the release step
 * when both flags are set. FireComplete afterwards sends that result object to the Complete
 * handler registered under the same Guid. Polling handlers from every instance share one static
 * table, which is copied for each acquire call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using HADS;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// Runs ResourceLock requests against the resource manager's lock table: AcquireResource locks
    /// the ResourcesToAcquire under one new handle, ReleaseResource frees the handles in
    /// ResourcesToRelease. Complete reports the handle, what was released and what failed.
    /// </summary>
    public class ResourceLockAlgorithm : PhysicsAlgorithm, IResourceLockEventsAlgorithm
    {
        // The resource manager takes the callback table of the latest acquire as the list of live
        // clients (PollingEventHandler -> request Guid), so the table holds the polling handlers of
        // every ResourceLock request, not only this instance's.
        private static readonly Hashtable sm_PollingHandlers = new Hashtable();

        // The resource manager's tables are not thread safe.
        private static readonly object sm_ResourceLock = new object();

        /// <summary>
        /// Holds one Complete handler per request Guid; adding again under the same Guid replaces
        /// the earlier handler.
        /// </summary>
        private readonly Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();

        /// <summary>
        /// Set by Execute and read by FireComplete, so FireComplete must follow the Execute it
        /// reports on; a second Execute before it overwrites both fields.
        /// </summary>
        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public ResourceLockAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            // Recorded before the type check, so a rejected parameter object still gets a
            // Complete, carrying empty results.
            m_RunGuid = parameters.Guid;
            m_CompleteArgs = new CompleteEventArgs();

            ResourceLockParameters lockParameters = parameters as ResourceLockParameters;
            if (lockParameters == null)
                return;

            // Holding the static lock across both steps keeps any other ResourceLockAlgorithm's
            // acquire or release from running between them.
            lock (sm_ResourceLock)
            {
                if (lockParameters.AcquireResource)
                    Acquire(lockParameters);
                if (lockParameters.ReleaseResource)
                    Release(lockParameters);
            }
        }

        private void Acquire(ResourceLockParameters lockParameters)
        {
            Hashtable callbacks;
            lock (sm_PollingHandlers)
            {
                // Copying under the polling lock hands the manager a snapshot, so handlers added
                // or removed later do not change the table passed with this acquire.
                callbacks = new Hashtable(sm_PollingHandlers);
            }

            Guid handle = ResourceManager.Instance.AcquireResource(lockParameters.ResourcesToAcquire, callbacks, lockParameters.Guid);
            m_CompleteArgs.SetResourcesAcquiredHandle(handle);
            // Guid.Empty from the manager is the failure signal; any other value is the new lock
            // handle.
            m_CompleteArgs.SetSuccessfulAcquire(handle != Guid.Empty);

            if (handle == Guid.Empty)
            {
                // The resources still held by another handle are the ones that could not be had.
                List<ResourcesToAcquireEnum> failed = new List<ResourcesToAcquireEnum>();
                if (lockParameters.ResourcesToAcquire != null)
                {
                    // For example, asking for [A, B] while A maps to another handle and B maps to
                    // Guid.Empty gives FailedToAcquire = [A]; a free resource is not listed even
                    // though the whole acquire failed.
                    foreach (ResourcesToAcquireEnum resource in lockParameters.ResourcesToAcquire)
                    {
                        if (ResourceManager.Instance.GetHandleFromResource(resource) != Guid.Empty)
                            failed.Add(resource);
                    }
                }
                m_CompleteArgs.SetFailedToAcquire(failed);
                insertError(ReportEnumType.eResourceUnavailable, "ResourceLockAlgorithm: resources could not be acquired");
            }
        }

        private void Release(ResourceLockParameters lockParameters)
        {
            Dictionary<List<ResourcesToAcquireEnum>, Guid> released = new Dictionary<List<ResourcesToAcquireEnum>, Guid>();
            List<Guid> unknown = new List<Guid>();
            if (lockParameters.ResourcesToRelease != null)
            {
                foreach (Guid handle in lockParameters.ResourcesToRelease)
                {
                    // A null list marks a handle the manager does not know; known handles are
                    // keyed by their resource list so Complete can show what each handle held.
                    List<ResourcesToAcquireEnum> resources = ResourceManager.Instance.GetResourceFromHandle(handle);
                    if (resources == null)
                        unknown.Add(handle);
                    else
                        released[resources] = handle;
                }
            }

            // The manager releases nothing when one handle is unknown.
            bool success = ResourceManager.Instance.ReleaseResource(lockParameters.ResourcesToRelease);
            m_CompleteArgs.SetSuccessfulRelease(success);
            if (success)
            {
                m_CompleteArgs.SetResourcesReleased(released);
            }
            else
            {
                m_CompleteArgs.SetResourcesReleased(new Dictionary<List<ResourcesToAcquireEnum>, Guid>());
                // If the manager failed but every handle was known, the whole requested list is
                // reported. For example, releasing [h1, h2] with h2 unknown reports [h2], while a
                // failure with both known reports [h1, h2].
                m_CompleteArgs.SetFailedToRelease(unknown.Count > 0 ? unknown : new List<Guid>(lockParameters.ResourcesToRelease ?? new List<Guid>()));
                insertError(ReportEnumType.eResourceUnavailable, "ResourceLockAlgorithm: resources could not be released");
            }
        }

        public override void FireComplete()
        {
            // Falls back to an empty result if Execute never ran, so the handler is never passed
            // null args.
            CompleteEventArgs args = m_CompleteArgs ?? new CompleteEventArgs();
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            CompleteEventHandler handler;
            lock (m_CompleteHandlers)
            {
                // The handler is looked up by the Guid of the last Execute; a request that
                // registered under another Guid gets no call.
                m_CompleteHandlers.TryGetValue(m_RunGuid, out handler);
            }
            // The handler is called after the dictionary lock is released, so it can add or remove
            // handlers without waiting on that lock.
            if (handler != null)
                handler(this, args);
        }

        #region IResourceLockEventsAlgorithm

        public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        public void AddPollingEventHandler(PollingEventHandler d, Guid guid)
        {
            // Keyed by the delegate, so registering the same handler for a second Guid replaces
            // its Guid rather than adding an entry.
            lock (sm_PollingHandlers) { sm_PollingHandlers[d] = guid; }
        }

        public void RemovePollingEventHandler(PollingEventHandler d, Guid guid)
        {
            lock (sm_PollingHandlers) { sm_PollingHandlers.Remove(d); }
        }

        #endregion
    }
}
