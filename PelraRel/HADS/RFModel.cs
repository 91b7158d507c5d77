using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HADS
{
    /// <summary>
    /// Cascade model of an RF path: the stages in signal order. Gain adds up in dB; the noise
    /// figure follows the Friis formula; the input power a stage sees is the path input power
    /// plus the gain of the stages before it.
    /// </summary>
    public class RFModel
    {
        [XmlAttribute]
        public string Name;

        [XmlArrayItem("Stage")]
        public List<RFStage> Stages = new List<RFStage>();

        /// <summary>
        /// Headroom kept below every compression point for wideband signals.
        /// </summary>
        public double WidebandHeadroom_dB = 10.0;

        public double Gain_dB(double frequency_Hz, RFState state)
        {
            double gain = 0.0;
            foreach (RFStage stage in Stages)
                gain += stage.Gain(frequency_Hz, state);
            return gain;
        }

        public double NoiseFigure_dB(double frequency_Hz, RFState state)
        {
            // Friis: F = F1 + (F2 - 1)/G1 + (F3 - 1)/(G1 G2) + ...
            double totalFactor = 1.0;
            double gainBefore = 1.0;
            foreach (RFStage stage in Stages)
            {
                if (!stage.IsEngaged(state))
                    continue;
                double factor = Math.Pow(10.0, stage.NoiseFigure(frequency_Hz, state) / 10.0);
                totalFactor += (factor - 1.0) / gainBefore;
                gainBefore *= Math.Pow(10.0, stage.Gain(frequency_Hz, state) / 10.0);
            }
            return 10.0 * Math.Log10(totalFactor);
        }

        /// <summary>
        /// The least margin (dB) between the power each engaged stage sees and its compression
        /// point, for inputPower_dBm at the path input; positive infinity when no stage compresses.
        /// </summary>
        public double CompressionMargin_dB(double frequency_Hz, double inputPower_dBm, RFState state)
        {
            double margin = double.PositiveInfinity;
            double power = inputPower_dBm;
            foreach (RFStage stage in Stages)
            {
                if (!stage.IsEngaged(state))
                    continue;
                margin = Math.Min(margin, stage.InputCompression_dBm - power);
                power += stage.Gain(frequency_Hz, state);
            }
            return margin;
        }

        /// <summary>
        /// Ties the stages to the model; called once the store is loaded.
        /// </summary>
        public void Bind()
        {
            if (Stages == null)
                Stages = new List<RFStage>();
        }
    }
}
