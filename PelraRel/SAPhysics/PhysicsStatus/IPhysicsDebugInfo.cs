using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{ 
	/// <summary>
	/// Defines READ-ONLY and non-readonly properties associated with 
	///		the PhysicsStatus request.
	/// </summary>

	public interface IPhysicsDebugInfo
	{
		string CurrentRequestName
		{
			get;
		}
		void SetCurrentRequestName( string arg);

		/// <summary>
		/// Holds the parameters of the request that is currently running.
		/// </summary>
		IPhysicsParameters2 CurrentParameters
		{
			get;
		}
		void SetCurrentParameters( IPhysicsParameters2 arg);
	}
}
