using System;
using System.Linq;

namespace PelraRel.SAPhysics.DANLBuckets
{
    /// <summary>
    /// Interface exposed for DANLBuckets subscriptions. The 
    /// Complete event is fired when the acquisition has completed
    /// </summary>
    public interface IDANLBucketsEventsAlgorithm
    {
        /// <summary>
        /// Add handlers for DANLBuckets Complete Event
        /// </summary>
        /// <param name="d">The method that handles the Complete event</param>
        /// <param name="guid">The unique identifier supplied by the driver to allow
        /// unsubscription from this process</param>
        void AddCompleteEventHandler(CompleteEventHandler d, System.Guid guid);

        /// <summary>
        /// Remove handlers for DANLBuckets Complete Event
        /// </summary>
        /// <param name="d">The method that previously handled the 
        /// Complete event</param>
        /// <param name="guid">The unique identifier supplied by the driver to allow
        /// unsubscription from this process</param>
        void RemoveCompleteEventHandler(CompleteEventHandler d, System.Guid guid);
    }
}
