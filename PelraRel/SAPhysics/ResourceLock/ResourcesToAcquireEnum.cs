using System.Diagnostics.CodeAnalysis;

namespace PelraRel.SAPhysics.ResourceLock
{
    //Note: Strings length must be equal or less than 15 characters for TLV protocol transfer
    // modify following enum, remember modify s_SAModeMap <ResourcesToAcquireEnum, SAModeEnum> for list fo resources required per SA mode type
    /// <summary>
    /// List of resources that can be locked by current software  compilation - this enum value can be used as keys when using ganged event lock  
    /// ResourcesToAcquireEnum.DeepCapture, as a key is reserve for Aquisition 
    /// ResourcesToAcquireEnum.NoiseSource, as a key is reserve for Noise Source
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]

    public enum ResourcesToAcquireEnum
    {
        /// <summary>
        /// E_AQ
        /// </summary>
        DeepCapture = 0,
        /// <summary>
        /// SA_NS
        /// </summary>
        NoiseSource,
        
        /// <summary>
        /// SA_ProbeSetup
        /// </summary>
        ProbeSetup,

        /// <summary>
        /// Analog Demod
        /// </summary>
        AnalogDemod,

        /// <summary>
        /// Aux IF Out
        /// </summary>
        AuxIFOut,

        /// <summary>
        /// E_AQ Toronado
        /// </summary>
        DeepCaptureToronado,

        /// <summary>
        /// Deep Capture Toronado 2
        /// </summary>
        DeepCaptureToronado2,

        /// <summary>
        /// Deep Capture Wideband
        /// </summary>
        DeepCaptureWideBand,

        /// <summary>
        /// Deep Capture Wideband RAID FIFO
        /// </summary>
        DeepCaptureWideBandRAID,

        /// <summary>
        /// Deep Capture BBIQ
        /// </summary>
        DeepCaptureBBIQ,

        /// <summary>
        /// Source Upgrades
        /// </summary>
        QUAVIRIXSource,

        /// <summary>
        /// Rear Panel Trig1 Out
        /// </summary>
        RearPanelTrig1Out,

        /// <summary>
        /// Rear Panel Trig2 Out
        /// </summary>
        RearPanelTrig2Out,

        /// <summary>
        /// RTSA IF Out Buffers Selection
        /// </summary>
        RTSABufferWideband,

        /// <summary>
        /// Deep Capture Auxiliary Wideband
        /// </summary>
        DeepCaptureAuxiliaryWideBand,

        /// <summary>
        /// SoftwareImageSuppressBuffer
        /// </summary>
        SoftwareImageSuppressionBuffer,

        /// <summary>
        /// TR port path(preselect or external) selection. 
        /// </summary>
        TRPortPathSelection,

        /// <summary>
        /// Listen Mode Audio Analyzer
        /// </summary>
        AudioAnalyzer,

        /// <summary>
        /// Deep Capture External Wideband 
        /// </summary>
        DeepCaptureExternalWideBand,
        OCXO, // the OCXO frequency reference as a lockable resource (used by SignalPathRole); nothing above means it
        ADC = DeepCapture, ExtIFOut = AuxIFOut, // the program's names: the ADC capture memory (E_AQ), the external (aux) IF output
    }

}
