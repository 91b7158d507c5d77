/*
 * Wraps a target CompleteHandler in a shim object and returns a new delegate bound to that shim's
 * CompleteEventShim, so that invoking it forwards sender and outputs to the target.
 */
namespace PelraRel.Physics.AlignmentsList
{
    public class AlignmentsListShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private AlignmentsListShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            // If Create was given null, the field stays null and this call throws a
            // NullReferenceException.
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            AlignmentsListShim1 shim = new AlignmentsListShim1(target);
            return new CompleteHandler(shim.CompleteEventShim);
        }
    }
}
