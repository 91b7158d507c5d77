/*
 * Turns the asynchronous alignments-list request into a blocking call. The constructor builds the
 * request and attaches Completed to its Complete event. Data starts the request and waits until
 * Completed has stored the returned groups and alignments.
 */
using PelraRel.Physics;
using System.Collections;
using System.Threading;
using ObreTra.Log;

namespace ObreTra.Communication
{
    /// <summary>
    /// 获取自动校正表格类
    /// </summary>
    public class AlignmentsList
    {
        // Main interface object
        PhysicsRequestFactory m_requestFactory;
        PelraRel.Physics.AlignmentsList.AlignmentsListRequest m_request;

        // Alignments lists, for publishing
        Hashtable m_AlignmentsHT;
        ArrayList m_Groups;

        /// <summary>
        /// Starts unsignalled, so each Data call blocks until a Completed call releases it;
        /// auto-reset lets exactly one waiter through per signal.
        /// </summary>
        AutoResetEvent m_autoResetEvent = new AutoResetEvent(false);

        public AlignmentsList(string connectTo, bool json)
        {
            m_requestFactory = new PhysicsRequestFactory(connectTo, json);
            
            m_request = (PelraRel.Physics.AlignmentsList.AlignmentsListRequest)m_requestFactory.ConstructRequest("AlignmentsList");
            PelraRel.Physics.AlignmentsList.CompleteHandler shim = PelraRel.Physics.AlignmentsList.AlignmentsListShim.Create(Completed);  // Shims need to be aquired outside the handler before they can be used
            m_request.Complete += shim;
        }

        public void Data(out ArrayList groups, out Hashtable alignments)
        {
            m_request.Process();

            // Blocks with no timeout, so Data never returns if Complete is never raised.
            m_autoResetEvent.WaitOne();

            alignments = m_AlignmentsHT;
            groups = m_Groups;
        }

        public void Completed(object sender, object e)
        {
            // Save the list
            m_AlignmentsHT = ((PelraRel.Physics.AlignmentsList.AlignmentsListEventArgs)e).ValidAlignmentsHT;
            m_Groups = ((PelraRel.Physics.AlignmentsList.AlignmentsListEventArgs)e).ValidGroupsList;

            // Set only after both fields are stored, so the waiting Data call reads this run's
            // results.
            m_autoResetEvent.Set();
        }
    }
}
