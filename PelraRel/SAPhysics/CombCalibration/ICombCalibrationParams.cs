namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	using System;
	public partial interface ICombCalibrationParams {
		/// <summary>
		/// CommandType
		/// </summary>
		global::PelraRel.Physics.CommandType	 RequestType {get; set;}
				
		/// <summary>
		/// TriggerSetting
		/// </summary>
		global::PelraRel.Physics.TriggerSetting	 ExternalTrigger {get; set;}
				
		/// <summary>
		/// ReferenceSetting
		/// </summary>
		global::PelraRel.Physics.ReferenceSetting	 ExternalReference {get; set;}
				
		/// <summary>
		/// Guid
		/// </summary>
		System.Guid	 CalibratorID {get; set;}
		
		/// <summary>
		/// The correction set created from user selections
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("new CorrectionSet()")]
		CombCalibration.CorrectionSet	 CorrectionSet {get; set;}
		

		
	}
}
