/*
 * Contract for completion arguments: double or float sample data, the acquisition point count and
 * the chunk position, with setters that replace the data and the chunk details.
 */
namespace PelraRel.SAPhysics.IQPairsStream
{
    public interface ICompleteEventArgs
    {
        double[] Data { get; }
        float[] DataFloat { get; }
        int AcquisitionPoints { get; }
        int ChunkIndex { get; }
        int ChunkCount { get; }

        void setData(double[] arg);
        void setDataFloat(float[] arg);

        void setChunkIndex(int chunkIndex);
        void setChunkCount(int chunkCount);
    }
}
