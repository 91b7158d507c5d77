/*
 * Holds the settings for one attenuation mapping request: an attenuation value and an optional
 * front-end setup, stored in an AttenuationMappingParameters object that the base class keeps in
 * m_Parameters. PreviewSettings hands a clone of those parameters to the engine. Complete-event
 * subscriptions go to the engine, keyed by the parameters' Guid. ToString and
 * ParsePropertyFromString form a text round trip in which the setup's own text is flattened into
 * one line.
 */
using System;
using System.Text;
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;
using System.Threading;

namespace PelraRel.SAPhysics.AttenuationMapping
{
   /*! \class AttenuationMappingRequest
    *  \brief This class implements the IAttenuationMappingRequest interface.
    * 
    */
    public class AttenuationMappingRequest : PhysicsRequest, IAttenuationMappingRequest
    {
        /// <summary>
        /// Serializes adding and removing Complete handlers, so concurrent subscribers reach the
        /// engine one at a time.
        /// </summary>
        private object m_eventLock = new object();
        public bool notifyFlag = false;

        public AttenuationMappingParameters PhysicsParameters
        {
            // Yields null if m_Parameters were some other type; the constructor always stores this
            // type.
            get { return m_Parameters as AttenuationMappingParameters; }
        }

        public CompleteEventArgs PreviewSettings()
        {
            // The engine receives a clone, not the request's own parameters object. The result is
            // null if the engine returns anything other than CompleteEventArgs.
            return m_algorithm.PreviewSettings((IPhysicsParameters)m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /*! \fn AttenuationMappingRequest(IPhysicsAlgorithm algorithm)
         * \brief Creates an instance of an AttenuationMappingRequest.  This is the real requests that are services the attenuation algoritm.
         * 
         * \param PhysicsAlgorithm algorithm - algorithm or engine used to service the request
         * \return new PhysicsRequest
         */
        public AttenuationMappingRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            m_Parameters = new AttenuationMappingParameters();
            // m_algorithm is already set by the base constructor, so the parameters can point at
            // the same engine.
            m_Parameters.Algorithm = m_algorithm;

            PhysicsParameters.Attenuation = 0.0;
            PhysicsParameters.FrontEndSetup = null;

            // Must run after the parameters exist, because it needs their Guid.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }


         /*! \property Attenuation
         * \brief Can be used to get or set the attenuation for the request.
         */
        public double Attenuation
        {
            get { return PhysicsParameters.Attenuation; }
            set { PhysicsParameters.Attenuation = value; }
        }


        public AttenuationFrontEndSetup FrontEndSetup
        {
            get { return PhysicsParameters.FrontEndSetup;  }
            set { PhysicsParameters.FrontEndSetup = value; }

        }




        public event CompleteEventHandler Complete
        {
            add
            {
                // Exit is in a finally block, so an exception from the engine does not keep the lock
                // held.
                Monitor.Enter(m_eventLock);
                try
                {
                    // Engines without event support ignore subscriptions silently, with no error.
                    if (m_algorithm as IAttenuationMappingEventsAlgorithm != null)
                        ((IAttenuationMappingEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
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
                    if (m_algorithm as IAttenuationMappingEventsAlgorithm != null)
                        ((IAttenuationMappingEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Attenuation=" + Attenuation.ToString());
            if (FrontEndSetup == null)
            {
                sb.AppendLine("FrontEndSetup=");
            }
            else
            {
                // The setup's own separators are replaced so that it fits on one line. For
                // example, "Gain=3,5" and "Mode=A" on two lines become
                // "FrontEndSetup=Gain&3%5|Mode&A".
                sb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            return sb.ToString();
        }

        public override void ParsePropertyFromString(string name, string val)
        {
            if (string.Compare(name, "Attenuation") == 0)
            {
                // Parses with the current culture and throws FormatException on malformed text.
                this.Attenuation = double.Parse(val);
            }
            else if (string.Compare(name, "FrontEndSetup") == 0)
            {
                
                // Replaces any existing setup. An empty val splits into one empty segment, which
                // does not match, so the setup keeps its defaults.
                this.FrontEndSetup = new AttenuationFrontEndSetup();
                string[] parameters = val.Split(new char[] { '|' });
                foreach (var parameter in parameters)
                {
                    // The name group is greedy, so it ends at the last '&': "a&b&c" gives name
                    // "a&b" and value "c". A segment with no '&' is skipped.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    var m = r.Match(parameter);

                    if (m.Success)
                    {
                        var name2 = m.Result("${name}");
                        // Turns '%' back into commas. The '=' and newline substitutions were
                        // already undone by the match and the split.
                        var value2 = m.Result("${value}").Replace("%", ",");
                        FrontEndSetup.ParsePropertyFromString(name2, value2);
                    }
                }
            }
        }
    }
}
