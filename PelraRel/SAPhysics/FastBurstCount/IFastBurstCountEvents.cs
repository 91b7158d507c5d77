namespace PelraRel.SAPhysics.FastBurstCount
{
	#region interface IFastBurstCountEvents Declaration

	/// <summary>
	/// Defines the interface for Fast Burst Count events.
	/// </summary>
	public interface IFastBurstCountEvents
	{
        /// <summary>This event is raised when the measurement is complete</summary>
		event CompleteEventHandler Complete ;
	} 
	#endregion  
}
