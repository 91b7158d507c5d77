/*
 * Sets one acquisition setting on this parameter object from a name and a text value. A single
 * if/else chain compares the name exactly. On the first match it converts the text with the parser
 * for that member's type: bool, int, long, double, Guid, an enum name, or a comma-separated list
 * for array members. Two nested setups are rebuilt from their own encodings, one by passing each
 * inner pair back through that object's own ParsePropertyFromString, and any name the chain does
 * not match goes to the base class. Parse failures are not caught and reach the caller.
 */
using System;
using System.Text.RegularExpressions;

using PelraRel.Physics;


namespace PelraRel.SAPhysics.Apd
{
    public partial class ApdParameters : PelraRel.Physics.PhysicsParameters, IApdParams9

	{
        /// <summary>
        /// At most one branch runs per call, because every literal is distinct and compared in
        /// full, so AcquisitionPoints never captures AcquisitionPoints64. A parser exception leaves
        /// a scalar member unchanged, since the assignment never happens. List members that reuse
        /// their array can be left partly rewritten.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // string.Compare without options is case-sensitive under the current culture, so
            // "adcdirect" matches nothing. A null name compares as less than every literal, falls
            // through all branches and is handed to the base class.
            if (string.Compare(name, "ADCDirect") == 0)
            {
                // bool.Parse accepts "True" or "False" in any letter case, with surrounding white
                // space. "1", "yes" or an empty string throw FormatException, and a null val
                // throws ArgumentNullException; the same holds for every bool member below.
                ADCDirect = bool.Parse(val);
            }
            else if (string.Compare(name, "ADCDither") == 0)
            {
                // Enum.Parse with two arguments is case-sensitive, so val must spell a member name
                // exactly. It also accepts a numeric string such as "3" even when no member has
                // that value, and comma-separated names combine for flag enums. Every enum branch
                // in this chain behaves the same way.
                ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);
            }
            else if (string.Compare(name, "AcquisitionPoints") == 0)
            {
                // int.Parse reads the current culture and allows surrounding white space. Text
                // outside the Int32 range, such as "3000000000", throws OverflowException rather
                // than wrapping.
                AcquisitionPoints = int.Parse(val);
            }
            else if (string.Compare(name, "AcquisitionTime") == 0)
            {
                // double.Parse without a format provider uses the current culture's decimal and
                // group separators. So "0.001" means one thousandth only where '.' is the decimal
                // mark; the ChannelFilterTaps list further down parses with the invariant culture
                // instead.
                AcquisitionTime = double.Parse(val);
            }
            else if (string.Compare(name, "AutoAttenuator") == 0)
            {
                AutoAttenuator = bool.Parse(val);
            }
            else if (string.Compare(name, "CenterFrequency") == 0)
            {
                CenterFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "DataFormat") == 0)
            {
                // This enum comes from the IQPairs namespace rather than PelraRel.Physics, so the
                // names val may hold are the members of that type.
                DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.DataFormat), val);
            }
            else if (string.Compare(name, "DataSourceLocation") == 0)
            {
                // Null and empty text both leave DataSourceLocation null rather than "". Any other
                // text, including white space only, is stored verbatim without trimming.
                if (val == null || val.Length == 0)
                    DataSourceLocation = null;
                else
                    DataSourceLocation = val;
            }
            else if (string.Compare(name, "DataSourceLocationType") == 0)
            {
                // The location type and the simulation type on the next branch are separate enums,
                // each parsed on its own; nothing here checks that they agree with
                // DataSourceLocation.
                DataSourceLocationType = (PelraRel.Physics.DataSource.LocationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType), val);
            }
            else if (string.Compare(name, "DataSourceSimulationType") == 0)
            {
                DataSourceSimulationType = (PelraRel.Physics.DataSource.SimulationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.SimulationType), val);
            }
            else if (string.Compare(name, "DCCoupled") == 0)
            {
                DCCoupled = bool.Parse(val);
            }
            else if (string.Compare(name, "ElecAttBypass") == 0)
            {
                ElecAttBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "ElecAttenuation") == 0)
            {
                ElecAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "ExternalAtten") == 0)
            {
                ExternalAtten = double.Parse(val);
            }
            else if (string.Compare(name, "FilterShape") == 0)
            {
                // The FilterShape member takes its values from the RBWType enum, so val must be
                // one of RBWType's names.
                FilterShape = (PelraRel.Physics.RBWType)Enum.Parse(typeof(PelraRel.Physics.RBWType), val);
            }
            else if (string.Compare(name, "FrameTrigOffsetOnce") == 0)
            {
                FrameTrigOffsetOnce = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTriggerPeriod") == 0)
            {
                FrameTriggerPeriod = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTriggerSync") == 0)
            {
                // FrameTriggerSync is an enum of sync sources, not a bool, so "True" throws here.
                FrameTriggerSync = (PelraRel.Physics.PeriodTrigSyncSource)Enum.Parse(typeof(PelraRel.Physics.PeriodTrigSyncSource), val);
            }
            else if (string.Compare(name, "IFBW") == 0)
            {
                // IFBW and the IFWideMax flag below are parsed independently; no limit between
                // them is applied in this method.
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
                IFGain = double.Parse(val);
            }
            else if (string.Compare(name, "IFType") == 0)
            {
                // IFType and LOMode on the next branch are each enum names from PelraRel.Physics,
                // checked only by Enum.Parse.
                IFType = (PelraRel.Physics.IFTypes)Enum.Parse(typeof(PelraRel.Physics.IFTypes), val);
            }
            else if (string.Compare(name, "LOMode") == 0)
            {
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
                // PreFilterEnable is an enum from the IQPairs namespace rather than a bool, so val
                // must name one of its members.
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
                // RecycleData is a level from the OffLowMedHigh enum, so a boolean text such as
                // "False" throws ArgumentException.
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
                // TimeCorrections uses the OnOff enum, not bool, so val must be an OnOff member
                // name and "True" throws.
                TimeCorrections = (PelraRel.Physics.OnOff)Enum.Parse(typeof(PelraRel.Physics.OnOff), val);
            }
            else if (string.Compare(name, "TriggerDelay") == 0)
            {
                TriggerDelay = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerDelayPoints") == 0)
            {
                // The point count is stored separately from TriggerDelay above. Setting one here
                // never recomputes the other, so a caller restoring both gets each exactly as
                // given.
                TriggerDelayPoints = int.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                TriggerGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                TriggerGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoff") == 0)
            {
                TriggerHoldoff = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerLevel") == 0)
            {
                // TriggerLevel is a plain double in the current culture; slope and source on the
                // next two branches are enum names.
                TriggerLevel = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerSlope") == 0)
            {
                TriggerSlope = (PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val);
            }
            else if (string.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = (PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val);
            }
            else if (string.Compare(name, "TriggerTimeout") == 0)
            {
                TriggerTimeout = double.Parse(val);
            }
            else if (string.Compare(name, "Trigger1Output") == 0)
            {
                // Trigger outputs 1 to 4 and the PXI output all share the TriggerOutType and
                // TriggerOutPolarity enums, so the same names are valid for each.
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
                // VideoDecimation is an int factor, while VideoDecimationMode on the next branch
                // is an AutoManual enum; each is set without reference to the other.
                VideoDecimation = int.Parse(val);
            }
            else if (string.Compare(name, "VideoDecimationMode") == 0)
            {
                VideoDecimationMode = (PelraRel.Physics.AutoManual)Enum.Parse(typeof(PelraRel.Physics.AutoManual), val);
            }
            else if (string.Compare(name, "FrequencyReferenceSource") == 0)
            {
                // The reference source enum and ExternalReferenceFrequency on the next branch are
                // stored independently, with no check that a frequency accompanies an external
                // source.
                FrequencyReferenceSource = (PelraRel.Physics.FrequencyReferenceType)Enum.Parse(typeof(PelraRel.Physics.FrequencyReferenceType), val);
            }
            else if (string.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                ExternalReferenceFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "IQAccuracyMode") == 0)
            {
                IQAccuracyMode = bool.Parse(val);
            }
            else if (string.Compare(name, "SingleCapture") == 0)
            {
                SingleCapture = bool.Parse(val);
            }
            else if (string.Compare(name, "CenterAmptd") == 0)
            {
                CenterAmptd = double.Parse(val);
            }
            else if (string.Compare(name, "AmptdBinRes") == 0)
            {
                AmptdBinRes = double.Parse(val);
            }
            else if (string.Compare(name, "MeasTime") == 0)
            {
                MeasTime = double.Parse(val);
            }
            else if (string.Compare(name, "BlocksPerCapture") == 0)
            {
                // BlocksPerCapture is parsed as int, whereas the related HistogramSize and
                // BlockSize further down are doubles, so "1.5" is valid for those but throws
                // FormatException here.
                BlocksPerCapture = int.Parse(val);
            }
            else if (string.Compare(name, "HistogramUpdateRate") == 0)
            {
                HistogramUpdateRate = double.Parse(val);
            }
            else if (string.Compare(name, "SampleRate") == 0)
            {
                SampleRate = double.Parse(val);
            }
            else if (string.Compare(name, "HistogramSize") == 0)
            {
                HistogramSize = double.Parse(val);
            }
            else if (string.Compare(name, "BlockSize") == 0)
            {
                BlockSize = double.Parse(val);
            }
            else if (string.Compare(name, "Shift") == 0)
            {
                Shift = double.Parse(val);
            }
            else if (string.Compare(name, "Offset") == 0)
            {
                Offset = double.Parse(val);
            }
            else if (string.Compare(name, "HistogramOutOfRange") == 0)
            {
                HistogramOutOfRange = bool.Parse(val);
            }
            else if (string.Compare(name, "ContinuousCapture") == 0)
            {
                ContinuousCapture = bool.Parse(val);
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
                // Empty or white-space-only text clears the list to null. val itself must not be
                // null, because Trim is called on it before any other check.
                if (val.Trim() == String.Empty)
                    HWAccListIQConfig = null;
                else
                {
                    // Split keeps empty pieces, so "a,,b" yields three pieces with an empty middle
                    // one, and a trailing comma adds an empty last piece.
                    string[] vals = val.Split(",".ToCharArray());
                    // The existing array is reused only when its length equals the piece count;
                    // otherwise a new array of exactly that length replaces it. After this step
                    // the loop below can index vals and the array with the same i.
                    if ((HWAccListIQConfig == null) || (HWAccListIQConfig.Length != vals.Length))
                    {
                        HWAccListIQConfig = new HWAccListIQInfo[vals.Length];
                    }
                    for (int i = 0; i < HWAccListIQConfig.Length; i++)
                    {
                        // An empty piece becomes a null slot. For example, "a,,b" gives [item,
                        // null, item].
                        if (vals[i] == null || vals[i].Length == 0)
                            HWAccListIQConfig[i] = null;
                        else
                        {
                            // Each non-empty slot receives a newly created HWAccListIQInfo, so
                            // reused slots are replaced rather than updated. How the piece text is
                            // read is up to that element's Parse.
                            HWAccListIQConfig[i] = new HWAccListIQInfo();
                            HWAccListIQConfig[i].Parse(vals[i]);
                        }
                    }
                }
            }
            else if (string.Compare(name, "GateHoldOffMode") == 0)
            {
                // Gate hold-off and recovery each come as a mode enum plus a numeric double on the
                // following branch; both halves are parsed and stored independently.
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
                // Method, slope, source and type of the gate are four separate enums, each
                // restricted only to its own member names.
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
                // ChannelFilterTapCount is stored as given; this method never compares it with the
                // length of a ChannelFilterTaps list.
                ChannelFilterTapCount = int.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterShape") == 0)
            {
                ChannelFilterShape = (PelraRel.Physics.ChannelFilterShapeEnum)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterShapeEnum), val);
            }
            else if (string.Compare(name, "ChannelFilterTaps") == 0)
            {
                // Like the other list members, empty or blank text nulls the array, and a null val
                // throws when Trim is called.
                if (val.Trim() == String.Empty)
                    ChannelFilterTaps = null;
                else
                {
                    // Pieces keep their white space, which double.Parse tolerates; an empty piece
                    // such as the middle of "0.1,,0.3" throws FormatException.
                    string[] vals = val.Split(",".ToCharArray());
                    // When the array is reused, its old values are overwritten in place, one index
                    // at a time, by the loop below.
                    if ((ChannelFilterTaps == null) || (ChannelFilterTaps.Length != vals.Length))
                    {
                        ChannelFilterTaps = new double[vals.Length];
                    }
                    for (int i = 0; i < ChannelFilterTaps.Length; i++)
                    {
                        // The invariant culture makes '.' the decimal mark whatever the locale, so
                        // "0.25,-0.5" gives [0.25, -0.5]. If the array is reused and "0.5,x,0.25"
                        // is parsed, index 0 already holds 0.5 when index 1 throws.
                        ChannelFilterTaps[i] = double.Parse(vals[i], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (string.Compare(name, "ForceFrameTrigSync") == 0)
            {
                // ForceFrameTrigSync is a bool, separate from the FrameTriggerSync enum above;
                // each is set without reading the other.
                ForceFrameTrigSync = bool.Parse(val);
            }
            else if (string.Compare(name, "ResourceHandle") == 0)
            {
                // new Guid(string) accepts the 32-digit, hyphenated, braced and parenthesised
                // forms. Anything else throws FormatException, and a null val throws
                // ArgumentNullException.
                ResourceHandle = new Guid(val);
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
                SetupOnly = bool.Parse(val);
            }
            else if (string.Compare(name, "EnableAuxTriggerDelay") == 0)
            {
                EnableAuxTriggerDelay = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                // The lock bandwidth type is an enum name; it is parsed even when no external
                // reference source is selected.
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
                // Unlike CaptureName below, CaptureID has no empty-to-null mapping, so empty text
                // throws FormatException here.
                CaptureID = new Guid(val);
            }
            else if (string.Compare(name, "CaptureName") == 0)
            {
                // Same rule as DataSourceLocation: null or empty gives null, and anything else is
                // stored untrimmed.
                if (val == null || val.Length == 0)
                    CaptureName = null;
                else
                    CaptureName = val;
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
                // The accumulation mode is an enum; the count and period on the next two branches
                // are ints parsed without reference to it.
                AccumulationMode = (PelraRel.Physics.AccumulationModeEnum)Enum.Parse(typeof(PelraRel.Physics.AccumulationModeEnum), val);
            }
            else if (string.Compare(name, "AccumulationCount") == 0)
            {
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
                // The RF preselector band lock and cal path are distinct enums, independent of the
                // UseRFPreselector flag above.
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
                // The whole text goes to ExternalMixing.MixerSetup.Parse, and the object it
                // returns replaces the current MixerSetup; that parser defines the format.
                MixerSetup = ExternalMixing.MixerSetup.Parse(val);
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
                // Empty or blank text nulls the ID list, while a null val throws on Trim.
                if (val.Trim() == String.Empty)
                    ExtAmpCorIDs = null;
                else
                {
                    // Pieces are not trimmed, so in "a, b" the second ID keeps its leading space.
                    string[] vals = val.Split(",".ToCharArray());
                    if ((ExtAmpCorIDs == null) || (ExtAmpCorIDs.Length != vals.Length))
                    {
                        ExtAmpCorIDs = new string[vals.Length];
                    }
                    for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                    {
                        // An empty piece becomes a null ID. For example, "x,,y" gives ["x", null,
                        // "y"].
                        if (vals[i] == null || vals[i].Length == 0)
                            ExtAmpCorIDs[i] = null;
                        else
                            ExtAmpCorIDs[i] = vals[i];
                    }
                }
            }
            else if (string.Compare(name, "ExtendIfFlatness") == 0)
            {
                ExtendIfFlatness = bool.Parse(val);
            }
            else if (string.Compare(name, "SyncRoute") == 0)
            {
                // SyncRoute is an enum of sync configurations. The related connected-module list
                // and SyncRouteGroup are parsed in separate branches further down.
                SyncRoute = (PelraRel.Physics.SyncConfig)Enum.Parse(typeof(PelraRel.Physics.SyncConfig), val);
            }
            else if (string.Compare(name, "FrequencyMaskTriggerSetup") == 0)
            {
                // A fresh setup replaces the old one on every call. Inner settings missing from
                // val therefore take the fresh object's values rather than keeping earlier ones,
                // and an empty val yields a fresh setup with nothing applied.
                FrequencyMaskTriggerSetup = new SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();

                // Inner name/value items are separated by '|'. Commas cannot act as separators
                // here, because they are reserved for inner list values, which are carried as '%'.
                string[] vals = val.Split(new char[] { '|' });

                foreach (string item in vals)
                {
                    // The greedy name group ends at the last '&' in the item, so "A&B&C" gives
                    // name "A&B" and value "C". The value may be empty, as in "A&". An item with
                    // no '&', or nothing before it, does not match.
                    Regex regex = new Regex(@"(?<name>.+)&(?<value>.*)",
                                                       RegexOptions.IgnoreCase);
                    Match m = regex.Match(item);

                    // Items that do not match are skipped silently, so a malformed item drops that
                    // one setting without an error.
                    if (m.Success)
                    {
                        string name1 = m.Result("${name}");
                        // Restoring '%' to ',' turns an encoded inner list back into comma form.
                        // For example, "Levels&1%2%3" passes name "Levels" and value "1,2,3".
                        string val1 = m.Result("${value}").Replace("%", ",");
                        // Each inner pair is handed to the nested setup's own parser, in item
                        // order, so a later item with the same name overwrites an earlier one.
                        FrequencyMaskTriggerSetup.ParsePropertyFromString(name1, val1);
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
                AutoFeGainMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGain") == 0)
            {
                AutoFeGain = double.Parse(val);
            }
            else if (string.Compare(name, "ExternalRxPreampLevel") == 0)
            {
                // The preamp level is an enum, parsed independently of the ExternalRxPreampOn bool
                // above.
                ExternalRxPreampLevel = (PelraRel.Physics.ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(PelraRel.Physics.ExternalSwitchBoxPreampLevel), val);
            }
            else if (string.Compare(name, "CustomUserPortEnabled") == 0)
            {
                CustomUserPortEnabled = bool.Parse(val);
            }
            else if (string.Compare(name, "IOBCustomOutput") == 0)
            {
                IOBCustomOutput = int.Parse(val);
            }
            else if (string.Compare(name, "DiagnosticMode") == 0)
            {
                DiagnosticMode = bool.Parse(val);
            }
            else if (string.Compare(name, "Transceiver1Mode") == 0)
            {
                // Both transceivers share the LISNTransceiverMode enum, and both user ports on the
                // next two branches share LISNUserPortDirection.
                Transceiver1Mode = (PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val);
            }
            else if (string.Compare(name, "Transceiver2Mode") == 0)
            {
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
                // The text goes whole to PowerRanging.IFrontEndSetup.Parse, and its result
                // replaces FrontEndSetup.
                FrontEndSetup = PowerRanging.IFrontEndSetup.Parse(val);
            }
            else if (string.Compare(name, "SignalPathOptimization") == 0)
            {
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
                // Blank text clears the module list to null, and a null val throws on Trim.
                if (val.Trim() == String.Empty)
                    SyncRouteConnectedModules = null;
                else
                {
                    // The separator is ',' only, so "1;2" is a single piece and fails in
                    // int.Parse.
                    string[] vals = val.Split(",".ToCharArray());
                    // The module array is reused when the counts match and replaced otherwise, as
                    // for the other lists.
                    if ((SyncRouteConnectedModules == null) || (SyncRouteConnectedModules.Length != vals.Length))
                    {
                        SyncRouteConnectedModules = new int[vals.Length];
                    }
                    for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                    {
                        // int.Parse tolerates spaces, so "1, 2,3" gives [1, 2, 3]. An empty piece,
                        // as in "1,,2", throws FormatException, and on a reused array the elements
                        // before it are already replaced.
                        SyncRouteConnectedModules[i] = int.Parse(vals[i]);
                    }
                }
            }
            else if (string.Compare(name, "TriggerTimeQualificationCriterion") == 0)
            {
                // The qualification criterion enum is stored apart from the two durations on the
                // following branches, which are parsed even when the criterion does not use them.
                TriggerTimeQualificationCriterion = (PelraRel.Physics.TriggerTimeQualificationCriteria)Enum.Parse(typeof(PelraRel.Physics.TriggerTimeQualificationCriteria), val);
            }
            else if (string.Compare(name, "TriggerTimeQualifyDuration1") == 0)
            {
                TriggerTimeQualifyDuration1 = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerTimeQualifyDuration2") == 0)
            {
                TriggerTimeQualifyDuration2 = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterMode") == 0)
            {
                // ChannelFilterMode is an enum, distinct from the ChannelFilterShape enum and the
                // ChannelFilterTaps list above.
                ChannelFilterMode = (PelraRel.Physics.ChannelFilterTapMode)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterTapMode), val);
            }
            else if (string.Compare(name, "IFGainOffset") == 0)
            {
                // IFGainOffset is an int, unlike IFGain above, so "1.5" throws FormatException
                // here.
                IFGainOffset = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutputIndex") == 0)
            {
                // PxiTriggerOutputIndex is a plain int with no range check in this method.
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
                // The segmentation flag, count and the time/points pairs below are each stored as
                // given; this method does not derive points from times or the reverse.
                SegmentedCapture = bool.Parse(val);
            }
            else if (string.Compare(name, "SegmentCount") == 0)
            {
                SegmentCount = int.Parse(val);
            }
            else if (string.Compare(name, "SegmentPreTrigger") == 0)
            {
                SegmentPreTrigger = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentPreTriggerPoints") == 0)
            {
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
                // SegmentTrigger reuses the TriggerSource enum, and SegmentTriggerSlope reuses
                // TriggerSlope, so the same names as the main trigger are valid.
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
                // SegmentLengthPoints is int, while SegmentLength on the branch above is a double.
                SegmentLengthPoints = int.Parse(val);
            }
            else if (string.Compare(name, "ImageProtect") == 0)
            {
                // ImageProtect is an enum mode, not a bool.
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
                // The image shift type enum and ImageShiftCustom on the next branch are stored
                // independently.
                ImageShiftType = (PelraRel.Physics.ImageShiftFrequency)Enum.Parse(typeof(PelraRel.Physics.ImageShiftFrequency), val);
            }
            else if (string.Compare(name, "ImageShiftCustom") == 0)
            {
                ImageShiftCustom = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentTimeout") == 0)
            {
                SegmentTimeout = double.Parse(val);
            }
            else if (string.Compare(name, "SoftwareFilterSelect") == 0)
            {
                // The software filter choice is a SoftwareFirFilterType enum name.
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
                // The preselector filter selection enum shares its name with its type,
                // RFPresel_Filter_Selection, from PelraRel.Physics.
                RFPresel_Filter_Selection = (PelraRel.Physics.RFPresel_Filter_Selection)Enum.Parse(typeof(PelraRel.Physics.RFPresel_Filter_Selection), val);
            }
            else if (string.Compare(name, "AcquisitionPoints64") == 0)
            {
                // long.Parse holds point counts past the Int32 limit, so "5000000000" succeeds
                // here but would overflow in the AcquisitionPoints branch.
                AcquisitionPoints64 = long.Parse(val);
            }
            else if (string.Compare(name, "UsePortInSharedMemoryMap") == 0)
            {
                UsePortInSharedMemoryMap = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalCombCalibrationCorrections") == 0)
            {
                // Blank text nulls the correction list, and a null val throws on Trim.
                if (val.Trim() == String.Empty)
                    ExternalCombCalibrationCorrections = null;
                else
                {
                    // Guid text never contains commas, so splitting on ',' cleanly separates the
                    // IDs.
                    string[] vals = val.Split(",".ToCharArray());
                    if ((ExternalCombCalibrationCorrections == null) || (ExternalCombCalibrationCorrections.Length != vals.Length))
                    {
                        ExternalCombCalibrationCorrections = new Guid[vals.Length];
                    }
                    for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                    {
                        // Guid.Parse throws FormatException on an empty or malformed piece; on a
                        // reused array, the earlier indexes already hold their new IDs.
                        ExternalCombCalibrationCorrections[i] = Guid.Parse(vals[i]);
                    }
                }
            }
            else
                base.ParsePropertyFromString(name, val);
        }
    }
}
