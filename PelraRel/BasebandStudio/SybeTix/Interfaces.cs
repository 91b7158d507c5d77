/*
 * Contracts for assembling a waveform file and delivering it. IWaveformHeader exposes header
 * fields in prefixed groups, each group followed by a method returning that group's bytes, plus
 * the assembled Header and its length. IWaveformPkg2 runs a download session: the caller fills the
 * header obtained from GetWaveformHeader, calls a Begin method, streams IQ and marker blocks, and
 * finishes with an End method that sends the result to an instrument or writes it to disk.
 */
namespace PelraRel.BasebandStudio.SybeTix
{
    public interface IWaveformHeader
    {
        bool SubscriptionEnabled { get; set; }
        bool UxgBlockEnabled { get; set; }
        bool RFOccupiedBandwidthEnabled { get; set; }
        /// <summary>
        /// WaveformPkg2 passes this length to the streaming exporter at Begin and sizes header
        /// reads with it.
        /// </summary>
        int HeaderLength { get; }
        byte[] Header { get; set; }

        uint Base_FileId { get; set; }
        uint Base_HeaderId { get; set; }
        ushort Base_PrivateBits { get; set; }
        uint Base_UniqueWaveformId { get; set; }
        ushort Base_RequiredOption { get; set; }
        byte[] GetBaseBlock();

        string Platform_Description { get; set; }
        double Platform_SampleRate { get; set; }
        byte Platform_Event1Routing { get; set; }
        byte Platform_Event2Routing { get; set; }
        byte Platform_Event3Routing { get; set; }
        byte Platform_Event4Routing { get; set; }
        byte Platform_AlcHoldRouting { get; set; }
        byte Platform_AltPowerRouting { get; set; }
        byte Platform_PulseRouting { get; set; }
        double Platform_PeakPower { get; set; }
        double Platform_RMS { get; set; }
        float Platform_RuntimeScaling { get; set; }
        ushort Platform_MarkerPolarity { get; set; }
        double Platform_FrequencyOffset { get; set; }
        byte Platform_RealtimeNoiseState { get; set; }
        float Platform_NoiseCnRatio { get; set; }
        double Platform_CarrierBandwidth { get; set; }
        double Platform_NoiseBandwidth { get; set; }
        double Platform_RealtimeNoiseCarrierRmsOverride { get; set; }
        ushort Platform_OptimizedForPlatform { get; set; }
        byte Platform_DacOverflowProtection { get; set; }
        double Platform_CarrierBitRate { get; set; }
        byte Platform_NoiseCNRatioFormat { get; set; }
        double Platform_RFOccupiedBandwidth { get; set; }
        byte[] GetPlatformBlock();

        string License_Specification { get; set; }
        byte License_Specification_Version { get; set; }
        byte[] GetLicenseBlock();

        string Subscription_Based_License_Specification { get; set; }
        byte[] GetSubscriptionBasedLicenseBlock();

        string Enable_Only_License_Specification { get; set; }
        byte[] GetEnableOnlyLicenseBlock();

        float Galleon_ModAttenuation { get; set; }
        byte[] GetGalleonBlock();

        float EsgPsg_IqModFilter { get; set; }
        float EsgPsg_IqOutputFilter { get; set; }
        byte[] GetEsgPsgCommonBlock();

        string ADS_RequiredOption { get; set; }
        double ADS_ClockRate { get; set; }
        byte[] GetAdsBlock();

        byte Esg_HighCrestMode { get; set; }
        float Esg_ModAttenuation { get; set; }
        ushort Esg_HwOptTableRow { get; set; }
        byte[] GetEsgBlock();

        float Psg_ModAttenuation { get; set; }
        ushort Psg_HwOptTableRow { get; set; }
        byte[] GetPsgBlock();

        double MultiChannelGen_RelativePower { get; set; }
        byte[] GetMultiBBBlock();

        uint AUS_GeneratingSoftwareReleaseDate { get; set; }
        byte[] GetAUSBlock();

