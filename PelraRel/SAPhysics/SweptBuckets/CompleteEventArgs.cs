#define RequestAPIVersion36_12
#define _36_12__client
#define RequestAPIForServer

namespace PelraRel.SAPhysics.SweptBuckets
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics;
    using System;
    using PelraRel.SAPhysics.PowerRanging;
    using PelraRel.SAPhysics.ExternalMixing;
    using PelraRel.SAPhysics.SweptBuckets;

    /// <summary>
    /// Format of the returned data.
    /// </summary>
    public enum DataFormat : int
    {
        /// <summary>
        /// The values are set explicitly so that reordering or inserting members does not change
        /// the number behind an existing name. Any code or stored data that holds a DataFormat as
        /// an int keeps its meaning only while these numbers stay fixed. Double is 0, so it is what
        /// default(DataFormat) and a zeroed field give. That is not the request default:
        /// ISteppedBucketsParams.DataFormat is initialised to DataFormat.Float through its
        /// RequestInitString. An uninitialised value and a default-built request therefore ask for
        /// different formats.
        /// </summary>
        Double = 0,
        /// <summary>
        /// ClientSideBuffer sits between the two element types, at 1. A new format should take the
        /// next free number rather than reuse or shift this one.
        /// </summary>
        ClientSideBuffer = 1,
        /// <summary>
        /// Float is 2 and is the default named in the ISteppedBucketsParams.DataFormat init string.
        /// That string refers to the member by name, so renaming this member also means updating
        /// that string.
        /// </summary>
        Float = 2,
        ClientSide = ClientSideBuffer, DoubleData = Double, // the program's names
    }

    /// <summary>
    /// IBandLimitInfoInterface: Holds the band limits of a measurement. <br />
    /// </summary>
    [AutoGenerateClassFromInterface(@"BandLimitInfo")]
    public interface IBandLimitInfoInterface
    {
        /// <summary>
        /// Band Number is index of average specified.. <br />
        /// </summary>
        Int32[] BandNumber { get; set;}

        /// <summary>
        /// Start Frequency is specified frequency in band.. <br />
        /// </summary>
        Double[] StartFrequency { get; set;}

        /// <summary>
        /// Stop Frequency is specified end frequency in this band. <br />
        /// </summary>
        Double[] StopFrequency { get; set;}

        /// <summary>
        /// Minimum frequency.
        /// </summary>
        Double[] MinimumFrequency { get; set;}

        /// <summary>
        /// Maximum frequency.
        /// </summary>
        Double[] MaximumFrequency { get; set;}
    } //endinterface IBandLimitInfoInterface

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs10 : ICompleteEventArgs9, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// Band break limits active when locked.
        /// </summary>
        BandLimitInfo BandBreakLimitsWhenLocked { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field BandBreakLimitsWhenLocked
        /// </summary>
        void SetBandBreakLimitsWhenLocked(BandLimitInfo arg);
    } //endinterface ICompleteEventArgs10

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs11 : ICompleteEventArgs10, ICompleteEventArgs9, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// This flag indicates wether the last measurement was done with software preselector or not. - FALSE => indicates data taken with original FIR filters - TRUE => Measurement was done with software preselector
        /// </summary>
        Boolean SoftwarePreselected { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field SoftwarePreselected
        /// </summary>
        void SetSoftwarePreselected(Boolean arg);
    } //endinterface ICompleteEventArgs11

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs12 : ICompleteEventArgs11, ICompleteEventArgs10, ICompleteEventArgs9, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// The estimated total sweep time.
        /// </summary>
        Double EstimatedTotalSweepTime { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field EstimatedTotalSweepTime
        /// </summary>
        void SetEstimatedTotalSweepTime(Double arg);

        /// <summary>
        /// Indicates whether the sweep consisted of multiple segments.
        /// </summary>
        Boolean MultiSegmentSweep { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field MultiSegmentSweep
        /// </summary>
        void SetMultiSegmentSweep(Boolean arg);
    } //endinterface ICompleteEventArgs12

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs2 : ICompleteEventArgs
    {
        /// <summary>
        /// This parameter is used along with the CompGateDly to determine the actual amount of time the command was run using Fast Gating and LO switching.
        /// </summary>
        Double MinFastGatedLOSec { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field MinFastGatedLOSec
        /// </summary>
        void SetMinFastGatedLOSec(Double arg);
    } //endinterface ICompleteEventArgs2

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs3 : ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// The value of the auto gate hold off that is calculated using the AutoWBBurstTriggerHoldoffSec and the AutoWBTriggerPeriodMargin variables.
        /// </summary>
        Double AutoGateHoldOffValueSec { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field AutoGateHoldOffValueSec
        /// </summary>
        void SetAutoGateHoldOffValueSec(Double arg);
    } //endinterface ICompleteEventArgs3

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs4 : ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// When Low Band Switch Bypass is commanded, this returns the used setting.
        /// </summary>
        Boolean LowBandSwitchBypassUsed { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field LowBandSwitchBypassUsed
        /// </summary>
        void SetLowBandSwitchBypassUsed(Boolean arg);

        /// <summary>
        /// When using the Mechanical Attenuator Bypass Command, this returns the setting.
        /// </summary>
        Boolean MechanicalAttenuatorBypassUsed { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field MechanicalAttenuatorBypassUsed
        /// </summary>
        void SetMechanicalAttenuatorBypassUsed(Boolean arg);

        /// <summary>
        /// This parameter contains the value that was commanded as gate delay (desired gate delay) in seconds.
        /// </summary>
        Double ReferenceOfGateDelaySec { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field ReferenceOfGateDelaySec
        /// </summary>
        void SetReferenceOfGateDelaySec(Double arg);

        /// <summary>
        /// This parameter is used along with the minimum gated LO time to determine if fast gating took place.
        /// </summary>
        Double CompensatedGateDelaySec { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field CompensatedGateDelaySec
        /// </summary>
        void SetCompensatedGateDelaySec(Double arg);

        /// <summary>
        /// This command is used to return the duration of the gate that was used to take the data that was originally requested.
        /// </summary>
        Double CompensatedGateDurationSec { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field CompensatedGateDurationSec
        /// </summary>
        void SetCompensatedGateDurationSec(Double arg);

        /// <summary>
        /// Execution time of the measurement in seconds.
        /// </summary>
        Double ExecutionTimeSec { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field ExecutionTimeSec
        /// </summary>
        void SetExecutionTimeSec(Double arg);
    } //endinterface ICompleteEventArgs4

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs5 : ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// The minimum sweep time used by sweeping procedure in seconds.
        /// </summary>
        Double TGMinSweepTimeSec { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field TGMinSweepTimeSec
        /// </summary>
        void SetTGMinSweepTimeSec(Double arg);

        /// <summary>
        /// The chosen sweep time by AUTO Sweep time. This is a computed sweep time.
        /// </summary>
        Double AutoSweepTimeSec { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field AutoSweepTimeSec
        /// </summary>
        void SetAutoSweepTimeSec(Double arg);
    } //endinterface ICompleteEventArgs5

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs6 : ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// The preselector overloaded completeevent args.
        /// </summary>
        Boolean RFPreselOverloaded { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field RFPreselOverloaded
        /// </summary>
        void SetRFPreselOverloaded(Boolean arg);
    } //endinterface ICompleteEventArgs6

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs7 : ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// Argument to inform about External Switchbox usage.
        /// </summary>
        Boolean ExternalSwitchBoxUsed { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field ExternalSwitchBoxUsed
        /// </summary>
        void SetExternalSwitchBoxUsed(Boolean arg);
    } //endinterface ICompleteEventArgs7

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs8 : ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// A factor between 0 and 1 that is applied to the auto mode sweep time based on the RBWType and VBW choice. Allows sweep time to be reduced when utilizing wide RBW and VBW ranges.
        /// </summary>
        Double AutoCoupledRBWVBWSweepTimeFactor { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field AutoCoupledRBWVBWSweepTimeFactor
        /// </summary>
        void SetAutoCoupledRBWVBWSweepTimeFactor(Double arg);

        /// <summary>
        /// At least one of the gating timing parameters was out of bounds and therefore the delay and duration were clipped to a minimum or maximum value.
        /// </summary>
        Boolean ClippedCompensatedGateDuration { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field ClippedCompensatedGateDuration
        /// </summary>
        void SetClippedCompensatedGateDuration(Boolean arg);
    } //endinterface ICompleteEventArgs8

    /// <summary>
    /// This class contains all arguments which will be transferred to the UI one time
    /// After the Sweep is completed
    /// </summary>
    public interface ICompleteEventArgs9 : ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs
    {
        /// <summary>
        /// Returns the input used for Preselector IOB Peak Search (one out of 0,1,2 for 3 inputs)
        /// </summary>
        Int32 RFPreselIOBInput { get; }

        /// <summary>
        /// Changes the value of the read-only CompleteEventArgs field RFPreselIOBInput
        /// </summary>
        void SetRFPreselIOBInput(Int32 arg);
    } //endinterface ICompleteEventArgs9

    /// <summary>
    /// Results of a finished swept buckets measurement: the bucket data of its last sweep (as
    /// NewDataEventArgs) and the timing and path values the sweep used (ICompleteEventArgs12).
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : NewDataEventArgs, ICompleteEventArgs12
    {
        private Double m_MinFastGatedLOSec;
        private Double m_AutoGateHoldOffValueSec;
        private Boolean m_LowBandSwitchBypassUsed;
        private Boolean m_MechanicalAttenuatorBypassUsed;
        private Double m_ReferenceOfGateDelaySec;
        private Double m_CompensatedGateDelaySec;
        private Double m_CompensatedGateDurationSec;
        private Double m_ExecutionTimeSec;
        private Double m_TGMinSweepTimeSec;
        private Double m_AutoSweepTimeSec;
        private Boolean m_RFPreselOverloaded;
        private Boolean m_ExternalSwitchBoxUsed;
        private Double m_AutoCoupledRBWVBWSweepTimeFactor;
        private Boolean m_ClippedCompensatedGateDuration;
        private Int32 m_RFPreselIOBInput;
        private BandLimitInfo m_BandBreakLimitsWhenLocked;
        private Boolean m_SoftwarePreselected;
        private Double m_EstimatedTotalSweepTime;
        private Boolean m_MultiSegmentSweep;

        public Double MinFastGatedLOSec { get { return m_MinFastGatedLOSec; } }
        public void SetMinFastGatedLOSec(Double arg) { m_MinFastGatedLOSec = arg; }
        public Double AutoGateHoldOffValueSec { get { return m_AutoGateHoldOffValueSec; } }
        public void SetAutoGateHoldOffValueSec(Double arg) { m_AutoGateHoldOffValueSec = arg; }
        public Boolean LowBandSwitchBypassUsed { get { return m_LowBandSwitchBypassUsed; } }
        public void SetLowBandSwitchBypassUsed(Boolean arg) { m_LowBandSwitchBypassUsed = arg; }
        public Boolean MechanicalAttenuatorBypassUsed { get { return m_MechanicalAttenuatorBypassUsed; } }
        public void SetMechanicalAttenuatorBypassUsed(Boolean arg) { m_MechanicalAttenuatorBypassUsed = arg; }
        public Double ReferenceOfGateDelaySec { get { return m_ReferenceOfGateDelaySec; } }
        public void SetReferenceOfGateDelaySec(Double arg) { m_ReferenceOfGateDelaySec = arg; }
        public Double CompensatedGateDelaySec { get { return m_CompensatedGateDelaySec; } }
        public void SetCompensatedGateDelaySec(Double arg) { m_CompensatedGateDelaySec = arg; }
        public Double CompensatedGateDurationSec { get { return m_CompensatedGateDurationSec; } }
        public void SetCompensatedGateDurationSec(Double arg) { m_CompensatedGateDurationSec = arg; }
        public Double ExecutionTimeSec { get { return m_ExecutionTimeSec; } }
        public void SetExecutionTimeSec(Double arg) { m_ExecutionTimeSec = arg; }
        public Double TGMinSweepTimeSec { get { return m_TGMinSweepTimeSec; } }
        public void SetTGMinSweepTimeSec(Double arg) { m_TGMinSweepTimeSec = arg; }
        public Double AutoSweepTimeSec { get { return m_AutoSweepTimeSec; } }
        public void SetAutoSweepTimeSec(Double arg) { m_AutoSweepTimeSec = arg; }
        public Boolean RFPreselOverloaded { get { return m_RFPreselOverloaded; } }
        public void SetRFPreselOverloaded(Boolean arg) { m_RFPreselOverloaded = arg; }
        public Boolean ExternalSwitchBoxUsed { get { return m_ExternalSwitchBoxUsed; } }
        public void SetExternalSwitchBoxUsed(Boolean arg) { m_ExternalSwitchBoxUsed = arg; }
        public Double AutoCoupledRBWVBWSweepTimeFactor { get { return m_AutoCoupledRBWVBWSweepTimeFactor; } }
        public void SetAutoCoupledRBWVBWSweepTimeFactor(Double arg) { m_AutoCoupledRBWVBWSweepTimeFactor = arg; }
        public Boolean ClippedCompensatedGateDuration { get { return m_ClippedCompensatedGateDuration; } }
        public void SetClippedCompensatedGateDuration(Boolean arg) { m_ClippedCompensatedGateDuration = arg; }
        public Int32 RFPreselIOBInput { get { return m_RFPreselIOBInput; } }
        public void SetRFPreselIOBInput(Int32 arg) { m_RFPreselIOBInput = arg; }
        public BandLimitInfo BandBreakLimitsWhenLocked { get { return m_BandBreakLimitsWhenLocked; } }
        public void SetBandBreakLimitsWhenLocked(BandLimitInfo arg) { m_BandBreakLimitsWhenLocked = arg; }
        public Boolean SoftwarePreselected { get { return m_SoftwarePreselected; } }
        public void SetSoftwarePreselected(Boolean arg) { m_SoftwarePreselected = arg; }
        public Double EstimatedTotalSweepTime { get { return m_EstimatedTotalSweepTime; } }
        public void SetEstimatedTotalSweepTime(Double arg) { m_EstimatedTotalSweepTime = arg; }
        public Boolean MultiSegmentSweep { get { return m_MultiSegmentSweep; } }
        public void SetMultiSegmentSweep(Boolean arg) { m_MultiSegmentSweep = arg; }
    }
} //endnamespace
