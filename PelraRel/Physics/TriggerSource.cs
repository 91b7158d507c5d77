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
        ProtocolEvent2,
        TRIG_SRC_FREE_RUN = Free, // the trigger capability containers' names (Toronado*TriggerCapabilitiesContainer)
        TRIG_SRC_EXT = ExtFront, // external trigger 1; EXT and EXT_POS_SLOPE are separate table keys
        TRIG_SRC_EXT_POS_SLOPE = ExtRear, // external trigger 2
        TRIG_SRC_FRAME = Frame,
        TRIG_SRC_LINE = Line,
        TRIG_SRC_RF_BURST = RFBurst,
        TRIG_SRC_AIF_BURST = Video, // IF envelope (video) burst level trigger: shares the level table
        TRIG_SRC_ALT_IF = WBBurst, // burst on the alternate (wideband) IF
        TRIG_SRC_PXI_TRIG = PxiTrig0, // first of the consecutive PXI lines (slot = source - TRIG_SRC_PXI_TRIG)
        ExternalVideoTrigger = Video, // SacqToronadoBucketGenerator: video trigger delays
        InternalFreeRunningTrigger = Free,
        FreeRun = Free,
        ManualOrSwpModeTrigger = Free, // default trigger-out source (TriggerOutManager)
        ExternalLMTrigger = TV, // takes the TV trigger delay (SacqToronadoBucketGenerator)
        FreeRunMaster = Free, // master of a master/slave pair runs free (SystemDelayCompensator)
        FreeRunSlave = Card1, // the slave is triggered over the card cage trigger line
        CrystalRefOsc = RFBurst, // takes the RF burst delay (SystemDelayCompensator)
        sw = Free, // software-started capture (YTF): runs at once, as free run
        None = Off, Freerun = Free, Immediate = Free, ExternalTrigger1 = ExtFront, ExternalTrigger2 = ExtRear, EXTERNAL = ExtFront, AnalogIfTrigger = RFBurst, RFBURST = RFBurst, FrameSync = Frame, CardTrig1 = Card1, CardTrig2 = Card2, CardTrig2_Line0 = PxiTrig0, CardTrig2_Line7 = PxiTrig7, Software = Get, PERIOD = Period, CYCLICAL = Period, PERIODIC = Period, GSM = Frame, LINEFRAME = Line, XTLFRAME = Frame, LOCALFRAME = Frame, VIDEO = Video, ANALOGVIDEO = Video, DIGITAL_IF = Video, IF = LogMag, // SigAcq names (SigAcq: DifTrigger*, SacqTriggerConfig, SacqToronadoIQGenerator, ToronadoWideBandIQCreator); card-cage line 0..7 = PXI lines 0..7
        DemodAlign = 1000, MidscanAlign = 1001, // demod/midscan alignment triggers (DifTrigger): nothing else means them; values chosen
        PERIOD_TRIGGER = Period, // SAAifSignalRouteLite
        Zspan = 1100, // zero-span trigger (SAAifSignalRouteEconUW); value chosen
        TRIGGER_SOURCE_FREE = Free, // HADS_API SigAcqTriggerParms
    }
}
