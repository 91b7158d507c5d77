using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ObreTra.Common;
using ObreTra.Communication.TCP;
using ObreTra.Log;
using ObreTra.Utils;
using Newtonsoft.Json;

namespace ObreTra.Device.CPAAnalyzer
{
    /// <summary>
    /// Board identifiers. The numbering starts at 1, not 0.
    /// </summary>
    public enum VersionsInformation
    {      
        /// <summary>
        /// AIF板卡
        /// </summary>
        AIF = 1,
        /// <summary>
        /// DIF板卡
        /// </summary>
        DIF = 2,
        /// <summary>
        /// LO板卡
        /// </summary>
        LO = 3,
        /// <summary>
        /// MUL板卡
        /// </summary>
        MUL = 4,
        /// <summary>
        /// RF板卡
        /// </summary>
        RF = 5
    }

    /// <summary>
    /// Acquisition techniques. The ordinals follow declaration order starting at 0.
    /// </summary>
    public enum AcquisitionTech
    {
        Swept,
        Fft,
        Realtime,
        EMIFft,
        STFft,
        Zerospan,
        Demod,
        FastPower,
        EmiTds
    }

    /// <summary>
    /// Fixed-layout block holding six board version records. Each record is 7 strings × 64 + 3 × 8
    /// = 472 bytes, and 6 × 472 = 2832, which matches Size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1, Size = 2832)]
    public struct VersionsInfoInMemory
    {
        /// <summary>
        /// Exactly six entries are marshaled, regardless of how many boards are present.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public SingleVersionInMemory[] Versions;
    }

    /// <summary>
    /// Pack = 1 with fixed 64-byte ANSI strings gives a 472-byte record with no padding. Reordering
    /// or resizing the fields breaks VersionsInfoInMemory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct SingleVersionInMemory
    {
        /// <summary>
        /// ByValTStr keeps at most 63 characters plus the terminator. Longer text is truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Assembly;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string HWID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Part;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Serial;
        /// <summary>
        /// 64-bit unsigned values, 8 bytes each.
        /// </summary>
        public ulong Major;
        public ulong Minor;
        public ulong Patch;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FpgaAdd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FpgaCurr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FpgaHWID;
    }

