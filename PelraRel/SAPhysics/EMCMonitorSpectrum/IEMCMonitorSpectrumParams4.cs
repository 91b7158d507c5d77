namespace PelraRel.SAPhysics.EMCMonitorSpectrum {
	using EMCMonitorSpectrum = global::PelraRel.SAPhysics.EMCMonitorSpectrum;
	using PelraRel.SAPhysics.EMCTimeDomain;
	using PelraRel.SAPhysics.IQPairs;
	using System;
	/// <summary>
	/// An Interface to specify or receive parameters of type EMCMonitorSpectrumParams.
	/// 
	/// This interface may be inherited to support the implementation of derived code within ParameterValueBasedType-derived classes.
	/// </summary>
	public partial interface IEMCMonitorSpectrumParams4 : IIQPairsParams17, IEMCTimeDomainParams3, IEMCTimeDomainParams2, IEMCTimeDomainParams1, EMCMonitorSpectrum.IEMCMonitorSpectrumParams3, EMCMonitorSpectrum.IEMCMonitorSpectrumParams2, EMCMonitorSpectrum.IEMCMonitorSpectrumParams1 {
		/// <summary>
		/// CW Demodulation enable - only valid in ZeroSpan Mode
		/// </summary>
		[global::PelraRel.Physics.RequestCategoryAttribute("TimeDomain")]
		[global::PelraRel.Physics.RequestInitStringAttribute("true")]
		global::System.Boolean DemodEnabled {get; set;}
				
		/// <summary>
		/// Number of meter measurements
		/// </summary>
		[global::PelraRel.Physics.RequestCategoryAttribute("TimeDomain")]
		[global::PelraRel.Physics.RequestInitStringAttribute("-1")]
		global::System.Int32 MeterMeasCount {get; set;}
		

	}
}
