using System;
using System.Text;
using PelraRel;
using PelraRel.Physics;
using System.Threading;

namespace PelraRel.SAPhysics.HWCapability
{
    /// <summary>
    /// Request class for HWCapability calculation
    /// </summary>
    public class HWCapabilityRequest : PhysicsRequest, IHWCapabilityRequest
    {
		public bool notifyFlag;
		
        /// <summary>
        /// Constructor sets the algorithm that owns this request
        /// </summary>
        /// <param name="algorithm"></param>
        public HWCapabilityRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            m_Parameters = new HWCapabilityParameters();
			
			// The algorithm is copied onto the parameters before the event support is built, so a
			// parameter set already knows its owning algorithm.
			m_Parameters.Algorithm = m_algorithm;
			
            // Completion events are keyed by the parameters' Guid, the same key the Complete
            // accessors pass to the algorithm.
            m_CompleteEventClient = new ClientEventSupport(this.PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }
		
              
        private Object m_eventLock = new Object();

        /// <summary>
        /// Get a physics parameters object that can be used to manage parameters for the associated algorithm
        /// </summary>
        public HWCapabilityParameters PhysicsParameters
        {
            get
            {
                return m_Parameters as HWCapabilityParameters;
            }
        }

        /// <summary>
        /// Event signals completion of HWCapability calculation.
        /// </summary>
        public event CompleteEventHandler Complete
        {

            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    // If the algorithm does not implement IHWCapabilityEventsAlgorithm, adding or
                    // removing a handler does nothing.
                    var algorithmEvents = m_algorithm as IHWCapabilityEventsAlgorithm;
                    if (algorithmEvents != null)
                    {
                        algorithmEvents.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    var algorithmEvents = m_algorithm as IHWCapabilityEventsAlgorithm;
                    if (algorithmEvents != null)
                    {
                        algorithmEvents.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }

        }

        /// <summary>
        /// Fire off the preview calculation for this algorithm on a copy of the parameters
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {

            // The preview runs on a clone, so the algorithm cannot change this request's
            // parameters.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;

        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();


            return builder.ToString();
        }

        public override void ParsePropertyFromString(string name, string val)
        {

        }
    }
}
