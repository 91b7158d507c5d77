/*
 * Carries the results of a power servo run from the algorithm to event handlers: setup and
 * measurement timings, signal generator ARB and modulation state, the servo outcome, ACPR,
 * harmonic, power, IQ, spectrum and FFT data, packet license details, peer-to-peer transfer
 * settings, USB device names and connection status. Each value sits in a private field that is
 * read through a getter-only property and written through a public Set method, so a producer fills
 * the object with setter calls before handing it on. Nothing here validates, derives or
 * cross-checks values. Each setter simply overwrites its own field.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerServo
{
    /// <summary>
    /// Results of a power servo run (ICompleteEventArgs): the setup times and the signal
    /// generator's ARB and modulation state it ended with. Setters store arrays by reference.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs
    {
        /// <summary>
        /// The class is [Serializable] and does no custom serialization, so the default formatters
        /// store these fields by their names. Renaming, retyping or removing a field changes which
        /// stored data maps onto it, and any type added as a field must itself be serializable.
        /// </summary>
        private double m_Time_SetupVsg;
        private double m_ArbSampleRate;
        private double m_ArbRmsValue;
        private double m_ArbScaleFactor;
        private string m_ArbCatalogContents;
        private long m_ArbAvailableMemory;
        private long m_ArbAllocatedMemory;
        private long m_ArbLargestBlockMemory;
        /// <summary>
        /// Both Vsg flags are stored independently of each other and of the ARB values above.
        /// Setting one never touches the other.
        /// </summary>
        private bool m_VsgModulationEnable;
        private bool m_VsgArbStateEnable;
        private double m_Time_SetupVsa;
        private IFFilterType m_IFFilterType;
        private double m_Time_SetVsaTestFreq;
        private double m_Time_SetVsgTestFreq;
        /// <summary>
        /// Every field starts at its type's default (0, false, null, or the enum member with value
        /// zero) and keeps it until its setter runs. A reader therefore cannot tell an unset timing
        /// from a real zero.
        /// </summary>
        private double m_Time_PowerServo;
        private double m_Pout_ChannelPower;
        /// <summary>
        /// ServoCount, ServoPass and OverloadInServo are set separately. ServoPass is not computed
        /// from the count or the overload flag, and an unset ServoPass reads false, the same as a
        /// failed servo.
        /// </summary>
        private int m_ServoCount;
        private bool m_ServoPass;
        private bool m_OverloadInServo;
        private double m_VsgRFPower;
        private double m_RealVsgOutputPower;
        private double m_VsgBasebandPower;
        private double m_AcprRefValue;
        /// <summary>
        /// AcprValue and AcprOverload are separate arrays whose lengths are not tied together. If a
        /// producer sets three ACPR values and two overload flags, a reader indexing both with the
        /// same loop goes out of range at index 2.
        /// </summary>
        private double[] m_AcprValue;
        private bool[] m_AcprOverload;
        private double m_Time_AcprMeas;
        private double[] m_HarmData;
        private bool m_HarmOverload;
        private double m_PwrData;
        private bool m_PwrOverload;
        private double[] m_IQData;
        private bool m_IQOverload;
        /// <summary>
        /// IQAcqPoints is stored apart from IQData and never compared with IQData.Length, so the
        /// two need not agree.
        /// </summary>
        private int m_IQAcqPoints;
        private double[] m_SpectrumData;
        private bool m_SpecOverload;
        /// <summary>
        /// SpectrumBins is a separate count, like ActualFftSize for RawFftData. For example,
        /// SetSpectrumBins(401) after SetSpectrumData with a 200-element array keeps both values
        /// exactly as given.
        /// </summary>
        private int m_SpectrumBins;
        private double m_SpecFreqStart;
        private double m_SpecFreqDelta;
        private double m_FftPwrData;
        private bool m_FftPwrOverload;
        private double[] m_RawFftData;
        private int m_ActualFftSize;
        /// <summary>
        /// The license info object is kept by reference, not copied, so later changes to that
        /// object show through this property.
        /// </summary>
        private PacketLicenseInfo m_PacketLicenseInfo;
        private string m_Summary;
        private bool m_PacketLicenseOperationStatus;
        /// <summary>
        /// Both peer-to-peer port arrays are held by reference. Replacing an element in the array
        /// that was passed in changes what every later reader sees.
        /// </summary>
        private PeerToPeerPort[] m_VsgAvailablePeerToPeerPorts;
        private PeerToPeerDataFormatEnum m_VsgPeerToPeerDataformat;
        private long m_VsgPeerToPeerNumBytes;
        private VsgModulationType m_VsgPeerToPeerModulationType;
        /// <summary>
        /// Because this is a short, only values from -32768 to 32767 fit. A caller holding an int
        /// must cast, and an unchecked cast wraps, so 40000 is stored as -25536.
        /// </summary>
        private short m_VsgPeerToPeerSpace;
        private long m_VsgPeerToPeerOffset;
        private int m_VsgPeerToPeerJobId;
        private PeerToPeerPort[] m_VsaAvailablePeerToPeerPorts;
        private PeerToPeerDataFormatEnum m_VsaPeerToPeerDataFormat;
        private double m_VsaPeerToPeerScalFactor;
        private bool m_VsaPeerToPeerOverload;
        private long m_VsaPeerToPeerNumBytes;
        private int m_VsaPeerToPeerJobId;
        /// <summary>
        /// Stays null until SetUsbDevsName runs, so readers must check for null before enumerating
        /// it.
        /// </summary>
        private string[] m_UsbDevsName;
        private string m_ConnectStatus;
        private string m_DisConnectStatus;
        /// <summary>
        /// This flag is only stored. Nothing in this class acts on it, and none of the setters or
        /// getters takes a lock.
        /// </summary>
        private bool m_MultiThreadCompleteEvent;
        /// <summary>
        /// Despite its name, GetValue is a plain string property with a setter like the others, not
        /// a method.
        /// </summary>
        private string m_GetValue;

        /// <summary>
        /// Properties expose only getters, and writes go through the public Set methods. Code
        /// holding the concrete type can therefore still change a value after the object has
        /// reached handlers.
        /// </summary>
        public double Time_SetupVsg { get { return m_Time_SetupVsg; } }
        public void SetTime_SetupVsg(double arg) { m_Time_SetupVsg = arg; }
        public double ArbSampleRate { get { return m_ArbSampleRate; } }
        public void SetArbSampleRate(double arg) { m_ArbSampleRate = arg; }
        public double ArbRmsValue { get { return m_ArbRmsValue; } }
        public void SetArbRmsValue(double arg) { m_ArbRmsValue = arg; }
        public double ArbScaleFactor { get { return m_ArbScaleFactor; } }
        public void SetArbScaleFactor(double arg) { m_ArbScaleFactor = arg; }
        public string ArbCatalogContents { get { return m_ArbCatalogContents; } }
        public void SetArbCatalogContents(string arg) { m_ArbCatalogContents = arg; }
        public long ArbAvailableMemory { get { return m_ArbAvailableMemory; } }
        public void SetArbAvailableMemory(long arg) { m_ArbAvailableMemory = arg; }
        public long ArbAllocatedMemory { get { return m_ArbAllocatedMemory; } }
        public void SetArbAllocatedMemory(long arg) { m_ArbAllocatedMemory = arg; }
        public long ArbLargestBlockMemory { get { return m_ArbLargestBlockMemory; } }
        public void SetArbLargestBlockMemory(long arg) { m_ArbLargestBlockMemory = arg; }
        public bool VsgModulationEnable { get { return m_VsgModulationEnable; } }
        public void SetVsgModulationEnable(bool arg) { m_VsgModulationEnable = arg; }
        public bool VsgArbStateEnable { get { return m_VsgArbStateEnable; } }
        public void SetVsgArbStateEnable(bool arg) { m_VsgArbStateEnable = arg; }
        public double Time_SetupVsa { get { return m_Time_SetupVsa; } }
        public void SetTime_SetupVsa(double arg) { m_Time_SetupVsa = arg; }
        public IFFilterType IFFilterType { get { return m_IFFilterType; } }
        /// <summary>
        /// The property shares its name with its type, which C# allows. Inside this class the bare
        /// name IFFilterType is resolved by context to either the property or the type.
        /// </summary>
        public void SetIFFilterType(IFFilterType arg) { m_IFFilterType = arg; }
        public double Time_SetVsaTestFreq { get { return m_Time_SetVsaTestFreq; } }
        public void SetTime_SetVsaTestFreq(double arg) { m_Time_SetVsaTestFreq = arg; }
        public double Time_SetVsgTestFreq { get { return m_Time_SetVsgTestFreq; } }
        public void SetTime_SetVsgTestFreq(double arg) { m_Time_SetVsgTestFreq = arg; }
        public double Time_PowerServo { get { return m_Time_PowerServo; } }
        public void SetTime_PowerServo(double arg) { m_Time_PowerServo = arg; }
        public double Pout_ChannelPower { get { return m_Pout_ChannelPower; } }
        public void SetPout_ChannelPower(double arg) { m_Pout_ChannelPower = arg; }
        public int ServoCount { get { return m_ServoCount; } }
        public void SetServoCount(int arg) { m_ServoCount = arg; }
        public bool ServoPass { get { return m_ServoPass; } }
        public void SetServoPass(bool arg) { m_ServoPass = arg; }
        public bool OverloadInServo { get { return m_OverloadInServo; } }
        public void SetOverloadInServo(bool arg) { m_OverloadInServo = arg; }
        public double VsgRFPower { get { return m_VsgRFPower; } }
        public void SetVsgRFPower(double arg) { m_VsgRFPower = arg; }
        public double RealVsgOutputPower { get { return m_RealVsgOutputPower; } }
        public void SetRealVsgOutputPower(double arg) { m_RealVsgOutputPower = arg; }
        public double VsgBasebandPower { get { return m_VsgBasebandPower; } }
        public void SetVsgBasebandPower(double arg) { m_VsgBasebandPower = arg; }
        public double AcprRefValue { get { return m_AcprRefValue; } }
        public void SetAcprRefValue(double arg) { m_AcprRefValue = arg; }
        public double[] AcprValue { get { return m_AcprValue; } }
        /// <summary>
        /// The array is kept, not copied. After SetAcprValue(a) and a[0] = 5.0, AcprValue[0] also
        /// reads 5.0, and a handler writing into the returned array changes it for every other
        /// handler.
        /// </summary>
        public void SetAcprValue(double[] arg) { m_AcprValue = arg; }
        public bool[] AcprOverload { get { return m_AcprOverload; } }
        public void SetAcprOverload(bool[] arg) { m_AcprOverload = arg; }
        public double Time_AcprMeas { get { return m_Time_AcprMeas; } }
        public void SetTime_AcprMeas(double arg) { m_Time_AcprMeas = arg; }
        public double[] HarmData { get { return m_HarmData; } }
        public void SetHarmData(double[] arg) { m_HarmData = arg; }
        public bool HarmOverload { get { return m_HarmOverload; } }
        public void SetHarmOverload(bool arg) { m_HarmOverload = arg; }
        public double PwrData { get { return m_PwrData; } }
        public void SetPwrData(double arg) { m_PwrData = arg; }
        public bool PwrOverload { get { return m_PwrOverload; } }
        public void SetPwrOverload(bool arg) { m_PwrOverload = arg; }
        public double[] IQData { get { return m_IQData; } }
        /// <summary>
        /// The IQ samples array is stored as passed, and a null argument makes IQData null again.
        /// </summary>
        public void SetIQData(double[] arg) { m_IQData = arg; }
        public bool IQOverload { get { return m_IQOverload; } }
        public void SetIQOverload(bool arg) { m_IQOverload = arg; }
        public int IQAcqPoints { get { return m_IQAcqPoints; } }
        public void SetIQAcqPoints(int arg) { m_IQAcqPoints = arg; }
        public double[] SpectrumData { get { return m_SpectrumData; } }
        /// <summary>
        /// SpectrumData is returned as stored. A handler sorting or scaling it in place alters the
        /// data every other handler receives.
        /// </summary>
        public void SetSpectrumData(double[] arg) { m_SpectrumData = arg; }
        public bool SpecOverload { get { return m_SpecOverload; } }
        public void SetSpecOverload(bool arg) { m_SpecOverload = arg; }
        public int SpectrumBins { get { return m_SpectrumBins; } }
        public void SetSpectrumBins(int arg) { m_SpectrumBins = arg; }
        public double SpecFreqStart { get { return m_SpecFreqStart; } }
        public void SetSpecFreqStart(double arg) { m_SpecFreqStart = arg; }
        public double SpecFreqDelta { get { return m_SpecFreqDelta; } }
        public void SetSpecFreqDelta(double arg) { m_SpecFreqDelta = arg; }
        public double FftPwrData { get { return m_FftPwrData; } }
        public void SetFftPwrData(double arg) { m_FftPwrData = arg; }
        public bool FftPwrOverload { get { return m_FftPwrOverload; } }
        public void SetFftPwrOverload(bool arg) { m_FftPwrOverload = arg; }
        public double[] RawFftData { get { return m_RawFftData; } }
        /// <summary>
        /// The raw FFT array is held by reference, like the other array fields. Its length is not
        /// checked against ActualFftSize when either is set.
        /// </summary>
        public void SetRawFftData(double[] arg) { m_RawFftData = arg; }
        public int ActualFftSize { get { return m_ActualFftSize; } }
        public void SetActualFftSize(int arg) { m_ActualFftSize = arg; }
        public PacketLicenseInfo PacketLicenseInfo { get { return m_PacketLicenseInfo; } }
        public void SetPacketLicenseInfo(PacketLicenseInfo arg) { m_PacketLicenseInfo = arg; }
        public string Summary { get { return m_Summary; } }
        /// <summary>
        /// Summary is free text that stays null until set. Nothing builds it from the other fields.
        /// </summary>
        public void SetSummary(string arg) { m_Summary = arg; }
        public bool PacketLicenseOperationStatus { get { return m_PacketLicenseOperationStatus; } }
        public void SetPacketLicenseOperationStatus(bool arg) { m_PacketLicenseOperationStatus = arg; }
        public PeerToPeerPort[] VsgAvailablePeerToPeerPorts { get { return m_VsgAvailablePeerToPeerPorts; } }
        public void SetVsgAvailablePeerToPeerPorts(PeerToPeerPort[] arg) { m_VsgAvailablePeerToPeerPorts = arg; }
        public PeerToPeerDataFormatEnum VsgPeerToPeerDataformat { get { return m_VsgPeerToPeerDataformat; } }
        public void SetVsgPeerToPeerDataformat(PeerToPeerDataFormatEnum arg) { m_VsgPeerToPeerDataformat = arg; }
        public long VsgPeerToPeerNumBytes { get { return m_VsgPeerToPeerNumBytes; } }
        public void SetVsgPeerToPeerNumBytes(long arg) { m_VsgPeerToPeerNumBytes = arg; }
        public VsgModulationType VsgPeerToPeerModulationType { get { return m_VsgPeerToPeerModulationType; } }
        public void SetVsgPeerToPeerModulationType(VsgModulationType arg) { m_VsgPeerToPeerModulationType = arg; }
        public short VsgPeerToPeerSpace { get { return m_VsgPeerToPeerSpace; } }
        /// <summary>
        /// Takes a short directly, so the range limit on the field applies at this call.
        /// </summary>
        public void SetVsgPeerToPeerSpace(short arg) { m_VsgPeerToPeerSpace = arg; }
        public long VsgPeerToPeerOffset { get { return m_VsgPeerToPeerOffset; } }
        public void SetVsgPeerToPeerOffset(long arg) { m_VsgPeerToPeerOffset = arg; }
        public int VsgPeerToPeerJobId { get { return m_VsgPeerToPeerJobId; } }
        public void SetVsgPeerToPeerJobId(int arg) { m_VsgPeerToPeerJobId = arg; }
        public PeerToPeerPort[] VsaAvailablePeerToPeerPorts { get { return m_VsaAvailablePeerToPeerPorts; } }
        public void SetVsaAvailablePeerToPeerPorts(PeerToPeerPort[] arg) { m_VsaAvailablePeerToPeerPorts = arg; }
        public PeerToPeerDataFormatEnum VsaPeerToPeerDataFormat { get { return m_VsaPeerToPeerDataFormat; } }
        public void SetVsaPeerToPeerDataFormat(PeerToPeerDataFormatEnum arg) { m_VsaPeerToPeerDataFormat = arg; }
        public double VsaPeerToPeerScalFactor { get { return m_VsaPeerToPeerScalFactor; } }
        public void SetVsaPeerToPeerScalFactor(double arg) { m_VsaPeerToPeerScalFactor = arg; }
        public bool VsaPeerToPeerOverload { get { return m_VsaPeerToPeerOverload; } }
        public void SetVsaPeerToPeerOverload(bool arg) { m_VsaPeerToPeerOverload = arg; }
        public long VsaPeerToPeerNumBytes { get { return m_VsaPeerToPeerNumBytes; } }
        public void SetVsaPeerToPeerNumBytes(long arg) { m_VsaPeerToPeerNumBytes = arg; }
        public int VsaPeerToPeerJobId { get { return m_VsaPeerToPeerJobId; } }
        /// <summary>
        /// The Vsa job id is independent of the Vsg job id. Setting one never changes the other,
        /// and both start at 0.
        /// </summary>
        public void SetVsaPeerToPeerJobId(int arg) { m_VsaPeerToPeerJobId = arg; }
        public string[] UsbDevsName { get { return m_UsbDevsName; } }
        public void SetUsbDevsName(string[] arg) { m_UsbDevsName = arg; }
        public string ConnectStatus { get { return m_ConnectStatus; } }
        /// <summary>
        /// ConnectStatus and DisConnectStatus are separate strings. Setting one leaves the other at
        /// its previous value or null.
        /// </summary>
        public void SetConnectStatus(string arg) { m_ConnectStatus = arg; }
        public string DisConnectStatus { get { return m_DisConnectStatus; } }
        public void SetDisConnectStatus(string arg) { m_DisConnectStatus = arg; }
        public bool MultiThreadCompleteEvent { get { return m_MultiThreadCompleteEvent; } }
        /// <summary>
        /// Only records the flag. Completion handling elsewhere may read it, but this class does
        /// nothing with it.
        /// </summary>
        public void SetMultiThreadCompleteEvent(bool arg) { m_MultiThreadCompleteEvent = arg; }
        public string GetValue { get { return m_GetValue; } }
        /// <summary>
        /// Overwrites the stored string each time it is called, so the last call wins and earlier
        /// values are lost.
        /// </summary>
        public void SetGetValue(string arg) { m_GetValue = arg; }
    }
}
