/*
 * Declares the base settings for a DANL bucket acquisition, each tagged with the text for its
 * initial value. IDANLBucketsParams1 and the later numbered interfaces extend it one step at a
 * time.
 */
namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	using System;
	public partial interface IDANLBucketsParams {
		/// <summary>
		/// The initial text is 50e6, with Span starting at 1000000.0.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("50e6")]
		global::System.Double CenterFrequency {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
		global::System.Double Span {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("1.0e-3")]
		global::System.Double SweepTime {get; set;}
				
		/// <summary>
		/// Starts at 1001.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("1001")]
		global::System.Int32 DataAmount {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("10.0")]
		global::System.Double MechAttenuation {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("0.0")]
		global::System.Double ElecAttenuation {get; set;}
				
		/// <summary>
		/// Starts true, while ElecAttenuation starts at 0.0 and MechAttenuation at 10.0.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("true")]
		global::System.Boolean ElecAttBypass {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("PreAmpMode.Off")]
		global::PelraRel.Physics.PreAmpMode PreAmpMode {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("true")]
		global::System.Boolean UsePreSelector {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("false")]
		global::System.Boolean IFGainState {get; set;}
				
		/// <summary>
		/// An integer selector that starts at 0.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("0")]
		global::System.Int32 FFTorSwept {get; set;}
				
		/// <summary>
		/// Starts at 1, though three detector mode slots follow, and all three start as RosenFell.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("1")]
		global::System.Int32 NumDetectors {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
		global::PelraRel.Physics.DetectorMode DetectorMode1 {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
		global::PelraRel.Physics.DetectorMode DetectorMode2 {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
		global::PelraRel.Physics.DetectorMode DetectorMode3 {get; set;}
				
		/// <summary>
		/// The averaging type starts as LogPowerAverage. VBW and RBW both start at 1000000.0, the
		/// same as Span's starting value.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("VBWAverageType.LogPowerAverage")]
		global::PelraRel.Physics.VBWAverageType AvgType {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
		global::System.Double VBW {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
		global::System.Double RBW {get; set;}
				
		/// <summary>
		/// The filter shape starts as Gaussian.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("RBWType.Gaussian")]
		global::PelraRel.Physics.RBWType RBWType {get; set;}
		

	}
}
