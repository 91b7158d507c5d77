using System;
using PelraRel.Physics;
using System.Text;

namespace PelraRel.SAPhysics.DebugInformation
{
    /// <summary>
    /// The request class for the debug information algorithm.
    /// </summary>
    public class DebugInformationRequest : PhysicsRequest, IDebugInformationRequest
    {
        public bool notifyFlag;

        /// <summary>
        /// Gets the real type of the parameters of PelraRel.SAPhysics.DebugInformation.DebugInformationRequest.
        /// </summary>
        public DebugInformationParameters PhysicsParameters
        {
            get
            {
                return m_Parameters as DebugInformationParameters;
            }
        }

        /// <summary>
        /// Calls the PreviewSettings method of the owner of this request.
        /// </summary>
        /// <returns>An instance of type PelraRel.SAPhysics.DebugInformation.CompleteEventArgs.</returns>
        public new CompleteEventArgs PreviewSettings()
        {
            // Unlike the mixer request, this never passes an event client, and it previews a clone
            // of the parameters.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }
        private Object m_eventLock = new Object();
        /// <summary>
        /// Constructs a PelraRel.SAPhysics.DebugInformation.DebugInformationRequest from the given algorithm.
        /// </summary>
        /// <param name="algorithm">The algorithm that supplies the event for this request.</param>
        public DebugInformationRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // The parameters must exist before any use of PhysicsParameters or its Guid in the
            // event accessors.
            m_Parameters = new DebugInformationParameters();
            m_Parameters.Algorithm = m_algorithm;
        }

        /// <summary>
        /// The Complete event delegate.
        /// </summary>
        /// <param name="args">The argument to the delegate is an instance of type
        /// PelraRel.SAPhysics.DebugInformation.CompleteEventArgs.</param>
        public event CompleteEventHandler Complete
        {
            add
            {
                // Exit is in a finally block, so an exception does not leave the lock held.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IDebugInformationEventsAlgorithm ie = m_algorithm as IDebugInformationEventsAlgorithm;
                    // If the algorithm lacks the events interface, subscribing and unsubscribing do
                    // nothing.
                    if (ie != null)
                    {
                        ie.AddCompleteEventHandler(value, 
                        PhysicsParameters.Guid
                        );
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IDebugInformationEventsAlgorithm ie = m_algorithm as IDebugInformationEventsAlgorithm;
                    if (ie != null)
                    {
                        ie.RemoveCompleteEventHandler(value, 
                        PhysicsParameters.Guid
                        );
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Returns a String with a representation of the public settings of this instance.
        /// </summary>
        /// <returns>A String with a representation of the public settings of this instance.</returns>
        public override string ToString()
        {
            // This request has no public settings, so it always returns an empty string.
            StringBuilder sb = new StringBuilder();
            return sb.ToString();
        }

        /// <summary>
        /// Parses a property from the given name/val pair and initializes the instance with it.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="val">A String representation of the property to be initialized.</param>
        public override void ParsePropertyFromString(string name, string val)
        {
        }
    }
}
