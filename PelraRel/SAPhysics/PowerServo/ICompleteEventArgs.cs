using System.Xml.Serialization;

namespace PelraRel.SAPhysics.PowerServo
{
    /// <summary>
    /// Vsg task complete event arguments interface.
    /// </summary>
    public interface ICompleteEventArgs
    {
        #region Public Properties

        /// <summary>
        /// The time of set up Vsg.
        /// </summary>
        double Time_SetupVsg { get; }

        /// <summary>
        /// Set the time of set up Vsg.
        /// </summary>
        void SetTime_SetupVsg(double arg);

        /// <summary>
        /// Arb sample rate of Load Arb.
        /// </summary>
        double ArbSampleRate { get; }
        /// <summary>
        /// Set Arb sample rate of Load Arb.
        /// </summary>
        void SetArbSampleRate(double arg);

        /// <summary>
        /// Arb RMS value of Load Arb.
        /// </summary>
        double ArbRmsValue { get; }
        /// <summary>
        /// Set  Arb RMS value of Load Arb.
        /// </summary>
        void SetArbRmsValue(double arg);

        /// <summary>
        /// Arb scale factor of Load Arb.
        /// </summary>
        double ArbScaleFactor { get; }
        /// <summary>
        /// Set Arb scale factor of Load Arb.
        /// </summary>
        void SetArbScaleFactor(double arg);

        /// <summary>
        /// Arb catalog contents of Load Arb.
        /// </summary>
        string ArbCatalogContents { get; }
        /// <summary>
        /// Set Arb catalog contents of Load Arb.
        /// </summary>
        void SetArbCatalogContents(string arg);

        /// <summary>
        /// Arb dynamic memory information about dynamic memory.
        /// </summary>
        long ArbAvailableMemory { get; }
        /// <summary>
        /// Set Arb dynamic memory information about dynamic memory.
        /// </summary>
        void SetArbAvailableMemory(long arg);

        /// <summary>
        /// Arb dynamic memory information about total memory allocated.
        /// </summary>
        long ArbAllocatedMemory { get; }
        /// <summary>
        /// Set Arb dynamic memory information about total memory allocated.
        /// </summary>
        void SetArbAllocatedMemory(long arg);

        /// <summary>
        /// Arb dynamic memory information about largest contiguous memory block.
        /// </summary>
        long ArbLargestBlockMemory { get; }

        /// <summary>
        /// Set Arb dynamic memory information about largest contiguous memory block.
        /// </summary>
        void SetArbLargestBlockMemory(long arg);

        /// <summary>
        /// Vsg modulation enable.
        /// </summary>
        bool VsgModulationEnable { get; }
        /// <summary>
        /// Set Vsg modulation enable.
        /// </summary>
        void SetVsgModulationEnable(bool arg);

        /// <summary>
        /// Whether playback Arb state is enabled.
        /// </summary>
        bool VsgArbStateEnable { get; }
        /// <summary>
        /// Set whether playback Arb state is enabled.
        /// </summary>
        void SetVsgArbStateEnable(bool arg);

        /// <summary>
        /// The time of set up Vsa.
        /// </summary>
        double Time_SetupVsa { get; }

        /// <summary>
        /// Set  hte time of set up Vsa.
        /// </summary>
        void SetTime_SetupVsa(double arg);

        /// <summary>
        /// The IF filter type.
        /// </summary>
        IFFilterType IFFilterType { get; }

        /// <summary>
        /// Set the IF filter type.
        /// </summary>
        void SetIFFilterType(IFFilterType arg);

        /// <summary>
        /// The time of set test frequency of Vsa.
        /// </summary>
        double Time_SetVsaTestFreq { get; }

        /// <summary>
        /// Set the time of the test frequency of Vsa.
        /// </summary>
        void SetTime_SetVsaTestFreq(double arg);

        /// <summary>
        /// The time of set test frequency of Vsg.
        /// </summary>
        double Time_SetVsgTestFreq { get; }

        /// <summary>
        /// Set the time of the test frequency of Vsg.
        /// </summary>
        void SetTime_SetVsgTestFreq(double arg);

        /// <summary>
        /// The time of PowerServo.
        /// </summary>
        double Time_PowerServo { get; }

        /// <summary>
        /// Set the time of PowerServo.
        /// </summary>
        void SetTime_PowerServo(double arg);

