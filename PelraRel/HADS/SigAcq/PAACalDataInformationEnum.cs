namespace HADS.SigAcq
{
    /// <summary>
    /// Represent the information of PAA calibration data 
    /// </summary>
    public enum PAACalDataInformationEnum
    {
        /// <summary>
        /// Frequency
        /// </summary>
        Frequency = 0,
        /// <summary>
        /// FrequencyBand
        /// </summary>
        FrequencyBand,
        /// <summary>
        /// DACValue
        /// </summary>
        DACValue,
        /// <summary>
        /// 30dB value
        /// </summary>
        PreampOn_30dB,
        /// <summary>
        /// 0dB value
        /// </summary>
        PreampOff_0dB,
        /// <summary>
        /// 2dB value
        /// </summary>
        PreampOff_2dB,
        /// <summary>
        /// 4dB value
        /// </summary>
        PreampOff_4dB,
        /// <summary>
        /// 6dB value
        /// </summary>
        PreampOff_6dB,
        /// <summary>
        /// 8dB value
        /// </summary>
        PreampOff_8dB,
        /// <summary>
        /// 10dB value
        /// </summary>
        PreampOff_10dB,
        /// <summary>
        /// 12dB value
        /// </summary>
        PreampOff_12dB,
        /// <summary>
        /// 14dB value
        /// </summary>
        PreampOff_14dB,
        /// <summary>
        /// 16dB value
        /// </summary>
        PreampOff_16dB,
        /// <summary>
        /// 18dB value
        /// </summary>
        PreampOff_18dB,
        /// <summary>
        /// 20dB value
        /// </summary>
        PreampOff_20dB,
        /// <summary>
        /// 22dB value
        /// </summary>
        PreampOff_22dB,
        /// <summary>
        /// 24dB value
        /// </summary>
        PreampOff_24dB,
        /// <summary>
        /// 26dB value
        /// </summary>
        PreampOff_26dB,
        /// <summary>
        /// 28dB value
        /// </summary>
        PreampOff_28dB,
        /// <summary>
        /// 30db value
        /// </summary>
        PreampOff_30dB,
        /// <summary>
        /// 32dB value
        /// </summary>
        PreampOff_32dB,
        /// <summary>
        /// 34dB value
        /// </summary>
        PreampOff_34dB,
        /// <summary>
        /// 36dB value
        /// </summary>
        PreampOff_36dB,
        /// <summary>
        /// 38dB value
        /// </summary>
        PreampOff_38dB,
        /// <summary>
        /// 40dB value
        /// </summary>
        PreampOff_40dB,
        /// <summary>
        /// 42dB value
        /// </summary>
        PreampOff_42dB,
        /// <summary>
        /// 44dB value
        /// </summary>
        PreampOff_44dB,
        /// <summary>
        /// 46dB value
        /// </summary>
        PreampOff_46dB,
        /// <summary>
        /// 48dB value
        /// </summary>
        PreampOff_48dB,
        /// <summary>
        /// 50dB value
        /// </summary>
        PreampOff_50dB,
        /// <summary>
        /// 52dB value
        /// </summary>
        PreampOff_52dB,
        /// <summary>
        /// 54dB value
        /// </summary>
        PreampOff_54dB,
        /// <summary>
        /// 56dB value
        /// </summary>
        PreampOff_56dB,
        /// <summary>
        /// 58dB value
        /// </summary>
        PreampOff_58dB,
        /// <summary>
        /// 60dB value
        /// </summary>
        PreampOff_60dB,
        /// <summary>
        /// 62dB value
        /// </summary>
        PreampOff_62dB,
        /// <summary>
        /// 64dB value
        /// </summary>
        PreampOff_64dB,
        /// <summary>
        /// 66dB value
        /// </summary>
        PreampOff_66dB,
        /// <summary>
        /// 68dB value
        /// </summary>
        PreampOff_68dB,
        /// <summary>
        /// 70dB value
        /// </summary>
        PreampOff_70dB,
        /// <summary>
        /// The upper limit of the PAA calibration data information
        /// </summary>
        ElementCount
    }
}
