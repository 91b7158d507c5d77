namespace PelraRel.SAPhysics.PowerServo
{
    /// <summary>
    /// PowerServo's Action method for statekey.
    /// </summary>
    [System.Flags]
    public enum ActionMethodEnum
    {
        /// <summary>
        /// The action method is none.
        /// </summary>
        NONE = 0x0,
        /// <summary>
        /// The action method is to prepare the Vsg peer to peer master.
        /// </summary>
        VsgPeerToPeerPrepareMaster = 0x1,
        /// <summary>
        /// The action method is to prepare the Vsg peer to peer slave.
        /// </summary>
        VsgPeerToPeerPrepareSlave = 0x2,
        /// <summary>
        /// The action method is to start the Vsg peer to peer transfer asynchronously.
        /// </summary>
        VsgPeerToPeerStartAsync = 0x4,
        /// <summary>
        /// The action method is to stop the Vsg peer to peer transfer.
        /// </summary>
        VsgPeerToPeerStop = 0x8,
        /// <summary>
        /// The action method is to wait for the Vsg peer to peer transfer.
        /// </summary>
        VsgPeerToPeerWait = 0x10,
        /// <summary>
        /// The action method is to prepare the Vsa peer to peer master.
        /// </summary>
        VsaPeerToPeerPrepareMaster = 0x20,
        /// <summary>
        /// The action method is to start the Vsa peer to peer transfer asynchronously.
        /// </summary>
        VsaPeerToPeerAsync = 0x40,
        /// <summary>
        /// The action method is to stop the Vsa peer to peer transfer.
        /// </summary>
        VsaPeerToPeerStop = 0x80,
        /// <summary>
        /// The action method is to wait for the Vsa peer to peer transfer.
        /// </summary>
        VsaPeerToPeerWait = 0x100,
        /// <summary>
        /// The action method is load arb.
        /// </summary>
        VsgArbLoad = 0x200,
        /// <summary>
        /// The action method is load arb catalog contents.
        /// </summary>
        VsgArbCatalogContents = 0x400,
        /// <summary>
        /// The action method is to get information about the specified waveform.
        /// </summary>
        VsgArbInformation = 0x800,
        /// <summary>
        /// The action method is to edit information about the specified waveform.
        /// </summary>
        VsgArbEditInformation = 0x1000,
        /// <summary>
        /// The action method is to remove waveform.
        /// </summary>
        VsgArbRemove = 0x2000,
        /// <summary>
        /// The action method is to play arb
        /// </summary>
        VsgArbPlay = 0x10000,
        /// <summary>
        /// The action method is to play arb subset
        /// </summary>
        VsgArbPlaySubset = 0x20000,
        /// <summary>
        /// The action method is to play stop
        /// </summary>
        VsgArbPlayStop = 0x40000,
        /// <summary>
        /// The action method is to check if there is enough arb dynamic memory for loading a waveform.
        /// </summary>
        VsgArbCheckAvailableMemory = 0x80000,
        /// <summary>
        /// The action method is to remove all arbs and clear the catalog.
        /// </summary>
        VsgArbClearCatalog = 0x100000,
        /// <summary>
        /// Flags enum: each member must stay a single distinct bit so values can be OR-ed and
        /// tested with HasFlag. These two members fill the 0x4000 and 0x8000 bits, which lie
        /// between VsgArbRemove (0x2000) and VsgArbPlay (0x10000); a new member must take a bit not
        /// used above, or a combined value could no longer be told apart.
        /// </summary>
        VsaPeerToPeerInitialize = 0x8000,
        /// <summary>
        /// The action method is Vsg peer to peer Initialize.
        /// </summary>
        VsgPeerToPeerInitialize = 0x4000,
    }

    /// <summary>
    /// Not a Flags enum, so exactly one start event applies per playback. Immediate is 0, so an
    /// unset field and default(ArbPlayStartEvent) both mean start at once, matching the
    /// "ArbPlayStartEvent.Immediate" init string in IPowerServoParams.
    /// </summary>
    public enum ArbPlayStartEvent
    {
        /// <summary>
        /// Values are explicit, so reordering members keeps their numbers; changing a number
        /// changes what any stored integer maps to.
        /// </summary>
        Immediate = 0,
        ExternalTrigger = 1,
        SoftwareTrigger = 2,
    }

    /// <summary>
    /// A single play type per request, not combinable. PlayArb is 0, which is both the language
    /// default and the "ArbPlayType.PlayArb" init string in IPowerServoParams.
    /// </summary>
    public enum ArbPlayType
    {
        PlayArb = 0,
        /// <summary>
        /// Numbering follows the plain, subset, sequence order; keep new types after
        /// PlayArbSequence (2) so existing values keep their meaning.
        /// </summary>
        PlayArbSubset = 1,
        PlayArbSequence = 2
    }

    /// <summary>
    /// The state of baseband power mode before power servo.
    /// </summary>
    [System.Flags]
    public enum BasebandPowerMode
    {
        /// <summary>
        /// baseband power mode is none.
        /// </summary>
        NONE = 0x00,
        /// <summary>
        /// Power servo.
        /// </summary>
        PowerServo = 0x1,
        /// <summary>
        /// User define.
        /// </summary>
        UserDefine = 0x2,
        /// <summary>
        /// RF blank
        /// </summary>
        RFBlank = 0x4
    }

    /// <summary>
    /// FFT acquisition length.
    /// </summary>
    public enum FFTAcquisitionLength
    {
        /// <summary>
        /// FFT 512.
        /// </summary>
        FFTAcquisitionLength_512 = 512,
        /// <summary>
        /// FFT 256.
        /// </summary>
        FFTAcquisitionLength_256 = 256,
        /// <summary>
        /// FFT 128.
        /// </summary>
        FFTAcquisitionLength_128 = 128,
        /// <summary>
        /// FFT 64.
        /// </summary>
        FFTAcquisitionLength_64 = 64,
        /// <summary>
        /// FFT 32.
        /// </summary>
        FFTAcquisitionLength_32 = 32,
        /// <summary>
        /// FFT 16.
        /// </summary>
        FFTAcquisitionLength_16 = 16,
        /// <summary>
        /// FFT 8.
        /// </summary>
        FFTAcquisitionLength_8 = 8,
        /// <summary>
        /// FFT 4.
        /// </summary>
        FFTAcquisitionLength_4 = 4,
        /// <summary>
        /// FFT 2.
        /// </summary>
        FFTAcquisitionLength_2 = 2
    }

    /// <summary>
    /// Only one window shape applies at a time. Uniform is 0, so an uninitialised field gets the
    /// uniform window rather than a tapered one.
    /// </summary>
    public enum FFTWindowShapeEnum
    {
        /// <summary>
        /// Values run 0 to 4 without gaps; any integer outside that range still casts to this type,
        /// so callers that switch on it need a default branch.
        /// </summary>
        Uniform = 0,
        Hann = 1,
        FlatTop = 2,
        HdrFlatTop = 3,
        Gaussian = 4,
    }

    /// <summary>
    /// If filter control mode is manual, you can control the centre frequency, but only the centre frequency.
    /// If filter control mode is auto, you can select if you want spectrum to be shown or suppressed. These cannot exist simultaneously.
    /// </summary>
    public enum IFFilterType
    {
        /// <summary>
        /// IFFilterType_160MHz.
        /// </summary>
        IFFilter_160MHz = 0,
        /// <summary>
        /// IFFilterType_80MHz.
        /// </summary>
        IFFilter_80MHz = 1,
        /// <summary>
        /// IFFilterType_40MHz.
        /// </summary>
        IFFilter_40MHz = 2,
        /// <summary>
        /// IFFilterType_10MHz.
        /// </summary>
        IFFilter_10MHz = 3
    }

    /// <summary>
    /// SquareRootMilliWatts is 0, so a field left unset reports IQ data in that unit, not in volts.
    /// </summary>
    public enum IQUnitsEnum
    {
        SquareRootMilliWatts = 0,
        Volts = 1,
    }

    /// <summary>
    /// Type about LoadArb.
    /// </summary>
    public enum LoadArbEnum
    {
        /// <summary>
        /// One load type per request. LoadNormalWaveform is 0, which matches the
        /// "LoadArbEnum.LoadNormalWaveform" init string in IPowerServoParams. The numbers run 0 to
        /// 6 without gaps, so a new type appended as 7 leaves the existing values unchanged.
        /// </summary>
        LoadNormalWaveform = 0,
        LoadShortWaveform = 1,
        GeneratePowerRampArb = 2,
        LoadArbDoubles = 3,
        LoadArDoublesWithMarkers = 4,
        LoadArbFloats = 5,
        LoadArbShorts = 6,
    }

    /// <summary>
    /// The actives of PowerServo's measurement.
    /// </summary>
    [System.Flags]
    public enum MeasurementActives
    {
        /// <summary>
        /// The power servo measurement is none.
        /// </summary>
        NONE = 0x0,
        /// <summary>
        /// The power servo measurement is executing.
        /// </summary>
        PowerServo = 0x1,
        /// <summary>
        /// The ACPR measurement is executing.
        /// </summary>
        ACPR = 0x2,
        /// <summary>
        /// The power servo measurement is harmonic.
        /// </summary>
        Harmonic = 0x4,
        /// <summary>
        /// The power servo measurement is IQ Acquisition.
        /// </summary>
        IQAcquisition = 0x8,
        /// <summary>
        /// The power servo measurement is power accumulation.
        /// </summary>
        PowerAccumulation = 0x10,
        /// <summary>
        /// The power servo measurement is power spectrum.
        /// </summary>
        PowerSpectrum = 0x20,
        /// <summary>
        /// The power servo measurement is Hw FFT Acquisition.
        /// </summary>
        HwFftAcquisition = 0x40,
    }

    /// <summary>
    /// VSG operation mode for statekey.
    /// </summary>
    public enum OperationMode
    {
        /// <summary>
        /// The operation mode is none.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// The operation mode is load arb.
        /// </summary>
        LoadArb = 1,
        /// <summary>
        /// The operation mode is measure sequence.
        /// </summary>
        MeasureSquence = 2,
        /// <summary>
        /// The operation mode is packet license.
        /// </summary>
        PacketLicense = 3,
        /// <summary>
        /// The operation mode is peer to peer.
        /// </summary>
        PeerToPeer = 4,
        //UsbAction
        usbAction = 5,
        //The all multi-thread(peer to peer,pwer servo,playArb) do at a time.
        MultiThread = 6,
        //Set Value
        SetValue=7,
        //Get Vlaue
        GetValue = 8,
    }

    /// <summary>
    /// The acitve types of packet license
    /// </summary>
    public enum PacketLicenseActives
    {
        /// <summary>
        /// The packet license action is none.
        /// </summary>
        NONE = 0x0,
        /// <summary>
        /// The lock the slot.
        /// </summary>
        LockSlot = 0x1,
        /// <summary>
        /// The reads the slot info.
        /// </summary>
        ReadSlot = 0x2,
        /// <summary>
        /// The restores the slot.
        /// </summary>
        RestoreSlot = 0x3,
        /// <summary>
        /// The updates the slot.
        /// </summary>
        UpdateSlot = 0x4,
        /// <summary>
        /// The Summary the slot.
        /// </summary>
        Summary = 0x5,
    }

    /// <summary>
    /// Data formats of peertopeer.
    /// </summary>
    public enum PeerToPeerDataFormatEnum
    {
        /// <summary>
        /// opaque data format.
        /// </summary>
        PeerToPeerDataFormatOpaque = 0,
        /// <summary>
        /// signed integer 8 bit data format.
        /// </summary>
        PeerToPeerDataFormatI8 = 1,
        /// <summary>
        /// signed integer 16 bit data format.
        /// </summary>
        PeerToPeerDataFormatI16 = 2,
        /// <summary>
        /// signed integer 32 bit data format.
        /// </summary>
        PeerToPeerDataFormatI32 = 3,
        /// <summary>
        /// float data format.
        /// </summary>
        PeerToPeerDataFormatF32 = 4,
        /// <summary>
        /// double float format.
        /// </summary>
        PeerToPeerDataFormatF64 = 5,
        /// <summary>
        /// Keysight 31 bit I (32 bit, shift left; sign extended) and 1 bit V data format
        /// </summary>
        PeerToPeerDataFormatK_I31V1 = 101,
        /// <summary>
        /// Keysight 24 bit I and 8 bit Q data format.
        /// </summary>
        PeerToPeerDataFormatK_I24M8 = 102
    }

    /// <summary>
    /// Roles for the port pair.
    /// </summary>
    public enum PeerToPeerPortRoleEnum
    {
        /// <summary>
        /// Master producer.
        /// </summary>
        MasterProducer = 0,
        /// <summary>
        /// Master consumer.
        /// </summary>
        MasterConsumer = 1,
        /// <summary>
        /// Slave producer.
        /// </summary>
        SlaveProducer = 2,
        /// <summary>
        /// Slave consumer.
        /// </summary>
        SlaveConsumer = 3
    }

    /// <summary>
    /// None is 0 and the data markers start at 1, so each member's value is its marker index plus
    /// one. For example, DataMarker0 is 1 and DataMarker3 is 4. Code that turns a marker index into
    /// this enum must add 1, or index 0 would map to None. The "SigGenMarker.None" init string for
    /// ArbRfBlankingMarker matches the 0 default.
    /// </summary>
    public enum SigGenMarker
    {
        /// <summary>
        /// Zero is reserved for "no marker"; it must not be reused for a real marker, or an unset
        /// field would select that marker.
        /// </summary>
        None = 0,
        DataMarker0 = 1,
        DataMarker1 = 2,
        DataMarker2 = 3,
        DataMarker3 = 4
    }

    /// <summary>
    /// Not a Flags enum: only one sync trigger output mode applies at a time. None is 0, so the
    /// default drives no sync trigger output.
    /// </summary>
    public enum SigGenSyncTriggerOut
    {
        None = 0,
        PerArb = 1,
        PerSequence = 2,
        PerSequenceStep = 3,
        /// <summary>
        /// DataMarker (4) selects output from a data marker rather than at an ARB or sequence
        /// boundary. Which marker is meant comes from SigGenMarker, not from this value.
        /// </summary>
        DataMarker = 4
    }

    /// <summary>
    /// Spectrum averages type.
    /// </summary>
    public enum SpectrumAveragesType
    {
        /// <summary>
        /// Off.
        /// </summary>
        Off = 0,
        /// <summary>
        /// CountedPeak.
        /// </summary>
        CountedPeak = 1,
        /// <summary>
        /// CountedRms.
        /// </summary>
        CountedRms = 2,
        /// <summary>
        /// TimePeak.
        /// </summary>
        TimePeak = 3,
        /// <summary>
        /// TimeRms.
        /// </summary>
        TimeRms = 4
    }

    /// <summary>
    /// The trigger mode.
    /// </summary>
    public enum TriggerMode
    {
        /// <summary>
        /// Level mode for trigger.
        /// </summary>
        Level = 0,
        /// <summary>
        /// Pulse mode for trigger.
        /// </summary>
        Pulse = 1
    }

    /// <summary>
    /// Specify output trigger route.
    /// </summary>
    public enum TriggerOutRoute
    {
        /// <summary>
        /// front panel.
        /// </summary>
        FrontPanel = 1,
        /// <summary>
        /// default setup.
        /// </summary>
        Internal = 2,
        /// <summary>
        /// PXI0.
        /// </summary>
        PXI0 = 3,
        /// <summary>
        /// PXI1.
        /// </summary>
        PXI1 = 4,
        /// <summary>
        /// PXI2.
        /// </summary>
        PXI2 = 5,
        /// <summary>
        /// PXI3.
        /// </summary>
        PXI3 = 6,
        /// <summary>
        /// PXI4.
        /// </summary>
        PXI4 = 7,
        /// <summary>
        /// PXI5.
        /// </summary>
        PXI5 = 8,
        /// <summary>
        /// PXI6.
        /// </summary>
        PXI6 = 9,
        /// <summary>
        /// PXI7.
        /// </summary>
        PXI7 = 10
    }

    /// <summary>
    /// Usb action manual state.
    /// </summary>
    public enum UsbActionStatus
    {
        /// <summary>
        /// get maual devs
        /// </summary>
        GetDevNames = 0,
        /// <summary>
        /// auto connect usb device by userself
        /// </summary>
        ConnectUsbDevices = 1,
        /// <summary>
        /// dis connect a usb dev by userself
        /// </summary>
        DisConectUsbDevices = 2,
        // Names the second copy of this enum used for the same two actions.
        ConnectDev = ConnectUsbDevices,
        DisConnectDev = DisConectUsbDevices
    }
}
