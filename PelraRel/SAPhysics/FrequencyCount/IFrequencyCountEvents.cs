namespace PelraRel.SAPhysics.FrequencyCount
{
	#region interface IFrequencyCountEvents Declaration
	/// <summary> Completion events for counting frequency .</summary>
	public interface IFrequencyCountEvents
	{
        /// <summary> Completion events for counting frequency .</summary>
		event CompleteEventHandler Complete ;
	} 
	#endregion
}
