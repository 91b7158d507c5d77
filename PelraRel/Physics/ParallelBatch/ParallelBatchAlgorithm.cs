/*
 * Runs the sub requests held in a ParallelBatchParams in three passes over the same list: Setup
 * for all of them, then Arm for all, then CompleteAcquisition and PostExecute for all, so no
 * hardware is armed until every setup has run and nothing is acquired until every arm has run. The
 * int tag each Setup returns is stored per parameters object and handed back to Arm and
 * CompleteAcquisition. A failure in one request is traced and reported through insertError without
 * stopping the others. FireComplete later raises Complete with the collected physics information.
 */
using System;
using System.Collections;
using PelraRel.Physics.Logging;

namespace PelraRel.Physics.ParallelBatch
{
    public class ParallelBatchAlgorithm : PhysicsAlgorithm, IParallelBatchEvents
    {
        private ParallelBatchParams Inputs;

        #region Construction
        /// <summary>
        /// Starts with an empty ParallelBatchParams; Execute replaces it with whatever parameters
        /// it receives.
        /// </summary>
        public ParallelBatchAlgorithm(PhysicsServer server)
            : base(server)
        {
            Inputs = new ParallelBatchParams();
        }

        #endregion

        #region Public Methods
        
        public event CompleteEventHandler Complete;

        /// <summary>
        /// Because this is true, QueueServer.ProcessRequest runs the batch under the write lock of
        /// PhysicsAlgorithm.AlgorithmExecutionLock, so no other algorithm executes alongside it.
        /// </summary>
        public override bool ExclusiveExecution { get { return true; } }

        public override void Execute(IPhysicsParameters parameters)
        {
            // Serializes concurrent Execute calls on the same instance, since Inputs is replaced
            // at the start of each.
            lock (this)
            {
                // Parameters of any other type give null here, and the method returns without
                // running anything.
                Inputs = parameters as ParallelBatchParams;
                if (Inputs != null)
                {
                    Hashtable setupTags = new Hashtable();
                    PhysicsAlgorithm curAlgorithm = null;
                    // First, go through and Setup all of the request,
                    foreach (PhysicsRequest request in Inputs.Requests)
                    {
                        // Requests without parameters are skipped in every pass.
                        if (request.PhysicsParameters != null)
                        {
                            IPhysicsParameters p = request.PhysicsParameters;
                            curAlgorithm = (PhysicsAlgorithm)p.Algorithm;
                            try
                            {
                                curAlgorithm.PreExecute(p);
                                // Status becomes Active only after PreExecute returns without
                                // throwing, and before Setup runs.
                                curAlgorithm.ExecutionStatus = ExecutionStatus.Active;
                                int setupTag = curAlgorithm.Setup(p);
                                // Keyed by the parameters object. The same parameters twice in one
                                // batch make Add throw, and that is reported as an error. A
                                // request whose setup failed has no tag, so (int)setupTags[p]
                                // throws for it again in the arm and acquire passes.
                                setupTags.Add(p, setupTag);
                            }
                            catch(Exception e)
                            {
                                PhysicsTrace.TraceException("", e);
                                String errText = "Error thrown by " + curAlgorithm.GetType().ToString()
                                    +  " caught by physics server :" + e.Message;
                                // Recorded as an engine error; the loop goes on with the next
                                // request.
                                insertError(ReportEnumType.IsEngineError, errText);
                            }
                        }
                    }
                    // Next, go through and arm the hardware,
                    foreach (PhysicsRequest request in Inputs.Requests)
                    {
                        if (request.PhysicsParameters != null)
                        {
                            try
                            {
                                IPhysicsParameters p = request.PhysicsParameters;
                                curAlgorithm = (PhysicsAlgorithm)p.Algorithm;
                                // Arm starts only once every request has been through Setup.
                                curAlgorithm.Arm((int)setupTags[p]);
                            }
                            catch (Exception e)
                            {
                                PhysicsTrace.TraceException("", e);
                                String errText = "Error thrown by " + curAlgorithm.GetType().ToString()
                                    + " caught by physics server :" + e.Message;
                                insertError(ReportEnumType.IsEngineError, errText);
                            }
                        }
                    }

                    // Finally go through and acquire
                    foreach (PhysicsRequest request in Inputs.Requests)
                    {
                        if (request.PhysicsParameters != null)
                        {
                            IPhysicsParameters p = request.PhysicsParameters;
                            curAlgorithm = (PhysicsAlgorithm)p.Algorithm;
                            try
                            {
                                // ExecutionStatus reaches Completed only if both
                                // CompleteAcquisition and PostExecute return without throwing.
                                curAlgorithm.CompleteAcquisition(p, (int)setupTags[p]);
                                curAlgorithm.PostExecute(p);
                                curAlgorithm.ExecutionStatus = ExecutionStatus.Completed;
                            }
                            catch(Exception e)
                            {
                                PhysicsTrace.TraceException("", e);
                                // Each acquisition failure is reported twice: once with the bare
                                // message, then with the algorithm type prefixed.
                                insertError(ReportEnumType.IsEngineError, e.Message.ToString());
                                String errText = "Error thrown by " + curAlgorithm.GetType().ToString()
                                    + " caught by physics server during acquisition:" + e.Message;
                                insertError(ReportEnumType.IsEngineError, errText);
                            }
                        }
                    }
                }
            }
        }

        public override void FireComplete()
        {
            CompleteEventArgs args = new CompleteEventArgs();
            // Attaches HadsErrorBuilder.Instance.PhysicsInformation to the arguments and raises
            // Complete with this algorithm as sender.
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            Complete(this, args);
        }
        #endregion
    }
}
