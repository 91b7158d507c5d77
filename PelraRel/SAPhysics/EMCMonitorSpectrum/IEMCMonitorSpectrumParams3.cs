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
	public partial interface IEMCMonitorSpectrumParams3 : IIQPairsParams17, IEMCTimeDomainParams3, IEMCTimeDomainParams2, IEMCTimeDomainParams1, EMCMonitorSpectrum.IEMCMonitorSpectrumParams2, EMCMonitorSpectrum.IEMCMonitorSpectrumParams1 {
		/// <summary>
		/// Option to designate the mapping of the data within the meter bins. If false, data will be mapped round-robin style across the 4 bins 0,1,2,3,0,1,2,3, etc. If true, a range of bins can be used, starting with MeterBin Index and wrapping back on itself.
		/// </summary>
		[global::PelraRel.Physics.RequestCategoryAttribute("TimeDomain")]
		[global::PelraRel.Physics.RequestInitStringAttribute("false")]
		global::System.Boolean UseMeterBinIndex {get; set;}
				
		/// <summary>
		/// Determines the range of meter bins that will be filled, for instance, a meter bin index of 2 will cause meter data to be first filled into bin 2, then bin 3, then wrap back to bin 0, then bin 1, then bin 2 again, etc.
		/// </summary>
		[global::PelraRel.Physics.RequestCategoryAttribute("TimeDomain")]
		[global::PelraRel.Physics.RequestInitStringAttribute("64")]
		global::System.Int32 MeterBinIndex {get; set;}
		

	}
}
