using System;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Key of the gain compensators' system gain dictionary: one calibrated gain per RF path,
    /// IF type, single or dual IF configuration, internal IF path index and gain form. An
    /// internal path index of -1 is the default path (see GetRoutedPathSystemGainKey).
    /// </summary>
    public class SystemGainDictionaryKey : IEquatable<SystemGainDictionaryKey>
    {
        /// <summary>
        /// The RF path a system gain was measured through.
        /// </summary>
        public enum RFPath
        {
            LowbandNominal,
            LowbandPreamp,
            LowbandEAtten,
            LowBandLowNoisePreamp,
            LowBandLowNoiseAndFrontEndPreamp,
            LowBandMechAttenBypass,
            LowBandMechAttenBypassPreamp,
            HighbandNominal,
            HighbandPreamp,
            HighbandPreselBypass,
            HighBandPreampPreselBypass,
            HighBandLowNoisePreamp,
            HighBandLowNoiseAndFrontEndPreamp,
            HighBandLowNoisePreampPreselBypass,
            HighBandLowNoiseAndFrontEndPreampPreselBypass,
            HighBandMaxGainPreamp,
            HighBandMaxGainPreampPreselBypass,
            HighBandMechAttenBypass,
            HighBandMechAttenBypassPreamp,
            HighBandMechAttenBypassPreselBypass,
            HighBandMechAttenBypassPreampPreselBypass,
            LowNoiseHighBandNominal,
            LowNoisePreselBypassHighBandNominal,
            LowNoiseMechAttenBypass,
            RFPreselLowBandNominal,
            ECal
        }

        /// <summary>
        /// The form a gain is stored in: in dB, or relative to ADC full scale.
        /// </summary>
        public enum GainType
        {
            GainInDB,
            DBFS
        }

        private readonly RFPath m_RFPath;
        private readonly IFTypes m_IFType;
        private readonly bool m_DualIFConfig;
        private readonly int m_InternalPathIndex;
        private readonly GainType m_GainType;

        public SystemGainDictionaryKey(RFPath rfPath, IFTypes ifType, bool dualIFConfig = false, int internalPathIndex = -1, GainType gainType = GainType.GainInDB)
        {
            m_RFPath = rfPath;
            m_IFType = ifType;
            m_DualIFConfig = dualIFConfig;
            m_InternalPathIndex = internalPathIndex;
            m_GainType = gainType;
        }

        public SystemGainDictionaryKey(RFPath rfPath, IFTypes ifType, GainType gainType)
            : this(rfPath, ifType, false, -1, gainType)
        {
        }

        /// <summary>
        /// A key for a wideband path told apart by its image shift (the 1X/2X/3X CGC width rows of
        /// the low-noise preamp tables): the shift's value stands as the internal path index.
        /// </summary>
        public SystemGainDictionaryKey(RFPath rfPath, IFTypes ifType, bool dualIFConfig, ImageShiftFrequency imageShift)
            : this(rfPath, ifType, dualIFConfig, (int)imageShift)
        {
        }

        public bool Equals(SystemGainDictionaryKey other)
        {
            return other != null &&
                m_RFPath == other.m_RFPath &&
                m_IFType == other.m_IFType &&
                m_DualIFConfig == other.m_DualIFConfig &&
                m_InternalPathIndex == other.m_InternalPathIndex &&
                m_GainType == other.m_GainType;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SystemGainDictionaryKey);
        }

        public override int GetHashCode()
        {
            int hash = (int)m_RFPath;
            hash = hash * 397 ^ (int)m_IFType;
            hash = hash * 397 ^ (m_DualIFConfig ? 1 : 0);
            hash = hash * 397 ^ m_InternalPathIndex;
            hash = hash * 397 ^ (int)m_GainType;
            return hash;
        }
    }
}
