/*
 * Audio generator result: actual sample rate and hardware range, plus a simulated waveform and its
 * sample count, each assigned by its own method.
 */
namespace PelraRel.SAPhysics.AudioGenerator
{
    public interface ICompleteEventArgs
    {
        double ActualSampleRate { get; }
        void SetActualSampleRate(double arg);

        double ActualHwRange { get; }
        void SetActualHwRange(double arg);

        double[] SimulationWaveform { get; }
        void SetSimulationWaveform(double[] arg);

        int SimSamples { get; }
        void SetSimSamples(int arg);
    }
}
