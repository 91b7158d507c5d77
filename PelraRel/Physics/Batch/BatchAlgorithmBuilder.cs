namespace PelraRel.Physics.Batch
{
    /// <summary>
    /// Entry point for creating a BatchAlgorithm
    /// </summary>
    [Request("Batch")]
    public class BatchAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        /// <summary>
        /// Factory method for creating an aquisition algorithm suitable for use in multiple requests
        /// </summary>
        /// <param name="server">The physics server to execute the algorithm with</param>
        /// <returns>An initialized algorithm with no knowledge of its camera or hardware configuration</returns>
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            // Each call returns a new instance.
            return new BatchAlgorithm(server);
        }

        /// <summary>
        /// Factory method for creating an aquisition algorithm suitable for use in multiple requests
        /// </summary>
        /// <param name="server">The physics server to execute the algorithm with</param>
        /// <param name="args">For testing, not currently used</param>
        /// <returns>An initialized algorithm with no knowledge of its camera or hardware configuration</returns>
        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, System.Collections.Hashtable args)
        {
            // args is ignored, and each call returns a new instance.
            return new BatchAlgorithm(server);
        }
    }
}
