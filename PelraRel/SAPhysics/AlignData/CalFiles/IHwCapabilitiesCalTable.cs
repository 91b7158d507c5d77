/*
 * Maps one row of hardware capability limits, keyed by a string. It holds frequency bounds, preamp
 * and attenuator availability with their ranges and steps, input and reference limits, IF and
 * baseband IQ bandwidths, and internal tracking generator bounds. The columns up to
 * UWPreampMaxFreq are NOT NULL. Those from BBIQHwEnabled on leave out NOT NULL in their DbType,
 * even though the properties are non-nullable value types.
 */
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a HwCapabilities Cal table
    /// </summary>
    public interface IHwCapabilitiesCalTable
    {
        /// <summary>
        /// The key is a varchar(255) string rather than an integer, so each row is found by name.
        /// </summary>
        [Column(Storage = "m_Index", DbType = "varchar(255) NOT NULL", IsPrimaryKey = true)]
        string Index { get; set; }

        /// <summary>
        /// MinFreq and MaxFreq bound the frequency range; the limits for the preamps and the other
        /// parts are kept in their own columns.
        /// </summary>
        [Column(Storage = "m_MinFreq", DbType = "Double NOT NULL")]
        double MinFreq { get; set; }

        [Column(Storage = "m_MaxFreq", DbType = "Double NOT NULL")]
        double MaxFreq { get; set; }

        /// <summary>
        /// Each preamp flag pairs with its own limit columns: RFPreamp with RFPreampMinFreq and
        /// RFPreampMaxFreq, and UWPreamp with UWPreampMaxFreq.
        /// </summary>
        [Column(Storage = "m_RFPreamp", DbType = "Boolean NOT NULL")]
        bool RFPreamp { get; set; }

        [Column(Storage = "m_UWPreamp", DbType = "Boolean NOT NULL")]
        bool UWPreamp { get; set; }

        /// <summary>
        /// Mechanical attenuation is described by a minimum, a maximum and a step; for example, 0,
        /// 70 and 10 allow eight settings from 0 to 70.
        /// </summary>
        [Column(Storage = "m_MinMechAtten", DbType = "Double NOT NULL")]
        double MinMechAtten { get; set; }

        [Column(Storage = "m_MaxMechAtten", DbType = "Double NOT NULL")]
        double MaxMechAtten { get; set; }

        [Column(Storage = "m_MechAttenStep", DbType = "Double NOT NULL")]
        double MechAttenStep { get; set; }

        [Column(Storage = "m_MaxRFInputLevel", DbType = "Double NOT NULL")]
        double MaxRFInputLevel { get; set; }

        /// <summary>
        /// These bound the external reference frequency, separate from the RF frequency range
        /// above.
        /// </summary>
        [Column(Storage = "m_MinExtRefFreq", DbType = "Double NOT NULL")]
        double MinExtRefFreq { get; set; }

        [Column(Storage = "m_MaxExtRefFreq", DbType = "Double NOT NULL")]
        double MaxExtRefFreq { get; set; }

        /// <summary>
        /// EAtten flags the electronic attenuator; EAttenMaxFreq and the min, max and step columns
        /// after it describe its range, in the same way as the mechanical attenuator.
        /// </summary>
        [Column(Storage = "m_EAtten", DbType = "Boolean NOT NULL")]
        bool EAtten { get; set; }

        [Column(Storage = "m_EAttenMaxFreq", DbType = "Double NOT NULL")]
        double EAttenMaxFreq { get; set; }

        [Column(Storage = "m_MinEAtten", DbType = "Double NOT NULL")]
        double MinEAtten { get; set; }

        [Column(Storage = "m_MaxEAtten", DbType = "Double NOT NULL")]
        double MaxEAtten { get; set; }

        [Column(Storage = "m_EAttenStep", DbType = "Double NOT NULL")]
        double EAttenStep { get; set; }

        /// <summary>
        /// MaxIFBW is declared before MinIFBW, unlike the other min/max pairs, which put the
        /// minimum first.
        /// </summary>
        [Column(Storage = "m_MaxIFBW", DbType = "Double NOT NULL")]
        double MaxIFBW { get; set; }

        [Column(Storage = "m_MinIFBW", DbType = "Double NOT NULL")]
        double MinIFBW { get; set; }

        [Column(Storage = "m_RFPreampMaxFreq", DbType = "Double NOT NULL")]
        double RFPreampMaxFreq { get; set; }

        [Column(Storage = "m_UWPreampMaxFreq", DbType = "Double NOT NULL")]
        double UWPreampMaxFreq { get; set; }

        /// <summary>
        /// This is the first column whose DbType omits NOT NULL; the columns after it do the same.
        /// </summary>
        [Column(Storage = "m_BBIQHwEnabled", DbType = "Boolean")]
        bool BBIQHwEnabled { get; set; }

        /// <summary>
        /// As with the IF bandwidth, the baseband IQ single-channel bandwidth is kept as a max/min
        /// pair.
        /// </summary>
        [Column(Storage = "m_MaxBBIQ1ChBW", DbType = "Double")]
        double MaxBBIQ1ChBW { get; set; }

        [Column(Storage = "m_MinBBIQ1ChBW", DbType = "Double")]
        double MinBBIQ1ChBW { get; set; }
        
        [Column(Storage = "m_LowBandSwitchBypass", DbType = "Boolean")]
        bool LowBandSwitchBypass { get; set; }

        /// <summary>
        /// The internal tracking generator group has two flags, then min/max pairs for output
        /// level, attenuation, frequency, sweep time and DAC value.
        /// </summary>
        [Column(Storage = "m_InternalTGState", DbType = "Boolean")]
        bool InternalTGState { get; set; }

        [Column(Storage = "m_InternalTGRFOn", DbType = "Boolean")]
        bool InternalTGRFOn { get; set; }

        [Column(Storage = "m_MinInternalTGOutputLevel", DbType = "Double")]
        double MinInternalTGOutputLevel { get; set; }

        [Column(Storage = "m_MaxInternalTGOutputLevel", DbType = "Double")]
        double MaxInternalTGOutputLevel { get; set; }

        /// <summary>
        /// Attenuation and DAC value bounds for the tracking generator are stored as Int, while its
        /// other bounds are Double.
        /// </summary>
        [Column(Storage = "m_MinInternalTGAtten", DbType = "Int")]
        int MinInternalTGAtten { get; set; }

        [Column(Storage = "m_MaxInternalTGAtten", DbType = "Int")]
        int MaxInternalTGAtten { get; set; }

        [Column(Storage = "m_MinInternalTGFreq", DbType = "Double")]
        double MinInternalTGFreq { get; set; }

        [Column(Storage = "m_MaxInternalTGFreq", DbType = "Double")]
        double MaxInternalTGFreq { get; set; }

        [Column(Storage = "m_MinInternalTGSweepTime", DbType = "Double")]
        double MinInternalTGSweepTime { get; set; }

        [Column(Storage = "m_MaxInternalTGSweepTime", DbType = "Double")]
        double MaxInternalTGSweepTime { get; set; }

        [Column(Storage = "m_MinInternalTGDACValue", DbType = "Int")]
        int MinInternalTGDACValue { get; set; }

        [Column(Storage = "m_MaxInternalTGDACValue", DbType = "Int")]
        int MaxInternalTGDACValue { get; set; }

        [Column(Storage = "m_MaxRFPreselFreq", DbType = "Double")]
        double MaxRFPreselFreq { get; set; }

        [Column(Storage = "m_TGCutOffPoint", DbType = "Double")]
        double TGCutOffPoint { get; set; }

        [Column(Storage = "m_LOOverSweptLimitFreq", DbType = "Double")]
        double LOOverSweptLimitFreq { get; set; }

        /// <summary>
        /// Together with RFPreampMaxFreq this sets a lower frequency limit for the RF preamp; a
        /// separate minimum applies when the RF preselector is also in use.
        /// </summary>
        [Column(Storage = "m_RFPreampMinFreq", DbType = "Double")]
        double RFPreampMinFreq { get; set; }

        [Column(Storage = "m_RFPreampRFPreselMinFreq", DbType = "Double")]
        double RFPreampRFPreselMinFreq { get; set; }
        
        /// <summary>
        /// Boolean capability flags are listed here alongside the numeric limits, in the same row.
        /// </summary>
        [Column(Storage = "m_IsTuneAndListenSupported", DbType = "Boolean")]
        bool IsTuneAndListenSupported { get; set; }
        
        [Column(Storage = "m_PxiTriggerSuppported", DbType = "Boolean")]
        bool PxiTriggerSuppported { get; set; }

        [Column(Storage = "m_LowNoisePreampMinFreq", DbType = "Double")]
        double LowNoisePreampMinFreq { get; set; }
    }
}
