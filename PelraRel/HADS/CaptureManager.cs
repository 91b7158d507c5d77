using System;
using System.Collections.Generic;
using PelraRel.SAPhysics.CapturePlayback;
using PelraRel.NativeMemory.Arrays;
using PelraRel.Physics.Logging;
using HADS;
using System.Runtime.InteropServices;
using PelraRel.Physics;

namespace HADS
{
    #region Class Information
    /// <summary>
    /// CaptureInfo class holds the DALCapture and its ReadInfo structure
    /// along with the boolean that identifies the DSA consumption.
    /// </summary>
    #endregion Class Information    
        

    public class CaptureInfo
    {
        /// <summary>
        /// One registry entry, keyed by its Capture's CaptureID. IsDualAcquisition is false unless
        /// set after construction; AddCapture copies it from the deep capture info.
        /// </summary>
        private Capture m_Capture;        
        private ICaptureReadInfo m_ReadInfo;
        private bool m_IsDualAcquisition;
        private SigAcq.DeepCaptureInfo m_DeepCaptureInfo;

        public Capture Capture
        {
            get
            {
                return m_Capture;
            }
        }

        public SigAcq.SacqGenerator Generator
        {
            get
            {
                // Deep capture info takes precedence over ReadInfo as the generator source. The
                // result is null when neither is present.
                if (m_DeepCaptureInfo != null)
                {
                    //Get the capture generator
                    return m_DeepCaptureInfo.Generator;
                }
                else if (m_ReadInfo != null)
                {                    
                    return m_ReadInfo.Generator;
                }

                return null;
            }
        }

        public SigAcq.DeepCaptureInfo DeepCaptureInfo
        {
            get
            {
                return m_DeepCaptureInfo;
            }
        }

        public ICaptureReadInfo ReadInfo
        {
            get
            {
                return m_ReadInfo;
            }

            set
            {
                m_ReadInfo = value;
            }
        }

        public bool IsDualAcquisition
        {
            get
            {
                return m_IsDualAcquisition;
            }

            set
            {
                m_IsDualAcquisition = value;
            }
        }

        public CaptureInfo(Capture capIn, ICaptureReadInfo readInfoIn, SigAcq.DeepCaptureInfo deepCapIn)
        {
            m_Capture = capIn;
            m_ReadInfo = readInfoIn;
            m_DeepCaptureInfo = deepCapIn;
        }
    }

    #region Class Information
    /// <summary>
    /// CaptureManager singleton class is a helper class that maintains a list of 
    /// all valid DALCapture instances supplied in the Add function. This is mainly
    /// a convinience class that ensures alive DALCapture instance references or 
    /// background-event listening delegates.
    /// </summary>
    #endregion Class Information   
    public sealed class CaptureManager
    {
        /// <summary>
        /// The same lock guards singleton creation and both RemoveCapture overloads.
        /// </summary>
        static object m_SyncRoot = new Object();
        static volatile CaptureManager m_Instance;

        /// <summary>
        /// Tracking Capture and ReadInfo instances by captureID
        /// </summary>
        Dictionary<Guid, CaptureInfo> m_CaptureManager;
        bool m_clientsLoaded;

        public static CaptureManager Instance
        {
            get    
            {   
                // Double-checked creation: volatile lets the unlocked first check see the instance
                // only once it is fully constructed.
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new CaptureManager();
                        }
                    }
                }

