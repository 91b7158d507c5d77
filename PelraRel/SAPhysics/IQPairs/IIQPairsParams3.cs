namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams3 : IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Channel Filter Control
        /// <summary>
        /// Controls the design of the filter's time-domain response rolloff width.
        /// 
        /// For FIR filters, the ChannelFilterBandwidth is the -3 dB bandwidth and controls the bandwidth of the equiripple or frequency response of the filter with potentially modified rolloff.
        /// From an equiripple design, a smaller roll-off factor essentially pushes equiripple ripples toward -3 dB point while a larger roll-off factor makes the frequency response curve more sinc-like.
        /// in other words, preserving bandwidth and AA off point equal to ChannelFilterBandwidth and then rolling off by a smaller amount means the impulse response to higher-frequency inputs drops faster due to a larger Main Lobe Width.
        /// This improves anti-aliasing rejection and rolloff characteristics while maintaining:
        /// - the given channel's amplitude flatness out to ChannelFilterBandwidth
        /// - the same delay as before                
        /// Because AA rejection is improved AND because sample rates are known to us, the improvement directly
        /// decreases spurious response. As the decimation factor goes up (sampled as IBW gets smaller), this spurious
        /// rejection factor is enhanced even further.
        /// For Swedish IIR filters, which are the old Image Protect and Windowed In Place filters, a smaller roll-off factor
        /// allows for an increased attenuation at the omega Nyquist frequency, improving image protection. This may have an impact on analysis, prompting the algorithm
        /// "OxenfreeImageIncreaseCorrect" algorithm to be optionally called. Channel size, i.e. ChannelBW, must be correct to call this.
        /// For Swedish IIR filters with ChannelFilterRolloffShape set to Magnitude, the roll-off factor has no effect.
        /// </summary>
        [RequestInitString("0.2")]
        double ChannelFilterAlpha { get; set; }

        /// <summary>
        /// Controls the bandwidth passed by the channel filter.
        /// The Hz returned is from the 0 hz point (center) to the bandwidth, so if you want it all passed the value should have twice the IFBW requested
        /// </summary>
        [RequestInitString("0.8")]
        double ChannelFilterBandwidth { get; set; }

        /// <summary>
        /// Controls a delay to be added to the data coming out of a channel filter.  This delay may be localized on a particular tail of the FIR filter.
        /// </summary>
        [RequestInitString("0.0")]
        double ChannelFilterDelay { get; set; }

        /// <summary>
        /// Controls a tap count to be used in the channel filter.  For FIR filters, this is the number of taps used in the filter.
        /// </summary>
        [RequestInitString("256")]
        int ChannelFilterTapCount { get; set; }

        /// <summary>
        /// Controls select between flat (Flat), Gaussian (Gaussian), and no (None) shape to be used in the channel filter
        /// </summary>
        [RequestInitString("ChannelFilterShapeEnum.None")]
        ChannelFilterShapeEnum ChannelFilterShape { get; set; }

        /// <summary>
        /// The calculated taps themselves, in the event that a user wants to specify their own tap amplitudes instead of having us calculate one from BW/Shape parameters
        /// Keep in mind that using this will reduce throughput, ie. a 256 tap channel filter that no longer needs to be calculated and take floating point math will improve drive test performance
        /// </summary>
        [RequestInitString("new double[256]")]
        double[] ChannelFilterTaps { get; set; }

        /// <summary>
        /// Controls whether the acquisition should all be done at the greatest common denominator of sample rate of the AcqPoints+Delay of given acquisitions,
        /// rather than calculated per acquisition tuple. Use when frame rate synchronization is important.
        /// </summary>
        [RequestInitString("false")]
        bool ForceFrameTrigSync { get; set; }
        #endregion
    }
}
