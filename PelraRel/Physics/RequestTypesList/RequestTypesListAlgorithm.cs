using System;

namespace PelraRel.Physics.RequestTypesList
{
    /// <summary>
    /// This class represents the RequestTypesListAlgorithm which includes most of the behavior for
    /// setting and getting assignments to the RequestTypesList
    /// </summary>
    public class RequestTypesListAlgorithm : PhysicsAlgorithm, IRequestTypesEvents
    {
        private string[] m_requestStrings;

        /// <summary>
        /// The event that is used when filling the RequestTypesList
        /// </summary>
        public event CompleteHandler Complete;

        /// <summary>
        /// A parameter explicit constructor
        /// </summary>
        /// <param name="server">PhysicsServer owner</param>
        /// <param name="requestStrings">a given string list containing the individual requests that have been dynamically set up from a configuration file</param>
        public RequestTypesListAlgorithm(PhysicsServer server, string[] requestStrings)
            : base(server)
        {
            // This is the builder's array reference, shared by every instance made from the same
            // builder.
            m_requestStrings = requestStrings;
        }

        /// <summary>
        /// The execute method implementation for the RequestTypesListAlgorithm
        /// </summary>
        /// <param name="parameters"></param>
        public override void Execute(IPhysicsParameters parameters)
        {
            // Nothing is sent once an abort has been requested.
            if (!m_currentAbortHandler.abortRequested())
            {
                RequestTypesListEventArgs eventArgs = new RequestTypesListEventArgs();
                eventArgs.setRequestsList(m_requestStrings);
                // The sender is null. The array lists the builder keys the server had at
                // construction.
                Complete(null, eventArgs);
            }
        }
    }
}
