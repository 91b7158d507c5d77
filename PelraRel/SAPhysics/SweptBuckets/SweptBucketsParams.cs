/*
 * Declares a chain of swept-bucket parameter interfaces in which each higher-numbered interface
 * extends a lower one and adds settings, so a class implementing ISweptBucketsParams21 must supply
 * every member down the chain. Most properties carry a RequestInitString whose text is a C#
 * expression for the starting value, and many are grouped with RequestCategory. Several later
 * members are redeclared with new, which adds a second declaration with its own attributes rather
 * than changing the inherited one.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.SweptSpectrogram;
using PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.SAPhysics.SweptBuckets
{
    #region SweptBuckets Params

    public interface ISweptBucketsParams2 : ISweptBucketsParams1
    {
        /// <summary>
        /// The starting values 49.5e6 here and 50.5e6 for TGFrequencyStop give a width of 1e6
        /// centered on 50e6, the same numbers as the CenterFrequency and Span starting values of
        /// the swept spectrogram parameters.
        /// </summary>
        [RequestInitString("49.5e6")]
        [RequestCategory("Source Control")]
        double TGFrequencyStart { get; set; }

        [RequestInitString("50.5e6")]
        [RequestCategory("Source Control")]
        double TGFrequencyStop { get; set; }

        /// <summary>
        /// Start and stop amplitude both begin at -10, so their difference starts at zero.
        /// </summary>
        [RequestInitString("-10")]
        [RequestCategory("Source Control")]
        double TGAmplitudeStart { get; set; }

        [RequestInitString("-10")]
        [RequestCategory("Source Control")]
        double TGAmplitudeStop { get; set; }

        [RequestInitString("SourceTriggerSource.Bus")]
        [RequestCategory("Source Control")]
        SourceTriggerSource TGTriggerSource { get; set; }

        /// <summary>
        /// Unlike the other Source Control members, this one has no RequestInitString, so no
        /// starting-value expression is given for it here.
        /// </summary>
        [RequestCategory("Source Control")]
        SAPhysics.CompatibleSource TGSelectedSource { get; set; }
    }

    public interface ISweptBucketsParams3 : ISweptBucketsParams2
    {
        /// <summary>
        /// The starting value is an array of length zero rather than null, so Length can be read on
        /// it before any configuration is assigned.
        /// </summary>
        [RequestInitString("new HWAccListSweepInfo [0];")]
        HWAccListSweepInfo[] HWAccListSweepConfig { get; set; }

        [RequestInitString("GateRecoveryMode.Auto")]
        GateRecoveryMode GateRecoveryMode { get; set; }

        [RequestInitString("0")]
        double GateRecovery { get; set; }
    }

    public interface ISweptBucketsParams4 : ISweptBucketsParams3
    {
        [RequestInitString("GateCompensationMode.Off")]
        GateCompensationMode GateCompensationMode { get; set; }

        [RequestInitString("false")]
        bool ForceFrameTrigSync { get; set; }
    }

    public interface ISweptBucketsParams5 : ISweptBucketsParams4
    {
        [RequestInitString("false")]
        bool NoiseCorrectionOn { get; set; }

        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { get; set; }

        [RequestInitString("AuxIFOutType.Off")]
        [RequestCategory("Aux IF Out")]
        AuxIFOutType AuxIFOutType { get; set; }

        [RequestInitString("70e6")]
        [RequestCategory("Aux IF Out")]
        double ArbIFOutFreq { get; set; }

        [RequestInitString("AnalogOutType.Off")]
        [RequestCategory("Screen Video")]
        AnalogOutType AnalogOutType { get; set; }

        [RequestInitString("ScaleType.Log")]
        [RequestCategory("Screen Video")]
        ScaleType ScaleType { get; set; }

        [RequestInitString("1.0")]
        [RequestCategory("Screen Video")]
        double ScalePerDiv { get; set; }

        [RequestInitString("0.0")]
        [RequestCategory("Screen Video")]
        double RefLevel { get; set; }
    }

    public interface ISweptBucketsParams6 : ISweptBucketsParams5
    {
        [RequestInitString("System.Guid.Empty")]
        [Equality(false)]
        Guid SweepIdentifier { get; set; }

        [RequestInitString("ExternalReferenceLockBWType.Narrow")]
        ExternalReferenceLockBWType ExternalReferenceLockBWType { get; set; }

        [RequestInitString("false")]
        bool LowBandSwitchBypass { get; set; }

        [RequestInitString("false")]
        bool MechanicalAttenuatorBypass { get; set; }

        [RequestInitString("false")]
        bool RelativeWBBurstTrigger { get; set; }

        [RequestInitString("0.1")]
        double RelativeWBBurstTriggerPeakHoldTime { get; set; }

        [RequestInitString("false")]
        bool YtfLowNoise { get; set; }

        [RequestInitString("false")]
        bool NoiseFactorBucketsRequested { get; set; }
    }

    public interface ISweptBucketsParams7 : ISweptBucketsParams6
    {
        [RequestInitString("12.0")]
        double NoiseCorrectionLimit { get; set; }
    }

    public interface ISweptBucketsParams8 : ISweptBucketsParams7
    {
        [RequestInitString("DataFormat.Double")]
        DataFormat DataFormat { get; set; }

        [RequestInitString("new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject()")]
        [Equality(false)]
        DataMarshallingObject DataMarshallingObject { get; set; }
    }

    public interface ISweptBucketsParams9 : ISweptBucketsParams8
    {
        [RequestCategory("Source Control")]
        [RequestInitString("false")]
        bool InternalTGState { get; set; }

        [RequestCategory("Source Control")]
        [RequestInitString("false")]
        bool TGRFOn { get; set; }

        /// <summary>
        /// Starts at -1, the same starting value as BandLock in the swept spectrogram parameters.
        /// </summary>
        [RequestCategory("Source Control")]
        [RequestInitString("-1")]
        int InternalTGBandLock { get; set; }

        [RequestInitString("0.0")]
        double GateGlitchMaskHigh { get; set; }

        [RequestInitString("0.0")]
        double GateGlitchMaskLow { get; set; }
    }

    public interface ISweptBucketsParams18 : ISweptBucketsParams17
    {
        /// <summary>
        /// The new modifier makes this a separate member that hides any same-named ImageProtect
        /// from a base interface; an implementing class must satisfy both, and a caller holding a
        /// base-interface reference reaches the base declaration, not this one.
        /// </summary>
        [RequestInitString("ImageProtectMode.Off")]
        [RequestCategory("ImageProtection")]
        new ImageProtectMode ImageProtect { get; set; }

        /// <summary>
        /// The starting expression builds an array of three default-constructed entries and stores
        /// it as an IList; arrays are fixed size, so Add or Remove on that starting value throws
        /// NotSupportedException, while replacing an element by index works.
        /// </summary>
        [RequestCategory("ImageProtection")]
        [RequestInitString("new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo[] {new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo(),new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo(), new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo()}")]
        [PhysicsTestStringConverter("SoftwareImageSuppressionInfoStringConverter")]
        new IList<SoftwareImageSuppressionInfo> SoftwareImageSuppressionInfo { get; set; }

        /// <summary>
        /// Redeclared with new like ImageProtect, so this declaration and its starting value of
        /// 20.0 apply only to callers that use this interface or a higher one.
        /// </summary>
        [RequestInitString("20.0")]
        new double SecondInputAttenuation { get; set; }
    }

    public interface ISweptBucketsParams19 : ISweptBucketsParams18
    {
        [RequestCategory("ImageProtection")]
        [RequestInitString("ImageShiftFrequency.None")]
        ImageShiftFrequency ImageShiftType { get; set; }
    }

    public interface ISweptBucketsParams20 : ISweptBucketsParams19
    {
        /// <summary>
        /// Another new redeclaration; the same hiding rule applies to the ImageProtection and RF
        /// Preselector members in the following interfaces.
        /// </summary>
        [RequestCategory("ImageProtection")]
        [RequestInitString("SWPreselectedBandwidth.Wide")]
        new SWPreselectedBandwidth SoftwarePreselectedBandwidth { get; set; }
    }

    public interface ISweptBucketsParams21 : ISweptBucketsParams20
    {
        [RequestCategory("RF Preselector")]
        [RequestInitString("RFPresel_Filter_Selection.Normal")]
        new RFPresel_Filter_Selection RFPresel_Filter_Selection { get; set; }
    }

    #endregion
}
