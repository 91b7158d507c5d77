/*
 * Extends the compatible-sources settings with a RestoreSource flag.
 */
namespace PelraRel.SAPhysics.CompatibleSources {
	using CompatibleSources = global::PelraRel.SAPhysics.CompatibleSources;
	using System;
	public partial interface ICompatibleSourcesParams2 : CompatibleSources.ICompatibleSourcesParams {
		/// <summary>
		/// Starts true, so restoring is on unless cleared.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("true")]
		System.Boolean RestoreSource {get; set;}
		

		
	}
}
