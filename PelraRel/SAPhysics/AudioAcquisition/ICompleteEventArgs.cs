/*
 * Audio acquisition result: the actual sample rate and hardware range, the format used, samples in
 * either a double or a float array, and the point count, each with its own setter.
 */
namespace PelraRel.SAPhysics.AudioAcquisition
{
    public interface ICompleteEventArgs
    {
        double ActualSampleRate { get; }

        void SetActualSampleRate(double arg);

        double ActualHwRange { get; }

        void SetActualHwRange(double arg);

        DataFormat DataFormat { get; }

        void SetDataFormat(DataFormat arg);

        double[] Data { get; }

        void SetData(double[] arg);

        float[] DataFloat1 { get; }

        void SetDataFloat1(float[] arg);

        int AcquisitionPoints { get; }

        void SetAcquisitionPoints(int arg);
    }
}
