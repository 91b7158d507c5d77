namespace PelraRel.SAPhysics.SweptAcquisition
{
    using PelraRel.SAPhysics.SweptBuckets;

    /// <summary>
    /// The new data of a swept acquisition as the SweptAcquisition wrapper offers them: the swept
    /// buckets new data up to INewDataEventArgs6, the background bucket count and RBW noise
    /// bandwidth of the later versions, and the per-trace remoted data (without the
    /// RemotedData-to-Data hand-over setters of IRemotedEventArgs).
    /// </summary>
    public interface ISweptAcquisitionNewDataEventArgs : INewDataEventArgs6
    {
        int NumberOfBackgroundBuckets { get; }
        void SetNumberOfBackgroundBuckets(int arg);

        double RBWNoiseBandwidth { get; }
        void SetRBWNoiseBandwidth(double arg);

        int DataTrace { get; }
        void SetDataTrace(int arg);

        double[] RemotedData1 { get; }
        void SetRemotedData1(double[] arg);
        float[] RemotedData1Float { get; }
        void SetRemotedData1Float(float[] arg);
        double[] RemotedData2 { get; }
        void SetRemotedData2(double[] arg);
        float[] RemotedData2Float { get; }
        void SetRemotedData2Float(float[] arg);
        double[] RemotedData3 { get; }
        void SetRemotedData3(double[] arg);
        float[] RemotedData3Float { get; }
        void SetRemotedData3Float(float[] arg);

        int[] AcquisitionPoints { get; }
        void SetAcquisitionPoints(int[] arg);
        int[] ChunkCount { get; }
        void SetChunkCount(int[] arg);
        int[] ChunkIndex { get; }
        void SetChunkIndex(int[] arg);
    }
}
