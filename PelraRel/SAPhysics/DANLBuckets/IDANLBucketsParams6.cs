/*
 * Adds image protection settings to the DANL bucket chain, and both members share the
 * ImageProtection request category.
 */
namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	/// <summary>
	/// Image Protection settings
	/// </summary>
	public partial interface IDANLBucketsParams6 : DANLBuckets.IDANLBucketsParams5 {
		/// <summary>
		/// What type of image protection to employ
		/// </summary>
		[global::PelraRel.Physics.RequestCategoryAttribute("ImageProtection")]
		[global::PelraRel.Physics.RequestInitStringAttribute("ImageProtectMode.Off")]
		global::PelraRel.Physics.ImageProtectMode ImageProtect {get; set;}
						
		/// <summary>
		/// A single shift choice that starts at ImageShiftFrequency.None, while ImageProtect starts
		/// as Off.
		/// </summary>
		[global::PelraRel.Physics.RequestCategoryAttribute("ImageProtection")]
		[global::PelraRel.Physics.RequestInitStringAttribute("ImageShiftFrequency.None")]
		global::PelraRel.Physics.ImageShiftFrequency ImageShiftType {get; set;}
		

	}
}
