/*
 * Alignment data result: one double output, assigned through SetOutputData.
 */
namespace PelraRel.SAPhysics.AlignmentData
{
    public interface ICompleteEventArgs
    {
        double OutputData { get; }

        void SetOutputData(double arg);
    }
}
