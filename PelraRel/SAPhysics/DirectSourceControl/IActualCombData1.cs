namespace PelraRel.SAPhysics.DirectSourceControl {
	using DirectSourceControl = global::PelraRel.SAPhysics.DirectSourceControl;
	using System;
	/// <summary>
	/// An Interface to specify or receive parameters of type ActualCombData.
	/// 
	/// This interface may be inherited to support the implementation of derived code within ParameterValueBasedType-derived classes.
	/// </summary>
	[global::PelraRel.Physics.AutoGenerateClassFromInterface("ActualCombData")]
	public partial interface IActualCombData1 {
		/// <summary>
		/// Frequencies, Amplitudes and Phases are parallel arrays. The entry at index i of each
		/// describes the same tone.
		/// </summary>
		System.Double[] Frequencies {get; set;}
		System.Double[] Amplitudes {get; set;}
		System.Double[] Phases {get; set;}
	}
}
