using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// Parameters used in the configuration of a sweep acquisition.
    /// </summary>
    public interface ISweptBucketsParams
    {
        /// <summary>
        /// Enable or disable ADC Auto Ranging. If off, the fixed amplitude setting will be used.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.ADCAutoRangeMode.Auto")]
        ADCAutoRangeMode ADCAutoRangeMode
        {
            // Each RequestInitString holds a C# expression as text and supplies the default. Enum
            // defaults are written as qualified member names, so renaming an enum member breaks
            // the default.
            get;
            set;
        }

        /// <summary>
        /// When set to a valid dither level, the ADC clock will be dithered in frequency by fraction of 
        ///	an ADC sample period. This can be used to smear the ADC spurs or for other diagnostic purposes.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("ADCDitherMode.Off")]
        ADCDitherMode ADCDither
        {
            get;
            set;
        }

        /// <summary>
        /// If the auto-trigger mode is true, then hardware triggering is completely disabled
        ///	and the sweep engine is free-running. In this mode, data sets are then acquired and
        ///	returned as quickly as the instrument can calculate them (i.e. the full processing
        ///	time from the ADC hardware through the CPU calculations. The AutoTriggerTime is then
        ///	relevant and guarantee's that no two triggers will occur within that time. Software interrupts
        ///	could potentially prevent this, but SA does not suffer from this. Set to 0.0 for immediate trigger.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool AutoTriggerMode
        {
            // When false by default, hardware triggering stays in use and AutoTriggerTime has no
            // effect.
            get;
            set;
        }

        /// <summary>
        ///	Range is 0.0 to infinity. Equal or greater to zero delay from triggering of sweeps
        ///	in free running mode. The actual delay time will be equal or more than the requested Auto
        ///	Trigger Time in the mode throttles the maximum sweep rate.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double AutoTriggerTime
        {
            // This is a lower bound, not an exact period. A value of 0.0 triggers the next sweep
            // immediately.
            get;
            set;
        }

        /// <summary>
        /// Band Lock can be specified to ensure no band crossings. Lazy frequency
        ///	calculations done in this parameter initialization set all the frequency limits for
        ///	various bands such as elec att, LO Preselect, LoPower etc.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("-1")]
        int BandLock
        {
            // A value of -1 by default means no band is locked.
            get;
            set;
        }

        /// <summary>
        /// In the range 0 to 3.15 GHz, changes to center frequency cause all the band crossing items
        ///	(step atts, low pass filter, narrow filter, gain switches, and DAC atts) to be adjusted
        ///	accordingly. If this happens in the middle of sweeping, the data and instrument response
        ///	will hiccup. The internal VCO frequency will be automatically selected as best it can.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("50e6")]
        double CenterFrequency
        {
            // With the defaults, a 50e6 centre and a 1e6 span sweep from 49.5 MHz to 50.5 MHz.
            get;
            set;
        }

        /// <summary>
        /// The instrument can be set to either DC or AC coupled channels. If
        ///	switching to DC coupling, the user is responsible for providing proper external
        ///	protection from unwanted overloads to the instrument. To switch from one to the
        ///	other, all channels need to be set appropriately.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool DCCoupled
        {
            get;
            set;
        }

        /// <summary>
        /// There are three different data sets acquired during each sweep. Any combination of one
        ///	to three detector modes can be chosen to populate the three data sets. If only one
        ///	detector is used, then both data buffers, Data1 and Data2, will contain the same
        ///	results. The resolution bandwidth filter will be set appropriately for the sweep time
        ///	chosen and the bandwidth requested.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("1001")]
        int DataAmount
        {
            // With the defaults, 1001 points over a 1e6 Hz span give 1000 intervals of 1 kHz each.
            // An odd count puts one point exactly on the centre frequency.
            get;
            set;
        }

        /// <summary>
        /// File name pattern of the sweep acquisition data.
        /// </summary>
        [RequestCategoryAttribute("Data Source")]
        [PelraRel.Physics.RequestInitStringAttribute("\"SweptBuckets.csv\"")]
        string DataSourceLocation
        {
            // The value is a quoted string literal inside the init string, so the embedded quotes
            // must be kept.
            get;
            set;
        }

        /// <summary>
        /// Type of location of the sweep acquisition data.
        /// </summary>
        [RequestCategoryAttribute("Data Source")]
        [PelraRel.Physics.RequestInitStringAttribute("LocationType.File")]
        DataSource.LocationType DataSourceLocationType
        {
            get;
            set;
        }

        /// <summary>
        /// Type of simulation of the sweep acquisition data.
        /// </summary>
        [RequestCategoryAttribute("Data Source")]
        [PelraRel.Physics.RequestInitStringAttribute("SimulationType.Noise")]
        DataSource.SimulationType DataSourceSimulationType
        {
            get;
            set;
        }

        /// <summary>
        /// Set the offset in data samples to start pulling data out of the usb frames.
        ///	Sweeping must be restarted after changing this.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0")]
        int DataOffset
        {
            // The offset is counted in samples, not bytes. Sweeping must be restarted before a new
            // value takes effect.
            get;
            set;
        }

        /// <summary>
        /// There are three different data sets acquired during each sweep. Any combination of one
        ///	to three detector modes can be chosen to populate the three data sets. If only one
        ///	detector is used, then both data buffers, Data1 and Data2, will contain the same
        ///	results.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
        DetectorMode DetectorMode1
        {
            get;
            set;
        }

        /// <summary>
        /// There are three different data sets acquired during each sweep. Any combination of one
        ///	to three detector modes can be chosen to populate the three data sets. If only one
        ///	detector is used, then both data buffers, Data1 and Data2, will contain the same
        ///	results.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
        DetectorMode DetectorMode2
        {
            get;
            set;
        }

        /// <summary>
        /// There are three different data sets acquired during each sweep. Any combination of one
        ///	to three detector modes can be chosen to populate the three data sets. If only one
        ///	detector is used, then both data buffers, Data1 and Data2, will contain the same
        ///	results.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
        DetectorMode DetectorMode3
        {
            get;
            set;
        }

        /// <summary>
        /// The default of 0.0 dB goes with ElecAttBypass defaulting to true.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double ElecAttenuation
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("true")]
        bool ElecAttBypass
        {
            get;
            set;
        }

        /// <summary>
        /// Period (seconds) between frame trigger events when in Periodic mode. It is acceptable for
        /// the implementation of this to have a finite progression of discrete values for period
        /// selection, but the implementation MUST support some minimum period (whatever the
        /// instrument can be optioned to do) and some maximum period of 10000.0 seconds. If a
        /// periodic mode is selected this must be set to the correct value for the requested period.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double FrameTrigPeriod
        {
            // A value of 0.0 by default leaves the period unset. It must be set whenever a
            // periodic mode is chosen.
            get;
            set;
        }

        /// <summary>
        /// When set, this allows frame trigger events to occur synchronously with: Internal 2
        /// (default may be changed by other settings), TV Sync, or RF line up. The default assumes
        /// that Line Trigger Timing TV Sync and RF Preselector types of hardware are available and
        /// supports a configuration option at instrument ship time.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.PeriodTrigSyncSource.None")]
        PeriodTrigSyncSource FrameTrigSync
        {
            get;
            set;
        }

        /// <summary>
        /// Equal or greater to zero delay from triggering of sweeps in once mode.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double FrameTrigOffsetOnce
        {
            get;
            set;
        }

        /// <summary>
        /// Valid modes: "HighGain", "DynamicRange", "User"
        /// Valid values for the user setting are -15.0 dB to +15.0 dB, in 5 dB increments.
        /// The SAI and all other instruments added with all built-in IF sections support all 3 modes,
        /// but these are parameterized values to allow init file configurable setting of the gain trim.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("\"DynamicRange\"")]
        string GainBalanceMode
        {
            // The default is a quoted string. Only "HighGain", "DynamicRange" and "User" are
            // valid. User trim runs from -15 to +15 dB in 5 dB steps, which gives 7 values.
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("GateHoldOffMode.Auto")]
        GateHoldOffMode GateHoldOffMode
        {
            get;
            set;
        }

        /// <summary>
        /// This is written as "0" while its siblings use "0.0". Both forms parse to a double zero.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0")]
        double GateHoldOff
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double GateDelay
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double GateDuration
        {
            get;
            set;
        }

        /// <summary>
        /// The gate settings only matter once GateMethod is moved away from its default of None.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("5.0")]
        double GateLevel
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("GateMethod.None")]
        GateMethod GateMethod
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("GateSlope.Positive")]
        GateSlope GateSlope
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("GateSource.ExtRear")]
        GateSource GateSource
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("GateType.Edge")]
        GateType GateType
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double IFGain
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool IFWideMax
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool IFMixACPFilter
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.LOMode.SLW")]
        LOMode LOMode
        {
            get;
            set;
        }

        /// <summary>
        /// A value of -1 by default means no LO band is locked, matching BandLock.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("-1")]
        int LOBandLock
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("10.0")]
        double MechAttenuation
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool NarrowBurstTrigger
        {
            get;
            set;
        }

        /// <summary>
        /// This goes with DetectorMode1 to DetectorMode3. With 1, all the data sets repeat the same
        /// detector's results.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("1")]
        int NumDetectors
        {
            get;
            set;
        }

        /// <summary>
        /// This command parks the LO in the frequency/mode specified for 2 seconds after the trigger. After this it goes back to
        ///	normal operation. A parkLO must have been done before in order for this command to work. Effectively this is an indefinite
        ///	parkLO execution that stops when DII_Mode is back. If you do a park LO here when LoParkMode's already on, this works fine,
        ///	and reverts back to the normal Park LO for the instrument.
        ///	Note: This is intended as a fast mode as well. It applies if sweep optimization is enabled externally?
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.ParkLOMode.Off")]
        ParkLOMode ParkLO
        {
            // Per the summary, a park LO must already have been performed for this mode to work.
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double ParkLOFrequency
        {
            get;
            set;
        }

        /// <summary>
        ///	In the range 0 to 3.15 GHz. Used to make the RF preselector (when attached) parked to the
        ///	frequency. Has no meaning to instruments without an RF preselector. This value is
        ///	persistent, parked when off, and does not return to normal after a single sweep or two.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool ParkPreselector
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double PreSelectorOffset
        {
            get;
            set;
        }

        /// <summary>
        /// This flag is used to tell the instrument whether to take repeat sweeps or do a single
        /// sweep. We can determine whether calling the StartSweeping() method will cause just one
        /// sweep to happen or multiple repeatedly triggered sweeps from this value.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool Repeat
        {
            // The default of false makes StartSweeping take a single sweep.
            get;
            set;
        }

        /// <summary>
        /// Range from 3 Hz to 10 MHz, excluding bandwidths greater than 3 MHz in zero span (e.g. coerced
        ///	automatically to 3 MHz bandwidth). The target precision is 3 decimal places for filters
        ///	greater than or equal to 30 kHz (significant digits only). Below that the filters switch
        ///	and therefore the precision drops to 2 significant digits. The instrument will setup the
        ///	hardware and CPU to produce accurate results at resolution bandwidths that are up to 5ns per
        ///	sample wide without roll-offs. Wider bandwidths can be selected, but the instruments June
        ///	filters will be engaged to get the specified signal characteristics. This will cause a very
        ///	small (<0.1dB?) roll-off in amplitudes and could slow the sweep times transmissions due to
        ///	larger June buffers. Narrower bandwidths can be selected, but the hardware constraints on
        ///	such narrow filters (e.g. the CTS IF design) are such that narrow filter band-endgauss shape
        ///	will be compromised. The actual achieved bandwidths has been tested to be accurate at
        ///	calibration temperature, and thereabouts, to 0.1% of the specified bandwidth. At temperature,
        ///	the instrument will still function well, but at a lower confidence of signal characteristics
        ///	(especially lower in frequency accuracy).  Uncalibrated performance has been also verified to
        ///	achieve 2% of the specified bandwidth. Hardware exists on all instruments to fully support
        ///	resolution bandwidths down to 3Hz. From temperature to temperature, the performance, although
        ///	still useful, might not be as inferred above and may not be possible. The algorithm of these
        ///	filters mostly determines the actual achievable -3dB bandwidth at a given temperature and
        ///	might not be increasing monotonically as the bandwidth is narrowed. One consequence of this
        ///	is that if the speed/noise performance of the front-end deteriorates (for some reason) the
        ///	maximum sweep speed at these higher temperatures is automatically restricted. This is done to
        ///	protect the integrity of the of the instrument performance specification.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
        double ResolutionBW
        {
            // The default is 1 MHz, equal to the default Span. In zero span, values above 3 MHz
            // are coerced down to 3 MHz.
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("RBWType.Gaussian")]
        RBWType RBWType
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("SignalInput.FpMainRf")]
        SignalInput SignalInput
        {
            get;
            set;
        }

        /// <summary>
        /// The default of 1e6 Hz and CenterFrequency together define the sweep limits. At zero span
        /// the sweep becomes time-based, so SweepTime then governs the capture.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
        double Span
        {
            get;
            set;
        }

        /// <summary>
        /// Range values from 10 microseconds up to 10,000 seconds. In the zero span case,
        ///	the minimum could be further restricted. The upper limit has not been studied; the
        ///	practical limit would be a day. Zero span sweeps are in reality clock based
        ///	sweeping. This means that a sweep is over when the instrument has stopped
        ///	capturing the requested amount of data points. There is no possibility to
        ///	optimize hardware for taking minimum time to get data in zero span bandwidths
        ///	constraints.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("1.0e-3")]
        double SweepTime
        {
            // The default of 1 ms is inside the documented range of 10 us to 10000 s.
            get;
            set;
        }

        [RequestCategoryAttribute("Source Control")]
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double TGOffset
        {
            get;
            set;
        }

        /// <summary>
        /// This attribute is used to poll and control the Track Generator.
        /// </summary>
        [RequestCategoryAttribute("Source Control")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool TGState
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("TriggerOutType.Sweeping")]
        TriggerOutType Trigger1Output
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger1OutputPolarity
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("TriggerOutType.Off")]
        TriggerOutType Trigger2Output
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger2OutputPolarity
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("TVTriggerField.EntireFrame")]
        TVTriggerField TVTriggerField
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0")]
        int TVTriggerLine
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("TVTriggerSource.SpectrumAnalyzer")]
        TVTriggerSource TVTriggerSource
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("TVTriggerStandard.NTSC_M")]
        TVTriggerStandard TVTriggerStandard
        {
            get;
            set;
        }

        /// <summary>
        /// Amount of time to delay the trigger event after it occurs.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double TriggerDelay
        {
            // In zero span, whether this delay is applied also depends on
            // CompensateZeroSpanTriggerDelay in ISweptBucketsParams12.
            get;
            set;
        }

        /// <summary>
        /// Controls when the trigger delay actually begins counting down.
        ///	Toggles between trigger "pass" mode and "search" mode.
        /// <remarks>true - Waits for TriggerGlitchMask duration to expire, then starts delay timer.</remarks>
        /// <remarks>false - Starts the delay when trigger occurs. Once initiated, then TriggerGlitchMask timer gets initiated.</remarks>
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool TriggerDelayMode
        {
            // This decides whether the delay starts before or after the glitch-mask window, so it
            // interacts with TriggerGlitchMaskHigh and TriggerGlitchMaskLow.
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double TriggerGlitchMaskHigh
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double TriggerGlitchMaskLow
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double TriggerHoldoff
        {
            get;
            set;
        }

        /// <summary>
        /// Once triggered, this controls or determines whether or not future triggers are
        ///	ignored for the amount of time specified in the TriggerHoldoff
        ///	WARNING: at the moment this is not supported in HARDWARE (tho it is emulated in software), and because it is available at the trigger event, what will happen in this mode is: when a trigger event is found, the holdoff ensues and the measurements aren't taken until holdoff has expired. This mode IS SUPPORTED in hardware by the 3G 
        /// <remarks>true - When the trigger has one substantiated, then discards subsequent triggers until the hold off expires.</remarks>
        /// <remarks>false - Trigger normally, but if a sweep is in progress when hold off expires, the trigger is discarded.</remarks>
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool TriggerHoldoffMode
        {
            // This only matters when TriggerHoldoff is non-zero. The default of 0.0 makes it
            // inert.
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("0.5")]
        double TriggerLevel
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("TriggerSlope.Positive")]
        TriggerSlope TriggerSlope
        {
            get;
            set;
        }

        /// <summary>
        /// With the default Free source, the trigger level, slope and delay settings have no edge
        /// to act on.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("TriggerSource.Free")]
        TriggerSource TriggerSource
        {
            get;
            set;
        }

        /// <summary>
        /// Range values in both Zero Span and normal (real-time analog) sweeps are 0 to 10 seconds.
        ///	The actual maximum number is subjected to the size of the sweep acquisition
        ///	buffers. This will probably be on the order of 10 seconds in normal sweeping and 
        ///	much longer in zero span. The amount and range of this item is implementation dependant.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0")]
        double UpdateInterval
        {
            // The documented range is 0 to 10 s. A value of 0 by default requests no interval.
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool UseACP
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("PreAmpMode.Off")]
        PreAmpMode PreAmpMode
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("true")]
        bool UsePreSelector
        {
            get;
            set;
        }

        /// <summary>
        /// VideoBW1 to VideoBW3 and VBWAverageType1 to VBWAverageType3 are indexed per detector,
        /// matching DetectorMode1 to DetectorMode3.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
        double VideoBW1
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
        double VideoBW2
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
        double VideoBW3
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("VBWAverageType.LogPowerAverage")]
        VBWAverageType VBWAverageType1
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("VBWAverageType.LogPowerAverage")]
        VBWAverageType VBWAverageType2
        {
            get;
            set;
        }

        [PelraRel.Physics.RequestInitStringAttribute("VBWAverageType.LogPowerAverage")]
        VBWAverageType VBWAverageType3
        {
            get;
            set;
        }

        /// <summary>
        /// This attribute selects the frequency reference source.
        ///	Valid values for internal reference are 2e6 Hz to 3e 6 Hz. External reference can be 9e6 to 11e6 Hz.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("FrequencyReferenceType.InternalFrequencyReference")]
        FrequencyReferenceType FrequencyReferenceSource
        {
            // The default is internal, so ExternalReferenceFrequency is ignored until the source
            // is switched.
            get;
            set;
        }

        /// <summary>
        /// This attribute sets the frequency of the external reference.
        /// Valid values for internal reference are 2e6 Hz to 3e 6 Hz. External reference can be 9e6 to 11e6 Hz.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("10000000.0")]
        double ExternalReferenceFrequency
        {
            // The default of 10e6 lies inside the documented external range of 9e6 to 11e6 Hz.
            get;
            set;
        }

        /// <summary>
        /// Reactivate ADC Auto ranging for each new trigger for maximum sweep speed accuracy. 
        /// There is a possible trade off between sweep rate and sweep accuracy,
        /// and so both modes are provided and controlled by this attribute.
        /// There is no penalty on measured signal integrity quality metric's, in this mode.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("true")]
        bool SweepAccuracyMode
        {
            // When true, ADC auto ranging is redone at every trigger. It is paired with
            // ADCAutoRangeMode.
            get;
            set;
        }

    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams1
    /// </summary>
    public interface ISweptBucketsParams1 : ISweptBucketsParams
    {

        /// <summary>
        /// Add an adjustable upper bound to the sync glitch maskup.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0")]
        double FrameTrigSyncGlitchMaskHigh
        {
            // Both masks default to 0. Keep Low at or below High.
            get;
            set;
        }

        /// <summary>
        /// Add an adjustable low bound to the sync glitch maskup.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0")]
        double FrameTrigSyncGlitchMaskLow
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams10
    /// </summary>
    public interface ISweptBucketsParams10 : ISweptBucketsParams9
    {

        /// <summary>
        /// This attribute is used to determine if the instrument is in an EMI front panel mode.
        /// If it is, sweeps will not be assembled from the engines, but each sweep data completes, the
        /// data will be returned to the front net layer.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool StripChartMode
        {
            // When true, each completed engine sweep is returned on its own instead of being
            // assembled into one sweep.
            get;
            set;
        }

        /// <summary>
        /// This pushes the EMI detector into envelope mode the first time so that we don't have to wait 20 secs
        ///	after switching modes in order for the detector to track the data.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("true")]
        bool EMIDetInitialSettlingMode
        {
            get;
            set;
        }

        /// <summary>
        /// Used to turn on and off the RF preselector setting of any kind (including measurement).
        /// This parameter is here so that we can turn the preselector on/off at will so we can sweep another engine
        /// in the middle of sweeping without doing the lineup again.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool UseRFPreselector
        {
            // Unlike UsePreSelector, this one switch gates every RF preselector setting in this
            // category.
            get;
            set;
        }

        /// <summary>
        /// Band lock bits are on the Mixer PCA, not underneath the RF preselector. This parameter indirectly
        /// controls the preselector bypass band and should be kept while the preselector is using
        /// and after it finishes using. The Bias unit can strangely control the band the mixer is on.
        /// Consult the instrument for this specific parameter definition! If you use this parameter,
        /// you are breaking modularity.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector")]
        [PelraRel.Physics.RequestInitStringAttribute("RFPresel_BandLockEnum.None")]
        RFPresel_BandLockEnum RFPresel_BandLock
        {
            get;
            set;
        }
        /// <summary>
		/// Used to calibrate the preselector. Consult the instrument for this specific parameter definition!
        /// If you use this parameter, you are breaking modularity.
		/// </summary>
        [RequestCategoryAttribute("RF Preselector")]
        [PelraRel.Physics.RequestInitStringAttribute("RFPresel_CalPathEnum.Off")]
        RFPresel_CalPathEnum RFPresel_CalPath
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the tuning frequency for the preselector. In the range 0 to 3.15 GHz. When set the
        /// preselector tunes itself to this frequency. Careful with how you set it, as this parameter
        /// will be overwritten with the mixers bias tuning frequency any time a test requests a line-up.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector")]
        [PelraRel.Physics.RequestInitStringAttribute("50.0e6")]
        double RFPresel_FilterTuningFrequency
        {
            // A line-up overwrites this value with the mixer bias tuning frequency, so set it
            // after any line-up.
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the floating point value that describes the frequency the oscillator should be set to
        ///	for preselector tracking. In the range 0 to 5e8 Hz.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector")]
        [PelraRel.Physics.RequestInitStringAttribute("30.0e6")]
        double RFPresel_DDSFrequency
        {
            // The range is 0 to 5e8 Hz. The default of 30e6 lies within it.
            get;
            set;
        }

        /// <summary>
        /// Tells the SFSM to elect a step_only engine for sweeping, otherwise one engine will be assigned
        /// to be both step and continuous. Continuous state can be more accurate and quicker to sweep
        /// if step mode isn't needed. This represents true state regardless of whether the preselector is on,
        /// as opposed to the UsePreSelector parameter.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool RFPreselStepMode
        {
            // When false, one engine serves both step and continuous sweeping.
            get;
            set;
        }

        /// <summary>
        /// This attribute controls whether the integrator is memorized after storing a tempcal.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("true")]
        bool InternalTGTemperatureGainSwitch
        {
            get;
            set;
        }

        /// <summary>
        /// This attribute controls the tracking generator DAC directly. This attribute turns on the
        ///	corresponding units to an absolute level in power.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("-1")]
        int InternalTGDACValue
        {
            // InternalTGDACValue, InternalTGAttenuatorValue and InternalTGBridgeChannel all
            // default to -1, which means not set.
            get;
            set;
        }

        /// <summary>
        /// This attribute controls the step attenuator setting used in the tracking generator situation.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("-1")]
        int InternalTGAttenuatorValue
        {
            get;
            set;
        }

        /// <summary>
        /// This attribute controls the tracking generator bridge channel setting used in the tracking generator situation.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("-1")]
        int InternalTGBridgeChannel
        {
            get;
            set;
        }

        /// <summary>
        /// ManualTrackDelayTime number reflects seconds and is used to make a delay between setting
        ///	the preselector and the LO both for track reasons and making sure the tuning voltage has
        ///	settled into place.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double ManualTrackDelayTime
        {
            // This is in seconds. The delay sits between setting the preselector and setting the
            // LO so the tuning voltage can settle.
            get;
            set;
        }

        /// <summary>
        /// This parameter is used to put the instrument in a shifting half IF mode so that images can be protected.
        /// </summary>
        [RequestCategoryAttribute("ImageProtection")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool ImageShiftMixing
        {
            get;
            set;
        }

        /// <summary>
        /// The INI section to construct the mixer setup representation.
        /// </summary>
        [RequestCategoryAttribute("ExternalMixing")]
        [PelraRel.Physics.RequestInitStringAttribute("new PelraRel.SAPhysics.ExternalMixing.MixerSetup()")]
        MixerSetup MixerSetup
        {
            get;
            // The init string constructs a new MixerSetup, so every default instance gets its own
            // object rather than a shared one.
            set;
        }
    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams11
    /// </summary>
    public interface ISweptBucketsParams11 : ISweptBucketsParams10
    {
        /// <summary>
        /// This attribute is used to determine the use of an external switch box for receive and transmit
        /// functionality.
        /// </summary>
        [RequestCategoryAttribute("ExternalSwitchBox")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool UseExternalSwitchBox
        {
            get;
            set;
        }

        /// <summary>
        /// This attribute is used to set the input selection: NearField_Open, Fixture_Short, DifferentialPlus, or External.
        /// </summary>
        [RequestCategoryAttribute("ExternalSwitchBox")]
        [PelraRel.Physics.RequestInitStringAttribute("ExternalSignalInput.RFInputOutput0")]
        ExternalSignalInput ExternalRxInSwitch
        {
            // This and ExternalRxPreampOn only apply when UseExternalSwitchBox is true.
            get;
            set;
        }

        /// <summary>
        /// This attribute is used to enable or disable the preamp.  If XRMC, this is expected to provide bias current.
        /// </summary>
        [RequestCategoryAttribute("ExternalSwitchBox")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool ExternalRxPreampOn
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams12
    /// </summary>
    public interface ISweptBucketsParams12 : ISweptBucketsParams11
    {

        /// <summary>
        /// Defines how the trigger delays will be applied, whether the delay is also applied even
        ///	if the trigger source is in zero span. Defaults to boolean(false) to not compensate in zero span.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool CompensateZeroSpanTriggerDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the RF Preselector IOB Transceiver mode. True is half-duplex and False is full-duplex.
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool TransceiverMode
        {
            get;
            set;
        }

        /// <summary>
        /// For IOB option 3G, this sets the RF Preselector IOB UserPort direction to input or output. False is input mode and True is output mode.
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool UserPortDirection
        {
            get;
            set;
        }

        /// <summary>
        /// This attribute sets the IOB output when the UserPortLine is set to use a custom line setting.
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("255")]
        int CustomUserPortLine
        {
            // The default of 255 is 0xFF, with all eight output bits set. It is used only when
            // UserPortLine selects the custom line.
            get;
            set;
        }

        /// <summary>
        /// This attribute toggles on/off the IOB output.
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool CustomUserPortEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// For LISN option only, this attribute sets the mode for the Phantom earth ground. Floating is grounded to
        /// protection earth and Non Floating is floating to protection earth
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("LISNPEarth.FLO")]
        LISNPEarth ProtectiveEarthMode
        {
            // The default is LISNPEarth.FLO. This applies only with the LISN option.
            get;
            set;
        }

        /// <summary>
        /// For LISN option only, this attribute enables the high-pass filter electronics
        /// in the LISN.
        /// Floating is grounded to protection earth and Non Floating is floating to
        /// protection earth
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool HighPassFilterMode
        {
            get;
            set;
        }

        /// <summary>
        /// For LISN option only, this attribute enables high-pass filter electronics
        /// (in the LISN)
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("LISNType.OFF")]
        LISNType LISNType
        {
            get;
            set;
        }

        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("UserPortLine.Off")]
        UserPortLine UserPortLine
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams13
    /// </summary>
    public interface ISweptBucketsParams13 : ISweptBucketsParams12
    {
        /// <summary>
        /// Enable or disable the diagnostic mode of the LISN
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool DiagnosticMode
        {
            get;
            set;
        }

        /// <summary>
        /// Sets port 1 to input or output 
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("LISNUserPortDirection.Output")]
        LISNUserPortDirection UserPort1Direction
        {
            get;
            set;
        }

        /// <summary>
        /// Sets port 2 to input or output 
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("LISNUserPortDirection.Output")]
        LISNUserPortDirection UserPort2Direction
        {
            get;
            set;
        }

        /// <summary>
        /// Transceiver 1 mode
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("LISNTransceiverMode.Normal")]
        LISNTransceiverMode Transceiver1Mode
        {
            get;
            set;
        }

        /// <summary>
        /// Transceiver 2 mode
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("LISNTransceiverMode.Normal")]
        LISNTransceiverMode Transceiver2Mode
        {
            get;
            set;
        }

        /// <summary>
        /// "Sets User Port 1/0 Output, or Transciver Control signals to specified state based on what the
        /// IOBCustomOutput value is. 
        /// This attribute ONLY WORKS when the "Transceiver" and "UserPort1 & 0 Direction" 
        /// values are set to their DEFAULT setting of (0), which is for normal operation.
        /// This attribute is for diagnostic testing purposes or for turning on a specific USER PORT signal "MANUALLY". 
        /// *** Do NOT Use this parameter unless you know for sure someone wants you to! ***
        /// 1111 1111 = 255 decimal
        /// HEX        BINARY
        /// 0xC0       11000000    T-Control 1 & T-Control 2
        /// 0x30       00110000    Rec OUT Port 0 & Rec IN Port 1
        /// 0x0F       00001111    Rec IN Port 0 & Rec OUT Port 1
        /// Note: Use the LISN_IOB_Output enumerator for bit sets.
        /// </summary>
        [RequestCategoryAttribute("RF Presel IOB")]
        [PelraRel.Physics.RequestInitStringAttribute("255")]
        int IOBCustomOutput
        {
            get;
            // The default of 255 equals 0xC0 | 0x30 | 0x0F, so every group in the table is driven.
            // This only works while the transceiver and port direction values stay at their
            // defaults.
            set;
        }

        /// <summary>
        /// This attribute is used to determine stimulus response calibration
        /// tasks.  It is expected that once calculated the user uses standard
        /// methods to execute a basic or enhanced calibration.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool StimulusResponse
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams14
    /// </summary>
    public interface ISweptBucketsParams14 : ISweptBucketsParams13
    {
        /// <summary>
        /// Front end gain in dB of the X board.  This gain is ON if:
        ///     The option is present (hardware).
        ///     The sweep limits are 50 or 325 KHz.
        ///     The RBW filter is < or = 20 KHz.
        ///     Ref Level is <= -10 dBm.
        ///     The current version allows values from 0 to 30 DB in 5 dB steps
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double VarPreampGain
        {
            // The range is 0 to 30 dB in 5 dB steps, which gives 7 values. The default of 0.0
            // applies no gain.
            get;
            set;
        }

        /// <summary>
        /// Electronic attenuation.  Values: 0 to 50 dB, 10 dB steps.
        /// Electronic attenuator is inactive if:
        ///     Span is 50 or 325 KHz.
        ///     Option not available.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0.0")]
        double FeElectAttenuation
        {
            // The range is 0 to 50 dB in 10 dB steps, which gives 6 values. It is inactive at 50
            // or 325 kHz span.
            get;
            set;
        }

        /// <summary>
        /// Sets auto fixed or auto front end gain mode.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool AutoFeGainMode
        {
            get;
            set;
        }

        /// <summary>
        /// This attribute is a static value that is used as a border to determine whether the front end gain is
        /// applied or not.  If the desired amplitude is above this value, no front end gain is applied.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("-10.0")]
        double AutoFeGain
        {
            get;
            // This is a threshold in the amplitude's units. At the default of -10.0, a desired
            // amplitude of -5 gets no front end gain, while -20 may get it.
            set;
        }
    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams15
    /// </summary>
    public interface ISweptBucketsParams15 : ISweptBucketsParams14
    {
        /// <summary>
        /// Applies a minimum sweep time per phase before cutting over to the next phase.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("AutoSweepTimeRule.Off")]
        AutoSweepTimeRule AutoSweepTime
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams16
    /// </summary>
    public interface ISweptBucketsParams16 : ISweptBucketsParams15
    {
        /// <summary>
        /// Front End Setup
        /// </summary>
        [RequestCategoryAttribute("Front End Ranging")]
        [PelraRel.Physics.RequestInitStringAttribute("null")]
        IFrontEndSetup FrontEndSetup
        {
            get;
            // The init string is "null", so by default there is no front end setup. Consumers must
            // allow for a null value.
            set;
        }

        /// <summary>
        /// Setup only switch used to tell the algorithm to stay in place if it is a multiple phase algorithm.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("false")]
        bool SetupOnly
        {
            get;
            // When true, a multiple-phase algorithm stays on its current phase instead of
            // advancing.
            set;
        }
    }

    /// <summary>
    /// Added parameters of type ISweptBucketsParams17
    /// </summary>
    public interface ISweptBucketsParams17 : ISweptBucketsParams16
    {
        /// <summary>
        /// IFGainOffset. Apply to the gain set up when the phase is running the IFGain. This
        /// does not apply to internal gain setup.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0")]
        int IFGainOffset
        {
            get;
            // This is an integer offset applied only to phase-set IF gain, not to the internal
            // gain setup.
            set;
        }

        /// <summary>
        /// The PXI line number. The physical model will have some physical limit in mind
        /// which this will be checked against. Or the container can express allowable values. But there
        /// is no way for the physics layer to know what the actual present lines will be. The lower level
        ///."Physicals" component will have to validate whether the value is e.xceedingly valid.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("0")]
        int PxiTriggerOutputIndex
        {
            get;
            // It is only range-checked in lower layers, since the present PXI lines are not known
            // here.
            set;
        }

        /// <summary>
        /// The PXI Trigger Output attribute.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("TriggerOutType.Off")]
        TriggerOutType PxiTriggerOutput
        {
            get;
            set;
        }

        /// <summary>
        /// The PXI polarity.
        /// </summary>
        [PelraRel.Physics.RequestInitStringAttribute("TriggerOutPolarity.Positive")]
        TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get;
            set;
        }
    }

    [AutoGenerateClassFromInterface("SoftwareImageSuppressionInfo")]
    public interface ISoftwareImageSuppresionListInterface1
    {
        SoftwareImageSuppressionInfo this[int index]
        {
            // This gives indexed read-only access to the entries. A SoftwareImageSuppressionInfo
            // class is generated from this interface.
            get;
        }
    }
    
    /// <summary>
    /// This is a second source for the same generated SoftwareImageSuppressionInfo class. Its
    /// members join the indexer interface's members in that class.
    /// </summary>
    [PhysicsTestEditorAttribute("SoftwareImageSuppressionInfoEditor", true)]
    [AutoGenerateClassFromInterface("SoftwareImageSuppressionInfo")]
    public interface ISoftwareImageSuppressionInfoInterface1
    {
        /// <summary>
        /// Type of software image suppression trace averaging (CRT type of trace types)
        /// </summary>
        [RequestInitString("ImageProtectedTraceMode.ClearWrite")]
        [PhysicsTestEditor("PhysicsFlagEnumEditor")]
        PelraRel.Physics.ImageProtectedTraceMode ImageProtectedTraceType { get; set; }

        /// <summary>
        /// Count of sweeps for image suppression.
        /// </summary>
        [RequestInitString("1")]
        uint ImageProtectedTraceCount { get; set; }

        /// <summary>
        /// Reset the count.
        /// </summary>
        [RequestInitString("false")]
        [Equality(false)]
        bool ResetTraceCount { get; set; }
    }    
}
