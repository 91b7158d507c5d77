/*
 * Adds an array output alongside the single double output of ICompleteEventArgs.
 */
namespace PelraRel.SAPhysics.AlignmentData
{
    public interface ICompleteEventArgs2 : ICompleteEventArgs
    {
        double[] OutputDataArr { get; }

        void SetOutputDataArr(double[] arg);
    }
}
