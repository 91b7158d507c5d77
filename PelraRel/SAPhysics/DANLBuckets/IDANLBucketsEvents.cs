/*
 * Declares the completion event for DANL bucket requests.
 */
namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	public partial interface IDANLBucketsEvents {
		
		event DANLBuckets.CompleteEventHandler Complete;
	}
	
}
