using System.Collections.Generic;

namespace HADS
{
    /// <summary>
    /// Picks, among candidate RF states, the one with the lowest noise figure that still takes
    /// the given input power without compressing any stage.
    /// </summary>
    public static class AutoRanging
    {
        /// <summary>
        /// Returns the chosen state, or null when every state would compress.
        /// </summary>
        public static IRFStateContainer AutoRange(RFModel model, double frequency_Hz, double power_dBm,
            RangingMode mode, IEnumerable<IRFStateContainer> states)
        {
            double headroom = (mode == RangingMode.Wideband || mode == RangingMode.SNHP) ? model.WidebandHeadroom_dB : 0.0;

            IRFStateContainer best = null;
            double bestNoiseFigure = double.PositiveInfinity;
            foreach (IRFStateContainer state in states)
            {
                if (state == null || state.RFState == null)
                    continue;
                if (model.CompressionMargin_dB(frequency_Hz, power_dBm, state.RFState) < headroom)
                    continue;
                double noiseFigure = model.NoiseFigure_dB(frequency_Hz, state.RFState);
                if (noiseFigure < bestNoiseFigure)
                {
                    bestNoiseFigure = noiseFigure;
                    best = state;
                }
            }
            return best;
        }
    }
}
