using System;
using PelraRel.Physics;
using System.Text;

namespace PelraRel.SAPhysics.ExternalMixing
{
    /// <summary>
    /// The request class for the mixer setup algorithm.
    /// </summary>
    public class MixerSetupRequest : PhysicsRequest, IMixerSetupRequest
    {
        public bool notifyFlag;

        /// <summary>
        /// Gets the real type of the parameters of PelraRel.SAPhysics.ExternalMixing.MixerSetupRequest.
        /// </summary>
        public MixerSetupParameters PhysicsParameters
        {
            get
            {
                return m_Parameters as MixerSetupParameters;
            }
        }

        /// <summary>
        /// Calls the PreviewSettings method of the owner of this request.
        /// </summary>
        /// <returns>An instance of type PelraRel.SAPhysics.ExternalMixing.CompleteEventArgs.</returns>
        public new CompleteEventArgs PreviewSettings()
        {
            // The algorithm receives a clone of the parameters, so a preview cannot change this
            // request's own settings.
            if (m_algorithm is IMixerSetupEventsAlgorithm2)
            {
                IMixerSetupEventsAlgorithm2 alg = m_algorithm as IMixerSetupEventsAlgorithm2;
                // Only the newer algorithm interface also takes the event client, which ties the
                // preview to this request's Guid-based client.
                return alg.PreviewSettings(m_Parameters.Clone() as PhysicsParameters, m_CompleteEventClient) as CompleteEventArgs;
            }
            else
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }
        private Object m_eventLock = new Object();
        /// <summary>
        /// Constructs a PelraRel.SAPhysics.ExternalMixing.MixerSetupRequest from the given algorithm.
        /// </summary>
        /// <param name="algorithm">The algorithm that supplies the event for this request.</param>
        public MixerSetupRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // Parameters must exist before the lines below, because PhysicsParameters is a cast of
            // m_Parameters and is null until then.
            m_Parameters = new MixerSetupParameters();
            m_Parameters.Algorithm = m_algorithm;
            // The defaults are AutoIF and an empty MixerSetup, so ToString and the getters have
            // values before any caller sets them.
            PhysicsParameters.IFType = PelraRel.Physics.IFTypes.AutoIF;
            PhysicsParameters.MixerSetup = new MixerSetup();
            // The event client is keyed by the parameters' Guid, so it must be created after the
            // parameters.
            m_CompleteEventClient = new PelraRel.Physics.ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }

        /// <summary>
        /// The IFType for this event.
        /// </summary>
        public PelraRel.Physics.IFTypes IFType
        {
            get
            {
                return PhysicsParameters.IFType;
            }
            set
            {
                PhysicsParameters.IFType = value;
            }
        }

        /// <summary>
        /// The mixer setup for this event.
        /// </summary>
        [System.ComponentModel.Category("ExternalMixing")]
        public MixerSetup MixerSetup
        {
            get
            {
                return PhysicsParameters.MixerSetup;
            }
            set
            {
                PhysicsParameters.MixerSetup = value;
            }
        }

        /// <summary>
        /// The Complete event delegate.
        /// </summary>
        /// <param name="args">The argument to the delegate is an instance of type
        /// PelraRel.SAPhysics.ExternalMixing.CompleteEventArgs.</param>
        public event CompleteEventHandler Complete
        {
            add
            {
                // Monitor.Exit below is in a finally block, so an exception inside the handler calls
                // does not leave m_eventLock held.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IMixerSetupEventsAlgorithm ie = m_algorithm as IMixerSetupEventsAlgorithm;
                    // An algorithm without the events interface makes the subscription do nothing, and
                    // no error is raised.
                    if (ie != null)
                    {
                        IMixerSetupEventsAlgorithm2 ie2 = ie as IMixerSetupEventsAlgorithm2;
                        if (ie2 != null)
                        {
                            // The newer interface registers through the event client, while the older
                            // one registers by Guid alone.
                            ie2.AddCompleteEventHandler(value, m_CompleteEventClient);
                        }
                        else
                        {
                            ie.AddCompleteEventHandler(value, 
                            PhysicsParameters.Guid
                            );
                        }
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
                    IMixerSetupEventsAlgorithm ie = m_algorithm as IMixerSetupEventsAlgorithm;
                    if (ie != null)
                    {
                        // Removal always goes through the Guid overload, even when the add went
                        // through the event client.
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
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("IFType=" + IFType.ToString());
            if (MixerSetup == null)
            {
                sb.AppendLine("MixerSetup=");
            }
            else
            {
                // The characters '=', newline and ',' are replaced with '&', '|' and '%' so the
                // nested setup stays on one "name=value" line. For example, "A=1" followed by a
                // newline and "B=2" becomes "A&1|B&2".
                sb.AppendLine("MixerSetup=" + MixerSetup.ToString().
                    Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));

            }

            return sb.ToString();
        }

        /// <summary>
        /// Parses a property from the given name/val pair and initializes the instance with it.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="val">A String representation of the property to be initialized.</param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names must match exactly and are case-sensitive, and unknown names are ignored.
            // Enum.Parse throws on an unknown IFType value.
            if (String.Compare(name, "IFType") == 0)
                this.IFType = (PelraRel.Physics.IFTypes)Enum.Parse(typeof(PelraRel.Physics.IFTypes), val);
            else if (String.Compare(name, "MixerSetup") == 0)
                this.MixerSetup = ExternalMixing.MixerSetup.Parse(val);
        }
    }
}
