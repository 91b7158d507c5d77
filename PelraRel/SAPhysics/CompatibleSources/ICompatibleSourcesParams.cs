/*
 * Holds the settings for a compatible-sources request.
 */
namespace PelraRel.SAPhysics.CompatibleSources {
	using CompatibleSources = global::PelraRel.SAPhysics.CompatibleSources;
	using System;
	public partial interface ICompatibleSourcesParams {
		/// <summary>
		/// The initial text is "0", a numeric enum value.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("0")]
		global::PelraRel.Physics.CompatibleSourcesRequestType RequestType {get; set;}
				
		System.String VisaAddress {get; set;}
		

		
	}
}
