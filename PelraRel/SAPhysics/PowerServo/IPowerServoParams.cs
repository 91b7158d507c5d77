using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.PowerServo
{
    /// <summary>
    /// Power servo parameters interface.
    /// </summary>
    public interface IPowerServoParams
    {
        #region Load Arb

        /// <summary>
        /// The operation mode of PowerServo.
        /// </summary>
        [RequestInitStringAttribute("OperationMode.LoadArb")]
        OperationMode OperationMode { get; set; }

        /// <summary>
        /// The action method of PowerServo.
        /// </summary>
        [RequestInitStringAttribute("ActionMethodEnum.VsgArbInformation")]
        ActionMethodEnum ActionMethod { get; set; }

        /// <summary>
        /// The specified waveform's file full path and the file is in local file system.
        /// </summary>
        [RequestInitStringAttribute("null")]
        string WaveformFilePath { get; set; }

        /// <summary>
        /// Specify a waveform.    
        /// </summary>
        [RequestInitStringAttribute("null")]
        string WaveformId { get; set; }

        /// <summary>
        /// Specifies a waveform name or path of waveform catalog.
        /// </summary>
        [RequestInitStringAttribute("null")]
        string WaveformReferenceName { get; set; }

        /// <summary>
        /// The waveform load type.
        /// </summary>
        [RequestInitStringAttribute("LoadArbEnum.LoadNormalWaveform")]
        LoadArbEnum LoadWaveformType { get; set; }

        /// <summary>
        /// The length set to the loaded arb.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double LengthToLoad { get; set; }

        /// <summary>
        /// The loaded arb copied from the file charted from a specified offset.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double StartOffset { get; set; }

        /// <summary>
        /// The minimum power for creating RampArb.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double MinPower { get; set; }

        /// <summary>
        /// The maximum power for creating RampArb.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double MaxPower { get; set; }

        /// <summary>
        /// The duration for generate power ramp.
        /// </summary>
        [RequestInitStringAttribute("0.1")]
        double RampArbDuration { get; set; }

        /// <summary>
        /// Hte SampleRate for  generate power ramp.
        /// </summary>
        [RequestInitStringAttribute("1e7")]
        double RampArbSampleRate { get; set; }

        /// <summary>
        /// The RMS value of the read waveform data in milliWatts.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double ArbRmsValue { get; set; }

        /// <summary>
        /// The scale factor.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double ArbScaleFactor { get; set; }

        /// <summary>
        /// The sample rate of IQ acquisition.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double ArbSampleRate { get; set; }

        /// <summary>
        /// The arb.
        /// </summary>
        [RequestInitStringAttribute("null")]
        double[] ArbDoubles { get; set; }

        /// <summary>
        /// The arb as floats.
        /// </summary>
        [RequestInitStringAttribute("null")]
        float[] ArbFloats { get; set; }

        /// <summary>
        /// The arb as shorts.
        /// </summary>
        [RequestInitStringAttribute("null")]
        short[] ArbShorts { get; set; }

        /// <summary>
        /// the arb rf blanking marker.
        /// </summary>
        [RequestInitStringAttribute("SigGenMarker.None")]
        SigGenMarker ArbRfBlankingMarker { get; set; }

        /// <summary>
        /// The arb markers.
        /// </summary>
        [RequestInitStringAttribute("null")]
        byte[] ArbMarkers { get; set; }

        /// <summary>
        /// The play type of Arb PowerServo.
        /// </summary>
        [RequestInitStringAttribute("ArbPlayType.PlayArb")]
        ArbPlayType ArbPlayType { get; set; }

        /// <summary>
        /// The duration of play arb.
        /// </summary>
        [RequestInitStringAttribute("0.1")]
        double ArbPlayDuration { get; set; }

        /// <summary>
        /// The start event of play arb.
        /// </summary>
        [RequestInitStringAttribute("ArbPlayStartEvent.Immediate")]
        ArbPlayStartEvent ArbPlayStartEvent { get; set; }

        /// <summary>
        /// The lead time for generate Pulse arb data.
        /// </summary>
        [RequestInitStringAttribute("0.1")]
        double LeadTime { get; set; }

        /// <summary>
        /// The duty cycle for generate Pulse arb data.
        /// </summary>
        [RequestInitStringAttribute("0.5")]
        double DutyCycle { get; set; }

        /// <summary>
        /// To generate Pulse arb data.  if true generate pulse arb sequnce data , else get one period data from pulse arb.
        /// </summary>
        [RequestInitStringAttribute("false")]
        bool GeneratePulseArbSequence { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("1e6")]
        double VsgCenterFreq { get; set; }

        /// <summary>
        /// The Vsg offset frequency for RF stage.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double VsgOffsetFreq { get; set; }

        /// <summary>
        /// The Output signal source for Vsg.
        /// </summary>
        [RequestInitStringAttribute("QUAVIRIXSourceRFIO.RFO_1")]
        QUAVIRIXSourceRFIO SignalOutput { get; set; }

        /// <summary>
        /// The Vsg start output power when measurement is pesudo power and not power servo.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double OutputPower { get; set; }

        /// <summary>
        /// The Vsg RF output state.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool OutputEnable { get; set; }

        /// <summary>
        /// The Settings output power limit.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double OutputMaxLimit { get; set; }

        /// <summary>
        /// The offset time frequency for base band phase alignment with RF.
        /// Unit is sample times.
        /// if it is zero and not support the value, return exception.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double BasebandDelay { get; set; }

        /// <summary>
        /// The baseband gain balance of Vsg.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double BasebandGainBalance { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool StartPlaybackOn10MHzClock { get; set; }

        /// <summary>
        /// Set or query a modulation enable.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool ModulationEnable { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool ArbStateEnable { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("WorkOptimization.Speed")]
        WorkOptimization VsgWorkOptimization { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("new TriggerOutputInfo[0]")]
        TriggerOutputInfo[] TriggerOutputs { get; set; }

        /// <summary>
        /// The trigger source of Vsg.
        /// </summary>
        [RequestInitStringAttribute("CRFSTriggerSource.Free")]
        CRFSTriggerSource VsgTriggerSource { get; set; }

        /// <summary>
        /// The trigger delay of Vsg.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double VsgTriggerDelay { get; set; }

        /// <summary>
        /// The trigger holdoff of Vsg.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double VsgTriggerHoldoff { get; set; }

        /// <summary>
        /// The trigger timeout of Vsg.
        /// </summary>
        [RequestInitStringAttribute("0")]
        int VsgTriggerTimeout { get; set; }

        /// <summary>
        /// The trigger timeout mode of Vsg.
        /// </summary>
        [RequestInitStringAttribute("TriggerTimeoutMode.WaitInfinite")]
        TriggerTimeoutMode VsgTriggerTimeoutMode { get; set; }

        /// <summary>
        /// The trigger level of Vsg.
        /// </summary>
        [RequestInitStringAttribute("1.2")]
        double VsgTriggerLevel { get; set; }

        /// <summary>
        /// The trigger slope of Vsg.
        /// </summary>
        [RequestInitStringAttribute("TriggerSlope.Positive")]
        TriggerSlope VsgTriggerSlope { get; set; }

        /// <summary>
        /// The trigger enabled.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool VsgTriggerEnabled { get; set; }

        /// <summary>
        /// The trigger termination of Vsg.
        /// </summary>
        [RequestInitStringAttribute("TriggerTermination.HighImpedance")]
        TriggerTermination VsgTriggerTermination { get; set; }

        /// <summary>
        /// The trigger input mode of Vsg.
        /// </summary>
        [RequestInitStringAttribute("TriggerMode.Pulse")]
        TriggerMode VsgTriggerInputMode { get; set; }

        /// <summary>
        /// The trigger pulse width of Vsg.
        /// </summary>
        [RequestInitStringAttribute("1.0e-6")]
        double VsgTriggerPulseWidth { get; set; }

        /// <summary>
        /// The trigger High value for masking the glitch.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double VsgTriggerGlitchMaskHigh { get; set; }

        /// <summary>
        /// The trigger low value for masking the glitch.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double VsgTriggerGlitchMaskLow { get; set; }

        /// <summary>
        /// PowerServo next trigger action enum.
        /// </summary>
        [RequestInitStringAttribute("CRFSNextTriggerAction.Ignore")]
        CRFSNextTriggerAction NextTriggerAction { get; set; }

        /// <summary>
        /// PowerServo playback mode enum.
        /// </summary>
        [RequestInitStringAttribute("CRFSPlaybackMode.Continuous")]
        CRFSPlaybackMode PlaybackMode { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("1")]
        int PlayCount { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool ArbRestart { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("TriggerRouteDestination.NONE")]
        TriggerRouteDestination VsgTriggerRouteOutDestination { get; set; }
        #endregion

        #region Vsgpower

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("1e6")]
        double VsaCenterFreq { get; set; }

        /// <summary>
        /// The offset frequency of Vsa of the RF stage.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double VsaOffsetFreq { get; set; }

        /// <summary>
        /// Specifies the input signal source for VSA.
        /// </summary>
        [RequestInitStringAttribute("SignalInput.RFInputOutput1")]
        SignalInput SignalInput { get; set; }

        /// <summary>
        /// The IFrontEndSetup for VSA.
        /// </summary>
        [RequestInitStringAttribute("null")]
        [RequestCategoryAttribute("Front End Ranging")]
        IFrontEndSetup FrontEndSetup { get; set; }

        /// <summary>
        /// The measurement enable choice.
        /// </summary>
        [RequestInitStringAttribute("MeasurementActives.PowerServo")]
        MeasurementActives MeasurementActives { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("new AcquisitionInfo()")]
        AcquisitionInfo PowerServoAcquisitionInfo { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("new AcquisitionInfo()")]
        AcquisitionInfo ACPRAcquisitionInfo { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("new AcquisitionInfo()")]
        AcquisitionInfo HarmonicAcquisitionInfo { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("new AcquisitionInfo()")]
        AcquisitionInfo IQAcquisitionInfo { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("new AcquisitionInfo()")]
        AcquisitionInfo PowerAccumulationAcquisitionInfo { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("new AcquisitionInfo()")]
        AcquisitionInfo PowerSpectrumAcquisitionInfo { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("new AcquisitionInfo()")]
        AcquisitionInfo HwFftAcquisitionInfo { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("WorkOptimization.Speed")]
        WorkOptimization VsaWorkOptimization { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool RestartSourcePlayOnArm { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool IFFilterAutoMode { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("IFFilterType.IFFilter_160MHz")]
        IFFilterType IFFilterType { get; set; }

        /// <summary>
        /// The trigger source type for VSA.
        /// </summary>
        [RequestInitStringAttribute("TriggerSource.Free")]
        TriggerSource TriggerSource { get; set; }

        /// <summary>
        /// The trigger delay for VSA.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double TriggerDelay { get; set; }

        /// <summary>
        /// The holdoff after trigger for VSA.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double TriggerHoldoff { get; set; }

        /// <summary>
        /// The trigger timeout value for VSA.
        /// </summary>
        [RequestInitStringAttribute("0")]
        int TriggerTimeout { get; set; }

        /// <summary>
        /// The trigger timeout mode for VSA trigger operation.
        /// </summary>
        [RequestInitStringAttribute("TriggerTimeoutMode.WaitInfinite")]
        TriggerTimeoutMode TriggerTimeoutMode { get; set; }

        /// <summary>
        /// The trigger level for VSA.
        /// </summary>
        [RequestInitStringAttribute("1.2")]
        double TriggerLevel { get; set; }

        /// <summary>
        /// The edge type when the VSA is in trigger operation.
        /// </summary>
        [RequestInitStringAttribute("TriggerSlope.Positive")]
        TriggerSlope TriggerSlope { get; set; }

        /// <summary>
        /// VSA trigger enabled.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool TriggerEnabled { get; set; }

        /// <summary>
        /// The trigger termination signal for VSA trigger operation.
        /// </summary>
        [RequestInitStringAttribute("TriggerTermination.HighImpedance")]
        TriggerTermination TriggerTermination { get; set; }

        /// <summary>
        /// The trigger mode for VSA trigger operation.
        /// </summary>
        [RequestInitStringAttribute("TriggerMode.Level")]
        TriggerMode TriggerInputMode { get; set; }

        /// <summary>
        /// To specify the level to mask anything below that the instrument ignores.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double TriggerGlitchMaskHigh { get; set; }

        /// <summary>
        /// To specify the level to mask anything above that the instrument ignores.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double TriggerGlitchMaskLow { get; set; }

        /// <summary>
        /// To configure the route output trigger for VSA.
        /// </summary>
        [RequestInitStringAttribute("TriggerRouteDestination.NONE")]
        TriggerRouteDestination TriggerRouteOutDestination { get; set; }

        /// <summary>
        /// To configure the route input trigger for VSA.
        /// </summary>
        [RequestInitStringAttribute("TriggerSource.Free")]
        TriggerSource TriggerRouteInSource { get; set; }

        #endregion

        #region Power Ramp

        /// <summary>
        /// The Power Margin for ramp.
        /// </summary>
        [RequestInitStringAttribute("0.05")]
        double PoutMargin { get; set; }

        /// <summary>
        /// The target power for ramp.
        /// </summary>
        [RequestInitStringAttribute("-10.0")]
        double TargetPout { get; set; }

        /// <summary>
        /// The power headroom compensation.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double PowerServoHeadRoom { get; set; }

        #endregion

        #region ACPR

        /// <summary>
        /// The acquisition trace average number of ACPR.
        /// </summary>
        [RequestInitStringAttribute("1")]
        int AcprAvgNum { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("true")]
        bool UseChanPwrForRef { get; set; }

        #endregion

        #region Harmonics

        /// <summary>
        /// The harmonic ACPR maxmium number
        /// </summary>
        [RequestInitStringAttribute("1")]
        ushort MaxHarmNum { get; set; }

        /// <summary>
        /// The state of baseband power mode before power servo.
        /// </summary>
        [RequestInitStringAttribute("BasebandPowerMode.PowerServo")]
        BasebandPowerMode BasebandPowerMode { get; set; }

        /// <summary>
        /// The user defined power.
        /// </summary>
        [RequestInitStringAttribute("0.0")]
        double UserDefinePower { get; set; }

        /// <summary>
        /// PowerServo RFBlank level.
        /// </summary>
        [RequestInitStringAttribute("-50.0")]
        double RFBlank { get; set; }

        /// <summary>
        /// If IM3Optimization is enabled and main signal has 2 tone testing signal,
        /// than IM3 component adjust by abs(2*ADJ - ALT1)/2
        /// </summary>
        [RequestInitStringAttribute("false")]
        bool IM3OptimizationSwitch { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("false")]
        bool NoiseFigurePath { get; set; }
        #endregion

        #region PacketLicense

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("PacketLicenseActives.NONE")]
        PacketLicenseActives PacketLicenseActives { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("0")]
        ushort SlotIndex { get; set; }

        #endregion

        #region Settings

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("null")]
        string DrectoryName { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("null")]
        string FileName { get; set; }

        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("null")]
        string WaveformIdentifier { get; set; }

        #endregion

        #region PeerToPeer

        /// <summary>
        /// Roles for the VSG port pair.
        /// </summary>
        [RequestInitStringAttribute("PeerToPeerPortRoleEnum.MasterConsumer")]
        PeerToPeerPortRoleEnum VsgPeerToPeerPortRole { get; set; }
        /// <summary>
        /// Specifies the modulation type.
        /// </summary>
        [RequestInitStringAttribute("VsgModulationType.VsgModulationTypeIQ32")]
        VsgModulationType VsgPeerToPeerModulationType { get; set; }
        /// <summary>
        /// Specifies the space, in samples, between the peer to peer elements in the transfer.
        /// </summary>
        [RequestInitStringAttribute("1")]
        short VsgPeerToPeerSpace { get; set; }
        /// <summary>
        /// Specifies the offset after the configured trigger for the transfer to begin. The offset is specified in samples.
        /// </summary>
        [RequestInitStringAttribute("0")]
        long VsgPeerToPeerOffset { get; set; }
        /// <summary>
        /// Specifies the VSTATE session id for the peer..
        /// </summary>
        [RequestInitStringAttribute("0")]
        int VsgPeerToPeerVisaSessionID { get; set; }
        /// <summary>
        /// Only effective when VSG playback is looping, which is specified in setup {OperationMode.LoadArb}.
        /// </summary>
        [RequestInitStringAttribute("1")]
        short VsgPeerSpace { get; set; }

        /// <summary>
        /// Only effective when VSG playback is looping, which is specified in setup {OperationMode.LoadArb}.
        /// </summary>
        [RequestInitStringAttribute("0")]
        long VsgPeerOffset { get; set; }
        /// <summary>
        /// Length of VSG part of the peering. Only effective when VSG playback is looping, which is specified in setup {OperationMode.LoadArb}.
        /// </summary>
        [RequestInitStringAttribute("1")]
        long VsgPeerLength { get; set; }

        /// <summary>
        /// This timeout value used in the peer to peer method.
        /// </summary>
        [RequestInitStringAttribute("-1")]
        int VsgPeerToPeerTimeout { get; set; }

        /// <summary>
        /// Specifies a control signal or data port.
        /// </summary>
        [RequestInitStringAttribute("null")]
        string VsgPeerToPeerReferenceName { get; set; }

        /// <summary>
        /// Specifies the peer to peer data format.
        /// </summary>
        [RequestInitStringAttribute("PeerToPeerDataFormatEnum.PeerToPeerDataFormatOpaque")]
        PeerToPeerDataFormatEnum VsgPeerToPeerDataFormat { get; set; }
        /// <summary>
        /// Specifies the length, in bytes, of the data being transferred from the VSG/VSA.
        /// </summary>
        [RequestInitStringAttribute("1")]
        long VsgPeerToPeerNumBytes { get; set; }
        /// <summary>
        /// Select the peer port to read from VSG active available peer to peer port.
        /// </summary>
        [RequestInitStringAttribute("0")]
        int VsgActivePeerToPeerPortIndex { get; set; }

        /// <summary>
        /// This method returns a formatted integer aggregate representing the specific packet data read or to be written from or to the data stream based on the packet format.
        /// </summary>
        [RequestInitStringAttribute("1")]
        long VsgPeerToPeerLength { get; set; }

        /// <summary>
        /// Specifies the role of the side of the port pair, each port has single role.
        /// </summary>
        [RequestInitStringAttribute("PeerToPeerPortRoleEnum.MasterProducer")]
        PeerToPeerPortRoleEnum VsaPeerToPeerPortRole { get; set; }
        /// <summary>
        /// The VSA's ID in this particular trigger system to listen to.
        /// </summary>
        [RequestInitStringAttribute("0")]
        int VsaPeerToPeerCaptureID { get; set; }
        /// <summary>
        /// To specify the sample in the capture where you want to begin the peer to peer transfer.
        /// </summary>
        [RequestInitStringAttribute("0")]
        int VsaPeerToPeerStartSample { get; set; }
        /// <summary>
        /// To specify the amount of samples for the transfer.
        /// </summary>
        [RequestInitStringAttribute("0")]
        int VsaPeerToPeerNumSamples { get; set; }
        /// <summary>
        /// To specify the space, in samples, between the peer to peer elements in the transfer.
        /// </summary>
        [RequestInitStringAttribute("1")]
        short VsaPeerToPeerSpace { get; set; }
        /// <summary>
        /// To specify the offset after the configured trigger for the transfer to begin. The offset is specified in samples.
        /// </summary>
        [RequestInitStringAttribute("0")]
        long VsaPeerToPeerOffset { get; set; }

        /// <summary>
        /// Get the peer visa session id.
        /// </summary>
        [RequestInitStringAttribute("0")]
        int VsaPeerToPeerVisaSessionID { get; set; }
        /// <summary>
        /// Only effective when VSG playback is looping, which is specified in setup.
        /// </summary>
        [RequestInitStringAttribute("1")]
        long VsaPeerLength { get; set; }

        /// <summary>
        /// The timeout time for peer abort.
        /// </summary>
        [RequestInitStringAttribute("-1")]
        int VsaPeerToPeerTimeout { get; set; }

        /// <summary>
        /// Select the peer port to read VSA avliable peer to peer port.
        /// </summary>
        [RequestInitStringAttribute("0")]
        int VsaActivePeerToPeerPortIndex { get; set; }
        /// <summary>
        /// This method returns a formatted integer aggregate representing the specific packet data read or to be written from or to the data stream based on the packet format.
        /// </summary>
        [RequestInitStringAttribute("1")]
        long VsaPeerToPeerLength { get; set; }
        #endregion

        #region Usb Action

        /// <summary>
        /// Manual enum .It can select default,get dev names,connect device, and disconnect device.
        /// </summary>
        [RequestInitStringAttribute("UsbActionStatus.GetDevNames")]
        UsbActionStatus UsbAction { get; set; }

        /// <summary>
        /// The Usb devices to connect
        /// </summary>
        [RequestInitStringAttribute("null")]
        string UsbConnecttDevs { get; set; }
        /// <summary>
        /// The Usb devices to disconnect
        /// </summary>
        [RequestInitStringAttribute("null")]
        string UsbDisConnectDevs { get; set; }
        #endregion

        #region MultiThread

        /// <summary>
        /// If true,Enable the multi-thread methods and if false disable the function.
        /// </summary>
        [RequestInitStringAttribute("false")]
        bool MultiThreadEnable { get; set; }
        #endregion

        #region Rarely Use Params


        /// <summary>
        /// Use serialization when add setup file parameter.
        /// </summary>
        [RequestInitStringAttribute("false")]
        bool GeneratePulseArbSequenceAlign10MHz { get; set; }

        #endregion

        #region External Control Software

        /// <summary>
        /// The key for get value.
        /// </summary>
        [RequestInitStringAttribute("null")]
        string SetGetValueKey { get; set; }

        /// <summary>
        /// The value setup by main application.
        /// </summary>
        [RequestInitStringAttribute("null")]
        string SetValue { get; set; }

        #endregion

    }
}
