/*
 * Declares a self-test request, made of a test type and a double array of parameters, whose
 * completion args expose only a read-only failure flag with no Set method.
 */
using PelraRel.Physics;
using PelraRel.Physics.DataSource;
using PelraRel.SAPhysics.CRFSSelfTest;

namespace PelraRel.SAPhysics.CRFSSelfTest
{
    public interface ICRFSSelfTestEvents
    {
        event CompleteEventHandler Complete;
    }

    public interface ICRFSSelfTestParams
    {
        CRFSSelfTestType TestType { get; set; }

        double[] Parameters { get; set; }
    }

    public interface ICompleteEventArgs
    {
        bool IsTestFail { get; }
    }
}
