namespace PelraRel.SAPhysics.SourceControl
{
    using PelraRel.Physics;

    /// <summary>
    /// Settings of a source swept through a list of frequency/amplitude points, with its trigger.
    /// </summary>
    public interface ISetupListSweepData
    {
        bool RfOutputOn { get; set; }
        bool Preset { get; set; }
        double[] Frequency { get; set; }
        double[] Amplitude { get; set; }
        SourceTriggerSource TriggerSource { get; set; }
        TriggerSlope TriggerSlope { get; set; }
        TriggerOutPolarity TriggerOutPolarity { get; set; }
    }
}
