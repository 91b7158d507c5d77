using System;
using System.Collections.Generic;

namespace HADS
{
    /// <summary>
    /// Gathers the noise sources the hardware manager built (the internal SNS/diode control and an
    /// external USB noise source) so that the signal path can treat them as one.
    /// </summary>
    public class NoiseSourceManager : LogicalMeasHW
    {
        private List<INoiseSource> m_NoiseSources = new List<INoiseSource>();

        public NoiseSourceManager()
        {
        }

        /// <summary>
        /// Collects every logical hardware object that is a noise source.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            m_NoiseSources.Clear();
            foreach (LogicalMeasHW lhwo in hwMgr.LogicalHardwareObjects)
            {
                INoiseSource noiseSource = lhwo as INoiseSource;
                if (noiseSource != null && !ReferenceEquals(lhwo, this))
                    m_NoiseSources.Add(noiseSource);
            }
        }

        /// <summary>
        /// Lets each bound noise source queue the settling it still needs for a sweep starting at
        /// lowFrequency; each source decides from its own power state whether it needs any.
        /// </summary>
        public void SettleAdditionalBasedOnFreq(double lowFrequency)
        {
            foreach (INoiseSource noiseSource in m_NoiseSources)
            {
                if (noiseSource.ValidHardware)
                    noiseSource.SettleAdditionalBasedOnFreq(lowFrequency);
            }
        }
    }
}
