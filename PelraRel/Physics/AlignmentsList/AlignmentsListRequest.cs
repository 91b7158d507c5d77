using PelraRel.Physics;

namespace PelraRel.Physics.AlignmentsList
{
	/// <summary>
	/// AlignmentsList controls the flow of algorithmic 
	/// behavior involved in a specific AlignmentsList operation.
    /// 
    /// It constructs the various complex subparts necessary to produce a AlignmentsList
    /// operation - including hardware interfaces, algorithms, and the structure needed to 
    /// provide the results contained in a PhysicsInformation.
	/// </summary>
	public class AlignmentsListRequest : PhysicsRequest, IAlignmentsListEvents
	{
		#region RegionalaryRegion: Constructors 
		/// <summary>
		/// Basic constructor that takes in 
		/// a physics algorithm to use for the various 
		/// algorithmic work necessary to produce a AlignmentsList
		/// </summary>
		/// <param name="algorithm"></param>
		public AlignmentsListRequest(IPhysicsAlgorithm algorithm)
		{
			m_algorithm		= algorithm;
			// The parameters carry the algorithm to the scheduler.
			m_Parameters	= new PhysicsParameters();	
			m_Parameters.Algorithm = algorithm;
		}
		#endregion

		#region EventDelegates
		/// <summary>
		/// The complete event delegate.  Notice that it 
		/// properly casts the physics algorithm to 
		/// the proper interface that provides the complete delegate.
		/// </summary>
		public event CompleteHandler Complete
		{
			add 
			{
				// Subscribing requires the algorithm to implement IAlignmentsListEvents, otherwise
				// the cast throws.
				System.Threading.Monitor.Enter(this);
				try
				{
                    ((IAlignmentsListEvents)m_algorithm).Complete += value;
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove 
			{
				System.Threading.Monitor.Enter(this);
				try
				{
                    ((IAlignmentsListEvents)m_algorithm).Complete -= value;
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}
		#endregion
	}
}
