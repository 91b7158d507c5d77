/*
 * APD completion result combining an unqualified ICompleteEventArgs with the IQPairs completion
 * interfaces ICompleteEventArgs through ICompleteEventArgs9, and adding a histogram of int bins.
 */
namespace PelraRel.SAPhysics.Apd
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics;
    using PelraRel.SAPhysics.IQPairs;

    public interface ICompleteEventArgs2 : ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9
    {
        /// <summary>
        /// Histogram is marked SkipSerialization("null"), is read-only here, and is assigned
        /// through setHistogram.
        /// </summary>
        [SkipSerialization("null")]
        int[] Histogram { get; }

        void setHistogram(int[] arg);
    }
}
