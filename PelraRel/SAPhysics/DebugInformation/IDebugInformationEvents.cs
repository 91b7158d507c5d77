/*
 * Declares the completion event for debug information requests.
 */
namespace PelraRel.SAPhysics.DebugInformation {
	using DebugInformation = global::PelraRel.SAPhysics.DebugInformation;
	public partial interface IDebugInformationEvents {
		
		event DebugInformation.CompleteEventHandler Complete;
	}
	
}
