using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
	#region interface IExternalAmpCorSetupEvents Declaration

	/// <summary>Completion event for this measurement.</summary>
	/// <seealso cref="IExternalAmpCorSetupParams"/>
	/// <seealso cref="ICompleteEventArgs"/>
	/// <seealso cref="IAbort"/>
	public interface IExternalAmpCorSetupEvents
	{
		/// <summary>Completion event for this measurement.</summary>
		event CompleteEventHandler Complete ;
	} 
	#endregion  // interface IExternalAmpCorSetupEvents Declaration
}
