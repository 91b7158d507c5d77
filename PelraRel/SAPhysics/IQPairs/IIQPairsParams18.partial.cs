namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams18 : IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {                
        #region Flood Set 13
        /// <summary>
        /// Enables segmented capture mode, when true.  In segmented capture mode, instead of a single capture, multiple captures
        /// (segments) are taken following a single primary trigger.  Acquisition-related parameters are ignored. 
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("false")]
        bool SegmentedCapture { get; set; }

        /// <summary>
        /// The number of segments captured after a trigger event has occurred. 
        /// </summary>        
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("0")]
        int SegmentCount { get; set; }

        /// <summary>
        /// The number of seconds prior to trigger included in each segment. 
        /// The actual value may be rounded to the actual available waveform size. 
        /// This value is converted to points per segment using the sample rate, and points per segment is the primary setting.
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("0.0")]
        double SegmentPreTrigger { get; set; }

        /// <summary>
        /// The number of points of each segment prior to trigger. The actual value may be rounded to the
        /// actual available waveform size. 
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("0")]
        int SegmentPreTriggerPoints { get; set; }

        /// <summary>
        /// The number of seconds of each segment after the segment captured after a trigger event has occurred. The actual value may be rounded to the
        /// actual available waveform size. 
        /// This value is converted to points per segment using the sample rate, and points per segment is the primary setting.
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("0.0")]
        double SegmentPostTrigger { get; set; }

        /// <summary>
        /// The  number of points of each segment after trigger. The actual value may be rounded to the actual
        /// available waveform size. 
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("0")]
        int SegmentPostTriggerPoints { get; set; }

        /// <summary>
        /// Limits FLOOD segmented IQ waveforms to a single pre-specified length, either as a result of segment length or pre-trigger & post-trigger parameter settings. If the settings result in waveforms with
        /// varying segment lengths, the largest segment length will be chosen and used for all segments.
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("false")]
        bool FixedSegmentLength { get; set; }

        /// <summary>
        /// When true, allows for the search trigger to be rearmed before the IF has fully recovered from the trigger event. (This includes the delay settling time added by Signal Conditioning)
        /// The drop-out during re-arming is a glitch, and is defined as a transmit event by the compliance regions, but with FastSegmentRearm ON, a segmented IQ waveform can look less like a glitch and more like a small spurious event.
        /// The step not only detects the presence of trigger drop-out, but detects events of little significant power and removes them from the resultant data stream. These data portions are essentially "pasted" out.
        /// The "fall toward the noise floor" nature of small power events is more susceptible to glitches of this nature, but can be thresholded out of the data if the array's special value of -10^9 is set for "gapped regions"
        /// Applies to ModAnalysis and  BasebandPeriodicSignature based measurements that support deep capture and segmented capture
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("false")]
        bool FastSegmentRearm { get; set; }

        /// <summary>
        /// Specifies segmented capture trigger.
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("TriggerSource.Video")]
        TriggerSource SegmentTrigger { get; set; }

        /// <summary>
        /// Specifies segmented capture trigger level, relative to ADC full scale (dB).
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("-40.0")]
        double SegmentTriggerLevel { get; set; }

        /// <summary>
        /// Specifies segmented capture trigger slope. 
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("TriggerSlope.Positive")]
        TriggerSlope SegmentTriggerSlope { get; set; }

        /// <summary>
        /// The length of each captured segment in seconds. The actual value may be rounded to the actual available waveform size. 
        /// This value is converted to points per segment using the sample rate, and points per segment is the primary setting.
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("0.0")]
        double SegmentLength { get; set; }

        /// <summary>
        /// The number of points to include in each segment. 
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("0")]
        int SegmentLengthPoints { get; set; }

        /// <summary>
        /// Controls image protection when downconverting from a RFIO/IFIO connector to an IF for the signal conditioner
        /// </summary>
        [RequestInitString("ImageProtectMode.Off")]
        ImageProtectMode ImageProtect { get; set; }

        /// <summary>
        /// For all non-compliance 2-input setups, modifies the amount of electrical attenuation of the second input
        /// </summary>
        [RequestInitString("20.0")]
        double SecondInputAttenuation { get; set; }
        #endregion
    }
}
