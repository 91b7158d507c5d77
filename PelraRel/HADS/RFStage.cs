using System;
using System.Xml.Serialization;

namespace HADS
{
    /// <summary>
    /// One stage of an RF model chain (attenuator, switch, amplifier, mixer). The gain is
    /// Gain_dB + GainPerUnit_dB * value + GainSlope_dBPerGHz * f[GHz], where value is the
    /// stage's RFState parameter. A switched stage whose parameter is 0/false is bypassed
    /// (no gain, no noise). A passive stage has a noise figure equal to its loss.
    /// </summary>
    public class RFStage
    {
        [XmlAttribute]
        public string Name;

        /// <summary>RFState parameter that sets this stage; none for a fixed stage.</summary>
        [XmlAttribute]
        public string Parameter;

        public double Gain_dB;
        public double GainPerUnit_dB;
        public double GainSlope_dBPerGHz;
        public double NoiseFigure_dB;
        public bool Passive;
        public bool Switched;

        /// <summary>Input power at which the stage compresses; no limit when not given.</summary>
        public double InputCompression_dBm = double.PositiveInfinity;

        /// <summary>
        /// True when the stage takes part in the chain for this state.
        /// </summary>
        public bool IsEngaged(RFState state)
        {
            if (!Switched || string.IsNullOrEmpty(Parameter))
                return true;
            return state.GetValue(Parameter) != 0.0;
        }

        public double Gain(double frequency_Hz, RFState state)
        {
            if (!IsEngaged(state))
                return 0.0;
            double value = string.IsNullOrEmpty(Parameter) || Switched ? 0.0 : state.GetValue(Parameter);
            return Gain_dB + GainPerUnit_dB * value + GainSlope_dBPerGHz * frequency_Hz / 1e9;
        }

        public double NoiseFigure(double frequency_Hz, RFState state)
        {
            if (!IsEngaged(state))
                return 0.0;
            if (Passive)
                return Math.Max(0.0, -Gain(frequency_Hz, state));
            return NoiseFigure_dB;
        }
    }
}
