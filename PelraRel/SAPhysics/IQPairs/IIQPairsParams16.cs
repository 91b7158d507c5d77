namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams16 : IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {        
        #region DML II
        /// <summary>
        /// Get/set the trigger output for PXI Trigger lines 3-7 [and PXIe Star Trigger lines S1-S6]. Deprecated - use DifferentialTrigger3OutMode but this is a placeholder for backwards compatibility.
        /// </summary>
        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger3Output { get; set; }

        /// <summary>
        /// Get/set the trigger output polarity for PXI triggers 3-7 [and PXIe star trigger lines S1-S6]. Deprecated - use DifferentialTrigger3OutMode but this is a placeholder for backwards compatibility.
        /// </summary>
        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger3OutputPolarity { get; set; }

        /// <summary>
        /// Get/set the trigger output for PXI Trigger lines 3-7 [and PXIe Star Trigger lines S1-S6]. Deprecated - use DifferentialTrigger4OutMode but this is a placeholder for backwards compatibility.
        /// </summary>
        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger4Output { get; set; }

        /// <summary>
        /// Get/set the trigger output polarity for PXI triggers 3-7 [and PXIe star trigger lines S1-S6]. Deprecated - use DifferentialTrigger4OutMode but this is a placeholder for backwards compatibility.
        /// </summary>
        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger4OutputPolarity { get; set; }

        /// <summary>
        /// Used in many measurements, but most notably for some calibration measurements, to configure the SyncRouter when multiple users are trying to use the common resource at the same time
        /// List of scGroupIDs that should be connected (combined together by the SyncRouter) during the current measurement.
        /// List of sourceConnectorIDs is calculated from the list of scGroupIDs during measurement configuration.
        /// </summary>
        [RequestInitString("null")]
        int[] SyncRouteConnectedModules { get; set; }

        /// <summary>
        /// Time Qualification of the selected trigger source.
        /// None = Acquisition starts whenever a selected trigger is detected.  Time Qualification is not applied on this trigger source.
        /// HighDelay = Acquisition starts once a selected trigger is detected after the Time Qualification delay has elapsed
        /// LowDelay = Acquisition starts once trigger reset is detected AND a selected trigger is detected after the Time Qualification duration has elapsed
        /// LowDelayHighDelay = Acquisition starts once trigger reset is detected, followed by a selected trigger being present for at least the Time Qualification delay duration and followed by the selected trigger being deasserted for the time qualification duration.
        /// </summary>
        [RequestInitString("TriggerTimeQualificationCriteria.None")]
        TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion { get; set; }

        /// <summary>
        /// High Delay is the time measurement must wait after a trigger occurs, before looking for being ready before a new acquisition via trigger.
        /// Low Delay is the time measurement must wait to detect a change from not ready to ready before a new acquisition via trigger.
        /// The delay must be specified in seconds.
        /// The time used as reference starting response is start of acquisition.
        /// This time must take into account the elapse of time required for internal configuring of signal conditioning hardware but also consider the elapse time for add ons/ third party hardware
        /// like external amplifiers tha may be connected.
        /// If the time value is greater than the hardware error for measurements at start of acquisition then the resulting performance limits for the instrument will be user defined.
        /// Time qualification criteria and time qualification delay combine to prevent false triggering in various situations such as using NegativePeakFilteredTrigger to detect end of ramp blanking of a voltage tuned
        /// signal generator or reducing susceptibility to glitches on the external trigger
        /// </summary>
        [RequestInitString("0.0")]
        double TriggerTimeQualifyDuration1 { get; set; }

        /// <summary>
        /// Expected duration of trigger assertion for the first trigger occurrence (trigger reset followed by a trigger detection). Also known as qualification duration
        /// </summary>
        [RequestInitString("0.0")]
        double TriggerTimeQualifyDuration2 { get; set; }
        #endregion

        #region Flood Set 11
        /// <summary>
        /// Set the channel filter tap mode (real or complex).
        /// </summary>
        [RequestInitString("ChannelFilterTapMode.Real")]
        ChannelFilterTapMode ChannelFilterMode { get; set; }
        #endregion
    }
}
