namespace HADS
{
    /// <summary>
    /// Enumeration to indicate the band or LO mixer to use.
    /// </summary>
    /// <remarks>
    /// Special values can be specified to indicate what mode to use.
    /// The specific value can be set by the configuration file or by
    /// the user. RFBand_0 forces non-ADC mode in a direct conversion
    /// instrument. RFBand_1 to RFBand_11 will select the RF band if
    /// present, otherwise the instrument will be in non-ADC mode.
    /// UWBand_1 to UWBand_10 will select the Microwave band if present,
    /// otherwise the instrument will be in non-ADC mode. ExMxBandX1 is
    /// a special external mixer mode for low noise down converting preselector.
    /// ExMxBandX2 refers to an external mixer without filtering.
    /// DirectConversionBand ignores the mix path (down-conversion)
    /// if the RF IN switch is switched to the direct conversion path and
    /// LO is turned off; otherwise DirectConversionBand is used only for
    /// getting path models and compensators.
    /// In a non-direct conversion instrument you should not get LO band
    /// switch events with band = 0.
    ///  
    /// </remarks>
    public enum MixFreqBandRouteSelectEnum
    {
        /// <summary>
	    /// Indicates that bands should be disabled.  This is a hidden for Direct Conversion
        /// </summary>
	    RFBand0 = 0,

        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand1 = 1,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand2 = 2,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand3 = 3,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand4 = 4,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand5 = 5,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand6 = 6,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand7 = 7,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand8 = 8,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand9 = 9,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        UWBand10 = 10,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand1 = 1,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand2 = 2,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand3 = 3,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand4 = 4,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand5 = 5,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand6 = 6,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand7 = 7,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand8 = 8,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand9 = 9,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand10 = 10,
        /// <summary>
        /// Indicates mixed band
        /// </summary>
        RFBand11 = 11,
        /// <summary>
        /// Indicates mixer band for external low-noise downconverting preselector.
        /// </summary>
        ExMxBandX1 = 22,
        /// <summary>
        /// Indicates external mixer band
        /// </summary>
        ExMxBandX2 = 23,
        /// <summary>
        /// Indicates external mixer band with loss table A
        /// </summary>
        ExMxBandX2A = 24,    //Added providing access to uW mixers with loss tables A
        /// <summary>
        /// Indicates external mixer band with loss table B
        /// </summary>
        ExMxBandX2B = 25,    //Added providing access to uW mixers with loss tables B
        /// <summary>
        /// Indicates external mixer band with loss table C
        /// </summary>
        ExMxBandX2C = 26,    //Added providing access to uW mixers with loss tables C

        /// <summary>
        /// Indicates that direct conversion is being used.  This is used internally by architecture
        /// </summary>
        DirectConversionBand = 99,

        /// <summary>
        /// Invalid band
        /// </summary>
        InvalidBand = -99
    };
}
