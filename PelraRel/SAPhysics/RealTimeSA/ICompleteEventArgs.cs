namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The data of a RealTimeSA result: the samples (as double or float), how many are valid and
    /// which chunk of how many this result is.
    /// </summary>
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
