using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HADS
{
    #region Interface and system level enum
    /// <summary>
    /// Updatable device type.
    /// </summary>
    public enum UpdateDevice
    {
        /// <summary>
        /// XilinxPROMDevice
        /// </summary>
        XilinxPROM = 0,

        /// <summary>
        /// PSoC3FlashDevice
        /// </summary>
        PSoC3Flash
    };
    #endregion

    #region interface level enum
    /// <summary>
    /// Sacq data scale type
    /// </summary>
    public enum SacqDataScaleTYPE
    {
        /// <summary>
        /// sacqScaleVOLTS_FRONTEND
        /// </summary>
        sacqScaleVOLTS_FRONTEND,
        /// <summary>
        /// sacqScaleVOLTS_DIGIF
        /// </summary>
        sacqScaleVOLTS_DIGIF,
        /// <summary>
        /// sacqScaleVOLTS_ADC
        /// </summary>
        sacqScaleVOLTS_ADC,
        /// <summary>
        /// sacqScaleUNITY_FULLSCALE_ADC
        /// </summary>
        sacqScaleUNITY_FULLSCALE_ADC,
        /// <summary>
        /// sacqScaleCOARSEVOLTS_FRONTEND
        /// </summary>
        sacqScaleCOARSEVOLTS_FRONTEND,
        /// <summary>
        /// sacqScaleRAWVOLTS_FRONTEND
        /// </summary>
        sacqScaleRAWVOLTS_FRONTEND,
        /// <summary>
        /// sacqScaleVIRTUAL_VOLTS_FRONTEND_0DB_ATT
        /// </summary>
        sacqScaleVIRTUAL_VOLTS_FRONTEND_0DB_ATT,
    }

    namespace SigAcq
    {
    /// <summary>
    /// Represent the dc update call back method. No args are default arguments. The second and third argements will return by ref. Do not Delete the parameters
    /// </summary>
    /// <param name="incDataSegment">The number of buckets in which data has been acquired. eg reading has been taken.</param>
    /// <param name="newIncrementalBuckets">The incremental number of new buckets. Each time the Events_UpdateInterval() is called the value of both arguments will change() eg 0, 202, 5000</param>
    /// <param name="retCode">Return Code</param>
    public delegate void UpdateIntervalDelegate(int incDataSegment, int newIncrementalBuckets, SacqReturnCODE retCode);
    }
    #endregion    

    // hardcoded in hardware. Please check before you desire to modify
    namespace SigAcq
    {
    #region Trigger enums
    /// <summary> fire delegateires not args </summary>
    /// <param name="sender"> The object responsible for firing the event</param>
    /// <param name="args"> The information relating to the event</param>
    public delegate void FireTriggerDelegate(Object sender, EventArgs args);

    /// <summary> fire delegate takes on args of type delayTime (string)'</summary>
    /// <param name="sender"> The object responsible for firing the event</param>
    /// <param name="args">contains the information delayTime (string)</param>
    public delegate void FireWaitForTriggerDelegate(Object sender, Object args);

    /// <summary> sacq will fire this event when the firmware for the spectrum analyser model is doing the final check before sending the command to the board for triggering, requires no args so far</summary>
    /// <param name="sender">The object responsible for firing the event</param>
    /// <param name="args"> the inforamation relating to the event</param>
    public delegate void FireWaitingToArmTriggerDelegate(Object sender, EventArgs args);

    /// <summary>Delegate to control the gate</summary>
    /// <param name="abortHandler">The abort handler delegate</param>
    public delegate void GateControlDelegate(PelraRel.Physics.AbortHandler abortHandler);
    #endregion

    #region signature handling
    /// <summary> Sacq request type and element to be used to update the sacq IDL hash file to be used by the SasModel to determine which signature has been
    /// updated since the last acquisition request was fulfilled.
    /// These are in order of request, if new request types are added to Casq they have to be added here
    /// in the correct order. They can be added anywhere though not just at the end, but the number assigned
    /// to the string will have to bue changed in the sasModel
    /// </summary>
    public enum SacqReqTypes
    {
        /// <summary> Unknown this while get set after processing </summary>
        UnknownAcq,//0
        /// <summary> ADC Acq </summary>
        ADCAcq,//1
        /// <summary> IQ Acq </summary>
        IQAcq,//2
        /// <summary> SA Acq </summary>
        SAAcq,//3
        /// <summary> FFT Acq </summary>
        FFTAcq,//4
        /// <summary> Frequency Acq</summary>
        FreqCountAcq,//5
        /// <summary> BBIQ Acq</summary>
        BBIQAcq,//6
        /// <summary> List sequence Acq</summary>
        ListSeqAcq,//7
        /// <summary> Hraadware Fft Acq</summary>
        HardwareFFTAcq,//8
        /// <summary> IQ streaming acquisition </summary>
        IQStreamAcq,//9
        /// <summary> Real Time SA Acq</summary>
        RealTimeSAAcq,//10
        /// <summary> EMCTimeDomain Acq</summary>
        EMCTimeDomainAcq,//11
        /// <summary> EMCMonitorSpectrum Acq</summary>
        EMCMonitorSpectrumAcq,//12
        /// <summary> Acq APD</summary>
        ApdAcq,//13   
        /// <summary> ChirpCalAlignment acquisition </summary>
        ChirpCalAlignmentAcq,//14
        /// <summary> Power Acq</summary>
        PowerAcq,//15
        /// <summary> Power Repeated IQ Acq</summary>
        RepeatedIQAcq,//16
        /// <summary> MMRX Acq</summary>
        MMRXInputDigitizerAcq,//17
        /// <summary> TDS Buckets Acq</summary>
        TDSBucketsAcq,//18  
     };
    #endregion signature handling
    }

    #region TimeCorrection
    /// <summary> Time correction parameters </summary>
    public struct TimeCorrParms
    {
        /// <summary> active true, inactive false </summary>
        public bool active;

        /// <summary>
        /// FFT segment length selection, one of 1000, 2000, 4000 or 8000
        /// </summary>
        public Int32 fftLenHint;

        /// <summary>
        /// pretrigger/overlap region in samples
        /// </summary>
        public Int32 tailHint;
    }
    #endregion

    #region Segment enums
    /// <summary>
    /// Represent the sweep configuration options
    /// </summary>
    public enum SweepConfig
    {
        /// <summary>
        /// Normal sweep configuration
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Sweep configuration which config the DAC with sufficient buffer
        /// </summary>
        RAM
    };

    /// <summary>
    /// Represent the sweep synchronization options
    /// </summary>
    public enum Sync
    {
        /// <summary>
        /// Auto is 0, so a field of this type that is left uninitialized means automatic
        /// synchronization.
        /// </summary>
        Auto = 0,
        IntSweep,
        Primary = Auto, // SignalPathRole: the primary (automatic) sync
    };

    /// <summary>
    /// Represent variable IF routing option
    /// </summary>
    public enum VariableIFRoutingEnum
    {
        /// <summary>
        /// Natural State
        /// </summary>
        Normal = 0,
        /// <summary>
        /// The first IF is at 322.5MHz 
        /// </summary>
        FirstIFEqual322pt5
    };

    /// <summary>
    /// Represent step rate status
    /// </summary>
    public enum StepRateStatus
    {
        /// <summary>
        /// N/A, don't have sweep count information or Span is not zero span
        /// </summary>
        NA,

        /// <summary>
        /// OK is 1, not 0. A default-initialized value reads as NA.
        /// </summary>
        OK,
        StepRateCountError,
        ResolutionError
    };

    /// <summary>
    /// Represent step resolution status for zero span
    /// </summary>
    public enum StepResolutionStatus
    {
        /// <summary>
        /// N/A
        /// </summary>
        NA,

        /// <summary>
        /// A default-initialized value is NA. Only IncreaseStepSize asks the caller to change its
        /// settings.
        /// </summary>
        OK,
        IncreaseStepSize
    };

    /// <summary>
    /// Represent the segment type
    /// </summary>
    public enum SegmentType
    {
        /// <summary>
        /// Data Acquisition
        /// </summary>
        DataAcq = 0,

        /// <summary>
        /// Transition
        /// </summary>
        Transition,

        /// <summary>
        /// Retrace (sawtooth sweep)
        /// </summary>
        Retrace,

        /// <summary>
        /// Test Segment
        /// </summary>
        Test,

        /// <summary>
        /// Setup Dual Mode
        /// </summary>
        SetupDual,

        /// <summary>
        /// Data Output
        /// </summary>
        DataOutput, //added for list mode
        Primary = DataAcq, // names Roles/SweptBucketsPolicy use
    };

    /// <summary>
    /// Represent the type of synthesizer segment
    /// </summary>
    public enum TypeOfSynthesizerSegment
    {
        /// <summary>
        /// Direct IF
        /// </summary>
        DirectIF = 0,

        /// <summary>
        /// Heterodyne Syntheszier
        /// </summary>
        Heterodyne
    };

    /// <summary>
    /// Represent software preselection type
    /// </summary>
    public enum SoftwarePreselectionType
    {
        /// <summary>
        /// A value of 0 means no software preselection, so a default-initialized field disables it.
        /// </summary>
        none=0,

        AccumulationSegment,

        AlternateMixerSegment,

        Alternate3225Segment,

        AlternateImageShiftSegment,

        Alternate99225Segment,
        OFF = none, // names Roles/SweptBucketsPolicy use
    };
    #endregion

    namespace SigAcq
    {
    #region SigAcqEnums
    /// <summary>
    /// Histogram encoding type
    /// </summary>
    public enum HistogramEncodingType
    {
        /// <summary>
        /// Normal Histogram Encoding
        /// </summary>
        Normal,
        /// <summary>
        /// Packed is 1 and Normal is the default of 0.
        /// </summary>
        Packed
    }   // HistogramEncodingType

    /// <summary> Specifies the type of resulting data gathered from a signature measurement. Used to determine what algorithm
    ///	to use for normalizing and integrating.
    /// </summary>
    public enum ResultType
    {
        /// <summary>
        /// The member chosen decides which normalizing and integrating algorithm is applied to the
        /// result, so the order is relevant wherever the values are stored or compared as integers.
        /// </summary>
        Histogram,
        HistogramAutoMode,
        OverflowHistogram,
        OverflowHistogramAutoMode,
        Spectrum,
        SpectrumAutoMode,
        Spectrogram,
        PowerVsTime
    }	// ResultType

    /// <summary>
    /// Sacq copy types
    /// </summary>
    /// <remarks>Therefore the unnecessary alloaction of memory is avoided and hence no impact on system performance. (If the original data is being used in other places)</remarks>
    public enum SacqCopyType
    {
        /// <summary>
        /// Deep option enables to copy all the member variables together with new copies of the objects they refer to.
        /// Note: It may degrade the system performance
        /// </summary>
        Deep,
        /// <summary>
        /// Shallow option enables to copy all the member variables with all the references to the same object pointed to by
        /// both the  object and its clone. 
        /// It is a worthwhile option to go with when the source data is a constant and never changes.
        /// Note: It saves your system from the allocation of unnecessary memory
        /// </summary>
        Shallow,

        /// <summary>
        /// ShallowNoSignal is the last member and has the value 2. Deep and Shallow keep the values
        /// 0 and 1.
        /// </summary>
        ShallowNoSignal

    }

    /// <summary>
    /// Definition of DIF HW component type.
    /// </summary>
    public enum DIFHwTypes
    {
        /// <summary>
        /// Unknown HW
        /// </summary>
        UnknownHW,
        /// <summary>
        /// Borish HW
        /// </summary>
        BorisHWConfig,
        /// <summary>
        /// Feldspar HW
        /// </summary>
        FeldsparHWConfig
    };

    /// <summary>
    /// Represent the rear counter clock count invertion enable option in DIF
    /// </summary>
    public enum DIFInvQValue
    {
        /// <summary>
        /// ValidValue0: Represent an valid value '0'
        /// </summary>
        ValidValue0 = 0,

        /// <summary>
        /// ValidValue1: Represent an valid value '1'
        /// </summary>
        ValidValue1,
        /// <summary>
        /// Not needed to be set
        /// </summary>
        NotNeedToSet
    }
    #endregion

    #region DSPControl enums
    /// <summary> used to determine either spectra, or power Vs Time acquisition</summary>
    public enum RTSASliceType
    {
        /// <summary>specifies spectra acquisition</summary>        
        Spectrogram,
        /// <summary>specifies that this is the first call of power Vs Time acquisition</summary>
        PvT
    }

    #endregion
    }

}
