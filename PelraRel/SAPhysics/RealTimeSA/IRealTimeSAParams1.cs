namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// The real time settings: which results are active, the persistence histogram, the result update rates, the amplitude scale and the FFT window and overlap.
    /// </summary>
    public interface IRealTimeSAParams1 : IRealTimeSAParams
    {
        ActiveResults ActiveResults { get; set; }
        int HistogramFrequencyBins { get; set; }
        int HistogramMagnitudeBins { get; set; }
        int HistogramCount { get; set; }
        double PersistenceDecayConstant { get; set; }
        double[] ResultsUpdateRate { get; set; }
        double AmplitudeScale { get; set; }
        double AmplitudeOffset { get; set; }
        FFTWindowType FFTWindow { get; set; }
        int FFTWindowLength { get; set; }
        bool FFTOverlapEnabled { get; set; }
        int FFTOverlapPoints { get; set; }
    }
}
