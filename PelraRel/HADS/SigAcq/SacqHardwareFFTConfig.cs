namespace HADS.SigAcq
{
    /// <summary>
    /// Class for holding Hardware FFT acq properties passed to the Sacq Interface
    /// </summary>
    public class SacqHardwareFFTConfig : SacqIQConfig
    {
        /// <summary>
        /// copy routine to make copying between the base macq config implementation easier
        /// </summary>
        /// <param name="source"></param>
        public override void copyFrom(SacqBaseConfig source)
        {
            // There are no settings of its own to copy, so only the base fields are copied. The
            // request type stays HardwareFFTAcq.
            base.copyFrom(source);
        }
        /// <summary>
        /// constructor
        /// </summary>
        public SacqHardwareFFTConfig()
        {
            // Tags this instance as a hardware FFT request. The base copyFrom never overwrites
            // this.
            m_SacqReqType = SacqReqTypes.HardwareFFTAcq;
        }
    }   
}
