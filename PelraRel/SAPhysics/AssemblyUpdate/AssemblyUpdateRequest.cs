/*
 * Wraps an assembly-update parameter set so that callers can read and set its command, data file
 * name and target through plain properties. Each of these properties reads or writes the
 * AssemblyUpdateParameters object that the constructor creates. The Complete event stores no
 * handlers here; it forwards them to the algorithm, keyed by the parameters' Guid. ToString writes
 * one Name=value line per property, and ParsePropertyFromString reads back only the Command value.
 */
#region Using directives
using System;
using System.Text;
using PelraRel.Physics;
#endregion

namespace PelraRel.SAPhysics.AssemblyUpdate
{
    public class AssemblyUpdateRequest : PhysicsRequest, IAssemblyUpdateRequest
    {
		public bool notifyFlag = false;

		#region Variables and Properties
		
		/// <summary>
		/// The as-cast gives null if m_Parameters holds another type, so every property below
		/// depends on the constructor having assigned an AssemblyUpdateParameters.
		/// </summary>
		public AssemblyUpdateParameters PhysicsParameters { get { return m_Parameters as AssemblyUpdateParameters; } }
		public CompleteEventArgs PreviewSettings()
		{
			// The algorithm gets the result of Clone rather than m_Parameters itself, and the
			// method returns null when the algorithm's result is not an assembly-update
			// CompleteEventArgs.
			return (m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs);
		}

		#endregion

		#region constructor

		private Object m_eventLock = new Object();

	    public AssemblyUpdateRequest(IPhysicsAlgorithm algorithm):base(algorithm)
		{
			// This must come first, because the next lines and every property go through
			// PhysicsParameters, which would be null before this assignment.
			m_Parameters = new AssemblyUpdateParameters();
			m_Parameters.Algorithm = m_algorithm;
			this.PhysicsParameters.Command = CommandEnum.FindTargets;
			this.PhysicsParameters.DataFileName = "";
			this.PhysicsParameters.TargetLocation = new TargetAssembly();
        }
        #endregion

		#region Add/Remove Events

		public CommandEnum Command
		{
			get
			{
				return this.PhysicsParameters.Command;
			}
			set
			{
				this.PhysicsParameters.Command = value;
			}
		}

		public string DataFileName
		{
			get
			{
				return this.PhysicsParameters.DataFileName;
			}
			set
			{
				this.PhysicsParameters.DataFileName = value;
			}
		}

		public TargetAssembly TargetLocation
		{
			get
			{
				return this.PhysicsParameters.TargetLocation;
			}
			set
			{
				this.PhysicsParameters.TargetLocation = value;
			}
		}


        // Event raised when the command is complete.
	    public event CompleteHandler Complete
	    {
		    add
		    {
			    // Monitor.Exit is in a finally block, so the lock is released even when the
			    // algorithm call throws.
			    System.Threading.Monitor.Enter(m_eventLock);
			    // The cast throws InvalidCastException if the algorithm does not implement
			    // IAssemblyUpdateEventsAlgorithm. The Guid ties the handler to this request's
			    // parameters, and remove passes the same Guid.
			    try
			    {
				    ((IAssemblyUpdateEventsAlgorithm)this.m_algorithm).AddCompleteEventHandler( value, this.PhysicsParameters.Guid );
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
				    ((IAssemblyUpdateEventsAlgorithm)this.m_algorithm).RemoveCompleteEventHandler( value, this.PhysicsParameters.Guid );
			    }
			    finally
			    {
				    System.Threading.Monitor.Exit(m_eventLock);
			    }
		    }
	    }
        #endregion

        #region Convert Request to String

        /// <summary>
        /// Return the request parameters in the recipe format
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Gives lines such as "Command=FindTargets" followed by "DataFileName=" for the
            // default empty name. A null name or target is written as the literal text null.
            sb.Append("Command=" + this.Command.ToString() + Environment.NewLine);
            if (this.DataFileName == null)
                sb.Append("DataFileName=null" + Environment.NewLine);
            else
                sb.Append("DataFileName=" + this.DataFileName.ToString() + Environment.NewLine);
            if (this.TargetLocation == null)
                sb.Append("TargetLocation=null" + Environment.NewLine);
            else
                sb.Append("TargetLocation=" + this.TargetLocation.ToString() + Environment.NewLine);

            return sb.ToString();
        }

        public override void ParsePropertyFromString(string name, string val)
        {
            // Very few properties are settable.
            if (string.Compare(name, "Command") == 0)
            {
                // Only an exact, case-sensitive name of Command is handled, and every other name
                // is ignored. Enum.Parse throws ArgumentException when val names no CommandEnum
                // member.
                this.Command = (CommandEnum)Enum.Parse(typeof(CommandEnum), val);
            }
        }

        #endregion
	}
}
