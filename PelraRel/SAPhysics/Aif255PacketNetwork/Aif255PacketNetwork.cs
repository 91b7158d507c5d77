/*
 * Holds a packet network command and a byte payload for one physics request, keeping both in an
 * Aif255PacketNetworkParameters object that the Data and Command properties read and write.
 * Complete handlers are passed to the algorithm under a per-request lock, keyed by the parameters'
 * Guid. ToString and ParsePropertyFromString turn Data and Command into text lines and read them
 * back, with Data as comma-separated decimal bytes.
 */
namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
    using System;
    using System.Text;
    using System.Threading;
    using PelraRel.Physics;

    /// <summary>
    /// This class is the Physics Request of the Aif255PacketNetwork algorithm.
    /// </summary>
    public class Aif255PacketNetworkRequest : PhysicsRequest, IAif255PacketNetworkRequest
    {
        /// <summary>
        /// Gets the derived request's derived parameters class type.
        /// </summary>
        public Aif255PacketNetworkParameters PhysicsParameters 
        { 
            // The as cast gives null if m_Parameters holds any other type; the constructor always
            // sets the right type.
            get { return m_Parameters as Aif255PacketNetworkParameters; } 
        }
        #region IAif255PacketNetwork Members
        #region Properties

        /// <summary>
        /// Data to be written to address space.
        /// </summary>
        public byte[] Data
        {
            get { return PhysicsParameters.Data; }
            set { PhysicsParameters.Data = value; }
        }

        /// <summary>
        /// Packet network command to execute.
        /// </summary>
        public PacketNetworkCommands Command
        {
            get { return PhysicsParameters.Command; }
            set { PhysicsParameters.Command = value; }
        }
        #endregion

        #region Events
        #region CompleteEvent support
        public CompleteEventArgs PreviewSettings()
        {
            // The algorithm gets a clone rather than m_Parameters itself. The as cast yields null
            // if the result is not a CompleteEventArgs.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as CompleteEventArgs;
        }
        /// <summary>
        /// Event handle to raise complete event
        /// </summary>
		public event CompleteEventHandler Complete
		{
			add	
			{
				Monitor.Enter(m_eventLock);
				try
				{
					// If the algorithm lacks the events interface, the handler is dropped without
					// any error.
					if (m_algorithm is IAif255PacketNetworkEventsAlgorithm)
					{
						((IAif255PacketNetworkEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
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
					if (m_algorithm is IAif255PacketNetworkEventsAlgorithm)
					{
						((IAif255PacketNetworkEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);
				}
			}
		}
        public bool notifyFlag;
        /// <summary>
        /// Serializes the add and remove of handlers made on this request.
        /// </summary>
        private object m_eventLock = new object();
        #endregion
        #endregion
        #endregion
        #region Methods
        /// <summary>
        /// Constructor for the Aif255PacketNetworkRequest class
        /// </summary>
        /// <param name="algorithm"></param>
        public Aif255PacketNetworkRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            m_Parameters = new Aif255PacketNetworkParameters();
            m_Parameters.Algorithm = m_algorithm;
            // A new request starts with no payload and the Read command.
            PhysicsParameters.Data = null;
            PhysicsParameters.Command = PacketNetworkCommands.Read;

        }
        
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // A null payload prints as "Data=" with nothing after it, which
            // ParsePropertyFromString reads back as null.
            if (Data==null)
            {
                sb.AppendLine("Data=");
            }
            else
            {
                sb.Append("Data=");
                for(int i=0;i<Data.Length;i++)
                {
                    // For example, bytes {1, 20, 255} print as "Data=1,20,255".
                    sb.Append ((i>0?",":"") + Data[i].ToString());
                }
                sb.AppendLine("");
            }

            sb.AppendLine("Command=" + Command.ToString());

            return sb.ToString();
        }

        public override void ParsePropertyFromString(string name, string val)
        {
            // The literal 0 converts to StringComparison.CurrentCulture, so the match is
            // case-sensitive. Unknown names are ignored.
            if (string.Compare (name,"Data",0)==0)
            {
                if (val.Trim()==string.Empty)
                {
                    Data = null;
                }
                else
                {

                    string[] parse = val.Split(new char[]{','});
                    // When the lengths match, the existing array is overwritten in place.
                    // byte.Parse throws on text such as "256" or "x", and any elements before it
                    // have already been written by then.
                    if (Data == null || Data.Length != parse.Length)
                    {
                        Data = new byte[parse.Length];
                    }
                    for (int i = 0; i < Data.Length; i++)
                    {
                        Data[i] = byte.Parse(parse[i]);
                    }
                }
            }
            else if (string.Compare (name,"Command",0)==0)
            {

                // Accepts a member name or a numeric string, matched case-sensitively; an unknown
                // name throws ArgumentException.
                Command = (PacketNetworkCommands)Enum.Parse (typeof (PacketNetworkCommands),val);
            }
        
        }


        #endregion Methods
        #region IAif255PacketNetworkEvents Members
        #endregion
    }
    
    /// <summary>
    /// Creates shims for complete event handlers.
    /// </summary>
    public class EventShim : PhysicsResultShim
    {
		public static CompleteEventHandler Create(CompleteEventHandler target) 
		{
			// Creation is passed on to EventShim1.
			return EventShim1.Create(target);
		}
    }
    

}
