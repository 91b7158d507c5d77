/*
 * Converts one named setting, given as text, into a typed value and stores it on the matching
 * property of a HardwareFFTParameters instance. A chain of exact-name tests picks the branch.
 * Scalar settings go through bool, int, long, double, Guid or Enum parsing. List settings split
 * comma-separated text into arrays, and nested setups are handed to their own parsers. Names that
 * no branch matches are passed to the base class's ParsePropertyFromString. Each call here assigns
 * at most one property directly, so loading several settings takes one call per name and value
 * pair, and a later call for the same name overwrites the earlier result.
 */
namespace PelraRel.SAPhysics.HardwareFFT
{
    using System;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.FrequencyMaskTrigger;
    using PelraRel.SAPhysics.IQPairs;
    using PelraRel.SAPhysics.ExternalMixing;
    using PelraRel.SAPhysics.PowerRanging;

    public partial class HardwareFFTParameters
    {
        /// <summary>
        /// Matches the setting name with string.Compare, which is case-sensitive, so "adcdirect"
        /// does not match "ADCDirect" and falls through to the base parser. Each branch converts
        /// the text with the standard .NET parser for the property's type. Bad text throws
        /// (FormatException, ArgumentException or OverflowException) before the property is
        /// assigned, so the old value stays.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are tested one after another and the first match wins. A new setting needs its
            // own branch ahead of the final else, or it reaches the base parser.
            if (string.Compare(name, "ADCDirect") == 0) 
            {
                // bool.Parse accepts only "True" or "False", in any case and with surrounding
                // white space. "1", "0", "yes" and "on" throw FormatException.
                ADCDirect = bool.Parse(val);
            }
            else if (string.Compare(name, "ADCDither") == 0) 
            {
                // Enum.Parse is case-sensitive here. It also accepts a numeric string, such as
                // "2", even if no named member has that value. For a flags enum it accepts
                // comma-joined names, such as "A, B".
                ADCDither = (PelraRel.Physics.ADCDitherMode)Enum.Parse(typeof(PelraRel.Physics.ADCDitherMode), val);
            }
            else if (string.Compare(name, "AcquisitionPoints") == 0) 
            {
                // int.Parse uses the current culture. A value above int.MaxValue (2147483647)
                // throws OverflowException. Use AcquisitionPoints64 for larger counts.
                AcquisitionPoints = int.Parse(val);
            }
            else if (string.Compare(name, "AcquisitionTime") == 0) 
            {
                // double.Parse uses the current culture's decimal separator. The same text, such
                // as "1.5", can read as 1.5 in one culture and fail or read as 15 in another, so
                // writer and reader must share a culture.
                AcquisitionTime = double.Parse(val);
            }
            else if (string.Compare(name, "AutoAttenuator") == 0) 
            {
                // Only the exact name AutoAttenuator reaches this branch. A key cased differently,
                // such as "autoAttenuator", skips every test here and goes to the base parser,
                // which decides what happens to it.
                AutoAttenuator = bool.Parse(val);
            }
            else if (string.Compare(name, "CenterFrequency") == 0) 
            {
                // CenterFrequency is read with double.Parse's default style, which also takes an
                // exponent. In a culture whose decimal separator is '.', "2.4e9" and "2400000000"
                // give the same value. Group separators are accepted too, so "2,400,000,000" also
                // parses there.
                CenterFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "DataFormat") == 0) 
            {
                // The typeof argument decides which names are accepted, and the cast only converts
                // the boxed result. Valid text is a member name of the IQPairs DataFormat enum,
                // matched with case, or an integer.
                DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.DataFormat), val);
            }
            else if (string.Compare(name, "DataSourceLocation") == 0) 
            {
                // An empty string is stored as null, so an empty value and an unset one read back
                // the same.
                if (val == null || val.Length == 0)
                {
                    // A null val is stored as null here without throwing. The bool, number and
                    // enum branches differ: bool.Parse, double.Parse and Enum.Parse reject null
                    // with ArgumentNullException.
                    DataSourceLocation = null;
                }
                else
                {
                    // Non-empty text is kept exactly as given, so a value made of a single space
                    // is stored as " " and is not cleared to null.
                    DataSourceLocation = val;
                }
            }
            else if (string.Compare(name, "DataSourceLocationType") == 0) 
            {
                // DataSourceLocationType and DataSourceLocation arrive as separate names, each on
                // its own call, so parsing one never changes the other in this method.
                DataSourceLocationType = (PelraRel.Physics.DataSource.LocationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType), val);
            }
            else if (string.Compare(name, "DataSourceSimulationType") == 0) 
            {
                // An empty or whitespace-only val throws ArgumentException from Enum.Parse. In
                // this method only the string and list branches give empty text a meaning.
                DataSourceSimulationType = (PelraRel.Physics.DataSource.SimulationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.SimulationType), val);
            }
            else if (string.Compare(name, "DCCoupled") == 0) 
            {
                // bool.Parse gives true for "true" or "TRUE" and false for "false". Any other
                // text, including an empty string, throws FormatException.
                DCCoupled = bool.Parse(val);
            }
            else if (string.Compare(name, "ElecAttBypass") == 0) 
            {
                ElecAttBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "ElecAttenuation") == 0) 
            {
                // No range check happens here. Negative numbers and the current culture's NaN and
                // infinity symbols parse and are stored as given, so any limit would have to come
                // from the property setter.
                ElecAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "ExternalAtten") == 0) 
            {
                // ExternalAtten is stored without reference to ElecAttenuation or MechAttenuation.
                // Nothing in this method combines the attenuation settings or checks them against
                // each other.
                ExternalAtten = double.Parse(val);
            }
            else if (string.Compare(name, "FilterShape") == 0) 
            {
                // The setting is called FilterShape, but its text must be a member name of the
                // RBWType enum, because that is the type handed to Enum.Parse.
                FilterShape = (PelraRel.Physics.RBWType)Enum.Parse(typeof(PelraRel.Physics.RBWType), val);
            }
            else if (string.Compare(name, "FrameTrigOffsetOnce") == 0) 
            {
                // Timing values such as FrameTrigOffsetOnce are plain doubles taken as given. No
                // unit conversion happens here, so the text must already be in the units the
                // property expects.
                FrameTrigOffsetOnce = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTriggerPeriod") == 0) 
            {
                // FrameTriggerPeriod and FrameTrigOffsetOnce are set by separate calls, and no
                // order is enforced. Parsing the period does not reset the offset.
                FrameTriggerPeriod = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTriggerSync") == 0) 
            {
                // FrameTriggerSync takes a member name of PeriodTrigSyncSource. The related
                // ForceFrameTrigSync flag is a separate name with its own bool branch further
                // down.
                FrameTriggerSync = (PelraRel.Physics.PeriodTrigSyncSource)Enum.Parse(typeof(PelraRel.Physics.PeriodTrigSyncSource), val);
            }
            else if (string.Compare(name, "IFBW") == 0) 
            {
                // IFBW is not checked against SampleTime, AcquisitionTime or any other setting
                // here, so a combination that disagrees is still accepted when the text is parsed.
                IFBW = double.Parse(val);
            }
            else if (string.Compare(name, "IFMixACPFilter") == 0) 
            {
                IFMixACPFilter = bool.Parse(val);
            }
            else if (string.Compare(name, "IFWideMax") == 0) 
            {
                IFWideMax = bool.Parse(val);
            }
            else if (string.Compare(name, "IFGain") == 0) 
            {
                // IFGain is a double, while IFGainOffset further down is parsed as an int. "1.5"
                // is therefore valid for this setting but throws for the offset.
                IFGain = double.Parse(val);
            }
            else if (string.Compare(name, "IFType") == 0) 
            {
                IFType = (PelraRel.Physics.IFTypes)Enum.Parse(typeof(PelraRel.Physics.IFTypes), val);
            }
            else if (string.Compare(name, "LOMode") == 0) 
            {
                // The LOMode property and the enum it takes share one name. The enum is written
                // with its full namespace, so the type handed to Enum.Parse is unambiguous.
                LOMode = (PelraRel.Physics.LOMode)Enum.Parse(typeof(PelraRel.Physics.LOMode), val);
            }
            else if (string.Compare(name, "MechAttenuation") == 0) 
            {
                MechAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "PreFilterBW") == 0) 
            {
                PreFilterBW = double.Parse(val);
            }
            else if (string.Compare(name, "PreFilterEnable") == 0) 
            {
                // PreFilterEnable is an enum from the IQPairs namespace, not a bool. The accepted
                // text is that enum's member names, not bool.Parse's "True" and "False".
                PreFilterEnable = (PelraRel.SAPhysics.IQPairs.PreFilterEnable)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.PreFilterEnable), val);
            }
            else if (string.Compare(name, "PreAmpMode") == 0) 
            {
                PreAmpMode = (PelraRel.Physics.PreAmpMode)Enum.Parse(typeof(PelraRel.Physics.PreAmpMode), val);
            }
            else if (string.Compare(name, "PreSelectorOffset") == 0) 
            {
                PreSelectorOffset = double.Parse(val);
            }
            else if (string.Compare(name, "RecycleData") == 0) 
            {
                // RecycleData takes a member name of the OffLowMedHigh enum, so its text follows
                // that enum's names rather than the bool rule used by the flag settings.
                RecycleData = (PelraRel.Physics.OffLowMedHigh)Enum.Parse(typeof(PelraRel.Physics.OffLowMedHigh), val);
            }
            else if (string.Compare(name, "RFGain") == 0) 
            {
                RFGain = double.Parse(val);
            }
            else if (string.Compare(name, "SampleTime") == 0) 
            {
                SampleTime = double.Parse(val);
            }
            else if (string.Compare(name, "SignalInput") == 0) 
            {
                SignalInput = (PelraRel.Physics.SignalInput)Enum.Parse(typeof(PelraRel.Physics.SignalInput), val);
            }
            else if (string.Compare(name, "TimeCorrections") == 0) 
            {
                // TimeCorrections uses the OnOff enum rather than bool. The valid text is whatever
                // member names OnOff declares, matched with case.
                TimeCorrections = (PelraRel.Physics.OnOff)Enum.Parse(typeof(PelraRel.Physics.OnOff), val);
            }
            else if (string.Compare(name, "TriggerDelay") == 0) 
            {
                TriggerDelay = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerDelayPoints") == 0) 
            {
                // TriggerDelayPoints is separate from TriggerDelay, and setting one does not
                // change the other here. Text with a decimal point, such as "10.0", throws
                // FormatException because int.Parse takes whole numbers only.
                TriggerDelayPoints = int.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskHigh") == 0) 
            {
                TriggerGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskLow") == 0) 
            {
                // The glitch mask high and low values are parsed on separate calls. Nothing here
                // checks their relation, so a low value above the high one is stored as given.
                TriggerGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoff") == 0) 
            {
                TriggerHoldoff = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerLevel") == 0) 
            {
                TriggerLevel = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerSlope") == 0) 
            {
                TriggerSlope = (PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val);
            }
            else if (string.Compare(name, "TriggerSource") == 0) 
            {
                // TriggerSource shares its enum with SegmentTrigger further down, so both settings
                // accept the same member names.
                TriggerSource = (PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val);
            }
            else if (string.Compare(name, "TriggerTimeout") == 0) 
            {
                TriggerTimeout = double.Parse(val);
            }
            else if (string.Compare(name, "Trigger1Output") == 0) 
            {
                // The four trigger outputs and the PXI output all use TriggerOutType and
                // TriggerOutPolarity. Each output and each polarity is a separate name, so
                // configuring one output takes two calls.
                Trigger1Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger1OutputPolarity") == 0) 
            {
                Trigger1OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "Trigger2Output") == 0) 
            {
                Trigger2Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger2OutputPolarity") == 0) 
            {
                Trigger2OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "UsePreSelector") == 0) 
            {
                UsePreSelector = bool.Parse(val);
            }
            else if (string.Compare(name, "VideoDecimation") == 0) 
            {
                // VideoDecimation is an int and VideoDecimationMode an AutoManual enum. Setting
                // the count here leaves the mode untouched.
                VideoDecimation = int.Parse(val);
            }
            else if (string.Compare(name, "VideoDecimationMode") == 0) 
            {
                VideoDecimationMode = (PelraRel.Physics.AutoManual)Enum.Parse(typeof(PelraRel.Physics.AutoManual), val);
            }
            else if (string.Compare(name, "FrequencyReferenceSource") == 0) 
            {
                FrequencyReferenceSource = (PelraRel.Physics.FrequencyReferenceType)Enum.Parse(typeof(PelraRel.Physics.FrequencyReferenceType), val);
            }
            else if (string.Compare(name, "ExternalReferenceFrequency") == 0) 
            {
                // ExternalReferenceFrequency is stored whether or not FrequencyReferenceSource
                // selects an external reference. The two settings are independent in this method.
                ExternalReferenceFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "IQAccuracyMode") == 0) 
            {
                IQAccuracyMode = bool.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0) 
            {
                FrameTrigSyncGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0) 
            {
                FrameTrigSyncGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "HWAccListIQConfig") == 0) 
            {
                // The whole value is trimmed only for this test. A blank or whitespace-only value
                // clears the list to null, while a non-empty value is split on ',' with each piece
                // kept untrimmed.
                if (val.Trim() == string.Empty)
                {
                    // Trim runs before any null test, so a null val throws NullReferenceException
                    // in this branch before anything is assigned. DataSourceLocation, by contrast,
                    // accepts null.
                    HWAccListIQConfig = null;
                }
                else
                {
                    // Splitting keeps empty pieces. "a,,b" gives three entries and the middle one
                    // is empty.
                    string[] strs = val.Split(',');
                    // The existing array is reused when its length already equals the entry count,
                    // and replaced otherwise. The loop below writes every slot, so nothing from
                    // the previous list survives either way.
                    if(HWAccListIQConfig == null || HWAccListIQConfig.Length != strs.Length)
                    {
                        // A fresh array starts with every element null. A value with no comma
                        // gives a one-element array.
                        HWAccListIQConfig = new PelraRel.Physics.HWAccListIQInfo[strs.Length];
                    }
                    // At this point the array length always equals strs.Length, because the check
                    // above replaces the array whenever they differ, so strs[i] never goes out of
                    // range.
                    for(int i = 0; i < HWAccListIQConfig.Length; i++)
                    {
                        // An empty piece becomes a null element rather than a default instance.
                        // Readers of this array must allow null entries.
                        if(strs[i] == null || strs[i].Length == 0)
                        {
                            // A piece is empty when two commas touch or the value starts or ends
                            // with ','. ",a" gives a null first slot and an instance for "a",
                            // while " ,a" passes the one-space piece to Parse.
                            HWAccListIQConfig[i] = null;
                        }
                        else
                        {
                            // Each non-empty piece gets a fresh instance, even when the array
                            // itself was reused. An element from the previous list is never
                            // updated in place.
                            HWAccListIQConfig[i] = new PelraRel.Physics.HWAccListIQInfo();
                            // If Parse throws, the new instance stays in slot i and the loop
                            // stops. Later slots keep the previous list's elements when the array
                            // was reused, or null when it was new.
                            HWAccListIQConfig[i].Parse(strs[i]);
                        }
                    }
                }
            }
            else if (string.Compare(name, "GateHoldOffMode") == 0) 
            {
                GateHoldOffMode = (PelraRel.Physics.GateHoldOffMode)Enum.Parse(typeof(PelraRel.Physics.GateHoldOffMode), val);
            }
            else if (string.Compare(name, "GateHoldOff") == 0) 
            {
                GateHoldOff = double.Parse(val);
            }
            else if (string.Compare(name, "GateRecoveryMode") == 0) 
            {
                GateRecoveryMode = (PelraRel.Physics.GateRecoveryMode)Enum.Parse(typeof(PelraRel.Physics.GateRecoveryMode), val);
            }
            else if (string.Compare(name, "GateRecovery") == 0) 
            {
                GateRecovery = double.Parse(val);
            }
            else if (string.Compare(name, "GateDelay") == 0) 
            {
                GateDelay = double.Parse(val);
            }
            else if (string.Compare(name, "GateDuration") == 0) 
            {
                GateDuration = double.Parse(val);
            }
            else if (string.Compare(name, "GateLevel") == 0) 
            {
                GateLevel = double.Parse(val);
            }
            else if (string.Compare(name, "GateMethod") == 0) 
            {
                GateMethod = (PelraRel.Physics.GateMethod)Enum.Parse(typeof(PelraRel.Physics.GateMethod), val);
            }
            else if (string.Compare(name, "GateSlope") == 0) 
            {
                GateSlope = (PelraRel.Physics.GateSlope)Enum.Parse(typeof(PelraRel.Physics.GateSlope), val);
            }
            else if (string.Compare(name, "GateSource") == 0) 
            {
                GateSource = (PelraRel.Physics.GateSource)Enum.Parse(typeof(PelraRel.Physics.GateSource), val);
            }
            else if (string.Compare(name, "GateType") == 0) 
            {
                GateType = (PelraRel.Physics.GateType)Enum.Parse(typeof(PelraRel.Physics.GateType), val);
            }
            else if (string.Compare(name, "ChannelFilterAlpha") == 0) 
            {
                ChannelFilterAlpha = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterBandwidth") == 0) 
            {
                ChannelFilterBandwidth = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterDelay") == 0) 
            {
                ChannelFilterDelay = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterTapCount") == 0) 
            {
                ChannelFilterTapCount = int.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterShape") == 0) 
            {
                ChannelFilterShape = (PelraRel.Physics.ChannelFilterShapeEnum)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterShapeEnum), val);
            }
            else if (string.Compare(name, "ChannelFilterTaps") == 0) 
            {
                // Same list rule as the other comma-separated settings: a blank value clears the
                // taps to null, and anything else is split on ','.
                if (val.Trim() == string.Empty)
                {
                    // A blank value clears the taps to null rather than to an empty array, so code
                    // reading ChannelFilterTaps has to test for null and not only for length zero.
                    ChannelFilterTaps = null;
                }
                else
                {
                    // There is no empty-entry handling here. "1.0,,2.0" makes double.Parse throw
                    // on the empty piece, after earlier slots may already be overwritten. A value
                    // such as "0.5, -0.25" works, because double.Parse accepts white space around
                    // each number.
                    string[] strs = val.Split(',');
                    // The tap count equals the number of comma-separated pieces. "0.1,0.2,0.3"
                    // gives a three-element array.
                    if(ChannelFilterTaps == null || ChannelFilterTaps.Length != strs.Length)
                    {
                        // A new array starts as zeros. If parsing stops at a bad piece, later
                        // slots keep zero, or the previous taps when the array was reused.
                        ChannelFilterTaps = new double[strs.Length];
                    }
                    for(int i = 0; i < ChannelFilterTaps.Length; i++)
                    {
                        // Taps always use the invariant culture, so '.' is the decimal separator
                        // in every locale, while the scalar doubles in this method use the current
                        // culture. "0.25" reads as 0.25 even where the local separator is ','.
                        ChannelFilterTaps[i] = double.Parse(strs[i], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (string.Compare(name, "ForceFrameTrigSync") == 0) 
            {
                ForceFrameTrigSync = bool.Parse(val);
            }
            else if (string.Compare(name, "ResourceHandle") == 0) 
            {
                // The Guid constructor throws FormatException for text not in a recognised Guid
                // layout, and an empty string throws too.
                ResourceHandle = new System.Guid(val);
            }
            else if (string.Compare(name, "AuxIFOutType") == 0) 
            {
                AuxIFOutType = (PelraRel.Physics.AuxIFOutType)Enum.Parse(typeof(PelraRel.Physics.AuxIFOutType), val);
            }
            else if (string.Compare(name, "ArbIFOutFreq") == 0) 
            {
                ArbIFOutFreq = double.Parse(val);
            }
            else if (string.Compare(name, "SetupOnly") == 0) 
            {
                // SetupOnly is stored like any other flag, and this method does not act on it.
                SetupOnly = bool.Parse(val);
            }
            else if (string.Compare(name, "EnableAuxTriggerDelay") == 0) 
            {
                EnableAuxTriggerDelay = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalReferenceLockBWType") == 0) 
            {
                ExternalReferenceLockBWType = (PelraRel.Physics.ExternalReferenceLockBWType)Enum.Parse(typeof(PelraRel.Physics.ExternalReferenceLockBWType), val);
            }
            else if (string.Compare(name, "LowBandSwitchBypass") == 0) 
            {
                LowBandSwitchBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "MechanicalAttenuatorBypass") == 0) 
            {
                MechanicalAttenuatorBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "CaptureID") == 0) 
            {
                // CaptureID uses the Guid constructor, as ResourceHandle does. Text in the
                // 32-digit, hyphenated, braced or parenthesised Guid layouts is accepted, and
                // anything else throws FormatException.
                CaptureID = new System.Guid(val);
            }
            else if (string.Compare(name, "CaptureName") == 0) 
            {
                // An empty string is stored as null, the same rule used for DataSourceLocation.
                if (val == null || val.Length == 0)
                {
                    CaptureName = null;
                }
                else
                {
                    // As with DataSourceLocation, non-empty text is stored untrimmed, so a name
                    // written as " x" keeps its leading space.
                    CaptureName = val;
                }
            }
            else if (string.Compare(name, "DeepCapture") == 0) 
            {
                DeepCapture = bool.Parse(val);
            }
            else if (string.Compare(name, "ArbitrarySampleRate") == 0) 
            {
                ArbitrarySampleRate = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTrigger") == 0) 
            {
                RelativeWBBurstTrigger = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0) 
            {
                RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);
            }
            else if (string.Compare(name, "YtfLowNoise") == 0) 
            {
                YtfLowNoise = bool.Parse(val);
            }
            else if (string.Compare(name, "AccumulationMode") == 0) 
            {
                AccumulationMode = (PelraRel.Physics.AccumulationModeEnum)Enum.Parse(typeof(PelraRel.Physics.AccumulationModeEnum), val);
            }
            else if (string.Compare(name, "AccumulationCount") == 0) 
            {
                // AccumulationCount and AccumulationPeriod are both parsed as int. Negative text
                // such as "-1" parses, because int.Parse allows a leading sign, and no bound is
                // applied here.
                AccumulationCount = int.Parse(val);
            }
            else if (string.Compare(name, "AccumulationPeriod") == 0) 
            {
                AccumulationPeriod = int.Parse(val);
            }
            else if (string.Compare(name, "CaptureBitPacking") == 0) 
            {
                CaptureBitPacking = (PelraRel.Physics.CaptureBitPackingEnum)Enum.Parse(typeof(PelraRel.Physics.CaptureBitPackingEnum), val);
            }
            else if (string.Compare(name, "GateGlitchMaskHigh") == 0) 
            {
                GateGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "GateGlitchMaskLow") == 0) 
            {
                GateGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "UseRFPreselector") == 0) 
            {
                UseRFPreselector = bool.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_BandLock") == 0) 
            {
                // The RFPresel settings are parsed one name per call. Setting the band lock does
                // not change the calibration path or the tuning frequencies.
                RFPresel_BandLock = (PelraRel.Physics.RFPresel_BandLockEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_BandLockEnum), val);
            }
            else if (string.Compare(name, "RFPresel_CalPath") == 0) 
            {
                RFPresel_CalPath = (PelraRel.Physics.RFPresel_CalPathEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_CalPathEnum), val);
            }
            else if (string.Compare(name, "RFPresel_FilterTuningFrequency") == 0) 
            {
                RFPresel_FilterTuningFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_DDSFrequency") == 0) 
            {
                RFPresel_DDSFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "MixerSetup") == 0) 
            {
                // MixerSetup owns the format of this text and parses it as a whole.
                MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
            }
            else if (string.Compare(name, "UseExternalSwitchBox") == 0) 
            {
                UseExternalSwitchBox = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalRxInSwitch") == 0) 
            {
                ExternalRxInSwitch = (PelraRel.Physics.ExternalSignalInput)Enum.Parse(typeof(PelraRel.Physics.ExternalSignalInput), val);
            }
            else if (string.Compare(name, "ExternalRxPreampOn") == 0) 
            {
                ExternalRxPreampOn = bool.Parse(val);
            }
            else if (string.Compare(name, "ExtAmpCorIDs") == 0) 
            {
                // A blank value clears the IDs to null. Otherwise the value is split on ',', and
                // each ID is kept exactly as written, including any spaces.
                if (val.Trim() == string.Empty)
                {
                    // A blank value gives null, not an empty array, so "" and "  " both leave
                    // ExtAmpCorIDs null.
                    ExtAmpCorIDs = null;
                }
                else
                {
                    // Splitting on ',' gives one more piece than there are commas. "id1,id2" gives
                    // two IDs, and "id1," gives two pieces, the second empty and stored as null.
                    string[] strs = val.Split(',');
                    // The array is replaced only when its length differs. With an equal count, the
                    // loop overwrites the existing array in place, so any other reference to that
                    // same array sees the new IDs.
                    if(ExtAmpCorIDs == null || ExtAmpCorIDs.Length != strs.Length)
                    {
                        ExtAmpCorIDs = new string[strs.Length];
                    }
                    for(int i = 0; i < ExtAmpCorIDs.Length; i++)
                    {
                        // An empty piece becomes a null ID, so "a,,b" stores {"a", null, "b"}.
                        if(strs[i] == null || strs[i].Length == 0)
                        {
                            ExtAmpCorIDs[i] = null;
                        }
                        else
                        {
                            ExtAmpCorIDs[i] = strs[i];
                        }
                    }
                }
            }
            else if (string.Compare(name, "ExtendIfFlatness") == 0) 
            {
                ExtendIfFlatness = bool.Parse(val);
            }
            else if (string.Compare(name, "SyncRoute") == 0) 
            {
                SyncRoute = (PelraRel.Physics.SyncConfig)Enum.Parse(typeof(PelraRel.Physics.SyncConfig), val);
            }
            else if (string.Compare(name, "FrequencyMaskTriggerSetup") == 0) 
            {
                // A new setup object replaces any previous one before parsing. Members not named
                // in this value revert to that object's defaults rather than keeping earlier
                // settings.
                FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
                // The nested value is a '|'-separated list of name&value pairs. For example,
                // "Level&-30|Freqs&1%2%3" sets Level to "-30" and Freqs to "1,2,3".
                string[] values = val.Split('|');
                // If a nested parse throws partway, FrequencyMaskTriggerSetup has already been
                // replaced. It keeps the new object with only the earlier pieces applied, and the
                // previous setup is not restored.
                foreach (string valString in values)
                {
                    // ".+" is greedy, so the name runs up to the last '&' and a value cannot
                    // itself contain '&'. The value part may be empty.
                    System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    // The pattern has no anchors, and '.' stops at a line break, so only text on
                    // one line is captured. For an ordinary single-line piece, the match covers
                    // the whole piece.
                    System.Text.RegularExpressions.Match m = regEx.Match(valString);
                    // A piece with no '&' does not match and is skipped silently, as is an empty
                    // piece such as the one after a trailing '|'.
                    if (m.Success)
                    {
                        // In "Level&-30" the name group captures "Level" and the value group
                        // "-30". In "a&b&c" the name is "a&b" and the value is "c". Because every
                        // '%' becomes ',', a literal '%' cannot reach the nested parser.
                        String memberName = m.Result("${name}");
                        // A '%' in a nested value stands for ','. Commas cannot appear in the
                        // nested text itself, because the enclosing text uses ',' to separate list
                        // entries.
                        String memberValue = m.Result("${value}").Replace('%', ',');     // ',' is reserved for comma-sep-string separator
                        // Each member name is handed to the nested setup's own parser, so its name
                        // matching and errors follow that type's rules.
                        FrequencyMaskTriggerSetup.ParsePropertyFromString(memberName, memberValue);
                    }
                }
            }
            else if (string.Compare(name, "VarPreampGain") == 0) 
            {
                VarPreampGain = double.Parse(val);
            }
            else if (string.Compare(name, "FeElectAttenuation") == 0) 
            {
                FeElectAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGainMode") == 0) 
            {
                // AutoFeGainMode and AutoFeGain arrive as separate names. The flag is parsed here
                // without changing the stored gain value, and the reverse holds for the AutoFeGain
                // branch.
                AutoFeGainMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGain") == 0) 
            {
                AutoFeGain = double.Parse(val);
            }
            else if (string.Compare(name, "ExternalRxPreampLevel") == 0) 
            {
                ExternalRxPreampLevel = (PelraRel.Physics.ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(PelraRel.Physics.ExternalSwitchBoxPreampLevel), val);
            }
            else if (string.Compare(name, "CustomUserPortEnabled") == 0) 
            {
                CustomUserPortEnabled = bool.Parse(val);
            }
            else if (string.Compare(name, "IOBCustomOutput") == 0) 
            {
                // int.Parse with its default style does not read hexadecimal, so "0x10" throws
                // FormatException. The value must be written in decimal, for example "16".
                IOBCustomOutput = int.Parse(val);
            }
            else if (string.Compare(name, "DiagnosticMode") == 0) 
            {
                DiagnosticMode = bool.Parse(val);
            }
            else if (string.Compare(name, "Transceiver1Mode") == 0) 
            {
                Transceiver1Mode = (PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val);
            }
            else if (string.Compare(name, "Transceiver2Mode") == 0) 
            {
                // Both transceivers use the LISNTransceiverMode enum, and both user ports use
                // LISNUserPortDirection. Each has its own name, so two ports take two calls.
                Transceiver2Mode = (PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val);
            }
            else if (string.Compare(name, "UserPort1Direction") == 0) 
            {
                UserPort1Direction = (PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection), val);
            }
            else if (string.Compare(name, "UserPort2Direction") == 0) 
            {
                UserPort2Direction = (PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection), val);
            }
            else if (string.Compare(name, "LISNType") == 0) 
            {
                LISNType = (PelraRel.Physics.LISNType)Enum.Parse(typeof(PelraRel.Physics.LISNType), val);
            }
            else if (string.Compare(name, "UserPortLine") == 0) 
            {
                UserPortLine = (PelraRel.Physics.UserPortLine)Enum.Parse(typeof(PelraRel.Physics.UserPortLine), val);
            }
            else if (string.Compare(name, "ProtectiveEarthMode") == 0) 
            {
                ProtectiveEarthMode = (PelraRel.Physics.LISNPEarth)Enum.Parse(typeof(PelraRel.Physics.LISNPEarth), val);
            }
            else if (string.Compare(name, "HighPassFilterMode") == 0) 
            {
                HighPassFilterMode = bool.Parse(val);
            }
            else if (string.Compare(name, "FrontEndSetup") == 0) 
            {
                // IFrontEndSetup.Parse determines which front-end setup is produced from the text.
                FrontEndSetup = IFrontEndSetup.Parse(val);
            }
            else if (string.Compare(name, "SignalPathOptimization") == 0) 
            {
                // SignalPathOptimization takes a member name of SignalPathOptimizationMode,
                // matched with case.
                SignalPathOptimization = (PelraRel.Physics.SignalPathOptimizationMode)Enum.Parse(typeof(PelraRel.Physics.SignalPathOptimizationMode), val);
            }
            else if (string.Compare(name, "Trigger3Output") == 0) 
            {
                Trigger3Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger3OutputPolarity") == 0) 
            {
                Trigger3OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "Trigger4Output") == 0) 
            {
                Trigger4Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger4OutputPolarity") == 0) 
            {
                Trigger4OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "SyncRouteConnectedModules") == 0) 
            {
                // A blank value clears the module list to null. Otherwise each comma-separated
                // piece must be an integer, and an empty piece throws.
                if (val.Trim() == string.Empty)
                {
                    SyncRouteConnectedModules = null;
                }
                else
                {
                    // The module count equals the number of pieces. "1,3,4" gives a three-element
                    // array.
                    string[] strs = val.Split(',');
                    if(SyncRouteConnectedModules == null || SyncRouteConnectedModules.Length != strs.Length)
                    {
                        // A new array is assigned before any piece is parsed. If int.Parse throws
                        // on piece i, the property already holds this array, with zeros from slot
                        // i onward.
                        SyncRouteConnectedModules = new int[strs.Length];
                    }
                    for(int i = 0; i < SyncRouteConnectedModules.Length; i++)
                    {
                        // int.Parse allows white space around each number, so "1, 3, 4" gives {1,
                        // 3, 4}. Text such as "1.0" throws FormatException.
                        SyncRouteConnectedModules[i] = int.Parse(strs[i]);
                    }
                }
            }
            else if (string.Compare(name, "TriggerTimeQualificationCriterion") == 0) 
            {
                TriggerTimeQualificationCriterion = (PelraRel.Physics.TriggerTimeQualificationCriteria)Enum.Parse(typeof(PelraRel.Physics.TriggerTimeQualificationCriteria), val);
            }
            else if (string.Compare(name, "TriggerTimeQualifyDuration1") == 0) 
            {
                TriggerTimeQualifyDuration1 = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerTimeQualifyDuration2") == 0) 
            {
                // The second qualify duration is stored on its own. Whether
                // TriggerTimeQualificationCriterion uses one duration or both is not checked here.
                TriggerTimeQualifyDuration2 = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterMode") == 0) 
            {
                ChannelFilterMode = (PelraRel.Physics.ChannelFilterTapMode)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterTapMode), val);
            }
            else if (string.Compare(name, "IFGainOffset") == 0) 
            {
                IFGainOffset = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutputIndex") == 0) 
            {
                // PxiTriggerOutputIndex is a plain int, with no bound applied when it is parsed.
                // The output type and polarity for it are set through the next two names.
                PxiTriggerOutputIndex = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutput") == 0) 
            {
                PxiTriggerOutput = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            }
            else if (string.Compare(name, "PxiTriggerOutputPolarity") == 0) 
            {
                PxiTriggerOutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "SegmentedCapture") == 0) 
            {
                SegmentedCapture = bool.Parse(val);
            }
            else if (string.Compare(name, "SegmentCount") == 0) 
            {
                // SegmentCount is parsed whether or not SegmentedCapture is true, and it keeps its
                // value when the flag changes, since each name is handled on its own.
                SegmentCount = int.Parse(val);
            }
            else if (string.Compare(name, "SegmentPreTrigger") == 0) 
            {
                SegmentPreTrigger = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentPreTriggerPoints") == 0) 
            {
                // Each segment timing has a time form and a points form, such as SegmentPreTrigger
                // and SegmentPreTriggerPoints. This method stores whichever one is named and does
                // not convert between them.
                SegmentPreTriggerPoints = int.Parse(val);
            }
            else if (string.Compare(name, "SegmentPostTrigger") == 0) 
            {
                SegmentPostTrigger = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentPostTriggerPoints") == 0) 
            {
                SegmentPostTriggerPoints = int.Parse(val);
            }
            else if (string.Compare(name, "FixedSegmentLength") == 0) 
            {
                FixedSegmentLength = bool.Parse(val);
            }
            else if (string.Compare(name, "FastSegmentRearm") == 0) 
            {
                FastSegmentRearm = bool.Parse(val);
            }
            else if (string.Compare(name, "SegmentTrigger") == 0) 
            {
                // SegmentTrigger uses the same TriggerSource enum as the main TriggerSource
                // setting, so the same member names are valid for both.
                SegmentTrigger = (PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val);
            }
            else if (string.Compare(name, "SegmentTriggerLevel") == 0) 
            {
                SegmentTriggerLevel = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentTriggerSlope") == 0) 
            {
                SegmentTriggerSlope = (PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val);
            }
            else if (string.Compare(name, "SegmentLength") == 0) 
            {
                SegmentLength = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentLengthPoints") == 0) 
            {
                // SegmentLengthPoints is an int, while SegmentLength is a double. Counts above
                // int.MaxValue throw OverflowException here.
                SegmentLengthPoints = int.Parse(val);
            }
            else if (string.Compare(name, "ImageProtect") == 0) 
            {
                ImageProtect = (PelraRel.Physics.ImageProtectMode)Enum.Parse(typeof(PelraRel.Physics.ImageProtectMode), val);
            }
            else if (string.Compare(name, "SecondInputAttenuation") == 0) 
            {
                SecondInputAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "SyncRouteGroup") == 0) 
            {
                SyncRouteGroup = (PelraRel.Physics.SyncRouteGroup)Enum.Parse(typeof(PelraRel.Physics.SyncRouteGroup), val);
            }
            else if (string.Compare(name, "LoDithering") == 0) 
            {
                LoDithering = bool.Parse(val);
            }
            else if (string.Compare(name, "ImageShiftType") == 0) 
            {
                ImageShiftType = (PelraRel.Physics.ImageShiftFrequency)Enum.Parse(typeof(PelraRel.Physics.ImageShiftFrequency), val);
            }
            else if (string.Compare(name, "ImageShiftCustom") == 0) 
            {
                // ImageShiftCustom is stored even when ImageShiftType does not select a custom
                // shift. The two settings are independent in this method.
                ImageShiftCustom = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentTimeout") == 0) 
            {
                SegmentTimeout = double.Parse(val);
            }
            else if (string.Compare(name, "SoftwareFilterSelect") == 0) 
            {
                SoftwareFilterSelect = (PelraRel.Physics.SoftwareFirFilterType)Enum.Parse(typeof(PelraRel.Physics.SoftwareFirFilterType), val);
            }
            else if (string.Compare(name, "TRPortPathSelect") == 0) 
            {
                TRPortPathSelect = (PelraRel.Physics.TRPortPathSelection)Enum.Parse(typeof(PelraRel.Physics.TRPortPathSelection), val);
            }
            else if (string.Compare(name, "DodgeSpurs") == 0) 
            {
                DodgeSpurs = bool.Parse(val);
            }
            else if (string.Compare(name, "SegmentTriggerHysteresis") == 0) 
            {
                SegmentTriggerHysteresis = double.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_Filter_Selection") == 0) 
            {
                // The RFPresel_Filter_Selection property and its enum share a name. Text must be
                // one of that enum's member names, or an integer.
                RFPresel_Filter_Selection = (PelraRel.Physics.RFPresel_Filter_Selection)Enum.Parse(typeof(PelraRel.Physics.RFPresel_Filter_Selection), val);
            }
            else if (string.Compare(name, "AcquisitionPoints64") == 0) 
            {
                // long.Parse allows counts beyond int range, up to 9223372036854775807.
                AcquisitionPoints64 = long.Parse(val);
            }
            else if (string.Compare(name, "UsePortInSharedMemoryMap") == 0) 
            {
                UsePortInSharedMemoryMap = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalCombCalibrationCorrections") == 0) 
            {
                // A blank value clears the list to null. Otherwise each comma-separated piece must
                // be a Guid, and an empty piece makes Guid.Parse throw FormatException.
                if (val.Trim() == string.Empty)
                {
                    // A blank value clears the list to null, so a blank value and a list that was
                    // never set read back alike.
                    ExternalCombCalibrationCorrections = null;
                }
                else
                {
                    // One Guid is produced per comma-separated piece, so two Guids joined by ','
                    // give a two-element array.
                    string[] strs = val.Split(',');
                    // When the count differs, a fresh array of default Guid values is assigned
                    // before parsing, so a bad piece leaves default values in the slots after it.
                    if(ExternalCombCalibrationCorrections == null || ExternalCombCalibrationCorrections.Length != strs.Length)
                    {
                        // The array is reused when the piece count is unchanged. The loop
                        // overwrites every slot, so the result holds only the new Guids.
                        ExternalCombCalibrationCorrections = new System.Guid[strs.Length];
                    }
                    for(int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                    {
                        // Guid.Parse ignores white space around each piece, so a space after each
                        // comma still parses.
                        ExternalCombCalibrationCorrections[i] = System.Guid.Parse(strs[i]);
                    }
                }
            }
            else
                base.ParsePropertyFromString(name, val);
        }
    }
}
