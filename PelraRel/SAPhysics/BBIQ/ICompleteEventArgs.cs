/*
 * Carries two-channel acquisition results as getters paired with setters, so EventShim1 can
 * rebuild chunked data and swap in the full arrays.
 */
namespace PelraRel.SAPhysics.BBIQ
{
   public interface ICompleteEventArgs
    {
        /// <summary>
        /// EventShim1 sizes each channel's full array as twice this count; for example, 1000 points
        /// gives a 2000-value array.
        /// </summary>
        int[] AcquisitionPoints { get; }

        double[] ReceiverDataChA { get; }

        double[] ReceiverDataChB { get; }

        float[] ReceiverDataChAFloat { get; }

        float[] ReceiverDataChBFloat { get; }

        int[] ChunkIndex { get; }

        int[] ChunkCount { get; }

        void SetAcquisitionPoints(int[] arg);

        void SetReceiverDataChA(double[] arg);

        void SetReceiverDataChB(double[] arg);

        void SetReceiverDataChAFloat(float[] arg);

        void SetReceiverDataChBFloat(float[] arg);

        void SetChunkIndex(int[] arg);

        void SetChunkCount(int[] arg);
    }
}
