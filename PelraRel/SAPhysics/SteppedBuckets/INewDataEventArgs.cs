namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// New data of a stepped buckets measurement: up to three bucket traces (as double or float),
    /// their count, the sweep they came from and its timing, the noise factor buckets and the
    /// request they answer.
    /// </summary>
    public interface INewDataEventArgs
    {
        double EquivalentSweepTime { get; }
        void SetEquivalentSweepTime(double arg);
        double[] Data1 { get; }
        void SetData1(double[] arg);
        double[] Data2 { get; }
        void SetData2(double[] arg);
        double[] Data3 { get; }
        void SetData3(double[] arg);
        float[] Data1Float { get; }
        void SetData1Float(float[] arg);
        float[] Data2Float { get; }
        void SetData2Float(float[] arg);
        float[] Data3Float { get; }
        void SetData3Float(float[] arg);
        int NumberOfBuckets { get; }
        void SetNumberOfBuckets(int arg);
        bool ADCOverRange { get; }
        void SetADCOverRange(bool arg);
        System.Guid SweepIdentifier { get; }
        void SetSweepIdentifier(System.Guid arg);
        double MaximumSweepRateInHzPerSec { get; }
        void SetMaximumSweepRateInHzPerSec(double arg);
        bool NoiseFactorBucketsReturned { get; }
        void SetNoiseFactorBucketsReturned(bool arg);
        float[] NoiseFactorBuckets { get; }
        void SetNoiseFactorBuckets(float[] arg);
        System.Guid RequestID { get; }
        void SetRequestID(System.Guid arg);
    }
}
