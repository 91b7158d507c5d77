/*
 * Holds one channel's power-measurement parameters. By default it describes a 1 MHz
 * integration-bandwidth channel at zero offset, with alpha 0.22, measuring band power.
 */
using PelraRel.Physics;

namespace HADS.SigAcq
{
    public class SacqPowerChannelConfig
    {
        public SacqPowerChannelConfig(
           double bandwidth_Hz = 1e6,
           double offsetFreq_Hz = 0,
           PowerChannelFilterType filterType = PowerChannelFilterType.IntegrationBandwidth,
           double filterAlpha = 0.22,
           PowerRequestFunction function = PowerRequestFunction.BandPower,
           double xdBBandwidth = -3.01,
           double occupiedBandwidthPercent = 0.99
           )
        {
            this.Bandwidth_Hz = bandwidth_Hz;
            this.OffsetFreq_Hz = offsetFreq_Hz;
            this.FilterType = filterType;
            this.FilterAlpha = filterAlpha;
            this.Function = function;
            this.XdBBandwidth = xdBBandwidth;
            this.OccupiedBandwidthPercent = occupiedBandwidthPercent;
        }


        /// <summary>
        /// RootRaisedCosineFilterWeights uses this as the filter's symbol rate, and an RRC channel
        /// then spans Bandwidth_Hz * (1 + FilterAlpha).
        /// </summary>
        public double Bandwidth_Hz { get; set; }
        public double OffsetFreq_Hz { get; set; }
        public PowerChannelFilterType FilterType { get; set; }
        public double FilterAlpha { get; set; }

        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        public PowerChannelFilterWeights FilterWeights { get; set; }

        public PowerRequestFunction Function { get; set; }
        public double XdBBandwidth { get; set; }
        public double OccupiedBandwidthPercent { get; set; }
    }
}
