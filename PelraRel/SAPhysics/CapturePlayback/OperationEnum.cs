namespace PelraRel.SAPhysics.CapturePlayback {
	using System;
	/// <summary>
	/// Enum type to supply a list of initial values.
	/// </summary>
	public enum OperationEnum {
		
		/// <summary>
		/// "Read data, estimate configuration, and store captures in persistent database by their unique ID"
		/// </summary>
		ReadData, 
				
		/// <summary>
		/// "Use same data (unless overwritten by a later read) to satisfy the configuration of the input. Feed into VSA FeldsparImplementation"
		/// </summary>
		PlaybackThroughFeldspar, 
				
		/// <summary>
		/// "Remove "n" captures from the database"
		/// </summary>
		RemoveCapture, 
				
		/// <summary>
		/// "Find set of captures based on specs, populate complete event args with binary database locations"
		/// </summary>
		FindCapture,

		/// <summary>
		/// Play stored slices back to the client (PlaybackThroughFeldspar)
		/// </summary>
		kPlayback = PlaybackThroughFeldspar,

		/// <summary>
		/// Find the captures that match (FindCapture)
		/// </summary>
		kFilter = FindCapture, }
}
