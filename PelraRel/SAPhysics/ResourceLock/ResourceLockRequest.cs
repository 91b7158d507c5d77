using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelraRel.Physics;
using System.Threading;

namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// Main request class.  Used to set parameters and control the algorithm.
    /// </summary>
    public class ResourceLockRequest : PhysicsRequest, IResourceLockRequest
    {
        /// <summary>
        /// This field is public and nothing in this class reads or writes it after initialization.
        /// </summary>
        public bool notifyFlag = false;

        /// <summary>
        /// Gets physics parameters.
        /// </summary>
        public ResourceLockParameters PhysicsParameters
        {
            get
            {
                // The "as" cast yields null instead of throwing if m_Parameters holds another
                // parameter type; the constructor always assigns a ResourceLockParameters.
                return m_Parameters as ResourceLockParameters;
            }
        }
       
        /// <summary>
        /// Returns event args for this algorithm, built from a clone of the current parameters.
        /// This method does not affect the state of the algorithm.
        /// </summary>
        /// <returns>Event args object from the algorithm's preview.</returns>
        public CompleteEventArgs PreviewSettings()
        {
            // The algorithm receives a clone, so a preview cannot change the live parameters of
            // this request.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// Serializes every add and remove of Complete and Polling handlers for this request
        /// instance.
        /// </summary>
        private object m_eventLock = new object();

        /// <summary>
        /// ctor.  Connects this request to the correct algorithm.
        /// </summary>
        /// <param name="algorithm">The physics algorithm that does the work.</param>
        public ResourceLockRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            m_Parameters = new ResourceLockParameters();

            // The algorithm reference must be set before the defaults below, and the lists start
            // empty so ToString and callers see empty lists instead of null.
            m_Parameters.Algorithm = m_algorithm;
            PhysicsParameters.ResourcesToAcquire = new List<ResourcesToAcquireEnum>();
            PhysicsParameters.ResourcesToRelease = new List<Guid>();
            // Both flags start false, so a new request neither acquires nor releases until a
            // caller sets one.
            PhysicsParameters.AcquireResource = false;
            PhysicsParameters.ReleaseResource = false;
        }
        /// <summary>
        /// Gets/sets the resource to request.
        /// </summary>
        public List< ResourcesToAcquireEnum> ResourcesToAcquire
        {
            get
            {
                // The list itself is returned, so callers that modify it change the parameters
                // directly.
                return PhysicsParameters.ResourcesToAcquire;
            }
            set
            {
                // Null is accepted; ToString prints it as "null".
                PhysicsParameters.ResourcesToAcquire = value;
            }
        }

        /// <summary>
        /// Gets/sets the resource to release.
        /// </summary>
        public List<Guid> ResourcesToRelease
        {
            get
            {
                return PhysicsParameters.ResourcesToRelease;
            }
            set
            {
                PhysicsParameters.ResourcesToRelease = value;
            }
        }

        /// <summary>
        /// Gets/sets whether the resource is to be obtained.
        /// </summary>
        public bool AcquireResource
        {
            get
            {
                return PhysicsParameters.AcquireResource;
            }
            set
            {
                PhysicsParameters.AcquireResource = value;
            }
        }

        /// <summary>
        /// Gets/sets whether the resource is to be released.
        /// </summary>
        public bool ReleaseResource
        {
            get
            {
                return PhysicsParameters.ReleaseResource;
            }
            set
            {
                PhysicsParameters.ReleaseResource = value;
            }
        }

        /// <summary>
        /// Event from the algorithm registered to this request.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            // Handlers are registered with the algorithm under this request's parameter Guid, so
            // the algorithm can raise events for this request alone.
            add
            {
                // Must lock this process!!!
                Monitor.Enter(m_eventLock);
                try
                {
                    ((IResourceLockEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                // Must lock this process!!!
                Monitor.Enter(m_eventLock);
                try
                {
                    ((IResourceLockEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Event from the algorithm registered to this request.
        /// </summary>
        public event PollingEventHandler Polling
        {
            add
            {
                // Must lock this process!!!
                Monitor.Enter(m_eventLock);
                try
                {
                    ((IResourceLockEventsAlgorithm)m_algorithm).AddPollingEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                // Must lock this process!!!
                Monitor.Enter(m_eventLock);
                try
                {
                    ((IResourceLockEventsAlgorithm)m_algorithm).RemovePollingEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
     
        /// <summary>
        /// Return a user readable string containing all relavent paramaters.  Used for eventing.
        /// </summary>
        /// <returns>string containing paramaters.</returns>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            // The lists can be null after a caller assigns null through the setters, so each is
            // checked before joining.
            if (ResourcesToAcquire == null)
                retVal.Append("ResourcesToAcquire=null" + Environment.NewLine);
            else
                retVal.Append("ResourcesToAcquire=" + String.Join(",", ResourcesToAcquire) + Environment.NewLine);
            if (ResourcesToRelease == null)
                retVal.Append("ResourcesToRelease=null" + Environment.NewLine);
            else
                retVal.Append("ResourcesToRelease=" + String.Join(",", ResourcesToRelease) + Environment.NewLine);
            // Each entry ends with Environment.NewLine, so the output always ends with a line
            // break.
            retVal.Append("AcquireResource=" + AcquireResource.ToString() + Environment.NewLine);
            retVal.Append("ReleaseResource=" + ReleaseResource.ToString() + Environment.NewLine);
            return retVal.ToString();
        }

        /// <summary>
        /// Override to assign a parameter.
        /// </summary>
        /// <param name="name">Name of parameter.</param>
        /// <param name="val">Textual value.</param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names match exactly and case-sensitively; any other name, including the two list
            // properties, is ignored with no error.
            if (String.Compare(name, "AcquireResource") == 0)
            {
                // Boolean.Parse takes "True" or "False" in any case and throws on null or any
                // other text, leaving the flag unchanged.
                AcquireResource = Boolean.Parse(val); 
            }
            else if (String.Compare(name, "ReleaseResource") == 0)
            {
                ReleaseResource = Boolean.Parse(val);
            }
        }
    }
}
