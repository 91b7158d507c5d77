namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	/// <summary>
	/// Filter state
	/// </summary>
	public partial interface IDANLBucketsParams5 : DANLBuckets.IDANLBucketsParams4 {
		/// <summary>
		/// Filter state
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("RFPresel_Filter_Selection.Normal")]
		global::PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection {get; set;}
		

	}
}
