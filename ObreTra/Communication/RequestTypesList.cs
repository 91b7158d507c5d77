using PelraRel.Physics;
using System.Threading;

namespace ObreTra.Communication
{
    /// <summary>
    /// Lists the request types the physics server can construct (same pattern as AlignmentsList:
    /// own request factory, completion shim attached once, List blocks until Completed fires).
    /// </summary>
    public class RequestTypesList
    {
        PhysicsRequestFactory m_requestFactory;
        PelraRel.Physics.RequestTypesList.RequestTypesListRequest m_request;

        string[] m_List;

        AutoResetEvent m_autoResetEvent = new AutoResetEvent(false);

        public RequestTypesList(string connectTo, bool json)
        {
            m_requestFactory = new PhysicsRequestFactory(connectTo, json);

            m_request = (PelraRel.Physics.RequestTypesList.RequestTypesListRequest)m_requestFactory.ConstructRequest("RequestTypesList");
            PelraRel.Physics.RequestTypesList.CompleteHandler shim = PelraRel.Physics.RequestTypesList.RequestTypesListShim.Create(Completed);
            m_request.Complete += shim;
        }

        /// <summary>
        /// Processes the request and blocks until it completes; the names of the valid request types.
        /// </summary>
        public string[] List
        {
            get
            {
                m_request.Process();

                m_autoResetEvent.WaitOne();

                return m_List;
            }
        }

        public void Completed(object sender, object e)
        {
            m_List = ((PelraRel.Physics.RequestTypesList.RequestTypesListEventArgs)e).ValidRequestsList;

            m_autoResetEvent.Set();
        }
    }
}
