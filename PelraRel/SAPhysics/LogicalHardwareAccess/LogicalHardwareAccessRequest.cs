/*
 * Client-side request for logical hardware access. It wraps a LogicalHardwareAccessParameters
 * object holding a command and a hardware name, and forwards calls to the algorithm given to the
 * constructor. Data reads go through only when that algorithm also implements IPhysicsAlgorithm2;
 * otherwise they return null or zero. Complete handlers are registered with the algorithm under
 * the parameters' Guid while a private lock is held. ToString writes the two properties as
 * Name=value lines, and ParsePropertyFromString sets them by name.
 */
using PelraRel.Physics;
using System.Text;
namespace PelraRel.SAPhysics.LogicalHardwareAccess
{
    public class LogicalHardwareAccessRequest : PhysicsRequest, ILogicalHardwareAccessRequest
    {
        public bool notifyFlag;

        /// <summary>
        /// The as cast yields null if m_Parameters holds another type. The constructor stores the
        /// right type here.
        /// </summary>
        public LogicalHardwareAccessParameters PhysicsParameters
        {
            get { return m_Parameters as LogicalHardwareAccessParameters; }
        }     

        #region proxy functions that call IPhysicsAlgorithm2 methods
        #region DataRead
        /// <summary>
        /// Returns null when the algorithm does not implement IPhysicsAlgorithm2.
        /// </summary>
        public double[] DataRead(int channel, int offset, int length, System.Guid resourceHandle)
        {
            double[] data = null;
            if (m_algorithm is IPhysicsAlgorithm2)
            {
                data = ((IPhysicsAlgorithm2)m_algorithm).DataRead(channel, offset, length, resourceHandle);
            }
            return data;
        }
        #endregion DataRead
        #region DataReadFloat
        public float[] DataReadFloat(int channel, int offset, int length, System.Guid resourceHandle)
        {
            float[] data = null;
            if (m_algorithm is IPhysicsAlgorithm2)
            {
                data = ((IPhysicsAlgorithm2)m_algorithm).DataReadFloat(channel, offset, length, resourceHandle);
            }
            return data;
        }
        #endregion DataReadFloat
        #region DataReadLength
        /// <summary>
        /// Returns 0 when the algorithm does not implement IPhysicsAlgorithm2.
        /// </summary>
        public int DataReadLength()
        {
            int length = 0;
            if (m_algorithm is IPhysicsAlgorithm2)
            {
                length = ((IPhysicsAlgorithm2)m_algorithm).DataReadLength();
            }
            return length;
        }
        #endregion DataReadLength


        #endregion proxy functions that call IPhysicsAlgorithm2 methods
 
        #region overides
        /// <summary>
        /// Passes a clone rather than m_Parameters itself. The as casts give null if the clone is
        /// not a PhysicsParameters or the result is not this namespace's CompleteEventArgs.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            IPhysicsParameters physicsParametersCloned = m_Parameters.Clone() as PhysicsParameters;
            return m_algorithm.PreviewSettings(physicsParametersCloned) as CompleteEventArgs;
        }
        #endregion

        private readonly object m_eventLock = new object();

        /// <summary>
        /// Creates the parameters after base construction and links them to the algorithm. Command
        /// starts as List and LogicalHardwareName is left unset.
        /// </summary>
        public LogicalHardwareAccessRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            m_Parameters = new LogicalHardwareAccessParameters();
            m_Parameters.Algorithm = m_algorithm;
            PhysicsParameters.Command = CommandEnum.List;
        }

        #region proxy functions that call ILogicalHardwareAccessParams object

        public CommandEnum Command 
        {
            get { return PhysicsParameters.Command; }
            set { PhysicsParameters.Command = value; }
        }

        public string LogicalHardwareName 
        {
            get { return PhysicsParameters.LogicalHardwareName; }
            set { PhysicsParameters.LogicalHardwareName = value; }
        }

  
        #endregion

        #region proxy functions that call ILogicalHardwareAccessEvents

        /// <summary>
        /// The algorithm is cast without a check, so adding or removing a handler throws an
        /// InvalidCastException if it does not implement ILogicalHardwareAccessEventsAlgorithm.
        /// Enter and Exit in try/finally always release the lock.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    ((ILogicalHardwareAccessEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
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
                    ((ILogicalHardwareAccessEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        #endregion

        /// <summary>
        /// A null name prints an empty value, so a new request gives "Command=List" and
        /// "LogicalHardwareName=" on two lines.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringOut = new StringBuilder();
            stringOut.Append("Command=" + this.Command.ToString() + System.Environment.NewLine);
            if (LogicalHardwareName == null)
            {
                stringOut.Append("LogicalHardwareName=" + System.Environment.NewLine);
            }
            else	
            {
                stringOut.Append("LogicalHardwareName=" + this.LogicalHardwareName.ToString() + System.Environment.NewLine);
            }
            return stringOut.ToString();
        }
        /// <summary>
        /// Names are matched case-sensitively, and unknown names are ignored. Enum.Parse throws an
        /// ArgumentException for command text that names no CommandEnum member.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (string.Compare(name, "Command") == 0)
            {
                this.Command = (CommandEnum)System.Enum.Parse(typeof(CommandEnum), val);
            }
            else if (string.Compare(name, "LogicalHardwareName") == 0)
            {
                this.LogicalHardwareName = val;
            }
        }
    }
}
