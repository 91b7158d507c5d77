using System.Collections;
using PelraRel.Physics;

namespace PelraRel.Physics.ParallelBatch
{
	/// <summary>
	/// Summary description for BatchRequest.
	/// </summary>
    /// 
    /// Requests is a collection of IPhysicsRequests
    /// 
	public class ParallelBatchRequest : PhysicsRequest, IParallelBatchParams, IParallelBatchEvents
	{
        public bool notifyFlag;
        private ArrayList m_Requests;
        object m_eventLock = new object();

        public ParallelBatchParams PhysicsParameters
        {
            get
            {
                return m_Parameters as ParallelBatchParams;
            }
        }
        
        /// <summary>
		/// Basic constructor that takes in 
		/// a physics algorithm to use for the various 
		/// algorithmic work necessary to produce a Batch
		/// </summary>
		/// <param name="algorithm"></param>
        public ParallelBatchRequest(IPhysicsAlgorithm algorithm)
        {
            m_algorithm = algorithm;
            m_Parameters = new ParallelBatchParams();
            // The batch and its parameters start out sharing one list instance.
            m_Requests = new ArrayList();
            m_Parameters.Algorithm = algorithm;

            // The parameters must point at the list that is scheduled.
            PhysicsParameters.Requests = m_Requests;
        }

        /// <summary>
        /// Collection of IPhysicsRequests.
        /// These must be set before processing a Batch request.
        /// </summary>
        /// <example>
        /// <code>
        /// Waveform WaveformRequest;
        /// SweepRequest SweepReq;
        /// batch.Requests.Add(WaveformRequest);
        /// batch.Requests.Add(SweepReq);
        /// batch.Process;
        /// </code>
        /// </example>
        /// 
        public ArrayList Requests 
        {
            get 
            {
                return m_Requests; 
            }
            set 
            {
                m_Requests = value;
            }
        }

		/// <summary>
		/// The complete event delegate.  Notice that it 
		/// properly casts the physics algorithm to 
		/// the proper interface that provides the complete delegate.
		/// </summary>
		public event CompleteEventHandler Complete
		{
            add
            {
                // A private lock object keeps outside code from blocking subscription by locking
                // the request.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    ((IParallelBatchEvents)m_algorithm).Complete += value;
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    ((IParallelBatchEvents)m_algorithm).Complete -= value;
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
		}

        public override void Process()
        {
			Process( false );
        }

		/// <summary>
		/// Process the batch request.
        /// </summary>
        /// <param name="ASAP">
        /// Passed on to the algorithm when the batch is scheduled.
        /// </param>
        public override void Process(bool ASAP)
        {
            lock (m_ProcessLock)
            {
                int index = 0;
                int total = Requests.Count;
                // Every element must be a PhysicsRequest; a null or other type throws here.
                foreach (PhysicsRequest r in Requests)
                {
                    // Each child records its position and the batch size; with 3 requests the
                    // indexes are 0, 1 and 2 and the total is 3.
                    r.PhysicsParameters.CurrentIndex = index;
                    r.PhysicsParameters.TotalCount = total;
                    r.PhysicsParameters.AbortRequested = false;
                    var paramsWire = r.PhysicsParameters as PhysicsParameters;
                    if (paramsWire != null)
                    {
                        // Child parameters must carry their algorithm when serialized so the
                        // server can run each one.
                        paramsWire.SerializeAlgorithm = true;
                    }
                    index++;
                }

                this.PhysicsParameters.AbortRequested = false;
                // Resynced because the Requests setter may have replaced the list.
                this.PhysicsParameters.Requests = Requests;

                if (m_algorithm != null)
                {
                    m_algorithm.Schedule(this.PhysicsParameters, ASAP);
                }
            }
        }

		/// <summary>
		/// Aborts the processing of the request.
		/// </summary>
		public override void Abort()
        {
            lock (m_ProcessLock)
            {
                // Children are aborted before the batch itself.
                foreach (IPhysicsRequest r in Requests)
                {
                    r.Abort();
                }

                base.Abort();
            }
        }
	}
}
