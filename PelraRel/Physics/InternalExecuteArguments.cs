/*
 * Wraps physics parameters for internal execution together with a HWSync flag that starts as true.
 */
namespace PelraRel.Physics
{
    public class InternalExecuteArguments
    {
        private IPhysicsParameters m_Parameters;

        public IPhysicsParameters Parameters
        {
            get { return m_Parameters; }
        }

        public bool HWSync { get; set; }

        public InternalExecuteArguments(IPhysicsParameters paramsIn)
        {
            m_Parameters = paramsIn;
            HWSync = true;
        }
    
    }
}
