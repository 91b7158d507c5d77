/*
 * Declares the settings for direct source control: the chosen source, the request type and three
 * setup blocks.
 */
namespace PelraRel.SAPhysics.DirectSourceControl {
	using DirectSourceControl = global::PelraRel.SAPhysics.DirectSourceControl;
	public partial interface IDirectSourceControlParams {
		PelraRel.SAPhysics.CompatibleSource SelectedSource {get; set;}
				
		/// <summary>
		/// None of these members carries an initialisation text, unlike the DANL settings.
		/// </summary>
		global::PelraRel.Physics.DirectSourceControlRequestType RequestType {get; set;}
				
		PelraRel.SAPhysics.SourceControl.SetupCwData SetupCwData {get; set;}
				
		PelraRel.SAPhysics.SourceControl.SetupStepSweepData SetupStepSweepData {get; set;}
				
		PelraRel.SAPhysics.SourceControl.SetupListSweepData SetupListSweepData {get; set;}
		

		
	}
}
