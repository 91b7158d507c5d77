/*
 * Describes remoted event data for the swept spectrogram: a trace number, three data arrays each
 * in double and float form, and acquisition point, chunk count and chunk index arrays. Its mapped
 * methods take double[] or float[], the same parameters as EventShim1's
 * SendRemoteDataToDataDelegate and SendRemoteDataFloatToDataFloatDelegate.
 */
namespace PelraRel.SAPhysics.SweptSpectrogram
{
    public interface IRemotedEventArgs
    {
        int DataTrace { get; }
        double[] RemotedData1 { get; }
        float[] RemotedData1Float { get; }
        double[] RemotedData2 { get; }
        float[] RemotedData2Float { get; }
        double[] RemotedData3 { get; }
        float[] RemotedData3Float { get; }
        int[] AcquisitionPoints { get; }
        int[] ChunkCount { get; }
        int[] ChunkIndex { get; }

        /// <summary>
        /// Each get-only property above has a matching Set method here that takes its type.
        /// </summary>
        void SetDataTrace(int arg);
        void SetRemotedData1(double[] arg);
        void SetRemotedData1Float(float[] arg);
        void SetRemotedData2(double[] arg);
        void SetRemotedData2Float(float[] arg);
        void SetRemotedData3(double[] arg);
        void SetRemotedData3Float(float[] arg);
        void SetAcquisitionPoints(int[] arg);
        void SetChunkCount(int[] arg);
        void SetChunkIndex(int[] arg);

        // Mapped Methods
        void SetRemotedData1ToData1(double[] arg);
        void SetRemotedData1FloatToData1Float(float[] arg);
        void SetRemotedData2ToData2(double[] arg);
        void SetRemotedData2FloatToData2Float(float[] arg);
        void SetRemotedData3ToData3(double[] arg);
        void SetRemotedData3FloatToData3Float(float[] arg);
    }
}
