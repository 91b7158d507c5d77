/*
 * Request whose typed properties read and write a WBDIFFpgaControlParameters held in the base
 * class's m_Parameters. The constructor creates that object, links it to the algorithm and fills
 * in defaults. Complete handlers are not stored here. They are forwarded under a lock to the
 * algorithm, keyed by the parameters' Guid, when the algorithm implements
 * IWBDIFFpgaControlEventsAlgorithm. PreviewSettings hands the algorithm a clone of the parameters.
 * ToString and ParsePropertyFromString turn the same six properties into and out of "Name=value"
 * text.
 */
using System;
using System.Text;
using PelraRel.Physics;


namespace PelraRel.SAPhysics.WBDIFFpgaControl
{
    public class WBDIFFpgaControlRequest : PhysicsRequest, 
        IWBDIFFpgaControlRequest3
    {
        /// <summary>
        /// Contractors to cast to Physics parameters class
        /// </summary>
		public WBDIFFpgaControlParameters PhysicsParameters
		{ 
			// The constructor stores a WBDIFFpgaControlParameters, so this cast succeeds unless
			// m_Parameters is later replaced by another type, which would make it null.
			get{ return this.m_Parameters as WBDIFFpgaControlParameters;} 
		}
		
		public bool notifyFlag;

        public CompleteEventArgs PreviewSettings() {
            // The algorithm receives a clone rather than this request's own parameters object. The
            // result is null if the algorithm returns anything other than CompleteEventArgs.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// Serializes adding and removing Complete handlers on this request.
        /// </summary>
        private System.Object m_eventLock = new System.Object();

        public WBDIFFpgaControlRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			this.m_Parameters = new WBDIFFpgaControlParameters();
			// Links the new parameters to this request's algorithm before the defaults are
			// applied.
			this.m_Parameters.Algorithm = this.m_algorithm;

			//Fill in the default params here

			// Command (CommandEnum)
			this.PhysicsParameters.Command = CommandEnum.List;

			// FpgaNumber (int)
			this.PhysicsParameters.FpgaNumber = 0;

			// Fpga (FpgaName)
			this.PhysicsParameters.Fpga = FpgaName.WBDIF;

			// FpgaInstance (int)
			this.PhysicsParameters.FpgaInstance = 0;

        }

		//Properties

		public CommandEnum Command
		{
			set {  this.PhysicsParameters.Command = value; }
			get { return this.PhysicsParameters.Command; }
		}
		public int FpgaNumber
		{
			set {  this.PhysicsParameters.FpgaNumber = value; }
			get { return this.PhysicsParameters.FpgaNumber; }
		}
		public string FileName
		{
			set {  this.PhysicsParameters.FileName = value; }
			get { return this.PhysicsParameters.FileName; }
		}
		public string ImageName
		{
			set {  this.PhysicsParameters.ImageName = value; }
			get { return this.PhysicsParameters.ImageName; }
		}
		public FpgaName Fpga
		{
			set {  this.PhysicsParameters.Fpga = value; }
			get { return this.PhysicsParameters.Fpga; }
		}
		public int FpgaInstance
		{
			set {  this.PhysicsParameters.FpgaInstance = value; }
			get { return this.PhysicsParameters.FpgaInstance; }
		}


        //Events
		public event CompleteEventHandler Complete 
        {
			add 
            {			
				// Exit is in a finally block, so an exception from the algorithm call does not leave
				// m_eventLock held.
				System.Threading.Monitor.Enter(m_eventLock);
				try
				{
                        IWBDIFFpgaControlEventsAlgorithm castobject = m_algorithm
                            as IWBDIFFpgaControlEventsAlgorithm;
                        // When the algorithm lacks the events interface, the handler is dropped
                        // without error and never called.
                        if(castobject != null)
                        {
                            // Registration is keyed by PhysicsParameters.Guid, so a later remove
                            // only matches while the parameters carry the same Guid.
                            castobject.AddCompleteEventHandler(value, PhysicsParameters.Guid);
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
                        IWBDIFFpgaControlEventsAlgorithm castobject = m_algorithm
                                as IWBDIFFpgaControlEventsAlgorithm;
                        if(castobject != null)
                        {
                            castobject.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                        }
				}
				finally
				{
					System.Threading.Monitor.Exit(m_eventLock);
				}
			}
		}


		/// <summary>
		/// This is extreemly useful for debugging, as a request will then print out its current state
		/// </summary>
        public override System.String ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("Command=" + Command.ToString());
            sb.AppendLine("FpgaNumber=" + FpgaNumber.ToString());
            // A null name prints as an empty value; ParsePropertyFromString turns an empty value
            // back into null, so the text round-trips.
            if( FileName == null )
            {
                sb.AppendLine("FileName=" );
            }
            else
            {
                sb.AppendLine("FileName=" + FileName );
            }

            if( ImageName == null )
            {
                sb.AppendLine("ImageName=" );
            }
            else
            {
                sb.AppendLine("ImageName=" + ImageName );
            }
            sb.AppendLine("Fpga=" + Fpga.ToString());
            sb.AppendLine("FpgaInstance=" + FpgaInstance.ToString());
            return sb.ToString();
        }


		/// <summary>
		/// Parse values from strings
		/// </summary>
		/// <param name="name">The property name</param>
		/// <param name="val">The value in string form</param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // String.Compare is case-sensitive here, so "command" matches nothing. An unknown name
            // falls through every test and is ignored without error.
            if(String.Compare(name, "Command") == 0)
            {
                // Enum.Parse throws ArgumentException for a name not in CommandEnum, and it also
                // accepts numeric text.
                Command = (CommandEnum) Enum.Parse(typeof(CommandEnum), val);
                return;
            }
            if(String.Compare(name, "FpgaNumber") == 0)
            {
                // int.Parse throws FormatException on text such as "abc" and OverflowException
                // beyond the Int32 range.
                FpgaNumber = int.Parse(val);
                return;
            }
            if(String.Compare(name, "FileName") == 0)
            {
                // Example: both "" and null leave FileName null, matching the empty value ToString
                // prints for null.
                if( val == null || val.Length == 0)
                {
                    FileName = null;
                }
                else
                {
                    FileName = val;
                }
                return;
            }
            if(String.Compare(name, "ImageName") == 0)
            {
                if( val == null || val.Length == 0)
                {
                    ImageName = null;
                }
                else
                {
                    ImageName = val;
                }
                return;
            }
            if(String.Compare(name, "Fpga") == 0)
            {
                Fpga = (FpgaName) Enum.Parse(typeof(FpgaName), val);
                return;
            }
            if(String.Compare(name, "FpgaInstance") == 0)
            {
                FpgaInstance = int.Parse(val);
                return;
            }
        }
	}
}
