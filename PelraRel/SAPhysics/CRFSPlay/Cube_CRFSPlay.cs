/*
 * Declares the contracts for a playback request that runs through a list of time steps.
 * ICRFSPlayParams and its numbered successors hold settings for the whole request, while
 * ITimeStepDataInterface and its successors each describe one step. The completion args report
 * settle times, the attenuation actually applied and whether an external switch box was used.
 * Every numbered interface inherits all the earlier ones and adds a few members, so the highest
 * number exposes the full set. ITimeStepDataInterface8 carries AutoGenerateClassFromInterface
 * naming TimeStepData, which is the element type of the TimeStepData list in the request params.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.Physics.DataSource;

using PelraRel.SAPhysics.AudioGenerator;
using PelraRel.SAPhysics.CRFSPlay;

namespace PelraRel.SAPhysics.CRFSPlay
{   
    public interface ICRFSPlayEvents
    {
        event CompleteEventHandler Complete;
    }

    public interface ICRFSPlayParams
    {
        [RequestInitString("false")]
        bool ALCOpenLoop { get; set; }

        [RequestInitString("PelraRel.Physics.CRFSNextTriggerAction.Ignore")]
        CRFSNextTriggerAction NextTriggerAction { get; set; }

        [RequestInitString("PelraRel.Physics.CRFSOperatingMode.ListSequence")]
        CRFSOperatingMode OperatingMode { get; set; }

        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { get; set; }

        [RequestInitString("PelraRel.Physics.QUAVIRIXSourceRFIO.RFO_1")]
        QUAVIRIXSourceRFIO RFPath { get; set; }

        [RequestInitString("false")]
        bool SequencedRFPath { get; set; }

        /// <summary>
        /// This defaults to null, whereas AfGenerators defaults to a new empty list, so code that
        /// reads both must handle null here but not there.
        /// </summary>
        [RequestInitString("null")]
        List<TimeStepData> TimeStepData { get; set; }

        [RequestInitString("PelraRel.Physics.TriggerSlope.Positive")]
        PelraRel.Physics.TriggerSlope TriggerInSlope { get; set; }

        [RequestInitString("PelraRel.Physics.TriggerOutPolarity.Positive")]
        PelraRel.Physics.TriggerOutPolarity TriggerOutPolarity { get; set; }
    }

    public interface ICRFSPlayParams1 : ICRFSPlayParams
    {
        /// <summary>
        /// The requested attenuation is an int, and ICompleteEventArgs1 reports ActualOutputAtten
        /// as an int too, so the requested and applied values can be compared directly.
        /// </summary>
        [RequestInitString("0")]
        int OutputAtten { get; set; }
    }

    public interface ICRFSPlayParams2 : ICRFSPlayParams1, ICRFSPlayParams
    {
        [RequestInitString("false")]
        bool UseExternalSwitchBox { get; set; }
    }

    public interface ICRFSPlayParams3 : ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        [RequestInitString("false")]
        bool UseExternalGpsOut { get; set; }
    }

    public interface ICRFSPlayParams4 : ICRFSPlayParams3, ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        [RequestInitString("ExternalSwitchBoxTddMode.Fdd")]
        PelraRel.Physics.ExternalSwitchBoxTddMode ExternalSwitchBoxTddMode { get; set; }
    }

    public interface ICRFSPlayParams5 : ICRFSPlayParams4, ICRFSPlayParams3, ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        [RequestInitString("SyncConfig.None")]
        SyncConfig SyncRoute { get; set; }

        /// <summary>
        /// The connected-module list defaults to null, while SyncRoute defaults to SyncConfig.None
        /// and RepeatCount defaults to 0.
        /// </summary>
        [RequestInitString("null")]
        int[] SyncRouteConnectedModules { get; set; }

        [RequestInitString("0")]
        int RepeatCount { get; set; }
    }

    public interface ICRFSPlayParams6 : ICRFSPlayParams5, ICRFSPlayParams4, ICRFSPlayParams3, ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        [RequestInitString("0.0")]
        double TriggerDelay { get; set; }
    }

    public interface ICRFSPlayParams7 : ICRFSPlayParams6, ICRFSPlayParams5, ICRFSPlayParams4, ICRFSPlayParams3, ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        /// <summary>
        /// Because the list type is fully qualified, this default expression resolves without a
        /// using directive for System.Collections.Generic or the AudioGenerator namespace.
        /// </summary>
        [RequestInitString("new System.Collections.Generic.List<PelraRel.SAPhysics.AudioGenerator.AFGenParams>()")]
        List<AFGenParams> AfGenerators { get; set; }
    }

    public interface ICRFSPlayParams8 : ICRFSPlayParams7, ICRFSPlayParams6, ICRFSPlayParams5, ICRFSPlayParams4, ICRFSPlayParams3, ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        [RequestInitString("SyncRouteGroup.None")]
        PelraRel.Physics.SyncRouteGroup SyncRouteGroup { get; set; }
    }

    public interface ICRFSPlayParams9 : ICRFSPlayParams8, ICRFSPlayParams7, ICRFSPlayParams6, ICRFSPlayParams5, ICRFSPlayParams4, ICRFSPlayParams3, ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        [RequestInitString("TRPortPathSelection.HighPowerAttenuationEnable")]
        TRPortPathSelection TRPortPathSelect { get; set; }
    }

    public interface ICRFSPlayParams10 : ICRFSPlayParams9, ICRFSPlayParams8, ICRFSPlayParams7, ICRFSPlayParams6, ICRFSPlayParams5, ICRFSPlayParams4, ICRFSPlayParams3, ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        [RequestInitString("PelraRel.Physics.TriggerOutPolarity.Positive")]
        PelraRel.Physics.TriggerOutPolarity Trigger2OutPolarity { get; set; }
    }

    public interface ICRFSPlayParams11 : ICRFSPlayParams10, ICRFSPlayParams9, ICRFSPlayParams8, ICRFSPlayParams7, ICRFSPlayParams6, ICRFSPlayParams5, ICRFSPlayParams4, ICRFSPlayParams3, ICRFSPlayParams2, ICRFSPlayParams1, ICRFSPlayParams
    {
        /// <summary>
        /// Trigger3OutPolarity defaults to Negative, unlike TriggerOutPolarity and
        /// Trigger2OutPolarity, which both default to Positive.
        /// </summary>
        [RequestInitString("PelraRel.Physics.TriggerOutPolarity.Negative")]
        PelraRel.Physics.TriggerOutPolarity Trigger3OutPolarity { get; set; }

        /// <summary>
        /// The init text "0" is an int literal, which converts implicitly to double, so the default
        /// is 0.0.
        /// </summary>
        [RequestInitString("0")]
        double BasebandPower { get; set; }
    }

    /// <summary>
    /// Only ICRFSPlayParams is inherited here. Members added by ICRFSPlayParams1 through
    /// ICRFSPlayParams11 are therefore not reachable through an ICRFSPlayRequest reference without
    /// a cast to the numbered interface.
    /// </summary>
    public interface ICRFSPlayRequest : IPhysicsRequest, ICRFSPlayParams, ICRFSPlayEvents
    {
        void SwTrigger(Guid guid);
    }

    public interface ICompleteEventArgs
    {
        float[] SourceSettleTime { get; }
        void SetSourceSettleTime(float[] arg);
    }

    public interface ICompleteEventArgs1 : ICompleteEventArgs
    {
        int ActualOutputAtten { get; }
        void SetActualOutputAtten(int arg);
    }

    public interface ICompleteEventArgs2 : ICompleteEventArgs1, ICompleteEventArgs
    {
        bool ExternalSwitchBoxUsed { get; }
        void SetExternalSwitchBoxUsed(bool arg);
    }

    /// <summary>
    /// Some members, such as Amplitude, Frequency, Duration, PlayCount and SampleRate, have no
    /// RequestInitString, unlike the enum and array members next to them.
    /// </summary>
    public interface ITimeStepDataInterface
    {
        [RequestInitString("\"\"")]
        string ID { get; set; }

        double Amplitude { get; set; }

        double Frequency { get; set; }

        [RequestInitString("CRFSWaveformType.CW")]
        CRFSWaveformType WaveformType { get; set; }

        [RequestInitString("QUAVIRIXSourceRFIO.RFO_1")]
        QUAVIRIXSourceRFIO RFPath { get; set; }

        [RequestInitString("CRFSModulationType.QAM")]
        CRFSModulationType ModulationType { get; set; }

        double ModulationDepth { get; set; }

        double ModulationRate { get; set; }

        double Deviation { get; set; }

        double Duration { get; set; }

        int PlayCount { get; set; }

        bool RFBlankDuringTransition { get; set; }

        [RequestInitString("true")]
        bool RFOutputOn { get; set; }

        [RequestInitString("CRFSTriggerSource.Free")]
        CRFSTriggerSource TriggerSource { get; set; }

        [RequestInitString("CRFSTriggerOutput.None")]
        CRFSTriggerOutput TriggerOut { get; set; }

        [RequestInitString("CRFSTriggerOutSelection.BeginningOfStep")]
        CRFSTriggerOutSelection TriggerOutSelection { get; set; }

        [RequestInitString("CRFSPlaybackMode.Continuous")]
        CRFSPlaybackMode PlaybackMode { get; set; }

        double SampleRate { get; set; }

        double FrequencyOffset { get; set; }

        double RMS { get; set; }

        double RuntimeScaling { get; set; }

        byte PulseRouting { get; set; }

        byte ALCHoldRouting { get; set; }

        byte UserDefinedDataMarkRouting { get; set; }

        ushort MarkerPolarity { get; set; }

        /// <summary>
        /// The leading space is part of the expression source and does not change its value. Both
        /// external-transmit arrays default to empty rather than null, and the same is true of
        /// ExtAmpCorIDs.
        /// </summary>
        [RequestInitString(" new bool[0]")]
        bool[] ExternalTxOutOn { get; set; }

        [RequestInitString(" new double[0]")]
        double[] ExternalTxAmpCorrection { get; set; }
    }

    public interface ITimeStepDataInterface2 : ITimeStepDataInterface
    {
        [RequestInitString("ExternalSignalInput.RFInputOutputOff")]
        ExternalSignalInput ExternalInputHint { get; set; }
    }

    public interface ITimeStepDataInterface3 : ITimeStepDataInterface2, ITimeStepDataInterface
    {
        double NoiseBW { get; set; }

        double NoiseRatio { get; set; }
    }

    public interface ITimeStepDataInterface4 : ITimeStepDataInterface3, ITimeStepDataInterface2, ITimeStepDataInterface
    {
        [RequestInitString("0.0")]
        double IqDelay { get; set; }

        [RequestInitString("0.0")]
        double IqGain { get; set; }

        [RequestInitString("false")]
        bool IqAdjust { get; set; }

        /// <summary>
        /// This duplicates the trigger output pair for the PXI trigger, with the same defaults as
        /// TriggerOut and TriggerOutSelection.
        /// </summary>
        [RequestInitString("CRFSTriggerOutput.None")]
        CRFSTriggerOutput PXITriggerOut { get; set; }

        [RequestInitString("CRFSTriggerOutSelection.BeginningOfStep")]
        CRFSTriggerOutSelection PXITriggerOutSelection { get; set; }

        byte PXIDataMarkRouting { get; set; }

        int PXITriggerIndex { get; set; }
    }

    public interface ITimeStepDataInterface5 : ITimeStepDataInterface4, ITimeStepDataInterface3, ITimeStepDataInterface2, ITimeStepDataInterface
    {
        [RequestInitString("0.0")]
        double ImageShiftCustom { get; set; }
    }

    public interface ITimeStepDataInterface6 : ITimeStepDataInterface5, ITimeStepDataInterface4, ITimeStepDataInterface3, ITimeStepDataInterface2, ITimeStepDataInterface
    {
        [RequestInitString("CRFSTriggerOutput.None")]
        CRFSTriggerOutput Trigger2Out { get; set; }

        [RequestInitString("CRFSTriggerOutSelection.BeginningOfStep")]
        CRFSTriggerOutSelection Trigger2OutSelection { get; set; }

        byte UserDefinedDataMarkRoutingForTrig2 { get; set; }
    }

    public interface ITimeStepDataInterface7 : ITimeStepDataInterface6, ITimeStepDataInterface5, ITimeStepDataInterface4, ITimeStepDataInterface3, ITimeStepDataInterface2, ITimeStepDataInterface
    {
        [RequestInitString("new string[0]")]
        string[] ExtAmpCorIDs { get; set; }
    }

    [AutoGenerateClassFromInterface("TimeStepData")]
    public interface ITimeStepDataInterface8 : ITimeStepDataInterface7, ITimeStepDataInterface6, ITimeStepDataInterface5, ITimeStepDataInterface4, ITimeStepDataInterface3, ITimeStepDataInterface2, ITimeStepDataInterface
    {
        [RequestInitString("CRFSTriggerOutput.None")]
        CRFSTriggerOutput Trigger3Out { get; set; }

        /// <summary>
        /// Trigger3OutSelection defaults to Ignore, while TriggerOutSelection,
        /// PXITriggerOutSelection and Trigger2OutSelection default to BeginningOfStep.
        /// </summary>
        [RequestInitString("CRFSTriggerOutSelection.Ignore")]
        CRFSTriggerOutSelection Trigger3OutSelection { get; set; }

        byte UserDefinedDataMarkRoutingForTrig3 { get; set; }
    }
}
