/*
 * Adjusts system and IF gain for bands past UWBand7. Bands up to and including UWBand7 use the
 * inherited system gain setup, while higher bands get fixed values. IF gain is zero for UWBand7
 * and UWBand8 and otherwise comes from the base class.
 */
namespace HADS
{
    public class vwSAGainCompensator : mmWaveSAGainCompensator
    {
        public vwSAGainCompensator() : base()
        {
        }

        protected override void SetupSystemGain(SweepSegmentInfo segment)
        {
			MixFreqBandRouteSelectEnum toBand = this.m_FESignalRoute.MixFreqBandRoute;
			// This depends on the enum's declaration order: UWBand7 itself takes the base path
			// here, yet it still gets zero IF gain below.
			if (toBand <= MixFreqBandRouteSelectEnum.UWBand7)
			{
				base.SetupSystemGain(segment);
			}
			else
			{
				// Higher bands set a fixed gain, a reference temperature of 25 and no AIF path
				// delta.
				this.m_CurrentSystemGainInDB = GetSystemGain(segment.MixFreqBandRoute);
				this.m_CurrentSystemGainTempInC = 25;
				this.m_CurrentSysGainAifPathGainDelta = 0.0;
			}
        }

        /// <summary>
        /// Both branches return 0, so every band gets a projected gain of 0.
        /// </summary>
        private double GetSystemGain(MixFreqBandRouteSelectEnum band)
        {
            double projectedSystemGain = 0;

            if (band == MixFreqBandRouteSelectEnum.UWBand7)
            {
                projectedSystemGain = 0;
            }
            else
            {
                projectedSystemGain = 0;
            }
            return projectedSystemGain;
        }

        /// <summary>
        /// Get gain IF in dB.
        /// </summary>
        /// <param name="segment">The sweep segment info object.</param>
        /// <returns>double value of gain IF in dB.</returns>
        public override double GetIFGainInDB(SweepSegmentInfo segment)
        {
            double ifGainInDb = 0.0;
            // Without an AIF route, the method returns 0 before looking at the band.
            if (m_AifSignalRoute == null) return ifGainInDb;

            if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand7 ||
                segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand8)
            {
                ifGainInDb = 0.0;
            }
            else
            {
                ifGainInDb = base.GetIFGainInDB(segment);
            }
            return ifGainInDb;
        }
        
    }
}
