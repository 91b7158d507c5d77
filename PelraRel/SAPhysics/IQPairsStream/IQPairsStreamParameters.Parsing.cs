/*
 * Turns one property name and its text value into a typed assignment on these IQ-pairs stream
 * parameters. A single if/else chain matches the name exactly and converts the value with Boolean,
 * Int32, Int64, Double, Guid or Enum parsing, or with a nested parser for compound settings. Names
 * the chain does not match are passed to the base class at the end. List-valued settings arrive as
 * comma-separated text. The frequency mask trigger setup arrives as pipe-separated name&value
 * pairs. Each call sets at most one property here, and any parse exception propagates to the
 * caller with nothing assigned for that property, except partial list updates.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Text.RegularExpressions;

using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Represents the parameters required to create IQ pairs streamed IQData object.
    /// </summary>
    public partial class IQPairsStreamParameters : PhysicsParameters, IIQPairsStreamParams13,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
        IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
        IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
        IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
        IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
        IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
        IIQPairsStreamParams12, IIQPairsStreamParams11, IIQPairsStreamParams10, IIQPairsStreamParams9,
        IIQPairsStreamParams8, IIQPairsStreamParams7, IIQPairsStreamParams6, IIQPairsStreamParams5,
        IIQPairsStreamParams4, IIQPairsStreamParams3, IIQPairsStreamParams2, IIQPairsStreamParams,
        IIQPairsStreamParams1, ISerializable
    {
        // See PhysicsParameters.ParsePropertyFromString.
        public override void ParsePropertyFromString(string name, string val)
        {
            // String.Compare with two arguments is case-sensitive, so "adcdirect" matches nothing
            // here and goes on to the base class. Branches are tested top to bottom and the first
            // equal name wins. Boolean.Parse accepts "True"/"False" in any case. Enum.Parse here
            // is case-sensitive and also accepts a numeric string, even one outside the defined
            // members. The scalar Double and Int parses in this chain use the current thread
            // culture, unlike the tap list further down.
            if (String.Compare(name, "ADCDirect") == 0)
            {ADCDirect = Boolean.Parse(val);}
            else if (String.Compare(name, "ADCDither") == 0)
            {ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);}
            else if (String.Compare(name, "AcquisitionPoints") == 0)
            {AcquisitionPoints = Int32.Parse(val);}
            else if (String.Compare(name, "AcquisitionTime") == 0)
            {AcquisitionTime = Double.Parse(val);}
            else if (String.Compare(name, "AutoAttenuator") == 0)
            {AutoAttenuator = Boolean.Parse(val);}
            else if (String.Compare(name, "CenterFrequency") == 0)
            {CenterFrequency = Double.Parse(val);}
            else if (String.Compare(name, "DataFormat") == 0)
            {DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);}
            else if (String.Compare(name, "DataSourceLocation") == 0)
            {
                // Empty text is stored as null rather than as an empty string, so callers can
                // treat "no location" one way; for example val "" sets DataSourceLocation to null.
                // A null val also lands here without throwing, because the null test runs before
                // Length is read.
                if (val == null || val.Length == 0)
                {
                    // Clearing to null is the only way this method can unset the location.
                    DataSourceLocation = null;
                }
                else
                {
                    // Any non-empty text is kept verbatim, including surrounding spaces; no
                    // trimming or path checks happen here.
                    DataSourceLocation = val;
                }
            }
            else if (String.Compare(name, "DataSourceLocationType") == 0)
            {DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);}
            else if (String.Compare(name, "DataSourceSimulationType") == 0)
            {DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);}
            else if (String.Compare(name, "DCCoupled") == 0)
            {DCCoupled = Boolean.Parse(val);}
            else if (String.Compare(name, "ElecAttBypass") == 0)
            {ElecAttBypass = Boolean.Parse(val);}
            else if (String.Compare(name, "ElecAttenuation") == 0)
            {ElecAttenuation = Double.Parse(val);}
            else if (String.Compare(name, "ExternalAtten") == 0)
            {ExternalAtten = Double.Parse(val);}
            else if (String.Compare(name, "FilterShape") == 0)
            {FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);}
            else if (String.Compare(name, "FrameTrigOffsetOnce") == 0)
            {FrameTrigOffsetOnce = Double.Parse(val);}
            else if (String.Compare(name, "FrameTriggerPeriod") == 0)
            {FrameTriggerPeriod = Double.Parse(val);}
            else if (String.Compare(name, "FrameTriggerSync") == 0)
            {FrameTriggerSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);}
            else if (String.Compare(name, "IFBW") == 0)
            {IFBW = Double.Parse(val);}
            else if (String.Compare(name, "IFMixACPFilter") == 0)
            {IFMixACPFilter = Boolean.Parse(val);}
            else if (String.Compare(name, "IFWideMax") == 0)
            {IFWideMax = Boolean.Parse(val);}
            else if (String.Compare(name, "IFGain") == 0)
            {IFGain = Double.Parse(val);}
            else if (String.Compare(name, "IFType") == 0)
            {IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);}
            else if (String.Compare(name, "LOMode") == 0)
            {LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);}
            else if (String.Compare(name, "MechAttenuation") == 0)
            {MechAttenuation = Double.Parse(val);}
            else if (String.Compare(name, "PreFilterBW") == 0)
            {PreFilterBW = Double.Parse(val);}
            else if (String.Compare(name, "PreFilterEnable") == 0)
            {PreFilterEnable = (PreFilterEnable)Enum.Parse(typeof(PreFilterEnable), val);}
            else if (String.Compare(name, "PreAmpMode") == 0)
            {PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);}
            else if (String.Compare(name, "PreSelectorOffset") == 0)
            {PreSelectorOffset = Double.Parse(val);}
            else if (String.Compare(name, "RecycleData") == 0)
            {RecycleData = (OffLowMedHigh)Enum.Parse(typeof(OffLowMedHigh), val);}
            else if (String.Compare(name, "RFGain") == 0)
            {RFGain = Double.Parse(val);}
            else if (String.Compare(name, "SampleTime") == 0)
            {SampleTime = Double.Parse(val);}
            else if (String.Compare(name, "SignalInput") == 0)
            {SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);}
            else if (String.Compare(name, "TimeCorrections") == 0)
            {TimeCorrections = (OnOff)Enum.Parse(typeof(OnOff), val);}
            else if (String.Compare(name, "TriggerDelay") == 0)
            {TriggerDelay = Double.Parse(val);}
            else if (String.Compare(name, "TriggerDelayPoints") == 0)
            {TriggerDelayPoints = Int32.Parse(val);}
            else if (String.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {TriggerGlitchMaskHigh = Double.Parse(val);}
            else if (String.Compare(name, "TriggerGlitchMaskLow") == 0)
            {TriggerGlitchMaskLow = Double.Parse(val);}
            else if (String.Compare(name, "TriggerHoldoff") == 0)
            {TriggerHoldoff = Double.Parse(val);}
            else if (String.Compare(name, "TriggerLevel") == 0)
            {TriggerLevel = Double.Parse(val);}
            else if (String.Compare(name, "TriggerSlope") == 0)
            {TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);}
            else if (String.Compare(name, "TriggerSource") == 0)
            {TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);}
            else if (String.Compare(name, "TriggerTimeout") == 0)
            {TriggerTimeout = Double.Parse(val);}
            else if (String.Compare(name, "Trigger1Output") == 0)
            {Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);}
            else if (String.Compare(name, "Trigger1OutputPolarity") == 0)
            {Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);}
            else if (String.Compare(name, "Trigger2Output") == 0)
            {Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);}
            else if (String.Compare(name, "Trigger2OutputPolarity") == 0)
            {Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);}
            else if (String.Compare(name, "UsePreSelector") == 0)
            {UsePreSelector = Boolean.Parse(val);}
            else if (String.Compare(name, "VideoDecimation") == 0)
            {VideoDecimation = Int32.Parse(val);}
            else if (String.Compare(name, "VideoDecimationMode") == 0)
            {VideoDecimationMode = (AutoManual)Enum.Parse(typeof(AutoManual), val);}
            else if (String.Compare(name, "FrequencyReferenceSource") == 0)
            {FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);}
            else if (String.Compare(name, "ExternalReferenceFrequency") == 0)
            {ExternalReferenceFrequency = Double.Parse(val);}
            else if (String.Compare(name, "IQAccuracyMode") == 0)
            {IQAccuracyMode = Boolean.Parse(val);}
            else if (String.Compare(name, "StreamingPort") == 0)
            {StreamingPort = (StreamPort)Enum.Parse(typeof(StreamPort), val);}
            else if (String.Compare(name, "UpdateRate") == 0)
            {UpdateRate = Double.Parse(val);}
            else if (String.Compare(name, "OverloadStatusPollingRate") == 0)
            {OverloadStatusPollingRate = Double.Parse(val);}
            else if (String.Compare(name, "StreamLength") == 0)
            {StreamLength = Int64.Parse(val);}
            else if (String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
            {FrameTrigSyncGlitchMaskHigh = Double.Parse(val);}
            else if (String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
            {FrameTrigSyncGlitchMaskLow = Double.Parse(val);}
            else if (String.Compare(name, "HWAccListIQConfig") == 0)
            {
                // Whitespace-only text such as "   " clears the whole list. val must not be null
                // on this branch, because Trim is called on it before any null test.
                if (val.Trim() == String.Empty)
                {
                    // Setting null drops every previously parsed element, not just the ones named
                    // in this call.
                    HWAccListIQConfig = null;
                }
                else
                {
                    // The pieces are not trimmed, and empty pieces are kept. "a,,b" gives three
                    // pieces with an empty middle one, and a trailing comma adds an empty last
                    // piece.
                    string[] listVals = val.Split(',');
                    // The existing array is kept when its length already equals the piece count,
                    // so a same-sized list overwrites elements in place. Any other length, or a
                    // null array, gets a fresh array sized to the piece count. For example, a
                    // 2-element array followed by "x,y,z" becomes a new 3-element array.
                    if ((HWAccListIQConfig == null) || (HWAccListIQConfig.Length != listVals.Length))
                    {
                        // A freshly allocated array starts with all-null elements. The loop below
                        // assigns every slot anyway.
                        HWAccListIQConfig = new HWAccListIQInfo[listVals.Length];
                    }

                    // After the resize check, the array length always equals listVals.Length, so
                    // indexing listVals with i cannot run past its end.
                    for (int i = 0; i < HWAccListIQConfig.Length; i++)
                    {
                        // An empty piece becomes a null element instead of an info object. For
                        // example, "x,,y" yields [info, null, info], keeping element positions
                        // aligned with the comma positions.
                        if (listVals[i] == null || listVals[i].Length == 0)
                        {
                            // Setting the slot to null also discards whatever object a reused
                            // array held at this index.
                            HWAccListIQConfig[i] = null;
                        }
                        else
                        {
                            // A new HWAccListIQInfo is created for each non-empty piece, so no
                            // element from an earlier call is modified. Each slot is replaced
                            // outright.
                            HWAccListIQConfig[i] = new HWAccListIQInfo();
                            // The raw piece text is handed unchanged to HWAccListIQInfo.Parse. If
                            // that call throws, slots before i already hold their new values while
                            // later slots keep their old ones.
                            HWAccListIQConfig[i].Parse(listVals[i]);
                        }
                    }

                }
            }
            else if (String.Compare(name, "GateHoldOffMode") == 0)
            {GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode), val);}
            else if (String.Compare(name, "GateHoldOff") == 0)
            {GateHoldOff = Double.Parse(val);}
            else if (String.Compare(name, "GateRecoveryMode") == 0)
            {GateRecoveryMode = (GateRecoveryMode)Enum.Parse(typeof(GateRecoveryMode), val);}
            else if (String.Compare(name, "GateRecovery") == 0)
            {GateRecovery = Double.Parse(val);}
            else if (String.Compare(name, "GateDelay") == 0)
            {GateDelay = Double.Parse(val);}
            else if (String.Compare(name, "GateDuration") == 0)
            {GateDuration = Double.Parse(val);}
            else if (String.Compare(name, "GateLevel") == 0)
            {GateLevel = Double.Parse(val);}
            else if (String.Compare(name, "GateMethod") == 0)
            {GateMethod = (GateMethod)Enum.Parse(typeof(GateMethod), val);}
            else if (String.Compare(name, "GateSlope") == 0)
            {GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);}
            else if (String.Compare(name, "GateSource") == 0)
            {GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);}
            else if (String.Compare(name, "GateType") == 0)
            {GateType = (GateType)Enum.Parse(typeof(GateType), val);}
            else if (String.Compare(name, "ChannelFilterAlpha") == 0)
            {ChannelFilterAlpha = Double.Parse(val);}
            else if (String.Compare(name, "ChannelFilterBandwidth") == 0)
            {ChannelFilterBandwidth = Double.Parse(val);}
            else if (String.Compare(name, "ChannelFilterDelay") == 0)
            {ChannelFilterDelay = Double.Parse(val);}
            else if (String.Compare(name, "ChannelFilterTapCount") == 0)
            {ChannelFilterTapCount = Int32.Parse(val);}
            else if (String.Compare(name, "ChannelFilterShape") == 0)
            {ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), val);}
            else if (String.Compare(name, "ChannelFilterTaps") == 0)
            {
                // This follows the same clearing rule as the other list settings: blank text sets
                // the taps to null, and a null val cannot be handled because Trim runs first.
                if (val.Trim() == String.Empty)
                {
                    // With the taps cleared, any count or shape parsed in other calls stands on
                    // its own. This branch does not touch ChannelFilterTapCount.
                    ChannelFilterTaps = null;
                }
                else
                {
                    // Commas separate taps, so a decimal comma inside a coefficient would be read
                    // as two taps. That is why the element parse below is fixed to the invariant
                    // culture.
                    string[] listVals = val.Split(',');
                    // A tap list of the same length reuses the array, and a different length
                    // replaces it. "0.25,0.5,0.25" applied to a 2-element array therefore
                    // allocates a new 3-element array.
                    if ((ChannelFilterTaps == null) || (ChannelFilterTaps.Length != listVals.Length))
                    {
                        // New tap arrays are zero-filled until the loop assigns them.
                        ChannelFilterTaps = new double[listVals.Length];
                    }

                    // Every index is assigned, so no stale coefficient from a reused array
                    // survives a successful parse.
                    for (int i = 0; i < ChannelFilterTaps.Length; i++)
                    {
                        // InvariantCulture makes "0.5" read as one half on any machine. An empty
                        // piece, such as from "0.1,,0.2", throws FormatException partway through
                        // and leaves earlier taps already replaced.
                        ChannelFilterTaps[i] = Double.Parse(listVals[i], System.Globalization.CultureInfo.InvariantCulture);
                    }

                }
            }
            else if (String.Compare(name, "ForceFrameTrigSync") == 0)
            {ForceFrameTrigSync = Boolean.Parse(val);}
            else if (String.Compare(name, "ResourceHandle") == 0)
            { ResourceHandle = new Guid(val); }
            else if (String.Compare(name, "AuxIFOutType") == 0)
            {AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);}
            else if (String.Compare(name, "ArbIFOutFreq") == 0)
            {ArbIFOutFreq = Double.Parse(val);}
            else if (String.Compare(name, "SetupOnly") == 0)
            {SetupOnly = Boolean.Parse(val);}
            else if (String.Compare(name, "EnableAuxTriggerDelay") == 0)
            {EnableAuxTriggerDelay = Boolean.Parse(val);}
            else if (String.Compare(name, "ExternalReferenceLockBWType") == 0)
            { ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val); }
            else if (String.Compare(name, "LowBandSwitchBypass") == 0)
            { LowBandSwitchBypass = Boolean.Parse(val); }
            else if (String.Compare(name, "MechanicalAttenuatorBypass") == 0)
            { MechanicalAttenuatorBypass = Boolean.Parse(val); }
            else if (String.Compare(name, "CaptureID") == 0)
            { CaptureID = new Guid(val); }
            else if (String.Compare(name, "CaptureName") == 0)
            {
                // This mirrors the DataSourceLocation rule: null or empty text stores null, so an
                // empty capture name is never kept.
                if (val == null || val.Length == 0)
                {
                    // A null CaptureName is the only unset state this method can produce for the
                    // name.
                    CaptureName = null;
                }
                else
                {
                    // The name is stored exactly as given, spaces included.
                    CaptureName = val;
                }
            }
            else if (String.Compare(name, "DeepCapture") == 0)
            {DeepCapture = Boolean.Parse(val);}
            else if (String.Compare(name, "ArbitrarySampleRate") == 0)
            {ArbitrarySampleRate = Boolean.Parse(val);}
            else if (String.Compare(name, "RelativeWBBurstTrigger") == 0)
            {RelativeWBBurstTrigger = Boolean.Parse(val);}
            else if (String.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
            {RelativeWBBurstTriggerPeakHoldTime = Double.Parse(val);}
            else if (String.Compare(name, "YtfLowNoise") == 0)
            {YtfLowNoise = Boolean.Parse(val);}
            else if (String.Compare(name, "AccumulationMode") == 0)
            {AccumulationMode = (AccumulationModeEnum)Enum.Parse(typeof(AccumulationModeEnum), val);}
            else if (String.Compare(name, "AccumulationCount") == 0)
            {AccumulationCount = Int32.Parse(val);}
            else if (String.Compare(name, "AccumulationPeriod") == 0)
            {AccumulationPeriod = Int32.Parse(val);}
            else if (String.Compare(name, "CaptureBitPacking") == 0)
            {CaptureBitPacking = (CaptureBitPackingEnum)Enum.Parse(typeof(CaptureBitPackingEnum), val);}
            else if (String.Compare(name, "GateGlitchMaskHigh") == 0)
            {GateGlitchMaskHigh = Double.Parse(val);}
            else if (String.Compare(name, "GateGlitchMaskLow") == 0)
            {GateGlitchMaskLow = Double.Parse(val);}
            else if (String.Compare(name, "UseRFPreselector") == 0)
            {UseRFPreselector = Boolean.Parse(val); }
            else if (String.Compare(name, "RFPresel_BandLock") == 0)
            {RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val); }
            else if (String.Compare(name, "RFPresel_CalPath") == 0)
            {RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum), val); }
            else if (String.Compare(name, "RFPresel_FilterTuningFrequency") == 0)
            {RFPresel_FilterTuningFrequency = Double.Parse(val); }
            else if (String.Compare(name, "RFPresel_DDSFrequency") == 0)
            {RFPresel_DDSFrequency = Double.Parse(val); }
            else if (String.Compare(name, "MixerSetup") == 0)
            {MixerSetup = MixerSetup.Parse(val); }
            else if (String.Compare(name, "UseExternalSwitchBox") == 0)
            { UseExternalSwitchBox = Boolean.Parse(val);}
            else if (String.Compare(name, "ExternalRxInSwitch") == 0)
            { ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);}
            else if (String.Compare(name, "ExternalRxPreampOn") == 0)
            { ExternalRxPreampOn = Boolean.Parse(val);}
            else if (String.Compare(name, "ExtAmpCorIDs") == 0)
            {
                // Blank text clears the whole ID list to null, and val must not be null on this
                // branch because of the Trim call.
                if (val.Trim() == String.Empty)
                {
                    // Clearing here removes all IDs at once. No per-element removal syntax exists.
                    ExtAmpCorIDs = null;
                }
                else
                {
                    // The pieces are split on commas with no trimming, so "id1, id2" keeps a
                    // leading space on the second ID.
                    string[] listVals = val.Split(',');
                    // Same-length lists reuse the array, and any other length reallocates it to
                    // the piece count.
                    if ((ExtAmpCorIDs == null) || (ExtAmpCorIDs.Length != listVals.Length))
                    {
                        // A new string array starts with null elements until the loop fills it.
                        ExtAmpCorIDs = new string[listVals.Length];
                    }

                    // The loop covers every slot, so a reused array never keeps an old ID at any
                    // index.
                    for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                    {
                        // An empty piece stores a null ID. For example, "a,,b" gives ["a", null,
                        // "b"].
                        if (listVals[i] == null || listVals[i].Length == 0)
                        {
                            // Storing null keeps the list length equal to the number of
                            // comma-separated positions.
                            ExtAmpCorIDs[i] = null;
                        }
                        else
                        {
                            // IDs are copied as text with no format check, so any non-empty string
                            // is accepted.
                            ExtAmpCorIDs[i] = listVals[i];
                        }
                    }

                }
            }
            else if (String.Compare(name, "ExtendIfFlatness") == 0)
            { ExtendIfFlatness = Boolean.Parse(val);}
            else if (String.Compare(name, "SyncRoute") == 0)
            { SyncRoute = (SyncConfig)Enum.Parse(typeof(SyncConfig), val);}
            else if (String.Compare(name, "FrequencyMaskTriggerSetup") == 0)
            {
                // A brand-new setup object replaces any previous one on every call. Sub-properties
                // not named in val therefore take whatever the new object's constructor gives, not
                // their earlier values.
                FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
                // The pipe separates sub-properties. For example, "A&1|B&2" yields two arguments,
                // "A&1" and "B&2".
                string[] arguments = val.Split('|');
                // Arguments are applied in text order, so if a sub-property name repeats, the
                // later one is the value that remains.
                foreach (string argument in arguments)
                {
                    // The greedy name group takes everything up to the last '&' in the argument,
                    // and the value group takes the rest, which may be empty. For example, "A&1&2"
                    // yields name "A&1" and value "2". The regex object is rebuilt on each loop
                    // pass.
                    Regex regEx = new Regex(@"(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);
                    // Match searches the whole argument, and the pattern has no anchors. Still,
                    // because ".+" and ".*" consume the text, the split is decided by where the
                    // last '&' falls.
                    Match m = regEx.Match(argument);
                    // An argument with no '&', or with nothing before it such as "&5", fails to
                    // match and is skipped silently. An empty trailing piece from a final '|' is
                    // skipped the same way.
                    if (m.Success)
                    {
                        // The name is passed on exactly as captured, with no trimming, so spaces
                        // around it become part of the sub-property name.
                        string subArgName = m.Result(@"${name}");
                        // Each '%' in the value is turned into ',' before dispatch. A sub-value
                        // written as "1%2%3" therefore reaches the nested parser as "1,2,3",
                        // carrying comma lists inside this pipe-and-ampersand format.
                        string subArgVal = m.Result(@"${value}").Replace("%", ",");
                        // The nested setup's own ParsePropertyFromString decides how each
                        // sub-value is read. Any exception it raises leaves
                        // FrequencyMaskTriggerSetup already replaced and only partly filled.
                        FrequencyMaskTriggerSetup.ParsePropertyFromString(subArgName, subArgVal);
                    }
                }
            }
            else if (String.Compare(name, "VarPreampGain") == 0)
            { VarPreampGain = Double.Parse(val); }
            else if (String.Compare(name, "FeElectAttenuation") == 0)
            { FeElectAttenuation = Double.Parse(val); }
            else if (String.Compare(name, "AutoFeGainMode") == 0)
            { AutoFeGainMode = Boolean.Parse(val); }
            else if (String.Compare(name, "AutoFeGain") == 0)
            { AutoFeGain = Double.Parse(val); }
            else if (String.Compare(name, "ExternalRxPreampLevel") == 0)
            { ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(ExternalSwitchBoxPreampLevel), val); }
            else if (String.Compare(name, "CustomUserPortEnabled") == 0)
            { CustomUserPortEnabled = Boolean.Parse(val); }
            else if (String.Compare(name, "IOBCustomOutput") == 0)
            { IOBCustomOutput = Int32.Parse(val); }
            else if (String.Compare(name, "DiagnosticMode") == 0)
            { DiagnosticMode = Boolean.Parse(val); }
            else if (String.Compare(name, "Transceiver1Mode") == 0)
            { Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val); }
            else if (String.Compare(name, "Transceiver2Mode") == 0)
            { Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val); }
            else if (String.Compare(name, "UserPort1Direction") == 0)
            { UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val); }
            else if (String.Compare(name, "UserPort2Direction") == 0)
            { UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val); }
            else if (String.Compare(name, "LISNType") == 0)
            { LISNType = (LISNType)Enum.Parse(typeof(LISNType), val); }
            else if (String.Compare(name, "UserPortLine") == 0)
            { UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val); }
            else if (String.Compare(name, "ProtectiveEarthMode") == 0)
            { ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val); }
            else if (String.Compare(name, "HighPassFilterMode") == 0)
            { HighPassFilterMode = Boolean.Parse(val); }
            else if (String.Compare(name, "FrontEndSetup") == 0)
            { FrontEndSetup = IFrontEndSetup.Parse(val); }
            else if (String.Compare(name, "SignalPathOptimization") == 0)
            { SignalPathOptimization = (SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode), val);}
            else if (String.Compare(name, "Trigger3Output") == 0)
            { Trigger3Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val); }
            else if (String.Compare(name, "Trigger3OutputPolarity") == 0)
            { Trigger3OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);}
            else if (String.Compare(name, "Trigger4Output") == 0)
            { Trigger4Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val); }
            else if (String.Compare(name, "Trigger4OutputPolarity") == 0)
            { Trigger4OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);}
            else if (String.Compare(name, "SyncRouteConnectedModules") == 0)
            { 
                // As with the other lists, whitespace-only text sets the module list to null, and
                // a null val is not accepted on this branch.
                if (val.Trim() == String.Empty)
                {
                    // Null here means no connected modules are recorded at all, which is distinct
                    // from an empty array.
                    SyncRouteConnectedModules = null;
                }
                else
                {
                    // Commas separate module numbers. For example, "1,3,4" gives three pieces.
                    string[] listVals = val.Split(',');
                    // An existing array of equal length is overwritten in place, and otherwise a
                    // new one is allocated.
                    if ((SyncRouteConnectedModules == null) || (SyncRouteConnectedModules.Length != listVals.Length))
                    {
                        // A new int array is zero-filled until each index is parsed.
                        SyncRouteConnectedModules = new int[listVals.Length];
                    }

                    // The loop fills exactly as many slots as there were pieces, since the length
                    // was matched above.
                    for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                    {
                        // Int32.Parse uses the current culture and tolerates surrounding spaces,
                        // so "1, 3" parses. An empty piece or non-integer text throws, leaving
                        // earlier slots already updated.
                        SyncRouteConnectedModules[i] = Int32.Parse(listVals[i]);
                    }

                }
            }
            else if (String.Compare(name, "TriggerTimeQualificationCriterion") == 0)
            { TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria), val); }
            else if (String.Compare(name, "TriggerTimeQualifyDuration1") == 0)
            { TriggerTimeQualifyDuration1 = Double.Parse(val); }
            else if (String.Compare(name, "TriggerTimeQualifyDuration2") == 0)
            { TriggerTimeQualifyDuration2 = Double.Parse(val); }
            else if (String.Compare(name, "ChannelFilterMode") == 0)
            { ChannelFilterMode = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), val); }
            else if (String.Compare(name, "IFGainOffset") == 0)
            { IFGainOffset = Int32.Parse(val); }
            else if (String.Compare(name, "PxiTriggerOutputIndex") == 0)
            { PxiTriggerOutputIndex = Int32.Parse(val); }
            else if (String.Compare(name, "PxiTriggerOutput") == 0)
            { PxiTriggerOutput = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val); }
            else if (String.Compare(name, "PxiTriggerOutputPolarity") == 0)
            { PxiTriggerOutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val); }
            else if (String.Compare(name, "SegmentedCapture") == 0)
            { SegmentedCapture = Boolean.Parse(val); }
            else if (String.Compare(name, "SegmentCount") == 0)
            { SegmentCount = Int32.Parse(val); }
            else if (String.Compare(name, "SegmentPreTrigger") == 0)
            { SegmentPreTrigger = Double.Parse(val); }
            else if (String.Compare(name, "SegmentPreTriggerPoints") == 0)
            { SegmentPreTriggerPoints = Int32.Parse(val); }
            else if (String.Compare(name, "SegmentPostTrigger") == 0)
            { SegmentPostTrigger = Double.Parse(val); }
            else if (String.Compare(name, "SegmentPostTriggerPoints") == 0)
            { SegmentPostTriggerPoints = Int32.Parse(val); }
            else if (String.Compare(name, "FixedSegmentLength") == 0)
            { FixedSegmentLength = Boolean.Parse(val); }
            else if (String.Compare(name, "FastSegmentRearm") == 0)
            { FastSegmentRearm = Boolean.Parse(val); }
            else if (String.Compare(name, "SegmentTrigger") == 0)
            { SegmentTrigger = (TriggerSource)Enum.Parse(typeof(TriggerSource), val); }
            else if (String.Compare(name, "SegmentTriggerLevel") == 0)
            { SegmentTriggerLevel = Double.Parse(val); }
            else if (String.Compare(name, "SegmentTriggerSlope") == 0)
            { SegmentTriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val); }
            else if (String.Compare(name, "SegmentLength") == 0)
            { SegmentLength = Double.Parse(val); }
            else if (String.Compare(name, "SegmentLengthPoints") == 0)
            { SegmentLengthPoints = Int32.Parse(val); }
            else if (String.Compare(name, "ImageProtect") == 0)
            { ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val); }
            else if (String.Compare(name, "SecondInputAttenuation") == 0)
            { SecondInputAttenuation = Double.Parse(val); }
            else if (String.Compare(name, "SyncRouteGroup") == 0)
            { SyncRouteGroup = (SyncRouteGroup)Enum.Parse(typeof(SyncRouteGroup), val); }
            else if (String.Compare(name, "LoDithering") == 0)
            { LoDithering = Boolean.Parse(val); }
            else if (String.Compare(name, "ImageShiftType") == 0)
            { ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val); }
            else if (String.Compare(name, "ImageShiftCustom") == 0)
            { ImageShiftCustom = Double.Parse(val); }
            else if (String.Compare(name, "SegmentTimeout") == 0)
            { SegmentTimeout = Double.Parse(val); }
            else if (String.Compare(name, "SoftwareFilterSelect") == 0)
            { SoftwareFilterSelect = (SoftwareFirFilterType)Enum.Parse(typeof(SoftwareFirFilterType), val); }
            else if (String.Compare(name, "TRPortPathSelect") == 0)
            { TRPortPathSelect = (TRPortPathSelection)Enum.Parse(typeof(TRPortPathSelection), val); }
            else if (String.Compare(name, "DodgeSpurs") == 0) { DodgeSpurs = Boolean.Parse(val); }
            else if (String.Compare(name, "SegmentTriggerHysteresis") == 0) { SegmentTriggerHysteresis = Double.Parse(val); }
            else if (String.Compare(name, "RFPresel_Filter_Selection") == 0) { RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val); }
            else if (String.Compare(name, "AcquisitionPoints64") == 0) { AcquisitionPoints64 = Int64.Parse(val); }
            else if (String.Compare(name, "UsePortInSharedMemoryMap") == 0) { UsePortInSharedMemoryMap = Boolean.Parse(val); }
            else if (String.Compare(name, "ExternalCombCalibrationCorrections") == 0)
            {
                // Blank text clears the correction list to null. val must not be null on this
                // branch because Trim is called first.
                if (val.Trim() == String.Empty)
                {
                    // Null removes every correction ID at once.
                    ExternalCombCalibrationCorrections = null;
                }
                else
                {
                    // Each comma-separated piece is expected to hold one GUID in a format that
                    // Guid.Parse accepts.
                    string[] listVals = val.Split(',');
                    // Equal length keeps the current array, and any other length replaces it with
                    // one sized to the pieces.
                    if ((ExternalCombCalibrationCorrections == null) || (ExternalCombCalibrationCorrections.Length != listVals.Length))
                    {
                        // A new Guid array starts with every element equal to Guid.Empty until
                        // parsed.
                        ExternalCombCalibrationCorrections = new Guid[listVals.Length];
                    }

                    // Every slot is assigned, so a reused array holds no old GUID after a
                    // successful parse.
                    for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                    {
                        // Guid.Parse throws FormatException for an empty or malformed piece. With
                        // "guidA,,guidB", the first slot is set before the exception, and the rest
                        // keep their prior values.
                        ExternalCombCalibrationCorrections[i] = Guid.Parse(listVals[i]);
                    }

                }
            }
            else {base.ParsePropertyFromString(name,val);}            
        }
    }
}
