namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	public partial interface ICombCalibrationEvents {
		
		/// <summary>
		/// Event that occurs when beginning state
		/// </summary>
		event CombCalibration.StateEventHandler BeginState;
		
		/// <summary>
		/// Event that occurs when ending state
		/// </summary>
		event CombCalibration.StateEventHandler EndState;
				
		/// <summary>
		/// Event that occurs when complete
		/// </summary>
		event CombCalibration.CalibrationCompleteEventHandler Complete;
	}
	
}
