namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the linear magnitude histogram mode, the input impedance and the detector, over the IQ pair settings up to IIQPairsParams19.
    /// </summary>
    public interface IRealTimeSAParams2 : IIQPairsParams19, IRealTimeSAParams1
    {
        bool HistogramLinearMagnitudeMode { get; set; }
        double InputImpendance { get; set; }
        DetectorMode DetectorMode { get; set; }
    }
}
