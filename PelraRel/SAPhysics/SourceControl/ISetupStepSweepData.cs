namespace PelraRel.SAPhysics.SourceControl
{
    using PelraRel.Physics;

    /// <summary>
    /// Settings of a source stepped from a start to a stop frequency and amplitude in a number of
    /// points, with its trigger.
    /// </summary>
    public interface ISetupStepSweepData
    {
        bool RfOutputOn { get; set; }
        double FrequencyStart { get; set; }
        double FrequencyStop { get; set; }
        double AmplitudeStart { get; set; }
        double AmplitudeStop { get; set; }
        int NumberPoints { get; set; }
        SourceFrequencySweepType FrequencySweepType { get; set; }
        SourceTriggerSource TriggerSource { get; set; }
        TriggerSlope TriggerSlope { get; set; }
        TriggerOutPolarity TriggerOutPolarity { get; set; }
    }
}
