/*
 * Adds a SetupCombData block, which holds tone spacing, tone count and similar values, to the
 * direct source control settings.
 */
namespace PelraRel.SAPhysics.DirectSourceControl {
	using DirectSourceControl = global::PelraRel.SAPhysics.DirectSourceControl;
	public partial interface IDirectSourceControlParams1 : DirectSourceControl.IDirectSourceControlParams {
		SetupCombData SetupCombData {get; set;}
		

		
	}
}
