using PelraRel.Physics;

namespace HADS.SigAcq
{
    /// <summary>
    /// This acquisition class is a derivative of SacqToronadoIQ but intended to be used with the wide data rate input of the
    /// economy SA millimeter wave extension.  Configuration of the millimeter wave front end brings in some extra parameters
    /// relevant to the data but not otherwise applicable to the base SacqToronadoIQ class
    /// 
    /// At this time, the biggest difference is that the economy version must configure the invert bit to avoid spectrum reversal in 
    /// the ADC results
    /// </summary>
    public class SacqToronadoIQGeneratorEconUW : SacqToronadoIQGenerator
    {
        /// <summary>
        /// Attach to the Millimeter wave front end for the query of its configuration
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // The front end is fetched before base.Bind so it is in place for anything the base
            // binding triggers; the direct cast throws if the "FrontEnd" entry is some other type.
            this.m_FrontEnd = (EconomyUWaveSAFrontEndRev1)hwMgr.GetHardware("FrontEnd");               
            base.Bind(hwMgr);
        }

        private EconomyUWaveSAFrontEndRev1 m_FrontEnd;
       
        /// <summary>
        /// LateConfigure.  Configure the acquisition in late config.
        /// In this derivative , just copy the IQ generator latecinfigure and then configure the invert bit appropriately depending on the
        /// millimeter wave band in use
        /// </summary>
        /// <param name="abortHandler">How to watch for breaking out of normal operation</param>
        /// <returns></returns>
        public override bool LateConfigure(AbortHandler abortHandler)
        {
            bool bReturn = true;
            // Base LateConfigure sets InvQ from SpectralInversion; the band switch below runs
            // after it and so takes precedence whenever a front end is bound.
            bReturn = base.LateConfigure(abortHandler);
            // in specific bands we will also need to reverse the data before firmware operations
            if (this.m_FrontEnd != null)
            {
                // Only these three routes get an inverted Q channel; every other route clears it,
                // overriding the config's SpectralInversion setting.
                switch(this.m_FrontEnd.MixFreqBandRoute)
                {
                    case MixFreqBandRouteSelectEnum.RFBand0:
                    case MixFreqBandRouteSelectEnum.UWBand1:
                    case MixFreqBandRouteSelectEnum.UWBand7:
                        this.m_ToronadoDigitalIf.InvQ = 1;
                        break;
                    default:
                        this.m_ToronadoDigitalIf.InvQ = 0;
                        break;
                }
            }
            return bReturn;
        }
    }
}