    /// <summary>
    /// 32 bytes in total: 4 (status) + 4 (reserved) + 3 × 8 (temperatures). The reserved uint keeps
    /// the double array 8-byte aligned at offset 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, Size = 32)]
    public struct StatusInMemory
    {
        /// <summary>
        /// cpa服务器状态
        /// </summary>
        public uint CpaStatusInMemory;
        /// <summary>
        /// 保留值
        /// </summary>
        uint reserved5;
        /// <summary>
        /// Temprature of DIF board
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] TempratureInMemory;
    }

    #region 参数结构体

    /// <summary>
    /// Sweep parameter block, 224 bytes. The Reserved ints pad each pair of 4-byte fields so every
    /// following double starts on an 8-byte boundary. Adding, removing or reordering a field
    /// changes the offsets and the Size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, Size = 224)]
    public struct SwParamInMemory
    {
        /// <summary>
        /// Size of SA object
        /// </summary>
        public ulong Id;
        /// <summary>
        /// SA.Sweep Start Frequency parameter , in Hz
        /// </summary>
        public double StartFrequency;
        /// <summary>
        /// SA.Sweep Stop Frequency parameter , in Hz
        /// </summary>
        public double StopFrequency;
        /// <summary>
        /// SA.Amplitude Reference Level parameter , in dBm
        /// </summary>
        public double RefLevel;
        /// <summary>
        /// SA.Mechanical Attenuation parameter , in dB
        /// </summary>
        public double MechAttenuation;
        /// <summary>
        /// PreAmp mode setting, 0 means preamp off, 1 means preamp on, 2 means auto from instrument preset
        /// </summary>
        public int PreAmpMode;
        /// <summary>
        /// 保留值
        /// </summary>
        public int Reserved1;
        /// <summary>
        /// SA.Sweep Sweep Time parameter , in Second
        /// </summary>
        public double SweepTime;
        /// <summary>
        /// SA.Number of measured data points parameter, valid input:[SpectrumAnalyzer.DataAmountMinimum, SpectrumAnalyzer.DataAmountMaximum]
        /// </summary>
        public int DataAmount;
        /// <summary>
        /// SA.Sweep Time Auto parameter, mode: 0 -- Normal, 1 -- Accuracy， 2 -- Stimulus Response
        /// </summary>
        public int SweepTimeAuto;
        /// <summary>
        /// 当SwpTimeAutoRule启动后，选择，模式 0-Normal， 1 - Accuracy， 2 - StimulusResponse
        /// </summary>
        public int SweepTimeRule;
        /// <summary>
        /// 保留值
        /// </summary>
        public int Reserved2;
        /// <summary>
        /// SA.Resolution Bandwidth parameter of normal channel , in Hz
        /// </summary>
        public double ResolutionBW;
        /// <summary>
        /// SA.Video Bandwidth Channel1 parameter , in Hz
        /// </summary>
        public double VideoBW1;
        /// <summary>
        /// SA.Video Bandwidth Channel2 parameter, in Hz
        /// </summary>
        public double VideoBW2;
        /// <summary>
        /// SA.Video Bandwidth Channel3 parameter, in Hz
        /// </summary>
        public double VideoBW3;
        /// <summary>
        /// SA.Shape Factor RBW shape parameter ,enum value, 0 - kGaussian, 1- kFlatTop, 2 - kChannelBand, 3 - kUserChannelBand
        /// </summary>
        public int RbwShape;
        /// <summary>
        /// SA.VideoBandAvgType VideoBw, Averaging Type of Channel1, 0 - kRMS, 1 - kVideo, 2 -kLogarithmic, 3 - kMaximum，  4 - kMinimum
        /// </summary>
        public int VbwAvgType1;
        /// <summary>
        /// SA.VideoBandAvgType2 VideoBw, Averaging Type of Channel2
        /// </summary>
        public int VbwAvgType2;
        /// <summary>
        /// SA.VideoBandAvgType3 VideoBw, Averaging Type of Channel3
        /// </summary>
        public int VbwAvgType3;
        /// <summary>
        /// SA.Detector Number of detectors , valid input: 1 or 2 or 3
        /// </summary>
        public int NumDetectors;
        /// <summary>
        /// SA.Detector enum value, normal channel Detector ,0 , 1 ,2 ,3 ,4, 5
        /// </summary>
        public int Detector1;
        /// <summary>
        /// SA.Detector enum value, channel2 Detector
        /// </summary>
        public int Detector2;
        /// <summary>
        /// SA.Detector enum value, channel3 Detector
        /// </summary>
        public int Detector3;
        /// <summary>
        /// SA.Sweep Trigger source settings
        /// </summary>
        public int TriggerSource;
        /// <summary>
        /// SA.Sweep Trigger Level Slope settings
        /// </summary>
        public int TriggerSlope;
        /// <summary>
        /// SA.Sweep Trigger Video Level
        /// </summary>
        public double TriggerLevel;
        /// <summary>
        /// SA.Sweep Trigger Video Delay
        /// </summary>
        public double TriggerDelay;
        /// <summary>
        /// SA.Sweep Trigger Video Holdoff
        /// </summary>
        public double TriggerHoldoff;
        /// <summary>
        /// SA.Auto Trigger Time parameter, in second
        /// </summary>
        public double AutoTriggerTime;
        /// <summary>
        /// SA.Fram Trigger parameter, in second
        /// </summary>
        public double FrameTrigOffsetOnce;
        /// <summary>
        /// SA.Fram Trigger Period parameter , in second
        /// </summary>
        public double TriggerTimerPeriod;
        /// <summary>
        /// SA.Fram Trigger Sync parameter
        /// </summary>
        public int TriggerTimerSync;
        /// <summary>
        /// SA.TriggerDelayState, valid input: 0--Off, 1--On
        /// </summary>
        public int TriggerDelayState;
        /// <summary>
        /// SA.TriggerHoldoffState, valid input: 0--Off, 1--On
        /// </summary>
        public int TriggerHoldoffState;
        /// <summary>
        /// SA.Sweep Trigger Video Auto parameter ,valid input: 0 -- Off, 1 -- On
        /// </summary>
        public int AutoTrigger;
        /// <summary>
        /// SA.InputPort for Spectrum analyzer, valid input, 0 for spectrumanalyzer Input RF, 1 for spectrumanalyzer Input IQ
        /// </summary>
        public int SignalInput;
        /// <summary>
        /// SA.Settings For accurancy calc of ReferenceType, 0 for internal, 1 for external
        /// </summary>
        public int FrequencyReferenceType;
        /// <summary>
        /// SA.ADCDither , reserve
        /// </summary>
        public int ADCDither;
        /// <summary>
        /// SA.LoMode, valid input: 0 -- High_band, 1 -- Low_band, 2 -- Auto
        /// </summary>
        public int LoMode;
    }

    /// <summary>
    /// IQ request block, 216 bytes. As with the sweep block, the Reserved ints keep each double on
    /// an 8-byte boundary.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, Size = 216)]
    public struct IqReqInMemory
    {
        /// <summary>
        /// Size of IQ Object
        /// </summary>
        public ulong Id;
        /// <summary>
        /// IQ.RFCenter.Frequency parameter, in Hz
        /// </summary>
        public double CenterFrequency;
        /// <summary>
        /// IQ.MechanicalAttenuation.Value parameter, in dB
        /// </summary>
        public double MechAttenuation;
        /// <summary>
        /// PreAmp mode setting, 0 means preamp off, 1 means preamp on, 2 means auto from instrument preset
        /// </summary>
        public int PreAmpMode;
        /// <summary>
        /// 保留值
        /// </summary>
        public int Reserved1;
        /// <summary>
        /// IQ.Points parameter, 32 bit
        /// </summary>
        public int AcquisitionPoints;
        /// <summary>
        /// 保留值
        /// </summary>
        public int Reserved2;
        /// <summary>
        /// IQ.Points parameter, 64 bit
        /// </summary>
        public ulong AcquisitionPoints64;
        /// <summary>
        /// IQ.AcquisitionTime parameter
        /// </summary>
        public double AcquisitionTime;
        /// <summary>
        /// IQ.IFBW.Value parameter, in Hz
        /// </summary>
        public double IFBW;
        /// <summary>
        /// IQ.IFGainValue, in dB
        /// </summary>
        public double IFGain;
        /// <summary>
        /// IQ. IFGainOffset 
        /// </summary>
        public int IFGainOffset;
        /// <summary>
        /// IQ.IFFilter, valid input: 0 -- kNormal, 1 -- kFlatPassBand, 2 -- kWideOutline, 3 -- kWideFull
        /// </summary>
        public int IFType;
        /// <summary>
        /// IQ.Wide AIF.Max IF BW , valid input: 0 -- 65MHz, 1 -- 81.25MHz
        /// </summary>
        public int IFWideMax;
        /// <summary>
        /// IQ.Accuracy Mode ,valid input: 0 -- kIQ, 1 -- kSA
        /// </summary>
        public int IQAccuracyMode;
        /// <summary>
        /// IQ.PreFilterBWValue
        /// </summary>
        public double PreFilterBW;
        /// <summary>
        /// IQ.PreFilterBW Enabled, valid input: 0 -- Off, 1 -- On
        /// </summary>
        public int PreFilterEnable;
        /// <summary>
        /// 保留值
        /// </summary>
        public int Reserved3;
        /// <summary>
        /// IQ.TimeRecord.SampleTime parameter, in second
        /// </summary>
        public double SampleTime;
        /// <summary>
        /// IQ.TimeCorrectionsEnabled, valid input: 0 -- Off, 1 -- On
        /// </summary>
        public int TimeCorrections;
        /// <summary>
        /// IQ.VideoDecimation
        /// </summary>
        public int VideoDecimation;
        /// <summary>
        /// IQ.VideoDecimationMode, valid input: 0 -- kOff, 1 -- kFixedOnly, 2 - kMaximized, 3 -- kCustom
        /// </summary>
        public int VideoDecimationMode;
        /// <summary>
        /// 保留值
        /// </summary>
        public int Reserved4;
        /// <summary>
        /// IQ.Trigger Source settings
        /// </summary>
        public int TriggerSource;
        /// <summary>
        /// IQ.Trigger Level Slope settings
        /// </summary>
        public int TriggerSlope;
        /// <summary>
        /// IQ.Trigger Video Level
        /// </summary>
        public double TriggerLevel;
        /// <summary>
        /// IQ.Trigger Video Delay
        /// </summary>
        public double TriggerDelay;
        /// <summary>
        /// IQ.Trigger Video Holdoff
        /// </summary>
        public double TriggerHoldoff;
        /// <summary>
        /// IQ.Auto Trigger Time parameter, in second
        /// </summary>
        public double TriggerTimeOut;
        /// <summary>
        /// IQ.Fram Trigger parameter, in second
        /// </summary>
        public double FrameTrigOffsetOnce;
        /// <summary>
        /// IQ.Fram Trigger Period parameter , in second
        /// </summary>
        public double FrameTriggerPeriod;
        /// <summary>
        /// IQ.Fram Trigger Sync parameter
        /// </summary>
        public int FrameTriggerSync;
        /// <summary>
        /// 保留值
        /// </summary>
        public int Reserved5;
        /// <summary>
        /// IQ.InputPort, valid input: 0 -- IQInputPort.Input_50Ohm, 1 -- IQInputPort.Input_8Ohm
        /// </summary>
        public int SignalInput;
        /// <summary>
        /// IQ.InternalFrequencyReference, valid input: 0 -- FrequencyReferenceType.Off, 1 -- FrequencyReferenceType.Internal, 2 -- FrequencyReferenceType.External
        /// </summary>
        public int FrequencyReferenceType;
        /// <summary>
        /// IQ.EnableDirectADC
        /// </summary>
        public int ADCDirect;
        /// <summary>
        /// IQ.DiterFunction
        /// </summary>
        public int ADCDither;
        /// <summary>
        /// IQ.LoMode, valid input: 0 -- kHighBand, 1 -- kLowBand, 2 -- kAuto
        /// </summary>
        public int LOMode;
        /// <summary>
        /// IQ.ADCOption, valid input: 0 -- kOff, 1 -- k110MHz, 2 -- kStd
        /// </summary>
        public int DodgeSpurs;
    }

    /// <summary>
    /// Preview result for a sweep setup, read with a fixed sequential layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, Size = 16)]
    public struct SAPreview
    {
        public long Id;
        public double AutoSweepTimeSec;
        public double RBWNoiseBandwidth;
    }

    /// <summary>
    /// Preview result for an IQ setup, read with a fixed sequential layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, Size = 16)]
    public struct IQPreview
    {
        public long Id;
        public double ActualIFBW;
        public double SampleInterval;
    }
    #endregion
}
