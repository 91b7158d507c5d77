/*
 * Client-side request for physics hardware statistics. It wraps a
 * PhysicsHardwareStatisticsParameters object holding a Mode and a Defaults setting, which start at
 * Read and None. The constructor also ties a ClientEventSupport to the parameters' Guid and to
 * this namespace's CompleteEventArgs type. Complete handlers reach the algorithm under that Guid
 * only when it implements the statistics events interface. ToString writes both settings as
 * Name=value lines, and ParsePropertyFromString sets them by name.
 */
using PelraRel.Physics;
using System.Text;
namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{
    public class PhysicsHardwareStatisticsRequest : PhysicsRequest, IPhysicsHardwareStatisticsRequest
    {
        public bool notifyFlag;

        public PhysicsHardwareStatisticsParameters PhysicsParameters
        {
            get { return m_Parameters as PhysicsHardwareStatisticsParameters; }
        }     

        #region overides
        /// <summary>
        /// Hands the algorithm a clone of the parameters. The result is null when the algorithm
        /// returns anything other than this namespace's CompleteEventArgs.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            IPhysicsParameters physicsParametersCloned = m_Parameters.Clone() as PhysicsParameters;
            return m_algorithm.PreviewSettings(physicsParametersCloned) as CompleteEventArgs;
        }
        #endregion

        private readonly object m_eventLock = new object();

        public PhysicsHardwareStatisticsRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            m_Parameters = new PhysicsHardwareStatisticsParameters();
            m_Parameters.Algorithm = m_algorithm;
            PhysicsParameters.Mode = HardwareStatsAction.Read;
            PhysicsParameters.Defaults = ResetHardwareStats.None;
            // This must follow the creation of the parameters, because PhysicsParameters.Guid
            // reads m_Parameters.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }

        #region proxy functions that call IPhysicsHardwareStatisticsParams object

        public HardwareStatsAction Mode 
        {
            get { return PhysicsParameters.Mode; }
            set { PhysicsParameters.Mode = value; }
        }

        public ResetHardwareStats Defaults 
        {
            get { return PhysicsParameters.Defaults; }
            set { PhysicsParameters.Defaults = value; }
        }

        #endregion

        #region proxy functions that call IPhysicsHardwareStatisticsEvents

        /// <summary>
        /// If the algorithm does not implement IPhysicsHardwareStatisticsEventsAlgorithm, adding or
        /// removing a handler silently does nothing. The lock serializes add and remove calls.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IPhysicsHardwareStatisticsEventsAlgorithm algorithmWithEvents = m_algorithm as IPhysicsHardwareStatisticsEventsAlgorithm;
                    if (algorithmWithEvents != null)
                    {
                        algorithmWithEvents.AddCompleteEventHandler(value, PhysicsParameters.Guid);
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
                    IPhysicsHardwareStatisticsEventsAlgorithm algorithmWithEvents = m_algorithm as IPhysicsHardwareStatisticsEventsAlgorithm;
                    if (algorithmWithEvents != null)
                    {
                        algorithmWithEvents.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        #endregion

        /// <summary>
        /// A new request yields "Mode=Read" and "Defaults=None", each followed by a line break.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringOut = new StringBuilder();
            stringOut.AppendLine("Mode=" + this.Mode.ToString());
            stringOut.AppendLine("Defaults=" + this.Defaults.ToString());
            return stringOut.ToString();
        }
        /// <summary>
        /// Names are matched case-sensitively, and any other name is ignored. Enum.Parse throws an
        /// ArgumentException for text that names no member of the target enum.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (string.Compare(name, "Mode") == 0)
            {
                this.Mode = (HardwareStatsAction)System.Enum.Parse(typeof(HardwareStatsAction), val);
            }            
            else if (string.Compare(name, "Defaults") == 0)
            {
                this.Defaults = (ResetHardwareStats)System.Enum.Parse(typeof(ResetHardwareStats), val);
            }
        }

    }
}
