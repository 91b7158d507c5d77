/*
 * Creates IQPairsAlgorithm objects for the request marked IQPairs. ConstructAlgorithm hands out
 * one shared instance, while ConstructAlgorithmForInternalUse builds a new one on each call.
 */
using System.Collections;
namespace PelraRel.SAPhysics.IQPairs
{
    #region factories

    [PelraRel.Physics.Request("IQPairs")]
    public class IQPairsAlgorithmBuilder : PelraRel.Physics.PhysicsAlgorithmBuilder
    {
        protected PelraRel.Physics.IPhysicsAlgorithm m_Algorithm;

        public IQPairsAlgorithmBuilder() : base()
        {
            m_Algorithm = null;
        }

        public override PelraRel.Physics.IPhysicsAlgorithm ConstructAlgorithm
            (PelraRel.Physics.PhysicsServer server)
        {
            // The first call's server builds the shared algorithm; later calls return it and
            // ignore the server they pass.
            if (m_Algorithm == null)
                m_Algorithm = new IQPairsAlgorithm(server);
            return m_Algorithm;
        }

        public override PelraRel.Physics.IPhysicsAlgorithm ConstructAlgorithmForInternalUse(
            PelraRel.Physics.PhysicsServer server, Hashtable args)
        {
            // Each call gets a new algorithm, and args is not read.
            PelraRel.Physics.IPhysicsAlgorithm _returnValue =
                new IQPairsAlgorithm(server);
            return _returnValue;
        }
    }
    #endregion
}