        /// <summary>
        /// The actual channel power from Vsa when the PowerServo ends.
        /// </summary>
        double Pout_ChannelPower { get; }

        /// <summary>
        /// Set the actual channel power from Vsa when the PowerServo ends.
        /// </summary>
        void SetPout_ChannelPower(double arg);

        /// <summary>
        /// The number of loops that resulted in a valid power being detected during power servo.
        /// </summary>
        int ServoCount { get; }

        /// <summary>
        /// Set the number of loops that resulted in a valid power being detected during power servo.
        /// </summary>
        void SetServoCount(int arg);

        /// <summary>
        /// Whether power servo operation has passed.
        /// </summary>
        bool ServoPass { get; }

        /// <summary>
        /// Set the value of power servo operation has passed.
        /// </summary>
        void SetServoPass(bool arg);

        /// <summary>
        /// Return the overload status from power servo.
        /// </summary>
        bool OverloadInServo { get; }

        /// <summary>
        /// Set the value of overload status from power servo.
        /// </summary>
        void SetOverloadInServo(bool arg);

        /// <summary>
        /// RF output power from Vsg.
        /// </summary>
        double VsgRFPower { get; }
        /// <summary>
        /// Set RF output power from Vsg.
        /// </summary>
        void SetVsgRFPower(double arg);
        /// <summary>
        /// Real output power from vsg during power servo.
        /// </summary>
        double RealVsgOutputPower { get; }
        /// <summary>
        /// Set Real output power from vsg during power servo.
        /// </summary>
        void SetRealVsgOutputPower(double arg);

        /// <summary>
        /// Baseband power, if enablebaseband operation after operation is executed.
        /// </summary>
        double VsgBasebandPower { get; }

        /// <summary>
        /// Set Baseband power, if it is enabled baseband operation after operation is executed.
        /// </summary>
        void SetVsgBasebandPower(double arg);

        /// <summary>
        /// The ACPR initial reference value that is used to compute the relative ACPR value and the integration carrier bandwidth that is used to compute the ACPR power value.
        /// </summary>
        double AcprRefValue { get; }

        /// <summary>
        /// Set ACPR initial reference value that is used to compute the relative ACPR value and the integration carrier bandwidth that is used to compute the ACPR power value.
        /// </summary>
        void SetAcprRefValue(double arg);

        /// <summary>
        /// The adjacent channels and alternate channel power ratios of ACPR.
        /// </summary>
        double[] AcprValue { get; }

        /// <summary>
        ///Set the adjacent channels and alternate channel power ratios of ACPR.
        /// </summary>
        void SetAcprValue(double[] arg);

        /// <summary>
        /// The ACPR overload status.
        /// </summary>
        bool[] AcprOverload { get; }

        /// <summary>
        /// Set ACPR overload status.
        /// </summary>
        void SetAcprOverload(bool[] arg);

        /// <summary>
        /// The time of ACPR measure.
        /// </summary>
        double Time_AcprMeas { get; }

        /// <summary>
        /// Set the time of ACPR measure.
        /// </summary>
        void SetTime_AcprMeas(double arg);

        /// <summary>
        /// The harmonic ACPR data.
        /// </summary>
        double[] HarmData { get; }

        /// <summary>
        /// Set ACPR harmonic data.
        /// </summary>
        void SetHarmData(double[] arg);

        /// <summary>
        /// The harmonic overload status.
        /// </summary>
        bool HarmOverload { get; }

        /// <summary>
        /// Set harmonic ACPR overload status.
        /// </summary>
        void SetHarmOverload(bool arg);

        /// <summary>
        /// The power ACPR data.
        /// </summary>
        double PwrData { get; }

        /// <summary>
        /// Set power ACPR data.
        /// </summary>
        void SetPwrData(double arg);

        /// <summary>
        /// The power ACPR data overload status.
        /// </summary>
        bool PwrOverload { get; }

        /// <summary>
        /// Set power ACPR data overload status.
        /// </summary>
        void SetPwrOverload(bool arg);

        /// <summary>
        /// The IQ acquisition data.
        /// </summary>
        double[] IQData { get; }

        /// <summary>
        /// Set IQ acquisition data.
        /// </summary>
        void SetIQData(double[] arg);

        /// <summary>
        /// The IQ data overload status.
        /// </summary>
        bool IQOverload { get; }

