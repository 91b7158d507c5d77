using System;
using System.Diagnostics;
using System.ComponentModel;
using PelraRel.Physics;
using PelraRel.SAPhysics.FrequencyMaskTrigger;

namespace HADS.SigAcq
{
    #region support classes

    /// <summary>
    /// Collect together the trigger controls needed for configuring the Sigacq and
    /// its sub-components.
    ///
    /// This class is essentially a wrapper to hold the relevant bits of state, and
    /// can thus be used as part of an exchange class with the upper level client.
    /// 
    /// No knowledge of hardware is assumed here.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SacqTriggerConfig
    {
        #region support enums and models

        #region streaming marks

        /// <summary>
        /// This class specifies the paramters for one of the streaming marks.
        /// </summary>
        public class StreamingMarkSetup
        {
            /// <summary>
            /// Streaming mark trigger source.
            /// </summary>
            public TriggerSource Source { get; set; }
            /// <summary>
            /// Streaming mark slope.
            /// </summary>
            public TriggerSlope Slope { get; set; }
            /// <summary>
            /// Streaming mark trigger level.
            /// </summary>
            public double Level { get; set; }

            /// <summary>
            /// Default constructor.
            /// </summary>
            public StreamingMarkSetup()
            {
                // A new mark is inactive, with source None, until a caller picks a source.
                Source = TriggerSource.None;
                Slope = TriggerSlope.Slope_Positive;
                Level = 0.0;
            }
        }

        #endregion streaming marks

        /// <summary>
        /// Type of trigger state field
        /// </summary>
        public enum TriggerStateType
        {
            /// <summary>
            /// Waiting to Arm Trigger State
            /// </summary>
            WaitingToArmTrigger = 0,
            /// <summary>
            /// Wait for Trigger State
            /// </summary>
            WaitForTrigger,
            /// <summary>
            /// Triggered state
            /// </summary>
            Triggered
        }

        /// <summary>
        /// Different ways routing triggers external to LO or LO sweep.
        /// </summary>
        public enum TriggerControlRouteType
        {
            /// <summary>
            /// Toronado "super trigger"
            /// </summary>
            ToronadoTrigger,
            /// <summary>
            /// Toronado "super trigger" without Sigacq sync
            /// </summary>
            ToronadoTriggerNoSync,
            /// <summary>
            /// Toronado "super trigger" to Feldspar Rx trigger
            /// </summary>
            ToFeldsparRxTrig,
            /// <summary>
            /// Trigger the Feldspar receiver; either directly or via sync bus
            /// </summary>
            FeldsparReceiver,
            /// <summary>
            /// Auxillary trigger 1 of external CardCage trigger bus
            /// </summary>
            ToCardCageTrigger1,
            /// <summary>
            ///_CCT_AuxWideBand_DIF of external CardCage trigger bus
            /// </summary>
            AuxWBDIF,
            /// <summary>
            /// Wideband dif on external CardCage trigger bus
            /// </summary>
            ExternalWBDIF,
            /// <summary>
            /// Do not route the "backup" "WB" "trigger"
            /// </summary>
            NoTrigger
        }

        /// <summary>
        /// The type of data to be used as the trigger signal.
        /// </summary>
        public enum TrigDataType
        {
            /// <summary>
            /// Use ADC Data directly as trigger types.
            /// </summary>
            ADC = 0,
            /// <summary>
            /// Use trace data, with Log Mag as an added processing flag, as trigger.
            /// </summary>
            LogMag,
            /// <summary>
            /// Use trace data, with Phase as an added processing flag, as trigger.
            /// </summary>
            Phase,
            /// <summary>
            /// Use trace data, with Freq as an added processing flag, as trigger.
            /// </summary>
            Freq,
            /// <summary>
            /// Use hardware video (and hardware video filter) as trigger input.
            /// </summary>
            Video

        }
        /// <summary>
        /// Scope of the nearest sync channel for triggering and autotrigger purposes.
        /// </summary>
        public enum SyncScopeType
        {
            /// <summary>
            /// Only local instrument
            /// </summary>
            Local = 0,
            /// <summary>
            /// Local instrument with multichannel autosync
            /// </summary>
            LocalMultiChannel = 1,
            /// <summary>
            /// All channels on instrument.
            /// </summary>
            Instrument = 2,
            /// <summary>
            /// Global sync - all instruments.
            /// </summary>
            Global = 3,
        }

        /// <summary>
        /// Description of how the internal Sweep is generated, once CardCage Triggering is enabled.
        /// </summary>
        public enum IntSweepSourceSelect
        {
            /// <summary>
            /// T2 sync sweep.
            /// </summary>
            T2IntSweep = 0,
            /// <summary>
            /// External sync.
            /// </summary>
            ExtSync = 1,
            /// <summary>
            /// Internal.
            /// </summary>
            IntSync = 2,
        }

        #endregion support enums and models

        ///<summary>
        /// Constructor
        /// </summary>		
        public SacqTriggerConfig()
        {
            triggerType = TriggerSource.FreeRun;
            triggerSlopeInvert = false;
            // The raw level and the user level start out equal. After construction they are set
            // independently, and nothing in this class keeps them in step.
            triggerLevel = 0.5;
            userTriggerLevel = 0.5;
            // The auto trigger wait is in seconds, so the default is one second.
            autoTrigger = 1;
            triggerHoldoff = 0.0;
            m_SwpFramePeriod = 0.0;
            m_SwpFrameTrigOffset = 0.0;
            m_FrameGlitchMaskHigh = 0.0;
            m_FrameGlitchMaskLow = 0.0;
            videoScale = 1.0;
            videoOffset = 0.0;
            m_SwpFrameSyncMode = PeriodTrigSyncSource.None;
            m_ForceFrameTrigSync = false;
            m_SwpTrigDataType = TrigDataType.LogMag;
            useSettled = true;
            vbwActive = false;
            m_ContinuousCapture = false;
            m_IsFirstAcquisition = true;
            m_StripChartMode = false;
            m_ClickMode = false;
            m_rfpreselStepMode = false;
            m_TGState = false;
            m_CalSourceTGState = false;
            m_StripChartUISweepTime = 0;
            m_TriggerDelaySec = 0;
            m_RelativeWBBurstTrigger = false;
            m_RelativeWBBurstTriggerPeakHoldTime = 0.1;
            m_TriggerControlRoute = TriggerControlRouteType.ToronadoTrigger;
            m_WaitForTriggerState = false;
            m_TriggeredState = false;
            m_CurrentCardCageTrigger = SharedCardCageTrigger.CCT_None;
            m_TriggerLatencyAdjust = 0.0;
            // TriggerFilterDelayAdjust is an int count of nanoseconds, so fractional values cannot
            // be stored. For example, 12.7 ns must be rounded to 12 or 13 by the caller.
            m_TriggerFilterDelayAdjust = 0; // Must be an integral number of nanoseconds
            m_TvTrigLine = 0;
            m_TvTrigSource = TVTriggerSource.Luma;
            m_TvTrigStandard = TVTriggerStandard.PAL;
            m_TvTrigField = TVTriggerField.Field1;
            m_RxDrivesIntSwp = false;
            m_WaitForLOSettled = true;
            m_SyncConfig = SyncConfig.NoSyncRoute;
            m_IntSweepSourceSelect = IntSweepSourceSelect.T2IntSweep;
            m_PredictedTriggerDelay = 0.0;
            m_ApplyPredictedTriggerDelay = false;
            m_ApplyReceiverOnly = false;
            // There is one slot per TriggerStateType value, with one spare. Every entry starts
            // false, so no state is locked at construction.
            m_TriggerStateLocks = new bool[4];
            m_PairedSync = false;
            // Each holder creates its own two mark setups, both with source None.
            // HasStreamingMark(TriggerSource.None) is therefore true for a freshly built holder.
            m_StreamingMark1Setup = new StreamingMarkSetup();
            m_StreamingMark2Setup = new StreamingMarkSetup();
            // Immediate is the value that makes FeldsparMarkType follow TriggerType, so by default
            // the Feldspar mark matches the main trigger.
            m_FeldsparMarkType = TriggerSource.Immediate;
            m_SegmentedCapture = false;
            m_SegmentTrigger = TriggerSource.None;
            m_SegmentTriggerLevel = -40.0;
            m_SegmentTriggerSlope = TriggerSlope.Slope_Negative;
            // A negative hysteresis is the initial value. Nothing in this class checks it or
            // limits its range.
            m_SegmentTriggerHysteresis = -1.0;
        }

        #region local settings

        // These attrs are the current state used when this is a module instance.
        TriggerSource triggerType = TriggerSource.FreeRun;
        bool triggerSlopeInvert;
        double triggerLevel, userTriggerLevel;
        double autoTrigger;
        double triggerHoldoff;
        double m_SwpFramePeriod;
        double m_SwpFrameTrigOffset;
        double m_FrameGlitchMaskHigh, m_FrameGlitchMaskLow;
        double videoScale;
        double videoOffset;
        PeriodTrigSyncSource m_SwpFrameSyncMode = PeriodTrigSyncSource.None;
        bool m_ForceFrameTrigSync;
        TrigDataType m_SwpTrigDataType;
        bool useSettled = false;
        bool vbwActive = false;
        /// <summary>
        /// The glitch masks, bucket length, trigger mode, level compensations and time-qualify
        /// fields get no value in the constructor, so they start at zero or their enum's first
        /// value until they are set or copied.
        /// </summary>
        double glitchMaskHigh;
        double glitchMaskLow;
        SourceTriggerSource tGTriggerType = SourceTriggerSource.TRIG_SWP;
        uint m_BucketLength;
        TriggerModeEnum m_TriggerMode = TriggerModeEnum.Normal;
        double m_PredictedTriggerDelay;
        bool m_ApplyPredictedTriggerDelay;
        bool m_ApplyReceiverOnly;
        double m_ReceiverALevelComp, m_ReceiverBLevelComp, m_Input1LevelComp, m_Input2LevelComp;
        bool m_EnableAuxTriggerDelay;
        Boolean m_RxDrivesIntSwp;
        bool m_InternalFreeRun;
        bool m_IsFirstAcquisition;
        bool m_ContinuousCapture;
        bool m_StripChartMode;
        bool m_ClickMode;
        bool m_rfpreselStepMode;
        bool m_TGState;
        bool m_CalSourceTGState;
        double m_StripChartUISweepTime;

        /// <summary>
        /// These three delegates are the only event outlets. All signal methods do nothing while
        /// the matching one is null.
        /// </summary>
        FireWaitForTriggerDelegate fireWaitForTriggerMethod;
        FireTriggerDelegate fireTriggerMethod;
        FireWaitingToArmTriggerDelegate fireWaitingToArmTriggerMethod;

        bool m_WaitForTriggerState;
        bool m_TriggeredState;
        /// <summary>
        /// This state has no constructor assignment, so it starts false. The first
        /// SignalWaitingToArmTriggerState(true) fires and a first false does not.
        /// </summary>
        bool m_WaitingToArmTriggerState;

        double m_TriggerDelaySec;

        /// <summary>
        /// The hardware trigger latency is equal to the sum of the trigger filter
        /// delay and the trigger latency.  The trigger latency is captured in the
        /// private field m_TriggerLatencyAdjust, which the user sets by way of the
        /// public Property TriggerLatencyAdjust.
        /// </summary>
        double m_TriggerLatencyAdjust;

        /// <summary>
        /// The hardware trigger latency is equal to the sum of the trigger filter
        /// delay and the trigger latency.  The trigger filter delay adjust is captured in 
        /// the private field m_TriggerFilterDelayAdjust, which the user sets by way
        /// of the public Property TriggerFilterDelayAdjust.
        /// </summary>
        int m_TriggerFilterDelayAdjust;

        /// <summary>
        /// During wideband burst measurement (if the SA supports this
        /// feature) this specifies that the trigger is double-pulsed, and
        /// that the latency must be adjusted relative to the first of the
        /// two pulses.
        /// </summary>
        Boolean m_RelativeWBBurstTrigger;

        /// <summary>
        /// If we are capping then configure a hold time
        /// </summary>
        double m_RelativeWBBurstTriggerPeakHoldTime;

        double m_TvTrigLine;
        TVTriggerSource m_TvTrigSource = TVTriggerSource.Luma;
        TVTriggerStandard m_TvTrigStandard = TVTriggerStandard.PAL;
        TVTriggerField m_TvTrigField = TVTriggerField.Field1;

        private TriggerControlRouteType m_TriggerControlRoute;

        SharedCardCageTrigger m_CurrentCardCageTrigger = SharedCardCageTrigger.CCT_None;

        SyncConfig m_SyncConfig = SyncConfig.NoSyncRoute;

        bool m_WaitForLOSettled;

        /// <summary>
        /// The scope of the nearest sync channel for triggering and autotrigger purposes.
        /// </summary>
        SyncScopeType m_SyncScope;

        /// <summary>
        /// Force the trigger arm even if the trigger and armed trigger modes
        /// are incompatible.
        /// </summary>
        Boolean m_ForceTriggerArm;

        /// <summary>
        /// Specifies how to generate the internal sweep when enabled.
        /// </summary>
        SacqTriggerConfig.IntSweepSourceSelect m_IntSweepSourceSelect;

        /// <summary>
        /// True if we need to adjust the frequency of signals generated
        /// on local sync to synchronized with those produced not on local sync.
        /// </summary>
        /// 
        bool m_PairedSync;

        /// <summary>
        /// If applicable, contains the specification of the frequency mask.
        /// </summary>
        PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSpecification;

        /// <summary>
        /// Stores the value of the center frequency set by the end-user - used to
        /// validate the transformation of the frequency space, et al.
        /// </summary>
        double m_UserCenterFrequency;

        /// <summary>
        /// User specified amplitude offset.
        /// </summary>
        double m_UserAmplitudeOffset;

        /// <summary>
        /// A specified scale applied to the amplitude before the amplitude trigger
        /// test.  
        /// </summary>
        double m_AmplitudeScale;

        /// <summary>
        /// Selectable input impedance.
        /// </summary>
        double m_InputImpedance;

        /// <summary>
        /// Trace Detector is logarithmic or linear
        /// </summary>
        Boolean m_LinearMode;

        /// <summary>
        /// Time Qualify criterion to be used.
        /// </summary>
        TriggerTimeQualificationCriteria m_TimeQualifyCriterion;

        /// <summary>
        /// Duration1 to time for qualifying based on FIS parameters.
        /// </summary>
        double m_TimeQualifyDuration1;

        /// <summary>
        /// Duration2 to time for qualifying based on FIS parameters.
        /// </summary>
        double m_TimeQualifyDuration2;

        /// <summary>
        /// Adjustment to be made to the trigger latency adjust to support simultaneous sweep capture.
        /// </summary>
        public double ExtAmpCorBurstTriggerAdjust { get; set; }

        /// <summary>
        /// Setup for streaming mark 1.
        /// </summary>
        StreamingMarkSetup m_StreamingMark1Setup;
        /// <summary>
        /// Setup for streaming mark 2.
        /// </summary>
        StreamingMarkSetup m_StreamingMark2Setup;
        /// <summary>
        /// The mark type to use for single pulse trigger types if Feldspar.
        /// </summary>
        TriggerSource m_FeldsparMarkType;

        /// <summary>
        /// Flag to indicate that we should do segmented captures or IF snapshots..
        /// </summary>
        bool m_SegmentedCapture;

        /// <summary>
        /// Trigger for segmented capture.
        /// </summary>
        TriggerSource m_SegmentTrigger;

        /// <summary>
        /// Slope for segmented captures.
        /// </summary>
        TriggerSlope m_SegmentTriggerSlope;

        /// <summary>
        /// Level used for segmented captures.
        /// </summary>
        double m_SegmentTriggerLevel;

        /// <summary>
        /// Segment trigger hysteresis in dB like the miniranger.
        /// </summary>
        double m_SegmentTriggerHysteresis;

        #endregion local settings

        #region trigger event locking

        /// <summary>
        /// Delay mode starts off, so by default state changes fire their callbacks straight away.
        /// </summary>
        private bool m_DelayTriggerEvents;
        /// <summary>
        /// These flags record a change that was postponed while delay mode was on, and they are
        /// read by SignalDelayedTriggerEvents. They are per holder and are not transferred by
        /// copyFrom.
        /// </summary>
        private bool m_DelayFireTriggeredState,
                     m_DelayFireWaitForTriggerState;

        /// <summary>
        /// True if we don't raise trigger events instantly
        /// </summary>
        public bool DelayTriggerEvents
        {
            get { return m_DelayTriggerEvents; }
            set { m_DelayTriggerEvents = value; }
        }

        /// <summary>
        /// Current and logically complete syncroute labeled by the sigacq.
        /// A parts of the sigacq might require something different in some SyncConfigs
        /// Example: Triggered Tracking needs a route to local sync outputs for LO synchronisation.
        /// LoSynthFeldspar.Configure() expects a local route such that rx system triggers
        /// are also distributed to local outpu type of connections.
        /// This value can then be used by the individual parts of the LO to work around some issues.
        /// </summary>
        public SyncConfig CurrentSyncRoute
        {
            // Plain storage. Callers choose the route, and copyFrom transfers it along with the
            // other settings.
            get { return m_SyncConfig; }
            set { m_SyncConfig = value; }
        }

        /// <summary>
        /// Trigger states that can be locked from being signaled.
        /// </summary>
        bool[] m_TriggerStateLocks;

        /// <summary>
        /// Signal the late trigger events right away.
        /// </summary>
        public virtual void SignalDelayedTriggerEvents()
        {
            // Each postponed event fires only if delay mode is still on. If DelayTriggerEvents was
            // switched off after an event was postponed, that event is never delivered by this
            // method.
            if (m_DelayTriggerEvents && fireWaitForTriggerMethod != null && m_DelayFireWaitForTriggerState == true)
            {
                // The wait-for-trigger event carries the latest recorded state. If the state
                // changed several times while delayed, only the final value is reported, once.
                fireWaitForTriggerMethod(this, new WaitForTriggerEventArgs(m_WaitForTriggerState));
                m_DelayFireWaitForTriggerState = false;
            }
            // Each pending flag is cleared once its event is delivered, so calling this method
            // again does not repeat the same postponed events.
            if (m_DelayTriggerEvents && fireTriggerMethod != null && m_DelayFireTriggeredState == true)
            {
                // Only the rising edge of the triggered state is postponed, so the delayed event
                // here always stands for "triggered".
                fireTriggerMethod(this, new EventArgs());
                m_DelayFireTriggeredState = false;
            }
        }

        /// <summary>
        /// Lock the specifies field from any changes.
        /// </summary>
        public virtual void LockTriggerState(TriggerStateType which)
        {
            // The enum value is used as an index into a four-element array. The three defined
            // states map to 0 to 2. Casting any value outside 0 to 3 throws
            // IndexOutOfRangeException.
            m_TriggerStateLocks[(int)which] = true;
        }

        /// <summary>
        /// Unlock a field that was previously locked.
        /// </summary>
        public virtual void UnlockTriggerState(TriggerStateType which)
        {
            // Unlocking does not replay signals that were ignored while the lock was held.
            m_TriggerStateLocks[(int)which] = false;
        }

        /// <summary>
        /// Signal the trigger state - used to signal effects of trigger events that
        /// are not synchronous with other (hardware) events.
        /// </summary>
        /// 
        /// <param name="newState">The new wait-for-trigger state.</param>
        public virtual void SignalWaitForTriggerState(bool newState)
        {
            // A locked state ignores every signal. The stored state is not updated either, so
            // after unlocking, the next signal is compared against the value from before the lock.
            if (m_TriggerStateLocks[(int)TriggerStateType.WaitForTrigger] == true)
            {
                return;
            }
            // With no callback registered the new state is not stored at all. A state change
            // signalled before a callback is attached is dropped, and the first signal after
            // attaching is compared against the older value.
            if (fireWaitForTriggerMethod != null)
            {
                // Only changes are reported. Repeating the current state raises nothing and leaves
                // the pending-delay flag untouched.
                if (newState != m_WaitForTriggerState)
                {
                    if (m_DelayTriggerEvents == false)
                    {
                        fireWaitForTriggerMethod(this, new WaitForTriggerEventArgs(newState));
                        // An immediate fire clears any earlier pending flag, so a later
                        // SignalDelayedTriggerEvents will not repeat an older postponed change.
                        m_DelayFireWaitForTriggerState = false;
                    }
                    else
                    {
                        // In delay mode the event is only marked as pending.
                        // SignalDelayedTriggerEvents has to be called to deliver it.
                        m_DelayFireWaitForTriggerState = true;
                    }
                    // The state is recorded after the callback returns. If the callback throws,
                    // the stored state stays old and the same change will be signalled again next
                    // time.
                    m_WaitForTriggerState = newState;
                }
            }
        }

        /// <summary>
        /// Issue the trigger event.
        /// </summary>
        /// 
        /// <param name="newState">The new triggered state.</param>
        public virtual void SignalTriggeredState(bool newState)
        {
            // Locking Triggered blocks both edges and also stops the stored state from updating,
            // as with the other locks.
            if (m_TriggerStateLocks[(int)TriggerStateType.Triggered] == true)
            {
                return;
            }
            if (fireTriggerMethod != null)
            {
                if (newState != m_TriggeredState)
                {
                    // Only the false-to-true transition raises an event. The true-to-false
                    // transition just updates the stored state, so the next true can fire again.
                    if (newState == true)
                    {
                        if (m_DelayTriggerEvents == false)
                        {
                            fireTriggerMethod(this, new EventArgs());
                            m_DelayFireTriggeredState = false;
                        }
                        else
                        {
                            m_DelayFireTriggeredState = true;
                        }
                    }
                    // The state is stored on both edges. This re-arms the change check, so a true,
                    // false, true sequence fires twice.
                    m_TriggeredState = newState;
                }
            }
        }

        /// <summary>
        /// Issue the WaitingToArmTrigger event.
        /// 
        /// NOTE! Do not put asynchronous actions into this method - it is called in
        /// the context of the Acq task, and must return immediately.
        /// </summary>
        /// 
        /// <param name="newState">The new waiting-to-arm state.</param>
        public virtual void SignalWaitingToArmTriggerState(bool newState)
        {
            // The waiting-to-arm path has no delay mode and always fires at once, even while
            // DelayTriggerEvents is set.
            if (m_TriggerStateLocks[(int)TriggerStateType.WaitingToArmTrigger] == true)
            {
                return;
            }
            if (fireWaitingToArmTriggerMethod != null)
            {
                if (newState != m_WaitingToArmTriggerState)
                {
                    // The callback runs before the state is stored. A callback that throws leaves
                    // the old state, so the same change is retried on the next signal.
                    fireWaitingToArmTriggerMethod(this, new WaitingToArmTriggerEventArgs(newState));
                    m_WaitingToArmTriggerState = newState;
                }
            }
        }

        /// <summary>
        /// Whether a mark with a specific type is selected.
        /// </summary>
        public bool HasStreamingMark(TriggerSource mark)
        {
            // Null setups are skipped rather than dereferenced, so a holder whose mark setups were
            // set to null reports false for every source. A match on either mark is enough.
            return
                (StreamingMark1Setup != null && StreamingMark1Setup.Source == mark) ||
                (StreamingMark2Setup != null && StreamingMark2Setup.Source == mark);
        }

        /// <summary>
        /// Copy the local settings from another module.
        /// </summary>		
        public virtual void copyFrom(SacqTriggerConfig source)
        {
            triggerType = source.triggerType;
            triggerSlopeInvert = source.triggerSlopeInvert;
            triggerLevel = source.triggerLevel;
            userTriggerLevel = source.userTriggerLevel;
            autoTrigger = source.autoTrigger;
            triggerHoldoff = source.triggerHoldoff;
            m_SwpFramePeriod = source.m_SwpFramePeriod;
            m_SwpFrameTrigOffset = source.m_SwpFrameTrigOffset;
            videoScale = source.videoScale;
            videoOffset = source.videoOffset;
            m_SwpFrameSyncMode = source.m_SwpFrameSyncMode;
            // Some values are read through public properties and others straight from fields. Both
            // paths return the stored field unchanged, except FeldsparMarkType, which is copied
            // from the field so that its Immediate substitution is not frozen into the copy.
            m_ForceFrameTrigSync = source.ForceFrameTrigSync;
            m_FrameGlitchMaskHigh = source.m_FrameGlitchMaskHigh;
            m_FrameGlitchMaskLow = source.m_FrameGlitchMaskLow;
            m_SwpTrigDataType = source.m_SwpTrigDataType;
            useSettled = source.useSettled;
            vbwActive = source.vbwActive;
            // The three event delegates are taken from the source as well, so after copying, state
            // changes on this holder call the source's registered callbacks. A null delegate in
            // the source clears the one held here.
            FireWaitForTriggerMethod = source.FireWaitForTriggerMethod;
            FireTriggerMethod = source.FireTriggerMethod;
            FireWaitingToArmTriggerMethod = source.FireWaitingToArmTriggerMethod;
            glitchMaskHigh = source.glitchMaskHigh;
            glitchMaskLow = source.glitchMaskLow;
            tGTriggerType = source.tGTriggerType;
            BucketLength = source.BucketLength;
            m_TriggerMode = source.m_TriggerMode;
            m_ReceiverALevelComp = source.m_ReceiverALevelComp;
            m_ReceiverBLevelComp = source.m_ReceiverBLevelComp;
            m_Input1LevelComp = source.m_Input1LevelComp;
            m_Input2LevelComp = source.m_Input2LevelComp;
            m_EnableAuxTriggerDelay = source.m_EnableAuxTriggerDelay;
            m_InternalFreeRun = source.m_InternalFreeRun;
            m_IsFirstAcquisition = source.m_IsFirstAcquisition;
            m_ContinuousCapture = source.m_ContinuousCapture;
            m_StripChartMode = source.m_StripChartMode;
            m_ClickMode = source.m_ClickMode;
            m_rfpreselStepMode = source.m_rfpreselStepMode;
            m_TGState = source.m_TGState;
            m_CalSourceTGState = source.m_CalSourceTGState;
            m_StripChartUISweepTime = source.m_StripChartUISweepTime;
            m_TriggerDelaySec = source.TriggerDelaySec;
            m_RelativeWBBurstTrigger = source.RelativeWBBurstTrigger;
            m_RelativeWBBurstTriggerPeakHoldTime = source.RelativeWBBurstTriggerPeakHoldTime;
            m_TvTrigLine = source.TvTrigLine;
            m_TvTrigField = source.TvTrigField;
            m_TvTrigSource = source.TvTrigSource;
            m_TvTrigStandard = source.TvTrigStandard;
            m_TriggerControlRoute = source.m_TriggerControlRoute;
            // The last signalled wait-for-trigger, triggered and waiting-to-arm states are copied.
            // Signal calls on this holder compare against these values, so a state already reached
            // by the source will not raise an event here.
            m_WaitForTriggerState = source.m_WaitForTriggerState;
            m_TriggeredState = source.m_TriggeredState;
            m_WaitingToArmTriggerState = source.m_WaitingToArmTriggerState;
            m_CurrentCardCageTrigger = source.m_CurrentCardCageTrigger;
            m_TriggerLatencyAdjust = source.m_TriggerLatencyAdjust;
            m_TriggerFilterDelayAdjust = source.m_TriggerFilterDelayAdjust;
            m_RxDrivesIntSwp = source.RxDrivesIntSwp;
            m_WaitForLOSettled = source.m_WaitForLOSettled;
            m_SyncScope = source.m_SyncScope;
            m_ForceTriggerArm = source.m_ForceTriggerArm;
            // The delay mode is copied, but the pending-delay flags and the state locks are not.
            // Events postponed on the source are not carried over, and locks set on this holder
            // stay as they were.
            m_DelayTriggerEvents = source.DelayTriggerEvents;
            m_SyncConfig = source.CurrentSyncRoute;
            m_IntSweepSourceSelect = source.IntSweepSource;
            m_PredictedTriggerDelay = source.PredictedTriggerDelay;
            m_ApplyPredictedTriggerDelay = source.ApplyPredictedTriggerDelay;
            // The frequency mask specification is assigned by reference like the streaming marks,
            // so both holders refer to the same setup object afterwards.
            m_FrequencyMaskTriggerSpecification = source.FrequencyMaskTriggerSpecification;
            m_UserCenterFrequency = source.UserCenterFrequency;
            m_UserAmplitudeOffset = source.UserAmplitudeOffset;
            m_AmplitudeScale = source.AmplitudeScale;
            m_InputImpedance = source.InputImpedance;
            m_LinearMode = source.LinearMode;
            m_ApplyReceiverOnly = source.ApplyReceiverOnly;
            m_TimeQualifyCriterion = source.TimeQualifyCriterion;
            m_TimeQualifyDuration1 = source.TimeQualifyDuration1;
            m_TimeQualifyDuration2 = source.TimeQualifyDuration2;
            m_PairedSync = source.m_PairedSync;
            ExtAmpCorBurstTriggerAdjust = source.ExtAmpCorBurstTriggerAdjust;
            // Streaming mark setups are reference objects and are assigned, not cloned. After the
            // copy both holders share the same two setup instances, so editing a mark's Source,
            // Slope or Level through one holder changes the other.
            m_StreamingMark1Setup = source.m_StreamingMark1Setup;
            m_StreamingMark2Setup = source.m_StreamingMark2Setup;
            // The raw field is copied here, not FeldsparMarkType, so an Immediate setting keeps
            // following this holder's TriggerType after the copy.
            m_FeldsparMarkType = source.m_FeldsparMarkType;
            m_SegmentedCapture = source.m_SegmentedCapture;
            m_SegmentTrigger = source.m_SegmentTrigger;
            m_SegmentTriggerLevel = source.m_SegmentTriggerLevel;
            m_SegmentTriggerSlope = source.m_SegmentTriggerSlope;
            m_SegmentTriggerHysteresis = source.m_SegmentTriggerHysteresis;
        }

        #endregion

        #region public control methods

        /// <summary>
        /// The type of trigger internally to the sigacq. This
        /// matches the state of the hardware trigger switch.
        /// </summary>
        public TriggerSource TriggerType
        {
            get { return triggerType; }
            set { triggerType = value; }
        }

        /// <summary>
        /// Indicates that the internal sense of the triggering slope
        /// should be inverted.
        /// </summary>
        public bool TriggerSlopeInvert
        {
            get { return triggerSlopeInvert; }
            set { triggerSlopeInvert = value; }
        }

        /// <summary>
        /// The current system level trigger value converted to sigacq terms
        /// in baseband Volts. This may vary from the user level trigger
        /// (below).
        /// </summary>
        public double TriggerLevel
        {
            get { return triggerLevel; }
            set { triggerLevel = value; }
        }

        /// <summary>
        /// System user level trigger value in system terms. This may
        /// not match the actual value (see above).
        /// </summary>
        public double UserTriggerLevel
        {
            get { return userTriggerLevel; }
            set { userTriggerLevel = value; }
        }

        /// <summary>
        /// Autotrigger setup, as a time to wait for a trigger in seconds.
        /// </summary>
        public double AutoTrigger
        {
            get { return autoTrigger; }
            set { autoTrigger = value; }
        }

        /// <summary>
        /// Trigger holdoff time. How long to wait after a trigger has occurred
        /// before looking for another.
        /// </summary>
        public double TriggerHoldoff
        {
            get { return triggerHoldoff; }
            set { triggerHoldoff = value; }
        }

        /// <summary>
        /// Period to use when sweeping to generate swept triggers.
        /// </summary>
        public double FramePeriod
        {
            get { return m_SwpFramePeriod; }
            set { m_SwpFramePeriod = value; }
        }

        /// <summary>
        /// Type of signal to use as the frame sync.
        /// </summary>
        public PeriodTrigSyncSource FrameSyncMode
        {
            get { return m_SwpFrameSyncMode; }
            set { m_SwpFrameSyncMode = value; }
        }

        /// <summary>
        /// Force the trigger sweep period to sync to the timebase, tracking
        /// possible small changes from direction to direction.
        /// </summary>
        public bool ForceFrameTrigSync
        {
            get { return m_ForceFrameTrigSync; }
            set { m_ForceFrameTrigSync = value; }
        }

        /// <summary>
        /// Offset to use for synchronizing the sweep period. A known
        /// time value (i.e. video blanking), which is periodic,
        /// to sync to.
        /// </summary>
        public double FrameTrigOffset
        {
            get { return m_SwpFrameTrigOffset; }
            set { m_SwpFrameTrigOffset = value; }
        }

        /// <summary>
        /// Define a mask such that during the end of the sweep if the sweep period
        /// becomes suddenly longer or shorter, we do *not* reset the period counter.
        /// Used for running line synced triggers, where (usually) blanking occurs
        /// during the time we're syncing to, so the dead times at either end of the
        /// sweep aren't screwed up, and a single glitch there is acceptable.
        /// </summary>
        public double FrameGlitchMaskHigh
        {
            get { return m_FrameGlitchMaskHigh; }
            set { m_FrameGlitchMaskHigh = value; }
        }
        /// <summary>
        /// Counterpart of FrameGlitchMaskHigh for the other direction of the sweep period change.
        /// Both start at 0.0 and are copied together.
        /// </summary>
        public double FrameGlitchMaskLow
        {
            get { return m_FrameGlitchMaskLow; }
            set { m_FrameGlitchMaskLow = value; }
        }

        /// <summary>
        /// Use or ignore settled data to qualify triggers on some time.
        /// </summary>
        public bool UseSettled
        {
            get { return useSettled; }
            set { useSettled = value; }
        }

        /// <summary>
        /// Type of data to qualify the trigger on.
        /// </summary>
        public TrigDataType TrigData
        {
            get { return m_SwpTrigDataType; }
            set { m_SwpTrigDataType = value; }
        }
        /// <summary>
        /// Plain flag that starts false. It is stored and copied only, with no effect inside this
        /// class.
        /// </summary>
        public bool VbwActive
        {
            get { return vbwActive; }
            set { vbwActive = value; }
        }

        /// <summary>
        /// Video display scale factor in volts per graticule division.
        /// </summary>
        public double VideoScale
        {
            get { return videoScale; }
            set { videoScale = value; }
        }
        /// <summary>
        /// Video Display offset in volts at the center of the graticule.
        /// </summary>
        public double VideoOffset
        {
            get { return videoOffset; }
            set { videoOffset = value; }
        }

        /// <summary>
        /// When searching for edges in other searches (not
        /// just the trigger) do not search within this dead time forward of the trigger event.
        /// </summary>
        public double GlitchMaskHigh
        {
            get { return glitchMaskHigh; }
            set { glitchMaskHigh = value; }
        }

        /// <summary>
        /// When searching for edges in other searches (not
        /// just the trigger) do not search within this time backward from the
        /// trigger event.
        /// </summary>
        public double GlitchMaskLow
        {
            get { return glitchMaskLow; }
            set { glitchMaskLow = value; }
        }

        /// <summary>
        /// Current trigger type for the TG trigger.
        /// </summary>
        public SourceTriggerSource TGTriggerType
        {
            get { return tGTriggerType; }
            set { tGTriggerType = value; }
        }

        /// <summary>
        /// Specify the minimum /maximum size of a bucket for triggering.
        /// </summary>
        public uint BucketLength
        {
            get { return m_BucketLength; }
            set { m_BucketLength = value; }
        }

        /// <summary>
        /// Support for normal/auto triggering.
        /// </summary>
        public TriggerModeEnum TriggerMode
        {
            get { return m_TriggerMode; }
            set { m_TriggerMode = value; }
        }

        /// <summary>
        /// Level Compensation for the Receiver path on ReceiverA on dbm.
        /// </summary>
        public double ReceiverALevelCompensation
        {
            get { return m_ReceiverALevelComp; }
            set { m_ReceiverALevelComp = value; }
        }

        /// <summary>
        /// Level Compensation for the Receiver path on ReceiverB on dbm.
        /// </summary>
        public double ReceiverBLevelCompensation
        {
            get { return m_ReceiverBLevelComp; }
            set { m_ReceiverBLevelComp = value; }
        }

        /// <summary>
        /// Level Compensation for the Trigger Input path on RF Input 1 on dbm.
        /// </summary>
        public double Input1LevelCompensation
        {
            get { return m_Input1LevelComp; }
            set { m_Input1LevelComp = value; }
        }

        /// <summary>
        /// Level Compensation for the Trigger Input path on RF Input 2 on dbm.
        /// </summary>
        public double Input2LevelCompensation
        {
            get { return m_Input2LevelComp; }
            set { m_Input2LevelComp = value; }
        }

        /// <summary>
        /// The scope of the nearest sync channel for triggering and autotrigger purposes.
        /// </summary>
        public SyncScopeType SyncScope
        {
            get { return m_SyncScope; }
            set { m_SyncScope = value; }
        }

        /// <summary>
        /// Force the trigger arm even if the trigger and armed trigger modes
        /// are incompatible.
        /// </summary>
        public Boolean ForceTriggerArm
        {
            get { return m_ForceTriggerArm; }
            set { m_ForceTriggerArm = value; }
        }

        /// <summary>
        /// Drive the acq free. Only applicable if the trigger type is immediate or timed.
        /// </summary>
        public Boolean InternalFreeRun
        {
            get { return m_InternalFreeRun; }
            set { m_InternalFreeRun = value; }
        }
        /// <summary>
        /// Trigger Delay Compensation enabled or disabled.
        /// </summary>
        public Boolean EnableAuxTriggerDelay
        {
            get { return m_EnableAuxTriggerDelay; }
            set { m_EnableAuxTriggerDelay = value; }
        }

        /// <summary>
        /// Trigger delay time in seconds.
        /// </summary>
        public double TriggerDelaySec
        {
            get { return m_TriggerDelaySec; }
            set { m_TriggerDelaySec = value; }
        }

        /// <summary>
        /// Trigger latency adjust time. The trigger latency is the amount of
        /// time that elapses between the occurrence of an actual trigger and the time
        /// at which that trigger is recognized by the trigger circuitry.
        /// A zero value means that the trigger is used exactly as-is, with nothing adjusted.
        /// </summary>
        public double TriggerLatencyAdjust
        {
            get { return m_TriggerLatencyAdjust; }
            set { m_TriggerLatencyAdjust = value; }
        }

        /// <summary>
        /// Trigger filter delay adjust time in ns.
        /// </summary>
        public int TriggerFilterDelayAdjust
        {
            // Integral nanoseconds; see the note in the constructor.
            get { return m_TriggerFilterDelayAdjust; }
            set { m_TriggerFilterDelayAdjust = value; }
        }

        /// <summary>
        /// Predicted trigger delay given the last set of instrument parameters.
        /// May be valid when we request the value, i.e. any time before next sweep.
        /// </summary>
        public double PredictedTriggerDelay
        {
            get { return m_PredictedTriggerDelay; }
            set { m_PredictedTriggerDelay = value; }
        }

        /// <summary>
        /// True if we apply the last predicted trigger delay to the next set
        /// of parameters automatically.
        /// </summary>
        public bool ApplyPredictedTriggerDelay
        {
            get { return m_ApplyPredictedTriggerDelay; }
            set { m_ApplyPredictedTriggerDelay = value; }
        }

        /// <summary>
        /// True if we move only the receive delay, not the tg delay.
        /// </summary>
        public bool ApplyReceiverOnly
        {
            get { return m_ApplyReceiverOnly; }
            set { m_ApplyReceiverOnly = value; }
        }

        /// <summary>
        /// Local copy of delegate to call when we wait for trigger.
        /// </summary>
        public FireWaitForTriggerDelegate FireWaitForTriggerMethod
        {
            get { return fireWaitForTriggerMethod; }
            set { fireWaitForTriggerMethod = value; }
        }

        /// <summary>
        /// Delegate to call when sweep is triggered.
        /// </summary>
        public FireTriggerDelegate FireTriggerMethod
        {
            get { return fireTriggerMethod; }
            set { fireTriggerMethod = value; }
        }

        /// <summary>
        /// Delegate to call when sweep is waiting to arm the trigger.
        /// </summary>
        public FireWaitingToArmTriggerDelegate FireWaitingToArmTriggerMethod
        {
            get { return fireWaitingToArmTriggerMethod; }
            set { fireWaitingToArmTriggerMethod = value; }
        }

        /// <summary>
        /// True if we expect continuously triggered captures following this one.
        /// </summary>
        public bool ContinuousCapture
        {
            get { return m_ContinuousCapture; }
            set { m_ContinuousCapture = value; }
        }
        /// <summary>
        /// True if the next acquisition is the first - specifies that we are starting
        /// a new set of captures.
        /// </summary>
        public bool IsFirstAcquisition
        {
            get { return m_IsFirstAcquisition; }
            set { m_IsFirstAcquisition = value; }
        }

        /// <summary>
        /// True if strip chart mode is active.
        /// </summary>
        public bool StripChartMode
        {
            get { return m_StripChartMode; }
            set { m_StripChartMode = value; }
        }

        /// <summary>
        /// True if click mode is active.
        /// </summary>
        public bool ClickMode
        {
            get { return m_ClickMode; }
            set { m_ClickMode = value; }
        }

        /// <summary>
        /// Sweep time to use to emulate strip chart movements during a strip chart click capture.
        /// </summary>
        public double StripChartUISweepTime
        {
            get { return m_StripChartUISweepTime; }
            set { m_StripChartUISweepTime = value; }
        }

        /// <summary>
        /// True if we are in RFPresel step mode.
        /// </summary>
        public bool RFPreselStepMode
        {
            get { return m_rfpreselStepMode; }
            set { m_rfpreselStepMode = value; }
        }

        /// <summary>
        /// Tracking generator state.
        /// </summary>
        public bool TGState
        {
            get { return m_TGState; }
            set { m_TGState = value; }
        }

        /// <summary>
        /// True if we're operating with the calibration source.
        /// </summary>
        public bool CalSourceTGState
        {
            get { return m_CalSourceTGState; }
            set { m_CalSourceTGState = value; }
        }

        /// <summary>
        /// During wideband burst measurement (if the SA supports this
        /// feature) this specifies that the trigger is double-pulsed, and
        /// that the latency must be adjusted relative to the first of the
        /// two pulses.
        /// </summary>
        public Boolean RelativeWBBurstTrigger
        {
            get { return m_RelativeWBBurstTrigger; }
            set { m_RelativeWBBurstTrigger = value; }
        }

        /// <summary>
        /// Time to peak hold for after the RelativeWBBurstTrigger time
        /// </summary>
        public double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return m_RelativeWBBurstTriggerPeakHoldTime; }
            set { m_RelativeWBBurstTriggerPeakHoldTime = value; }
        }

        /// <summary>
        /// The TV Trigger Line (when in TV TRIGGER mode).
        /// </summary>
        public double TvTrigLine
        {
            get { return m_TvTrigLine; }
            set { m_TvTrigLine = value; }
        }
        /// <summary>
        /// The TV TRIGGER source (when in TV TRIGGER mode).
        /// </summary>
        public TVTriggerSource TvTrigSource
        {
            get { return m_TvTrigSource; }
            set { m_TvTrigSource = value; }
        }
        /// <summary>
        /// The TV TRIGGER standard (when in TV TRIGGER mode).
        /// </summary>
        public TVTriggerStandard TvTrigStandard
        {
            get { return m_TvTrigStandard; }
            set { m_TvTrigStandard = value; }
        }
        /// <summary>
        /// The TV trigger field.
        /// </summary>
        public TVTriggerField TvTrigField
        {
            get { return m_TvTrigField; }
            set { m_TvTrigField = value; }
        }

        /// <summary>
        /// Different ways of routing the even-in Mini-Rangers SUPER_TRIGGER and
        /// alternate "WB" trigger.
        /// </summary>
        public TriggerControlRouteType TriggerControlRoute
        {
            get { return m_TriggerControlRoute; }
            set { m_TriggerControlRoute = value; }
        }

        /// <summary>
        /// Current Card Cage trigger.
        /// </summary>
        public SharedCardCageTrigger CurrentCardCageTrigger
        {
            get { return m_CurrentCardCageTrigger; }
            set { m_CurrentCardCageTrigger = value; }
        }

        /// <summary>
        /// Feldspar receiver drives the internal sweep signals
        /// </summary>
        public Boolean RxDrivesIntSwp
        {
            get { return m_RxDrivesIntSwp; }
            set { m_RxDrivesIntSwp = value; }
        }

        /// <summary>
        /// True if we trigger only after the LO signals lock.
        /// </summary>
        public bool WaitForLOSettled
        {
            get { return m_WaitForLOSettled; }
            set { m_WaitForLOSettled = value; }
        }


        /// <summary>
        /// Specifies how to generate the internal sweep when enabled.
        /// </summary>
        public SacqTriggerConfig.IntSweepSourceSelect IntSweepSource
        {
            get { return m_IntSweepSourceSelect; }
            set { m_IntSweepSourceSelect = value; }
        }

        /// <summary>
        /// Returns the specification for the frequency mask trigger.
        /// </summary>
        public PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup FrequencyMaskTriggerSpecification
        {
            get { return m_FrequencyMaskTriggerSpecification; }
            set { m_FrequencyMaskTriggerSpecification = value; }
        }

        /// <summary>
        /// Stores the value of the center frequency set by the end-user - used to
        /// validate the transformation of the frequency space, et al.
        /// </summary>
        public double UserCenterFrequency
        {
            get { return m_UserCenterFrequency; }
            set { m_UserCenterFrequency = value; }
        }

        /// <summary>
        /// User specified amplitude offset.
        /// </summary>
        public double UserAmplitudeOffset
        {
            get { return m_UserAmplitudeOffset; }
            set { m_UserAmplitudeOffset = value; }
        }
        /// <summary>
        /// Scale applied to the amplitude before the amplitude trigger test. It starts at zero
        /// because the constructor does not set it.
        /// </summary>
        public double AmplitudeScale
        {
            get { return m_AmplitudeScale; }
            set { m_AmplitudeScale = value; }
        }
        /// <summary>
        /// Selectable input impedance.
        /// </summary>
        public double InputImpedance
        {
            get { return m_InputImpedance; }
            set { m_InputImpedance = value; }
        }

        /// <summary>
        /// Trace Detector is logarithmic or linear.
        /// </summary>
        public Boolean LinearMode
        {
            get { return m_LinearMode; }
            set { m_LinearMode = value; }
        }

        /// <summary>
        /// Time Qualify criterion for WBI triggering, which uses the FIS
        /// hardware IRQs definitions.
        /// </summary>
        public TriggerTimeQualificationCriteria TimeQualifyCriterion
        {
            get { return m_TimeQualifyCriterion; }
            set { m_TimeQualifyCriterion = value; }
        }

        /// <summary>
        /// Time Qualify Duration1 for WBI triggering, which uses the FIS
        /// hardware IRQs definitions.
        /// </summary>
        public double TimeQualifyDuration1
        {
            get { return m_TimeQualifyDuration1; }
            set { m_TimeQualifyDuration1 = value; }
        }

        /// <summary>
        /// Time Qualify Duration2 for WBI triggering, which uses the FIS
        /// hardware IRQs definitions.
        /// </summary>
        public double TimeQualifyDuration2
        {
            get { return m_TimeQualifyDuration2; }
            set { m_TimeQualifyDuration2 = value; }
        }


        /// <summary>
        /// Reads and writes the flag for adjusting signals on local sync to match those not on
        /// local sync. It is copied by copyFrom and starts false.
        /// </summary>
        public bool PairedSync
        {
            get { return m_PairedSync; }
            set { m_PairedSync = value; }
        }

        /// <summary>
        /// Setup for streaming mark 1.
        /// </summary>
        public StreamingMarkSetup StreamingMark1Setup
        {
            get { return m_StreamingMark1Setup; }
            set { m_StreamingMark1Setup = value; }
        }

        /// <summary>
        /// Setup for streaming mark 2.
        /// </summary>
        public StreamingMarkSetup StreamingMark2Setup
        {
            get { return m_StreamingMark2Setup; }
            set { m_StreamingMark2Setup = value; }
        }

        /// <summary>
        /// The mark type to use for single pulse trigger types if Feldspar.
        /// </summary>
        public TriggerSource FeldsparMarkType
        {
            get
            {
                // Immediate acts as "follow the main trigger": while the stored mark type is
                // Immediate, the getter returns the current TriggerType. Setting FeldsparMarkType
                // to Immediate therefore never reads back as Immediate unless TriggerType is
                // Immediate too.
                if (m_FeldsparMarkType == TriggerSource.Immediate)
                {
                    // This value is read at call time, so a later change to TriggerType also
                    // changes what this getter returns.
                    return TriggerType;
                }
                else
                {
                    return m_FeldsparMarkType;
                }
            }
            set { m_FeldsparMarkType = value; }
        }

        /// <summary>
        /// Flag to indicate that we should do segmented captures or IF snapshots..
        /// </summary>
        public bool SegmentedCapture
        {
            get { return m_SegmentedCapture; }
            set { m_SegmentedCapture = value; }
        }

        /// <summary>
        /// Trigger for segmented capture.
        /// </summary>
        public TriggerSource SegmentTrigger
        {
            get { return m_SegmentTrigger; }
            set { m_SegmentTrigger = value; }
        }

        /// <summary>
        /// Slope for segmented captures.
        /// </summary>
        public TriggerSlope SegmentTriggerSlope
        {
            get { return m_SegmentTriggerSlope; }
            set { m_SegmentTriggerSlope = value; }
        }

        /// <summary>
        /// Level used for segmented captures.
        /// </summary>
        public double SegmentTriggerLevel
        {
            get { return m_SegmentTriggerLevel; }
            set { m_SegmentTriggerLevel = value; }
        }

        /// <summary>
        /// Segment trigger hysteresis in dB like the miniranger.
        /// </summary>
        public double SegmentTriggerHysteresis
        {
            get { return m_SegmentTriggerHysteresis; }
            set { m_SegmentTriggerHysteresis = value; }
        }
        #endregion
    }
    #endregion
}
