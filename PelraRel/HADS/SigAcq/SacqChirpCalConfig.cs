namespace HADS.SigAcq
{
    /// <summary>
    /// Class for holding chirp cal alignment acq properties passed to the Sacq Interface
    /// </summary>
    public class SacqChirpCalConfig : SacqIQConfig
    {
        /// <summary>
        /// copy routine
        /// </summary>
        /// <param name="source"></param>
        public override void copyFrom(SacqBaseConfig source)
        {
            // Any SacqBaseConfig is accepted. The aligned IFBW is copied only when the source is
            // also chirp-cal; otherwise this instance keeps its current value.
            SacqChirpCalConfig chirpcalsource = source as SacqChirpCalConfig;
            if (null != chirpcalsource)
            {
                this.AlignedIFBW = chirpcalsource.AlignedIFBW;
            }
            base.copyFrom(source);
        }

        /// <summary>
        /// constructor
        /// </summary>
        public SacqChirpCalConfig()
        {
            // Tags this instance as a chirp-cal alignment request. The base copyFrom never
            // overwrites this.
            m_SacqReqType = SacqReqTypes.ChirpCalAlignmentAcq;
        }
        /// <summary>
        /// Aligned IFBW
        /// </summary>
        public double AlignedIFBW { get; set; }

    }       
}
