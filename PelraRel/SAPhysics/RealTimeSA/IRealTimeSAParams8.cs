namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the two streaming mark sources with their levels and slopes, and the auxiliary real time measurement.
    /// </summary>
    public interface IRealTimeSAParams8 : IRealTimeSAParams7
    {
        TriggerSource StreamingMark1 { get; set; }
        TriggerSource StreamingMark2 { get; set; }
        double StreamingMarkLevel1 { get; set; }
        double StreamingMarkLevel2 { get; set; }
        TriggerSlope StreamingMarkSlope1 { get; set; }
        TriggerSlope StreamingMarkSlope2 { get; set; }
        AuxiliaryRealTimeSASetup AuxiliaryRealTimeSA { get; set; }
    }
}
