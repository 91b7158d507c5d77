namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Results of a finished hardware FFT acquisition: the IQPairs data and actual settings. The hardware FFT adds no value of its own in any version; each version only marks the IQPairs results it carries.
    /// </summary>
    public interface ICompleteEventArgs : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1
    {
    }
}
