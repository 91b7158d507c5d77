namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	/// <summary>
	/// ADC Dither mode to remove spurs at 22.5 &amp; 90
	/// </summary>
	public partial interface IDANLBucketsParams3 : DANLBuckets.IDANLBucketsParams2 {
		/// <summary>
		/// ADC Dither mode to remove spurs at 22.5 &amp; 90
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("ADCDitherMode.Off")]
		global::PelraRel.Physics.ADCDitherMode ADCDither {get; set;}
		

	}
}
