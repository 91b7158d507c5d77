/*
 * Wraps a service-command request. It owns a CRFSServiceCommandParameters object that holds a
 * command enum and an optional array of doubles, and its properties read and write straight
 * through to it. Complete handlers are registered with the algorithm under the parameters' Guid.
 * ToString and ParsePropertyFromString turn the two settings into "Name=value" text and back.
 * PreviewSettings gives the algorithm a clone of the parameters and casts the result with as, so
 * any other result type comes back as null.
 */
using System;

namespace PelraRel.SAPhysics.CRFSServiceCommand
{
	public class CRFSServiceCommandRequest : PelraRel.Physics.PhysicsRequest, ICRFSServiceCommandRequest
	{
		public bool notifyFlag;
		#region Properties
		public CRFSServiceCommandParameters PhysicsParameters
		{
			get { return m_Parameters as CRFSServiceCommandParameters; }
		}
		/// <summary>
		/// applies device settings but doesn't trigger measurements
		/// </summary>
		public CompleteEventArgs PreviewSettings()
		{
			return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as CompleteEventArgs;
		}

		#endregion
	
		#region Events
		public event CompleteEventHandler Complete
		{
			add
			{
				// The direct cast throws InvalidCastException when the algorithm does not
				// implement ICRFSServiceCommandEventsAlgorithm. The per-instance lock only
				// serializes add and remove on this one request.
				lock(m_eventLock)
				{
					((ICRFSServiceCommandEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
				}
			}
			remove
			{
				lock(m_eventLock)
				{
					((ICRFSServiceCommandEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
				}
			}
		}
		#endregion

		#region Constructors
		public CRFSServiceCommandRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm)
			: base(algorithm)
		{
			// The base constructor has already stored the algorithm in m_algorithm. The new
			// parameters object also supplies the Guid that event registration uses.
			m_Parameters = new CRFSServiceCommandParameters();
			m_Parameters.Algorithm = m_algorithm;
		}
		#endregion
	
		#region ICRFSServiceCommandParams Members
		public PelraRel.Physics.QUAVIRIXSourceServiceCommand ServiceCommand
		{
			set { PhysicsParameters.ServiceCommand = value;}
			get { return PhysicsParameters.ServiceCommand; }
		}

		public double[] Parameters
		{
			set { PhysicsParameters.Parameters = value;}
			get { return PhysicsParameters.Parameters; }
		}

		#endregion

		private object m_eventLock	= new object();

		#region Overloads

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(("ServiceCommand=" + ServiceCommand.ToString() +System.Environment.NewLine));
			if (Parameters == null) 
			{
				sb.Append(("Parameters=" + System.Environment.NewLine));
			} 
			else 
			{
				sb.Append(("Parameters="));
				// Doubles are written with the invariant culture and read back the same way, so
				// {1.5, 2} becomes "Parameters=1.5,2" on any machine.
				for(int i=0;i<Parameters.Length;i++) sb.Append((i>0?",":"") + Parameters[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				sb.Append(System.Environment.NewLine);
			}
			return sb.ToString();
		}

		public override void ParsePropertyFromString(string name, string val)
		{
			if(String.Compare(name, "ServiceCommand") == 0)
				{
					ServiceCommand = (PelraRel.Physics.QUAVIRIXSourceServiceCommand)Enum.Parse(typeof(PelraRel.Physics.QUAVIRIXSourceServiceCommand), (val));
				}
				else if(String.Compare(name, "Parameters") == 0)
				{
					// A blank or whitespace-only value sets Parameters to null, which ToString
					// writes back as an empty "Parameters=" line.
					if(val.Trim() == String.Empty)
					{
						Parameters = null;
					}
					else
					{ 
						string[] List = val.Split(new Char []{',' }); 
						// The existing array is reused and refilled in place when the count
						// matches. "1,2.5" against a three-element array allocates a new
						// two-element one. A bad entry throws FormatException partway through, and
						// the elements already written stay written.
						if(Parameters == null || Parameters.Length != List.Length)
						{
							Parameters = new double[List.Length];
						}
						for(int i=0; i < Parameters.Length; i++) 
						{ 
							Parameters[i] = double.Parse(List[i], System.Globalization.CultureInfo.InvariantCulture); 
						}
					}
				}
  
		}
		#endregion
	}

	#region EventHandlerShim

	public class EventShim : PelraRel.Physics.PhysicsResultShim
	{
		/// <summary>
		/// creates a CompleteEventHandler that trims the sender from the outside and calls the target method with the inner eventargs.
		/// </summary>
		static public CompleteEventHandler Create(CompleteEventHandler target)
		{
			// The returned handler comes entirely from EventShim1.Create; this class adds no
			// behavior of its own.
			return EventShim1.Create(target);
		}
	}
	#endregion
}
