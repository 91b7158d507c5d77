/*
 * APD persistence update payload: it implements the IQPairs completion interfaces
 * ICompleteEventArgs through ICompleteEventArgs9 and adds a histogram, mirroring the completion
 * result without its unqualified ICompleteEventArgs base.
 */
namespace PelraRel.SAPhysics.Apd
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics;
    using PelraRel.SAPhysics.IQPairs;

    public interface INewPersistenceDataEventArgs2 : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9
    {
        /// <summary>
        /// Histogram is marked SkipSerialization("null") and is assigned through setHistogram.
        /// </summary>
        [SkipSerialization("null")]
        int[] Histogram { get; }

        void setHistogram(int[] arg);
    }
}
