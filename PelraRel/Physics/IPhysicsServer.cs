using System;
using System.Threading;

namespace PelraRel.Physics
{
   /// <summary>
   /// The primary interface that the HW Server must impelement to
   /// run as a server.
   /// </summary>
   public interface IPhysicsServer
    {
        /// <summary>
        /// Creates an instance of IPhysicsAlgorithm.
        /// </summary>
        IPhysicsAlgorithm InitializeAlgorithm(string algorithmType);

        /// <summary>
        ///  Creates an instance of IPhysicsAlgorithm in the specified q.
        /// </summary>
        IPhysicsAlgorithm InitializeAlgorithm(string algorithmType,
                                              int queue);

        /// <summary>
        /// Creates an instance of IPhysicsAlignmentAlgorithm.
        /// </summary>
        IPhysicsAlgorithm InitializeAlignmentAlgorithm(string algorithmType);

        /// <summary>
        /// Fetch the version number of the server.
        /// </summary>
        IVersion Version
        {
            get;
        }

        /// <summary>
        /// Get/Set the port over which the clients are to communicate
        /// with the server.
        /// </summary>
        int Port { get; set; }

        /// <summary>
        /// Request the hardware server pause the execution of further work
        /// until the issuance of a new Continue command.
        /// </summary>
        void Pause();

        /// <summary>
        /// Request the hardware server continue the execution of its work.
        /// </summary>
        void Continue();

        /// <summary>
        /// Request a single step by the server of queued up work and then
        /// pause again.
        /// </summary>
        void Step();

        /// <summary>
        /// Set the thread priority of the server.
        /// </summary>
        ThreadPriority ThreadPriority
        {
            // Uses System.Threading.ThreadPriority, so values run from Lowest to Highest.
            get;
            set;
        }

        /// <summary>
        /// Performs any one-time initialization after server startup..
        /// </summary>
        void Init();

        /// <summary>
        /// The server should stop executing immediately.
        /// </summary>
        void Stop();

   };
}
