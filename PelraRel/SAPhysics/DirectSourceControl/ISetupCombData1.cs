namespace PelraRel.SAPhysics.DirectSourceControl {
	using DirectSourceControl = global::PelraRel.SAPhysics.DirectSourceControl;
	using System;
	/// <summary>
	/// An Interface to specify or receive parameters of type SetupCombData.
	/// 
	/// This interface may be inherited to support the implementation of derived code within ParameterValueBasedType-derived classes.
	/// </summary>
	[global::PelraRel.Physics.AutoGenerateClassFromInterface("SetupCombData")]
	public partial interface ISetupCombData1 {
		System.Boolean Preset {get; set;}
				
		System.Boolean RfOutputOn {get; set;}
				
		/// <summary>
		/// This is the center of a comb of NumberOfTones tones separated by ToneSpacing. For
		/// example, 5 tones at 1 MHz spacing around 100 MHz cover 98 to 102 MHz.
		/// </summary>
		System.Double CenterFrequency {get; set;}
				
		System.Double ToneSpacing {get; set;}
				
		System.Int32 NumberOfTones {get; set;}
		

	}
}
