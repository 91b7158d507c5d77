using PelraRel.Physics;

namespace PelraRel.Physics.RequestTypesList
{
	/// <summary>
	/// RequestTypesList controls the flow of algorithmic 
	/// behavior involved in a specific RequestTypesList operation.
    /// 
    /// It constructs the various complex subparts necessary to produce a RequestTypesList
    /// operation - including hardware interfaces, algorithms, and the structure needed to 
    /// provide the results contained in a PhysicsInformation.
	/// </summary>
	public class RequestTypesListRequest : PhysicsRequest
	{
		#region RegionalaryRegion: Constructors 
		/// <summary>
		/// Basic constructor that takes in 
		/// a physics algorithm to use for the various 
		/// algorithmic work necessary to produce a RequestTypesList
		/// </summary>
		/// <param name="algorithm"></param>
		public RequestTypesListRequest(IPhysicsAlgorithm algorithm)
		{
			// The parameters hold the algorithm so it travels with the request when scheduled.
			m_algorithm		= algorithm;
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
				// Subscribing goes straight to the algorithm's event, which requires the algorithm
				// to implement IRequestTypesEvents.
				System.Threading.Monitor.Enter(this);
				try
				{
                    ((IRequestTypesEvents)m_algorithm).Complete += value;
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
                    ((IRequestTypesEvents)m_algorithm).Complete -= value;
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
