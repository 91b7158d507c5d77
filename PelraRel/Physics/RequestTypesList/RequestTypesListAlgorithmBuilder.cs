using System.Collections;
using PelraRel.Physics.RequestTypesList;

namespace PelraRel.Physics.RequestTypesList
{
    /// <summary>
    /// This Builder is responsible for creating the RequestTypesListAlgorithm
    /// </summary>
    [Request("RequestTypesList")]
    public class RequestTypesListAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        /// <summary>
        /// Basic Implementation of a factory method
        /// </summary>
        /// <param name="server">pointer to the physics server</param>
        /// <returns>the constructed PhysicsAlgorithm</returns>
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            // Every algorithm receives the same array, which stays null until Requests is set.
            return new RequestTypesListAlgorithm(server, m_requestStrings);
        }

        /// <summary>
        /// Basic Implementation of a factory method used for testing purposes, beyond the construction
        /// of the Hashtable args, which is not used currently.
        /// </summary>
        /// <param name="server">pointer to the physics server</param>
        /// <param name="args">argument hashtable, unused.</param>
        /// <returns>the constructed PhysicsAlgorithm</returns>
        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, System.Collections.Hashtable args)
        {
            // args is ignored. The result is the same as from ConstructAlgorithm.
            return new RequestTypesListAlgorithm(server, m_requestStrings);
        }

        /// <summary>
        /// A Property used for setting Requests.
        /// </summary>
        public string[] Requests
        {
            // This is write-only. PhysicsServer sets it once in its constructor, from the
            // configured keys plus Batch and ParallelBatch.
            set { m_requestStrings = value; }
        }


        /// <summary>
        /// Stores the string array for the RequestString
        /// </summary>
        private string[] m_requestStrings;//default constructed.
    }
}