        /// <summary>
        /// Set IQ data overload status.
        /// </summary>
        void SetIQOverload(bool arg);
        /// <summary>
        /// The IQ data fetched point.
        /// </summary>
        int IQAcqPoints { get; }

        /// <summary>
        /// Set IQ data fetched point.
        /// </summary>
        void SetIQAcqPoints(int arg);

        /// <summary>
        /// The spectrum data.
        /// </summary>
        double[] SpectrumData { get; }

        /// <summary>
        /// Set spectrum data.
        /// </summary>
        void SetSpectrumData(double[] arg);

        /// <summary>
        /// The power spectrum overload status.
        /// </summary>
        bool SpecOverload { get; }

        /// <summary>
        /// Set power spectrum overload status.
        /// </summary>
        void SetSpecOverload(bool arg);

        /// <summary>
        /// The power spectrum bins.
        /// </summary>
        int SpectrumBins { get; }

        /// <summary>
        /// Set power spectrum bins.
        /// </summary>
        void SetSpectrumBins(int arg);

        /// <summary>
        /// The power spectrum start frequency.
        /// </summary>
        double SpecFreqStart { get; }

        /// <summary>
        /// Set power spectrum start frequency.
        /// </summary>
        void SetSpecFreqStart(double arg);

        /// <summary>
        /// The power spectrum delat frequency.
        /// </summary>
        double SpecFreqDelta { get; }

        /// <summary>
        /// Set power spectrum delat frequency.
        /// </summary>
        void SetSpecFreqDelta(double arg);

        /// <summary>
        /// The sum of power spectrum data.
        /// </summary>
        double FftPwrData { get; }

        /// <summary>
        /// Set power spectrum data.
        /// </summary>
        void SetFftPwrData(double arg);

        /// <summary>
        /// The power spectrum overload status.
        /// </summary>
        bool FftPwrOverload { get; }

        /// <summary>
        /// Set power spectrum overload status.
        /// </summary>
        void SetFftPwrOverload(bool arg);

        /// <summary>
        /// Spectrum analyzer trace data.
        /// </summary>
        double[] RawFftData { get; }

        /// <summary>
        /// Set spectrum analyzer trace data.
        /// </summary>
        void SetRawFftData(double[] arg);

        /// <summary>
        /// The actual FFT size.
        /// </summary>
        int ActualFftSize { get; }

        /// <summary>
        /// Set FFT size.
        /// </summary>
        void SetActualFftSize(int arg);

        /// <summary>
        /// The PacketLicense information.
        /// </summary>
        PacketLicenseInfo PacketLicenseInfo { get; }

        /// <summary>
        /// Set the PacketLicense information.
        /// </summary>
        void SetPacketLicenseInfo(PacketLicenseInfo arg);

        /// <summary>
        /// The summary of the measurement.
        /// </summary>
        string Summary { get; }

        /// <summary>
        /// Set the summary of the measurement.
        /// </summary>
        void SetSummary(string arg);


        /// <summary>
        /// The operation status of PacketLicense.
        /// </summary>
        bool PacketLicenseOperationStatus { get; }

        /// <summary>
        /// Set the operation status of PacketLicense.
        /// </summary>
        void SetPacketLicenseOperationStatus(bool arg);

        /// <summary>
        /// The PForm of PeerToPeer function.
        /// </summary>
        PeerToPeerPort[] VsgAvailablePeerToPeerPorts { get; }

        /// <summary>
        /// Set the PForm of PeerToPeer function.
        /// </summary>
        void SetVsgAvailablePeerToPeerPorts(PeerToPeerPort[] arg);

        /// <summary>
        /// The format of the peer to peer data.
        /// </summary>
        PeerToPeerDataFormatEnum VsgPeerToPeerDataformat { get; }

        /// <summary>
        /// Set the format of the peer to peer data.
        /// </summary>
        void SetVsgPeerToPeerDataformat(PeerToPeerDataFormatEnum arg);

        /// <summary>
        /// return the number of bytes for peer to peer data.
        /// </summary>
        long VsgPeerToPeerNumBytes { get; }

        /// <summary>
        /// Set the number of bytes for peer to peer data.
        /// </summary>
        void SetVsgPeerToPeerNumBytes(long arg);
        /// <summary>
        /// Return the Modulation type.
        /// </summary>
        VsgModulationType VsgPeerToPeerModulationType { get; }

