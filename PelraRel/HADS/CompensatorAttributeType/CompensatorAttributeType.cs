namespace HADS.CompensatorAttributeType
{
    /// <summary>
    /// Type of the compensator to be used.
    /// </summary>
    public enum CompensatorType
    {
        /// <summary>
        /// RFCompensator
        /// </summary>
        RFCompensator = 0,
        /// <summary>
        /// IFCompensator
        /// </summary>
        IFCompensator = 1,
        /// <summary>
        /// GainCompensator
        /// </summary>
        GainCompensator = 2,
        /// <summary>
        /// DelayCompensator
        /// </summary>
        DelayCompensator = 3,
        /// <summary>
        /// TransformCompensator
        /// CAUTION: As this processing does not create any compensator object, the corresponding compensator type is represented by the following definition.
        /// </summary>
        TransformCompensator = 4,
        /// <summary>
        /// ExternalMixCompensator
        /// </summary>
        ExternalMixCompensator = 5,
        /// <summary>
        /// AdcCompensator
        /// </summary>
        AdcCompensator = 6,
        /// <summary>
        /// ExternalUsbPreampCompensator
        /// </summary>
        ExternalUsbPreampCompensator = 7,
        /// <summary>
        /// SwitchSettlingCompensator
        /// </summary>
        SwitchSettlingCompensator = 8,
        /// <summary>
        /// UnknownCompensator
        /// </summary>
        UnknownCompensator = 9,
    };
    /// <summary>
    /// The type of compensation performed in the <see cref="CompensatorType.RFCompensator"/> or <see cref="CompensatorType.IFCompensator"/>
    /// </summary>
    public enum CompensatorImplementationType
    {
        /// <summary>
        /// compensation will be performed using programmable components
        /// </summary>
        HardwareCompensation = 0,
        /// <summary>
        /// compensation will be performed in the digital domain
        /// </summary>
        SoftwareCompensation = 1,
        /// <summary>
        /// compensation table will be set to neutral
        /// </summary>
        UnknownCompensation = 2
    };
}
