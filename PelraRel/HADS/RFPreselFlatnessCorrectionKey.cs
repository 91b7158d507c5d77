using System;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{
    /// <summary>
    /// Cache key for an RF preselector flatness correction. It holds everything the full flatness
    /// key holds, plus the preselector filter path and the center frequency of the acquisition.
    /// The mixing band is given alone (no mixing mode or IF frequency), so those two take the
    /// default band values. Equality compares the center frequency within 0.00001, as the
    /// temperature and slope fields.
    /// </summary>
    public class RFPreselFlatnessCorrectionKey : RFFlatnessCorrectionKey, IEquatable<RFPreselFlatnessCorrectionKey>
    {
        protected RFPreselectorBand m_FilterBand;
        protected double m_CenterFrequency;

        public RFPreselFlatnessCorrectionKey(FlatnessSignalRouteConfig flatnessSignalPathConfig,
            bool Preamp,
            MixFreqBandRouteSelectEnum band,
            bool Presel,
            bool PreselectorAbsent,
            RFPreselectorBand filterBand,
            double centerFrequency,
            bool RFIOLoopbackCorrections,
            double slopeCorr,
            double slopeRefTemp,
            double currentSystemGainTemp,
            double refSystGainTemp,
            double systGainTempSlope,
            double refSystGainSlope,
            double refSlopeRefTemp,
            bool UseHighBandCalibrator,
            bool AlignHighBandPaths)
            : base(flatnessSignalPathConfig, new FreqRespBand(band, 0, 0), Preamp, Presel, PreselectorAbsent,
                   RFIOLoopbackCorrections, slopeCorr, slopeRefTemp, currentSystemGainTemp, refSystGainTemp,
                   systGainTempSlope, refSystGainSlope, refSlopeRefTemp, UseHighBandCalibrator, AlignHighBandPaths)
        {
            m_FilterBand = filterBand;
            m_CenterFrequency = centerFrequency;
        }

        public override int GetHashCode()
        {
            int key = base.GetHashCode();

            // RFPreselectorBand hashes as its enumerated value; a null filter band adds nothing.
            if (!Object.Equals(m_FilterBand, null))
            {
                key ^= m_FilterBand.GetHashCode();
            }
            key ^= m_CenterFrequency.GetHashCode();
            return key;
        }

        public override bool Equals(object peerIn)
        {
            if (peerIn == null || GetType() != peerIn.GetType())
            {
                return false;
            }

            return Equals(peerIn as RFPreselFlatnessCorrectionKey);
        }

        public bool Equals(RFPreselFlatnessCorrectionKey peer)
        {
            if (peer == null)
            {
                return false;
            }

            return base.Equals(peer)
                && m_FilterBand == peer.m_FilterBand
                && Math.Abs(m_CenterFrequency - peer.m_CenterFrequency) < 0.00001;
        }
    }
}
