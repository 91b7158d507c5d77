#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using PelraRel.Physics.Logging;

using PelraRel.SAPhysics.ResourceLock;
#endregion Using Directives

namespace HADS
{
    /// <summary>
    /// Handles multiple requests for a common resource (i.e. a Requests resource, or a piece of hardware),
    /// and keeps track of each resource's handle. 
    /// The handle is a Guid generated per acquisition and shared by all resources acquired together.
    /// </summary>
    public sealed class ResourceManager
    {      
        #region Singleton Implementation

        public static ResourceManager Instance
        {
            get
            {
                // Double-Check Locking Optimization for Singletons
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        // The second check stops two threads that both saw null from each creating
                        // an instance. The volatile field lets threads that skip the lock see a
                        // fully constructed object.
                        if (m_Instance == null)
                        {
                            m_Instance = new ResourceManager();
                        }
                    }
                }

                return m_Instance;
            }
        }

        // Note:  Constructor is private to enforce the singleton.
        private ResourceManager()
        {
            m_ResourceTable = new Dictionary<ResourcesToAcquireEnum, Guid>();
            m_PollingTable = new Dictionary<ResourcesToAcquireEnum, Guid>();
            m_ClientCallbacks = new Hashtable();
            // The capture manager is used to cancel captures whose lock handle is released or
            // evicted.
            m_CaptureManager = CaptureManager.Instance;
        }

        // Singleton instance of this class
        private static volatile ResourceManager m_Instance;

        // Used to lock the Singleton
        private static Object m_SyncRoot = new Object();

        #endregion Singleton Implementation

        #region Interface

        // Kludge here regarding my PollingEventHandler list.  This is needed for the following scenario: 
        // Users A, B, and C all open a connection to a given client.  
        // Users B and C each open up a websocket connection for streaming.
        // User A wants to initiate a switch to LO for channel 1, so he sends a ws:AcquireResource(ResourcesToAcquire.LO_CH1) request with the websocket option enabled.
        // Now User A decides he wants to do a transfer, so he sends a ws:AcquireResource(ResourcesToAcquire.LO_CH1, ResourcesToAcquire.Transfer).
        // No problem here, the ws:AcquireResource request either Returns a Guid or a PollingEvent is thrown, if LO_CH1 is in use.  User A can
        // respond to the PollingEvent and have the ws:SwitchBandToLO request aborted.  
        // The problem is, during the duration of the transfer request, B and C decide to each initiate their own LO switches on channel 1.
        // They each break out of their polling loops, only to find out that they own the resources that they need for the LO switches, since the
        // ws:AcquireResource() function irregularly implements a FIFO policy.

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Guid AcquireResource(List<ResourcesToAcquireEnum> resources, Hashtable callbackListing, Guid requestGuid)
        {
            // Store the current request's Guid.
            Guid resourceHandle = Guid.Empty;
            // rtaCaptureHandle stores the guids of any other currently running spectrum captures, to cancel them.
            List<Guid> rtaCaptureHandle = new List<Guid>();
            // Store the resources to be removed from 
            List<ResourcesToAcquireEnum> listOfResourcesToBeRemoved = new List<ResourcesToAcquireEnum>();

            // This stays true when each requested resource is unheld or held only by a client that
            // has dropped out.
            bool allResourcesAreAvailable = true;

            // This returns Guid.Empty, the same value returned when the resources are busy, so
            // callers cannot tell the two apart.
            if (resources == null || resources.Count == 0)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "ResourceManager.AcquireResource() - Incoming list of resources is either null or empty");
                return Guid.Empty;
            }

            // Without callbacks no holder could be polled, so the call fails before touching
            // either table.
            if (callbackListing == null)
            {
                PhysicsTrace.Trace(TraceEventType.Error, "ResourceManager.AcquireResource() - Incoming list of client callbacks is null. Did you forget to register a PollingEventHandler with the ResourceLock request?");
                return Guid.Empty;
            }

            // Each call replaces the whole callback table, so FirePolling and IsResourceAvailable
            // use whatever table the most recent acquire passed in. Each entry maps a
            // PollingEventHandler to the request Guid it serves.
            m_ClientCallbacks = callbackListing;

            for (int i = 0; i < resources.Count; i++)
            {
                Dictionary<ResourcesToAcquireEnum, Guid>.Enumerator resourceTableEnumerator = m_ResourceTable.GetEnumerator();

                while (resourceTableEnumerator.MoveNext())
                {
                    // m_ResourceTable and m_PollingTable must always hold the same keys, because
                    // the polling table is read by indexer and a missing key throws
                    // KeyNotFoundException.
                    ResourcesToAcquireEnum currentResource = resourceTableEnumerator.Current.Key;
                    Guid currentResourceHandle = resourceTableEnumerator.Current.Value;

                    // As a kludge, I need to get the request Guid
                    Guid currentRequestGuid = m_PollingTable[currentResource];

                    if (resources[i] == currentResource)
                    {
                        FirePolling(currentRequestGuid);
                        
                        // A holder counts as gone only when no registered callback maps to its
                        // request Guid any more. This happens when FirePolling just dropped it
                        // after a SocketException, or when it was never in the table.
                        if (!m_ClientCallbacks.ContainsValue(currentRequestGuid))
                        {
                            listOfResourcesToBeRemoved.Add(currentResource);
                            rtaCaptureHandle.Add(currentResourceHandle);
                        }
                        else
                        {
                            // Break out of the loop, since the caller has no intentions of removing this resource.
                            allResourcesAreAvailable = false;
                            // This leaves only the inner loop. The outer loop still checks the
                            // remaining requested resources, so stale holders of those are evicted
                            // too. Example: a request for [A, B], where A is held by a dropped
                            // client and B by a live one. A is freed and its capture cancelled,
                            // but the call returns Guid.Empty.
                            break;
                        }
                    }
                }
            }

            // Since the JIT compiler can only iterate over a collection, we can't remove anything from m_ResourceTable * m_PollingTable ** while looping over it.
            for (int i = 0; i < listOfResourcesToBeRemoved.Count; i++)
            {
                m_ResourceTable.Remove(listOfResourcesToBeRemoved[i]);
                m_PollingTable.Remove(listOfResourcesToBeRemoved[i]);
            }

            // Evictions and capture cancellation happen whether or not this acquisition succeeds.
            m_CaptureManager.RemoveCapture(rtaCaptureHandle);

            // If all pollings were successful, grab resources
            if (allResourcesAreAvailable == true)
            {
                do
                {
                    // The loop keeps the handle unique among the handles now held, so a release by
                    // handle never frees another acquisition's resources.
                    resourceHandle = Guid.NewGuid();
                }
                // Just in case we pick a duplicate Guid...
                while (m_ResourceTable.ContainsValue(resourceHandle));

                for (int i = 0; i < resources.Count; i++)
                {
                    // Every requested key is absent at this point: a live holder would have
                    // cleared the flag, and dead holders were removed above. A resource listed
                    // twice in the request makes Add throw.
                    m_ResourceTable.Add(resources[i], resourceHandle);
                    m_PollingTable.Add(resources[i], requestGuid);
                }
            }

            return resourceHandle;
        }

        // Unlocks resources for other requests
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Boolean ReleaseResource(List<Guid> resourceHandles)
        {
            List<ResourcesToAcquireEnum> resourcesToRemove = new List<ResourcesToAcquireEnum>();
            bool allResourcesToReleaseExist = true;

            if (resourceHandles == null || resourceHandles.Count == 0)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "ResourceManager.ReleaseResource() - Incoming list of resource handles is either null or empty");
                return false;
            }

            // For every resource that needs to be removed, search the resource table for that guid.
            for (int i = 0; i < resourceHandles.Count; i++)
            {
                // Check if resourceHandle is in m_ResourceTable
                if (m_ResourceTable.ContainsValue(resourceHandles[i]))
                {
                    Dictionary<ResourcesToAcquireEnum, Guid>.Enumerator resourceTableEnumerator = m_ResourceTable.GetEnumerator();

                    while (resourceTableEnumerator.MoveNext())
                    {
                        ResourcesToAcquireEnum currentResource = resourceTableEnumerator.Current.Key;
                        Guid currentResourceHandle = resourceTableEnumerator.Current.Value;

                        if (resourceHandles[i] == currentResourceHandle)
                        {
                            resourcesToRemove.Add(currentResource);
                        }
                    }
                }
                else
                {
                    // One unknown handle fails the whole release, and handles already matched stay
                    // locked.
                    allResourcesToReleaseExist = false;
                    break;
                }
            }

            // Now it's safe to iterate over the list of resources to be removed.
            // m_ResourceTable.Remove() only works if there are no other threads iterating over it at the same time.
            if (allResourcesToReleaseExist)
            {
                // Removal starts only after every handle was found, so a partly unknown list
                // releases nothing.
                for (int i = 0; i < resourcesToRemove.Count; i++)
                {
                    m_ResourceTable.Remove(resourcesToRemove[i]);
                    m_PollingTable.Remove(resourcesToRemove[i]);
                }

                // This cancels captures keyed by the released handles.
                m_CaptureManager.RemoveCapture(resourceHandles);
            }

            return allResourcesToReleaseExist;
        }

        // This function checks whether or not a resource is being used.
        public bool IsResourceAvailable(ResourcesToAcquireEnum resource, Guid resourceHandle)
        {
            // Otherwise, create a new list with a single resource, to use the overload function.
            List<ResourcesToAcquireEnum> resourceList = new List<ResourcesToAcquireEnum>();
            // The single resource is wrapped in a list so that both overloads share one
            // implementation.
            resourceList.Add(resource);

            return IsResourceAvailable(resourceList, resourceHandle);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool IsResourceAvailable(List<ResourcesToAcquireEnum> resources, Guid resourceHandle)
        {
            // Store the resources to be removed
            List<Guid> rtaCaptureHandle = new List<Guid>();
            List<ResourcesToAcquireEnum> listOfResourcesToBeRemoved = new List<ResourcesToAcquireEnum>();

            bool allResourcesAreAvailable = true;

            // This expects a non-null list. An empty list returns true.
            for (int i = 0; i < resources.Count; i++)
            {
                Dictionary<ResourcesToAcquireEnum, Guid>.Enumerator resourceTableEnumerator = m_ResourceTable.GetEnumerator();

                while (resourceTableEnumerator.MoveNext())
                {
                    ResourcesToAcquireEnum currentResource = resourceTableEnumerator.Current.Key;
                    Guid currentResourceHandle = resourceTableEnumerator.Current.Value;

                    // As a kludge, I need to get the request Guid
                    Guid currentRequestGuid = m_PollingTable[currentResource];

                    if (resources[i] == currentResource)
                    {
                        // A resource already held under the caller's own handle counts as
                        // available without polling its holder.
                        if (resourceHandle != currentResourceHandle)
                        {
                            FirePolling(currentRequestGuid);
                            if (!m_ClientCallbacks.ContainsValue(currentRequestGuid))
                            {
                                rtaCaptureHandle.Add(currentResourceHandle);
                                listOfResourcesToBeRemoved.Add(currentResource);
                            }
                            else
                            {
                                allResourcesAreAvailable = false;
                                // As in AcquireResource, only the inner loop ends, and later
                                // resources are still checked and may evict stale holders.
                                break;
                            }
                        }
                    }
                }
            }

            // Since the JIT compiler can only iterate over a collection, we can't remove anything from m_ResourceTable ** or m_PollingTable, while looping over it.
            for (int i = 0; i < listOfResourcesToBeRemoved.Count; i++)
            {
                m_ResourceTable.Remove(listOfResourcesToBeRemoved[i]);
                m_PollingTable.Remove(listOfResourcesToBeRemoved[i]);
            }

            m_CaptureManager.RemoveCapture(rtaCaptureHandle);

            // A true result locks nothing for the caller. It means every resource is unheld, held
            // by this handle, or was just freed from a dropped client.
            return allResourcesAreAvailable;
        }

        // Check if the resource is locked by the correct handle.
        public bool IsResourceLockedByThisHandle(ResourcesToAcquireEnum resource, Guid resourceHandle)
        {
            // Otherwise, create a new list with a single resource, to use the overload function.
            List<ResourcesToAcquireEnum> resourceList = new List<ResourcesToAcquireEnum>();
            // The single resource is wrapped in a list so that both overloads share one
            // implementation.
            resourceList.Add(resource);

            return IsResourceLockedByThisHandle(resourceList, resourceHandle);
        }

        // Check if the resource is locked by the correct handle.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool IsResourceLockedByThisHandle(List<ResourcesToAcquireEnum> resources, Guid resourceHandle)
        {
            bool isResourceLocked = false;

            if (resources == null || resources.Count == 0)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "ResourceManager.IsResourceLockedByThisHandle() - Incoming list of resources is either null or empty");
                return false;
            }

            for (int i = 0; i < resources.Count; i++)
            {
                // The flag is reset for each resource, so the result is true only if every listed
                // resource is held by this exact handle.
                isResourceLocked = false;
                Dictionary<ResourcesToAcquireEnum, Guid>.Enumerator resourceTableEnumerator = m_ResourceTable.GetEnumerator();

                while (resourceTableEnumerator.MoveNext())
                {
                    ResourcesToAcquireEnum currentResource = resourceTableEnumerator.Current.Key;
                    Guid currentResourceHandle = resourceTableEnumerator.Current.Value;

                    if (resources[i] == currentResource)
                    {
                        if (resourceHandle == currentResourceHandle)
                        {
                            isResourceLocked = true;
                            break;
                        }
                    }
                }

                if (isResourceLocked == false)
                {
                    break;
                }
            }

            return isResourceLocked;
        }

        // Returns a list of resources that matches the input guid
        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<ResourcesToAcquireEnum> GetResourceFromHandle(Guid resourceHandle)
        {
            List<ResourcesToAcquireEnum> resources = new List<ResourcesToAcquireEnum>();

            // If we actually have a matching Guid
            if (m_ResourceTable.ContainsValue(resourceHandle))
            {
                Dictionary<ResourcesToAcquireEnum, Guid>.Enumerator resourceTableEnumerator = m_ResourceTable.GetEnumerator();

                while (resourceTableEnumerator.MoveNext())
                {
                    ResourcesToAcquireEnum currentResource = resourceTableEnumerator.Current.Key;
                    Guid currentResourceHandle = resourceTableEnumerator.Current.Value;

                    if (resourceHandle == currentResourceHandle)
                    {
                        resources.Add(currentResource);
                    }
                }
            }
            else
            {
                // An unknown handle yields null rather than an empty list, so callers must check
                // for null.
                resources = null;
            }
            
            return resources;
        }

        // Returns the Guid of the handle that owns the resource
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Guid GetHandleFromResource(ResourcesToAcquireEnum resource)
        {
            // Guid.Empty is returned when nobody holds the resource.
            Guid resourceHandle = Guid.Empty;

            Dictionary<ResourcesToAcquireEnum, Guid>.Enumerator resourceTableEnumerator = m_ResourceTable.GetEnumerator();

            while (resourceTableEnumerator.MoveNext())
            {
                ResourcesToAcquireEnum currentResource = resourceTableEnumerator.Current.Key;
                Guid currentResourceHandle = resourceTableEnumerator.Current.Value;

                if (resource == currentResource)
                {
                    resourceHandle = currentResourceHandle;
                    break;
                }
            }

            return resourceHandle;
        }

        #endregion Interface

        #region Helper functions
            
        // Sometimes, the client who holds a reserved resource will break out of their polling loop, 
        // but doesn't release the resource. This function ensures that the client that actually fired the 
        // event and didn't release their resources get's forcibly removed from the resource table.
        private void FirePolling(Guid currentRequestGuid)
        {
            // The keys are copied first because removing from the Hashtable while enumerating its
            // Keys would make MoveNext throw.
            IEnumerator persistentCallbackEnumerator = m_ClientCallbacks.Keys.GetEnumerator();
            ArrayList clientsSoonToBeRemoved = new ArrayList();

            while (persistentCallbackEnumerator.MoveNext())
            {
                clientsSoonToBeRemoved.Add(persistentCallbackEnumerator.Current);
            }

            persistentCallbackEnumerator = clientsSoonToBeRemoved.GetEnumerator();

            while (persistentCallbackEnumerator.MoveNext())
            {
                PollingEventHandler pollerName = null;

                try
                {
                    // Get the client. If the client has disconnected, an exception 
                    // will be thrown here.
                    pollerName = (PollingEventHandler)persistentCallbackEnumerator.Current;
                    Guid guid = (Guid)m_ClientCallbacks[pollerName];

                    // Fire the polling event in our specified client.                  
                    if (currentRequestGuid == guid)
                    {
                        // Every handler registered for the holder's request Guid is invoked
                        // synchronously with a null sender and null args.
                        pollerName(null, null);
                    }
                }
                catch (Exception ex)
                {
                    // Log what happened if we expected it or not
                    PhysicsTrace.TraceException("ResourceManager.FirePolling()", ex);

                    // Check to see if we expected this exception. 
                    // We did if pollerName == null || e == new System.Net.Sockets.SocketException
                    if (pollerName == null || ex is System.Net.Sockets.SocketException)
                    {
                        // Only a SocketException, or a null pollerName, drops the client. Any
                        // other exception is only logged, so the client stays registered and keeps
                        // its resources.
                        PhysicsTrace.Trace(TraceEventType.Critical, "ResourceManager.FirePolling() - Client has disconnected, releasing resources");

                        // We expected this. Client has been lost and we need to remove him.
                        m_ClientCallbacks.Remove(pollerName);                        
                    }
                }
            }
        }

        #endregion Helper functions

        #region Local Variables

        // The Resource Table stores a resource's handle. The handle is a Guid generated for each acquisition
        // and shared by all resources a request acquires together (i.e. a request needs access to multiple hardware boards,
        // or a piece of hardware and an application-level resource).
        private Dictionary<ResourcesToAcquireEnum, Guid> m_ResourceTable;

        // The Polling Table stores the request Guid, but has no effect on the server, other than to implement ResourcesToAcquireBusy polling, when a 
        // single requests needs multiple resources, and only some of those resources are available. 
        // Yes, it's a kludge.
        private Dictionary<ResourcesToAcquireEnum, Guid> m_PollingTable;

        // This list contains the websocket-connections that are owned by clients.
        private Hashtable m_ClientCallbacks;

        // Reference the capture manager here
        private CaptureManager m_CaptureManager;

        #endregion Local Variables
    } // End class ResourceManager
} // End namespace HADS