                return m_Instance;
            }
        }

        private CaptureManager()
        {
            m_CaptureManager = new Dictionary<Guid, CaptureInfo>();
            m_clientsLoaded = false;
        }

        public void Bind(HardwareManager hwMgr)
        {
        }

        /// <summary>
        /// This function adds a valid DALCapture instance to the list 
        /// of managed DALCaptures.
        /// </summary>
        /// <param name="capture">
        /// DALCapture instance reference that may be added to the 
        /// CaptureManager instance.
        /// </param>
        /// <returns>
        /// true on successful addition to the CaptureManager list
        /// false otherwise
        /// </returns>
        public bool AddCapture(Capture capture, ICaptureReadInfo readInfo, SigAcq.DeepCaptureInfo capInfo)
        {
            bool retVal = true;

            // Ensure that we have loaded the clients
            //
            LoadClients();

            try
            {
                Guid tID;

                // A null capture throws here; the exception is traced and false is returned.
                tID = capture.CaptureID;
                
                // The indexer replaces any entry with the same CaptureID instead of throwing as
                // Add would.
                lock (m_SyncRoot)
                {
                    m_CaptureManager[tID] = new CaptureInfo(capture, readInfo, capInfo);

                    if (capInfo != null)
                    {
                        // Without deep capture info, the flag keeps its default of false.
                        m_CaptureManager[tID].IsDualAcquisition = capInfo.IsDualAcquisition;
                    }
                }                
            }

            catch (Exception exceptionInfo)
            {
                PhysicsTrace.TraceException("", exceptionInfo);

                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// This function removes a valid DALCapture instance from the list 
        /// of managed DALCaptures.
        /// </summary>
        /// <param name="captureID">
        /// The ID of the DALCapture that will be removed from the 
        /// CaptureManager instance.
        /// </param>
        /// <returns>
        /// true on successful removal from the CaptureManager list
        /// false otherwise
        /// </returns>
        public bool RemoveCapture(Guid captureID)
        {
            bool retVal = false;

            lock (m_SyncRoot)
            {
                // Ensure that we have loaded the clients
                //
                LoadClients();

                try
                {
                    Guid captureGuid = captureID;

                    // An unknown ID returns false without touching the registry.
                    if (m_CaptureManager.ContainsKey(captureGuid))
                    {
                        CaptureInfo captureInfo = m_CaptureManager[captureGuid];

                        //A CaptureManager is only keeping track of the captures (which it has allocated) and
                        // not the memory. The memory is released by specific requestor who has allocated it.
                        //Removal of the capture just clears it from CaptureManger, memory clearance, if reqired,
                        //is left with the requestor.
                        //For e.g, if a raw acquisition is taking place with memory manager, the memory is taken
                        // from memory manager and used with raw acquisition configurations (capture). During removal,
                        // the capture is removed from CaptureManager, and the memory is back to memory manager 
                        // (as raw acqusition handles this on Read).

                        if (captureInfo.ReadInfo != null)
                        {
                            // DoRemove runs before the entry is dropped. If it throws, the entry
                            // stays registered and false is returned.
                            captureInfo.ReadInfo.DoRemove();
                        }

                        m_CaptureManager.Remove(captureGuid);

                        retVal = true;
                    }
                }
                catch (Exception exceptionInfo)
                {
                    PhysicsTrace.TraceException("", exceptionInfo);

                    retVal = false;
                }
            }

            return retVal;
        }

        public bool AddCaptureReadInfo(Guid captureID, ICaptureReadInfo readInfo)
        {
            bool retVal = true;

            // Ensure that we have loaded the clients
            //
            LoadClients();

            try
            {
                // Read info can only be attached to a capture already added, and an unknown ID
                // returns false. Any earlier ReadInfo for the ID is overwritten.
                if (m_CaptureManager.ContainsKey(captureID))
                {
                    m_CaptureManager[captureID].ReadInfo = readInfo;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exceptionInfo)
            {
                PhysicsTrace.TraceException("", exceptionInfo);

                retVal = false;
            }

            return retVal;
        }

        public void RemoveCapture(List<Guid> resourceHandles)
        {
            lock (m_SyncRoot)
            {
                // A null list does nothing.
                if (resourceHandles != null)
                {
                    //Search and remove 
                    List<Guid> deleteKeyList = new List<Guid>();

                    // Ensure that we have loaded the clients
                    //
                    LoadClients();

                    for (int i = 0; i < resourceHandles.Count; i++)
                    {
                        Guid resourceHandle = resourceHandles[i];

                        foreach (KeyValuePair<Guid, CaptureInfo>  keyValue in m_CaptureManager)
                        {
                            // Matching is by the capture's ResourceHandle, not its ID, so one
                            // handle can remove several captures.
                            Capture capture = keyValue.Value.Capture;

                            //Entire or partial playback.
                            if (resourceHandle == capture.ResourceHandle)
                            {
                                //Add to removal list because you cannot remove
                                //it from the same hash table you are enumerating.
                                if (!deleteKeyList.Contains(keyValue.Key))
                                {
                                    deleteKeyList.Add(keyValue.Key);
                                }
                            }
                        }
                    }

                    for (int i = 0; i < deleteKeyList.Count; i++)
                    {
                        Guid deleteKey = deleteKeyList[i];
                        // As in the single-ID overload, DoRemove runs before the entry leaves the
                        // registry.
                        if (m_CaptureManager[deleteKey].ReadInfo != null)
                        {
                            m_CaptureManager[deleteKey].ReadInfo.DoRemove();
                        }
                        m_CaptureManager.Remove(deleteKey);
                    }
                }
            }
        }

        public Capture FindCapture(Guid captureID)
        {
            Capture retVal = null;

            // Ensure that we have loaded the clients
            //
            LoadClients();

            try
            {
                Guid captureGuid = captureID;

                if (m_CaptureManager.ContainsKey(captureGuid))
                {
                    return m_CaptureManager[captureGuid].Capture;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exceptionInfo)
            {
                PhysicsTrace.TraceException("", exceptionInfo);

                retVal = null;
            }

            return retVal;
        }

        public CaptureInfo FindCaptureInfo(Guid captureID)
        {
            CaptureInfo retVal = null;

            // Ensure that we have loaded the clients
            //
            LoadClients();

            try
            {
                Guid captureGuid = captureID;

                // Unlike FindCaptureReadInfo, a non-null result here tells a known ID apart from
                // one that has no read info.
                if (m_CaptureManager.ContainsKey(captureGuid))
                {
                    return m_CaptureManager[captureGuid];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exceptionInfo)
            {
                PhysicsTrace.TraceException("", exceptionInfo);

                retVal = null;
            }

            return retVal;
        }

         public List<Capture> FindCapture(String captureName)
        {
            List<Capture> retVal = new List<Capture>();

            // Ensure that we have loaded the clients
            //
            LoadClients();

            try
            {
                foreach (KeyValuePair<Guid, CaptureInfo> keyValue in m_CaptureManager)
                {
                    Capture capture = keyValue.Value.Capture;

                    // Names are compared with case-sensitive ordinal equality. Captures without a
                    // name never match, so a null captureName finds nothing.
                    if ((capture.CaptureName != null) && (capture.CaptureName.Equals(captureName)))
                    {
                        retVal.Add(capture);
                    }
                }

                // No match gives null, not an empty list.
                if (retVal.Count == 0)
                {
                    retVal = null;
                }
            }
            catch (Exception exceptionInfo)
            {
                PhysicsTrace.TraceException("", exceptionInfo);

                retVal = null;
            }

            return retVal;
        }

         public List<Capture> FindCapture()
         {
             List<Capture> retVal = new List<Capture>();

             // Ensure that we have loaded the clients
             //
             LoadClients();

             try
             {
                 foreach (KeyValuePair<Guid, CaptureInfo> keyValue in m_CaptureManager)
                 {
                     Capture capture = keyValue.Value.Capture;

                     retVal.Add(capture);
                 }

                 // An empty registry gives null. Otherwise the order follows dictionary
                 // enumeration.
                 if (retVal.Count == 0)
                 {
                     retVal = null;
                 }
             }
             catch (Exception exceptionInfo)
             {
                 PhysicsTrace.TraceException("", exceptionInfo);

                 retVal = null;
             }

             return retVal;
         }

        public ICaptureReadInfo FindCaptureReadInfo(Guid captureID)
        {
            ICaptureReadInfo retVal = null;

            // Ensure that we have loaded the clients
            //
            LoadClients();

            try
            {
                Guid captureGuid = captureID;

                if (m_CaptureManager.ContainsKey(captureGuid))
                {
                    // Null means either an unknown ID or a capture that has no read info attached
                    // yet.
                    return m_CaptureManager[captureGuid].ReadInfo;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exceptionInfo)
            {
                PhysicsTrace.TraceException("", exceptionInfo);

                retVal = null;
            }

            return retVal;
        }

        private void LoadClients()
        {            
            if (m_clientsLoaded == false)
            {
                m_clientsLoaded = true;
            }
        }
    }
}
