namespace PelraRel.Physics.Batch
{
    /// <summary>
    /// Algorithm handling batch requests. Its inputs are held in a BatchParams, which
    /// carries the list of sub requests.
    /// </summary>
    public class BatchAlgorithm : PhysicsAlgorithm, IBatchEvents
    {
        private BatchParams Inputs;

        #region Construction
        /// <summary>
        /// Construct an algorithm with the given physics server
        /// </summary>
        /// <param name="server">the physics server to process the given algorithm</param>
        public BatchAlgorithm(PhysicsServer server)
            : base(server)
        {
            Inputs = new BatchParams();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Fired when this algorithm finishes.
        /// </summary>
        public event CompleteEventHandler Complete;

        /// <summary>
        /// Primary entry point for HADS interface into physics.  Fires the Complete event
        /// with empty event arguments if anyone is subscribed.
        /// </summary>
        /// <param name="parameters">the input params for this request.</param>
        public override void Execute(IPhysicsParameters parameters)
        {
            // Execute does not read parameters or Inputs. It only raises Complete with empty
            // arguments, and only when someone has subscribed.
            if (Complete != null)
                Complete(null, new CompleteEventArgs());
        }        
        #endregion
    }
}