        byte ModulationFilter_Type { get; set; }
        float ModulationFilter_Factor { get; set; }
        byte ModulationFilter_Optimize { get; set; }
        string ModulationFilter_Filename { get; set; }
        byte[] GetModulationFilterBlock();

        double Uxg_PulseStartTimeOffset { get; set; }
        byte[] GetUxgBlock();
    }

    public interface IWaveformPkg2
    {
        /// <summary>
        /// Gets or sets file name.
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Gets or sets destination route.
        /// </summary>
        DESTINATION_TYPE DestinationType { get; set; }

        /// <summary>
        /// Gets or sets instrument resource name.
        /// </summary>
        string ResourceName { get; set; }

        /// <summary>
        /// Gets or sets instrument memory type.
        /// </summary>
        INST_MEMORY InstrumentMemoryType { get; set; }

        /// <summary>
        /// Gets or sets file path.
        /// </summary>
        string FilePath { get; set; }


        /// <summary>
        /// Added after the memory name in the instrument command for non-volatile transfers.
        /// </summary>
        string NvSuffix { get; set; }
        /// <summary>
        /// Appended to the file name on the instrument for non-volatile memory, and on the M9381A
        /// target for any memory.
        /// </summary>
        string NvExtension { get; set; }
        /// <summary>
        /// Copied to the transfer object at End, where M9381A is checked first, then M8190A, then
        /// N8300A, to choose the data command.
        /// </summary>
        bool TargetIsN8300A { get; set; }
		bool TargetIsM8190A { get; set; }
        bool TargetIsM9381A { get; set; }
        /// <summary>
        /// Returns referance to WaveformHeader.
        /// </summary>
        /// <returns></returns>
        IWaveformHeader GetWaveformHeader();

        /// <summary>
        /// Starts a session and returns false when FileName is empty; the maximum is kept as an
        /// absolute value and divides every later double, float or short block.
        /// </summary>
        bool DownloadWaveformBegin(double maxValue, long nSamples, bool hasMarkers);

        /// <summary>
        /// Same session start, with the exporter created in its float mode.
        /// </summary>
        bool DownloadFloatWaveformBegin(double maxValue, long nSamples, bool hasMarkers);

        /// <summary>
        /// Bytes are streamed exactly as given, without scaling.
        /// </summary>
        bool DownloadWaveformBlock(ref byte[] dataBlock);

        bool DownloadFloatWaveformBlock(ref byte[] dataBlock);
        /// <summary>
        /// Double, float and short blocks are scaled by the Begin maximum into big-endian 16-bit
        /// samples; double and float arrays are changed in place.
        /// </summary>
        bool DownloadWaveformBlock(ref double[] dataBlock);
        bool DownloadWaveformBlock(ref float[] dataBlock);
        bool DownloadWaveformBlock(ref short[] dataBlock);
        /// <summary>
        /// Ends the session without the append command.
        /// </summary>
        void DownloadWaveformEnd();
       
        /// <summary>
        /// Stops streaming, appends any chosen settings file, then sends or moves the file;
        /// isAppend selects the append command only on targets other than the three flagged ones.
        /// </summary>
        void DownloadWaveformEnd(bool isAppend);
        /// <summary>
        /// Like DownloadWaveformEnd, but non-volatile data is sent as a 5 MiB load followed by 5
        /// MiB appends.
        /// </summary>
        void DownloadWaveformAppendMixEnd();
        /// <summary>
        /// Marker bytes go to the exporter unchanged; returns false before Begin.
        /// </summary>
        bool DownloadMarkerBlock(ref byte[] markerBlock);
        bool DownloadFloatMarkerBlock(ref byte[] markerBlock);

        /// <summary>
        /// Takes effect only if the file exists; its contents are appended to the waveform file at
        /// End.
        /// </summary>
        void DownloadSettingsFrom(string filename);
        /// <summary>
        /// Recovers settings appended at End from fromFilename, using the trailing 4-byte length,
        /// and writes them to toFilename.
        /// </summary>
        void UploadSettingsTo(string fromFilename, string toFilename);
    }
}
