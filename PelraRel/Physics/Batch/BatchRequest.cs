using System;
using System.Diagnostics;
using System.Collections;
using PelraRel.Physics;

namespace PelraRel.Physics.Batch
{
	/// <summary>
	/// Summary description for BatchRequest.
	/// </summary>
    /// 
    /// Requests is a collection of IPhysicsRequests
    /// 
	public class BatchRequest : PhysicsRequest, IBatchParams, IBatchEvents
	{
		public bool notifyFlag;
        private ArrayList m_Requests;
        private object m_eventLock = new object();
        
        /// <summary>
		/// Basic constructor that takes in 
		/// a physics algorithm to use for the various 
		/// algorithmic work necessary to produce a Batch
		/// </summary>
		/// <param name="algorithm"></param>
        public BatchRequest(IPhysicsAlgorithm algorithm)
        {
            m_algorithm = algorithm;
            m_Parameters = new PhysicsParameters();
            m_Parameters.Algorithm = algorithm;
            m_Requests = new ArrayList();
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
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    ((IBatchEvents)m_algorithm).Complete += value;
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
                    ((IBatchEvents)m_algorithm).Complete -= value;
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
        public override void Process ( bool ASAP )
        {
            lock (m_ProcessLock)
            {
                int index = 0;
                int total = Requests.Count;
                // Clones of the child parameters are sent, with this batch's own parameters
                // appended last.
                ArrayList scheduledParameters = new ArrayList();

                foreach (PhysicsRequest r in Requests)
                {
                    try
                    {
                        // Null entries are logged and skipped; index is not advanced, so the
                        // remaining children keep consecutive indexes.
                        if (r != null)
                        {
                            r.PhysicsParameters.CurrentIndex = index;
                            r.PhysicsParameters.TotalCount = total;
                            r.PhysicsParameters.AbortRequested = false;
                            var paramsWire = r.PhysicsParameters as PhysicsParameters;
                            if (paramsWire != null)
                            {
                                paramsWire.SerializeAlgorithm = true;
                            }
                            // Clone snapshots the parameters, so changes after Process do not
                            // alter what was scheduled.
                            scheduledParameters.Add(r.PhysicsParameters.Clone() as PhysicsParameters);
                            index++;
                        }
                        else
                        {
                            throw new Exception("Method:Process(bool ASAP)");
                        }

                    }
                    catch (Exception)
                    {
                        Debug.WriteLine("Method:Process(bool ASAP) has bug with r is null");
                    }
                }
                this.PhysicsParameters.AbortRequested = false;
                scheduledParameters.Add(this.PhysicsParameters);
                if (m_algorithm != null)
                {
                    // The server receives a list of N children followed by the batch entry.
                    m_algorithm.Schedule(scheduledParameters, ASAP);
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
                foreach (IPhysicsRequest r in Requests)
                {
                    // Null entries are skipped, matching Process.
                    if (r != null)
                    {
                        r.Abort();
                    }
                }
                base.Abort();
            }
		}
	}
}
