

/*
 * Generator that accepts only frequency-count acquisition requests and holds no state, since
 * binding to the hardware manager does nothing.
 */
namespace HADS.SigAcq
{
    public class SacqFreqCountGenerator : SacqGenerator
    {
        public SacqFreqCountGenerator()
            : base()
        {

        }

        /// <summary>
        /// Accepts only frequency-count acquisitions.
        /// </summary>
        public override bool SupportedAcquisition(SacqBaseConfig config)
        {
            // The check reads only the request type, so every other type returns false whatever
            // the rest of the config holds.
            if (config.SacqReqType == SacqReqTypes.FreqCountAcq)
                return true;
            else
                return false;
        }

        public override void Bind(HardwareManager hwMgr)
        {
        }

	}
}
