/*
 * Wraps a physics request around an alignment algorithm. The constructor attaches fresh
 * AlignmentParameters, and the EvalOnly, Data and AlignmentHeader properties read and write
 * straight through to them. Query calls go to the algorithm cast to alignment interfaces. Begin,
 * End and Complete subscriptions are passed to the algorithm along with the parameters' Guid,
 * under a per-request lock.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.Alignment
{
	public class AlignmentRequest : PhysicsRequest , IAlignmentRequest
	{
		public bool notifyFlag = false;
		public AlignmentParameters PhysicsParameters
		{
			// This is null if m_Parameters holds another type, and then the pass-through
			// properties below throw NullReferenceException.
			get { return m_Parameters as AlignmentParameters; }
		}
		public CompleteEventArgs PreviewSettings()
		{
			// The algorithm gets a clone rather than the live parameters. With the constructor's
			// AlignmentParameters the copy is member-wise: EvalOnly is independent, while Data and
			// AlignmentHeader are shared. A result that is not CompleteEventArgs comes back as
			// null.
			return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters ) as CompleteEventArgs;
		}
		public string AlignmentGroup()
		{
			// Calls like this cast without checking, so an algorithm that does not implement
			// IPhysicsAlignmentAlgorithm throws InvalidCastException.
			return ((PelraRel.Physics.IPhysicsAlignmentAlgorithm)m_algorithm).AlignmentGroup();
		}
		public string AlignmentName()
		{
			return ((PelraRel.Physics.IPhysicsAlignmentAlgorithm)m_algorithm).AlignmentName();
		}
		public bool IsAlignAllNow()
		{
			return ((PelraRel.Physics.IPhysicsAlignmentAlgorithm)m_algorithm).IsAlignAllNow();
		}
		public bool IsPowerUpAlign()
		{
			return ((PelraRel.Physics.IPhysicsAlignmentAlgorithm)m_algorithm).IsPowerUpAlign();
		}
		public bool IsScheduledAlignment()
		{
			return ((PelraRel.Physics.IPhysicsAlignmentAlgorithm)m_algorithm).IsScheduledAlignment();
		}
		public bool IsRequiredPowerUpAlign()
		{
			// An algorithm without IPhysicsAlignmentAlgorithm3 is treated as requiring power-up
			// alignment.
			if( m_algorithm is PelraRel.Physics.IPhysicsAlignmentAlgorithm3 )
			{
				return ((PelraRel.Physics.IPhysicsAlignmentAlgorithm3)m_algorithm).IsRequiredPowerUpAlign();	
			}
			else
			{
				return true;
			}
		}
		public bool AlignmentRequired( PelraRel.Physics.TimeTemperatureStamp ttStamp )
		{
			return ((PelraRel.Physics.IPhysicsAlignmentAlgorithm)m_algorithm).AlignmentRequired( ttStamp );
		}
		public string CoupledAlignments()
		{
			return ((PelraRel.Physics.IPhysicsAlignmentAlgorithm)m_algorithm).CoupledAlignments();
		}
		public void ForceAutoAlignment()
		{
			// Does nothing when the algorithm lacks IPhysicsAlignmentAlgorithm2.
			if( m_algorithm is PelraRel.Physics.IPhysicsAlignmentAlgorithm2 )
			{
				((PelraRel.Physics.IPhysicsAlignmentAlgorithm2)m_algorithm).ForceAutoAlignment();
			}
		}


		
		/// <summary>
		/// Guards every add and remove of Begin, End and Complete handlers made through this
		/// request instance.
		/// </summary>
		protected System.Object m_eventLock = new System.Object();
		public AlignmentRequest( PelraRel.Physics.IPhysicsAlgorithm algorithm ) : base( algorithm )
		{
			// The parameters get the algorithm held by the base request. They start with EvalOnly
			// false and new empty objects in Data and AlignmentHeader, so neither starts as null.
			m_Parameters = new AlignmentParameters();
			m_Parameters.Algorithm = m_algorithm;
			PhysicsParameters.EvalOnly = false;
			PhysicsParameters.Data = new System.Object();
			PhysicsParameters.AlignmentHeader = new System.Object();
		}

		#region IAlignmentParams Members

		public bool EvalOnly
		{
			get
			{
				return PhysicsParameters.EvalOnly;
			}
			set
			{
				PhysicsParameters.EvalOnly = value;
			}
		}

		public object Data
		{
			get
			{
				return PhysicsParameters.Data;
			}
			set
			{
				PhysicsParameters.Data = value;
			}
		}

		public object AlignmentHeader
		{
			get
			{
				return PhysicsParameters.AlignmentHeader;
			}
			set
			{
				PhysicsParameters.AlignmentHeader = value;
			}
		}

		public event EventHandler Begin
		{
			// The handler is registered under the parameters' Guid, keyed to this request. The
			// cast throws if the algorithm lacks IAlignmentEventsAlgorithm, and finally releases
			// the lock either way.
			add{ 
				System.Threading.Monitor.Enter(m_eventLock);
				try
				{
					((IAlignmentEventsAlgorithm)m_algorithm).AddBeginEventHandler( value, PhysicsParameters.Guid );
				}
				finally
				{
					System.Threading.Monitor.Exit(m_eventLock);
				}
			}
			remove{ 
				System.Threading.Monitor.Enter(m_eventLock);
				try
				{
					((IAlignmentEventsAlgorithm)m_algorithm).RemoveBeginEventHandler( value, PhysicsParameters.Guid );
				}
				finally
				{
					System.Threading.Monitor.Exit(m_eventLock);
				}
			}
		}

		public event EventHandler End
		{
			add{ 
				System.Threading.Monitor.Enter(m_eventLock);
				try
				{
					((IAlignmentEventsAlgorithm)m_algorithm).AddEndEventHandler( value, PhysicsParameters.Guid );
				}
				finally
				{
					System.Threading.Monitor.Exit(m_eventLock);
				}
			}
			remove{ 
				System.Threading.Monitor.Enter(m_eventLock);
				try
				{
					((IAlignmentEventsAlgorithm)m_algorithm).RemoveEndEventHandler( value, PhysicsParameters.Guid );
				}
				finally
				{
					System.Threading.Monitor.Exit(m_eventLock);
				}
			}
		}

		public event CompleteEventHandler Complete
		{
			add{ 
				System.Threading.Monitor.Enter(m_eventLock);
				try
				{
					((IAlignmentEventsAlgorithm)m_algorithm).AddCompleteEventHandler( value, PhysicsParameters.Guid );
				}
				finally
				{
					System.Threading.Monitor.Exit(m_eventLock);
				}
			}
			remove{ 
				System.Threading.Monitor.Enter(m_eventLock);
				try
				{
					((IAlignmentEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler( value, PhysicsParameters.Guid );
				}
				finally
				{
					System.Threading.Monitor.Exit(m_eventLock);
				}
			}
		}

		/// <summary>
		/// Unlike AlignmentParameters.ToString, this also prints Data and AlignmentHeader, writing
		/// null for a missing one.
		/// </summary>
		public override string ToString( )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append( "EvalOnly=" + EvalOnly.ToString() + System.Environment.NewLine );
			if ( Data == null ) sb.Append( "Data=null" + System.Environment.NewLine );
			else sb.Append( "Data=" + Data.ToString() + System.Environment.NewLine );
			if ( AlignmentHeader == null ) sb.Append( "AlignmentHeader=null" + System.Environment.NewLine );
			else sb.Append( "AlignmentHeader=" + AlignmentHeader.ToString() + System.Environment.NewLine );
			return sb.ToString ();
		}

		#endregion
		public override void ParsePropertyFromString( string name, string val )
		{
			if(string.Compare(name, "EvalOnly")==0)
			{
		EvalOnly = Boolean.Parse(val);
				return;
			}
		}
	}
}