        /// <summary>
        /// Set the Modulation type.
        /// </summary>
        void SetVsgPeerToPeerModulationType(VsgModulationType arg);
        /// <summary>
        /// return the space, in samples, between the peer to peer elements in the transfer.
        /// </summary>
        short VsgPeerToPeerSpace { get; }

        /// <summary>
        /// Set  the space, in samples, between the peer to peer elements in the transfer.
        /// </summary>
        void SetVsgPeerToPeerSpace(short arg);
        /// <summary>
        /// return the offset after the configured trigger for the transfer to begin. The offset is specified in samples.
        /// </summary>
        long VsgPeerToPeerOffset { get; }

        /// <summary>
        /// Set the offset after the configured trigger for the transfer to begin. The offset is specified in samples.
        /// </summary>
        void SetVsgPeerToPeerOffset(long arg);

        /// <summary>
        /// Return the job ID for the current peer to peer operation
        /// </summary>
        int VsgPeerToPeerJobId { get; }

        /// <summary>
        /// Set the job ID for the current peer to peer operation.
        /// </summary>
        void SetVsgPeerToPeerJobId(int arg);
        /// <summary>
        /// The VSA available port of PeerToPeer function.
        /// </summary>
        PeerToPeerPort[] VsaAvailablePeerToPeerPorts { get; }

        /// <summary>
        /// Set the VSA available port of PeerToPeer function.
        /// </summary>
        void SetVsaAvailablePeerToPeerPorts(PeerToPeerPort[] arg);
        /// <summary>
        /// The format of the peer to peer data.
        /// </summary>
        PeerToPeerDataFormatEnum VsaPeerToPeerDataFormat { get; }

        /// <summary>
        /// Set the format of the peer to peer data.
        /// </summary>
        void SetVsaPeerToPeerDataFormat(PeerToPeerDataFormatEnum arg);
        /// <summary>
        /// The factor used to scale the peer to peer data as it is transferred.
        /// </summary>
        double VsaPeerToPeerScalFactor { get; }

        /// <summary>
        /// SET the factor used to scale the peer to peer data as it is transferred.
        /// </summary>
        void SetVsaPeerToPeerScalFactor(double arg);
        /// <summary>
        /// The overload condition during the peer to peer data transfer.
        /// </summary>
        bool VsaPeerToPeerOverload { get; }
        /// <summary>
        /// SET the overload condition during the peer to peer data transfer.
        /// </summary>
        void SetVsaPeerToPeerOverload(bool arg);
        /// <summary>
        /// The number of bytes for peer to peer data.
        /// </summary>
        long VsaPeerToPeerNumBytes { get; }

        /// <summary>
        /// Set the number of bytes for peer to peer data.
        /// </summary>
        void SetVsaPeerToPeerNumBytes(long arg);

        /// <summary>
        /// Return the job ID for the current peer to peer operation.
        /// </summary>
        int VsaPeerToPeerJobId { get; }

        /// <summary>
        /// Set the job ID for the current peer to peer operation.
        /// </summary>
        void SetVsaPeerToPeerJobId(int arg);

        /// <summary>
        /// The Manual Usb devices.
        /// </summary>
        string[] UsbDevsName { get; }

        /// <summary>
        /// Set the manual Usb devices.
        /// </summary>
        void SetUsbDevsName(string[] arg);

        /// <summary>
        /// The Usb device connect status.
        /// </summary>
        string ConnectStatus { get; }

        /// <summary>
        /// Set the Usb device connect status.
        /// </summary>
        void SetConnectStatus(string arg);

        /// <summary>
        /// The Usb device disconnect status.
        /// </summary>
        string DisConnectStatus { get; }

        /// <summary>
        /// Set the Usb device disconnect status.
        /// </summary>
        void SetDisConnectStatus(string arg);
        /// <summary>
        /// The complete event status when multi-thread is executing.
        /// </summary>
        bool MultiThreadCompleteEvent { get; }

        /// <summary>
        /// Set complete event status when multi-thread is executing.
        /// </summary>
        void SetMultiThreadCompleteEvent(bool arg);

        /// <summary>
        /// Get the value return.
        /// </summary>
        string GetValue { get; }

        /// <summary>
        /// Set the value for getvalue method.
        /// </summary>
        void SetGetValue(string arg);

        #endregion
    }
}
