namespace HADS
{
    /// <summary> SigAcq cmd chain status check</summary>
    public enum SacqStatusCODE
    {
        /// <summary>do not know state</summary>
        sacqStatusUNKNOWN,

        /// <summary>request started</summary>
        sacqStatusINITIATED,

        /// <summary>wait to the condition to be true for the trigger</summary>
        sacqStatusAWAITING_TRIGGER,

        /// <summary> request to analyse</summary>
        sacqStatusTRIGGERED_RUNNING,

        /// <summary> data to be taken</summary>
        sacqStatusNEW_DATA_READY,

        /// <summary> data acq completed</summary>
        sacqStatusCOMPLETE,

        /// <summary> the dat acq is overloaded</summary>
        sacqStatusSIGNAL_OVERLOAD,

        /// <summary> acq aborted</summary>
        sacqStatusABORTED,

        /// <summary> computer interface memories having overflow problems</summary>
        sacqStatusFIFO_OVERFLOW,

        /// <summary> early sweep End</summary>
        sacqStatusEARLY_SWEEPEND,

        /// <summary> network error</summary>
        sacqStatusDMA_TIMEOUT,

        /// <summary> trigger setup failed </summary>
        sacqStatusTRIG_SETUP_FAILED
    }

    /// <summary> to find from where the sacq command has been taken on the lower level</summary>
    public enum SacqReturnCODE
    {
        /// <summary> return code ok</summary>
        sacqReturnOK,

        /// <summary> aborted</summary>
        sacqReturnABORTED,

        /// <summary> acqid cannot return from the boards</summary>
        sacqReturnACQID_UNAVAILABLE,

        /// <summary> acqid not valid</summary>
        sacqReturnACQID_INVALID,

        /// <summary> spec is invalid</summary>
        sacqReturnSPEC_INVALID,

        /// <summary> call to the functions in invalid order</summary>
        sacqReturnCALLORDER_INVALID,

        /// <summary> required resource is missing</summary>
        sacqReturnRESOURCE_MISSING,

        /// <summary>trigger configuration failure</summary>
        sacqReturnTRIGCONFIG_FAILURE,

        /// <summary> trigger has failed</summary>
        sacqReturnTRIGGER_FAILURE,

        /// <summary> trigger has timed out</summary>
        sacqReturnTRIGGER_TIMEOUT,

        /// <summary> acq has failed for unknown Reason</summary>
        sacqReturnACQ_FAILURE,

        /// <summary> failure</summary>
        sacqReturnFAILURE,

        /// <summary> Auto Triggered return code to the user</summary>
        sacqReturnAUTOTRIGGERED,

        /// <summary> the requested Acquisition has already done,maybe this return code to the caller without re-sending the Acq CMD to the scope</summary>
        sacqReturnACQ_ALREADYDONE,
        sacqReturnDATA_BUFF_FAILURE = sacqReturnACQ_FAILURE, // data buffer failure of an acquisition
    }

    /// <summary>
    /// The number of channels contributing to the system path for a broadband acquisition..
    /// </summary>
    public enum SacqDmaChannelTYPE
    {
        /// <summary>
        /// One channel
        /// </summary>
        sdmaONE_CHANNEL,
        /// <summary>
        /// Two channel
        /// </summary>
        sdmaTWO_CHANNEL,
        /// <summary>
        /// Four channel
        /// </summary>
        sdmaFOUR_CHANNEL
    }

    /// <summary>
    ///  specifies how the data is to be packed in the DMA channel
    /// </summary>
    public enum SacqDmaPackMODE
    {
        /// <summary>
        ///  32bit word
        /// </summary>
        sacqDmaPackFULLWORD,
        /// <summary>
        ///  two samples per 32 bits (ACQ B only). 16 bit words
        /// </summary>
        sacqDmaPackHALFWORD,
        /// <summary>
        ///  three samples packed  22 bits
        /// </summary>
        sacqDmaPackTHREEWORD,

        /// <summary>
        /// Real ADC samples
        ///    0       X       X       X
        ///  6-b      18-b
        ///  0000000 000000000000000000   other 2 zero
        ///  NA_bits sample bits    </summary>
        sacqDmaPackDEFAULT,
        /// <summary>
        /// U:IQ samples
        ///    0      11       11     10
        ///  6-b      11-b    11     10 bit
        ///////0000000|00000000|00000000|00000000
        ///////      I        Q       U            </summary>
        sacqDmaPack24DEFAULT
    }

    // sacqReconSrcType
    /// <summary>
    /// Source configuration for Differential Phase
    /// </summary>
    public enum SacqReconSrcSELECT
    {
        /// <summary>
        /// to select nothing
        /// </summary>
        sacqReconSrcOff,
        /// <summary>
        /// to select Source 0 or J700
        /// </summary>
        sacqReconSrcRx0,
        /// <summary>
        /// to select Source 1 or J701
        /// </summary>
        sacqReconSrcRx1,
        /// <summary>
        /// to select both the Sources
        /// </summary>
        sacqReconSrcDif
    }

    // sacqGenType
    /// <summary>
    /// sigPARM.Generator -----For WAVEFORM_REQ, Generator Variable is passed as PARM so
    /// all teh Generator has to be PARM
    /// </summary>
    public enum SacqGenTYPE
    {
        /// <summary>
        /// The first three generators take implicit values 0 to 2, and sGenPISA follows at 3.
        /// Adding a member in the middle would shift every later value.
        /// </summary>
        sGenMEAS,
        sGenCAL,
        sGenSA,
        /// <summary>
        /// to output the analog pins of the DAC
        /// </summary>
        sGenPISA,
        /// <summary>
        /// sGenFreqCount is 4, so sGenUNKNOWN is 5.
        /// </summary>
        sGenFreqCount,
        /// <summary>
        /// "unknown" has been added
        /// </summary>
        sGenUNKNOWN
    }
}
