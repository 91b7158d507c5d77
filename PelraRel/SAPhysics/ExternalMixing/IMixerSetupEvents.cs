using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalMixing
{
	#region interface IMixerSetupEvents Declaration

	/// <summary>Completion event for this measurement.</summary>
	/// <seealso cref="IMixerSetupParams"/>
	/// <seealso cref="ICompleteEventArgs"/>
	/// <seealso cref="IAbort"/>
	public interface IMixerSetupEvents
	{
		/// <summary>Completion event for this measurement.</summary>
		event CompleteEventHandler Complete ;
	} 
	#endregion  // interface IMixerSetupEvents Declaration
}
