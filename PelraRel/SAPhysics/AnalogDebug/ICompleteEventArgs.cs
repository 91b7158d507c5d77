/*
 * Analog debug result holding both a read value and a testpoint list, each with its own setter.
 */
namespace PelraRel.SAPhysics.AnalogDebug
{
    public interface ICompleteEventArgs
    {
        double TestpointReadValue { get; }

        void SetTestpointReadValue(double arg);

        string[] TestpointList { get; }

        void SetTestpointList(string[] arg);
    }
}
