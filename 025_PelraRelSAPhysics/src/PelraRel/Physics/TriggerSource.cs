namespace PelraRel.Physics
{
    /// <summary>
    /// Members after an explicit value count up from it, so inserting or moving a member renumbers
    /// everything that follows it.
    /// </summary>
    public enum TriggerSource
    {
        Free,
        Line,
        ExtFront,
        ExtRear,
        Video,
        LogMag,
        RFBurst,
        Period,
        Frame,
        TV,
        Opt1,
        Opt2,
        HOZ,
        VertOddEven,
        VertAll,
        Get,
        Source,
        Cal,
        Osc,
        Interp,
        Adc,
        Phase,
        Freq,
        ASG,
        /// <summary>
        /// Set explicitly to 25, so 24 is unused: ASG is 23 and no member takes 24.
        /// </summary>
        Input1Level = 25,
        Input2Level,
        ReceiverAMagnitude,
        ReceiverBMagnitude,
        LxiAlarm,
        LxiLanEvent,
        ReceiverARealLevel,
        ReceiverAImagLevel,
        ReceiverBRealLevel,
        ReceiverBImagLevel,
        Card1,
        Card2,
        StepCal,
        WBBurst,
        ReceiverARawADC,
        ReceiverBRawADC,
        /// <summary>
        /// 0x2a is 42. Input1Level through ReceiverBRawADC take 25 to 40, so 41 is unused.
        /// </summary>
        ReceiverCrossChannelMagnitude = 0x2a,
        ReceiverCrossChannelSlave,
        QUAVIRIXSource,
        /// <summary>
        /// Off is a late member of the enum, not zero, so a default TriggerSource is Free, not Off.
        /// </summary>
        Off,
        FMT,
        Ext3,
        Ext4,
        ProtocolChanDetection,
        ProtocolFrameDataAligned,
        ProtocolEvent,
        PxiTrig0,
        PxiTrig1,
        PxiTrig2,
        PxiTrig3,
        PxiTrig4,
        PxiTrig5,
        PxiTrig6,
        PxiTrig7,
        AuxExt1,
        ProtocolEventPusch,
        ProtocolEventPucch,
        ProtocolEventPrach,
        ProtocolEventSRS,
        ProtocolEventBadCRC,
        ProtocolEvent1,
        ProtocolEvent2
    }
}
