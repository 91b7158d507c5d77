/*
 * Repeats the ISynthCalTable members and adds an RF filter number, an IF anti-alias filter name,
 * an IF frequency and an IF chunk bandwidth. The anti-alias filter is the only member with a
 * Column attribute.
 */
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a SynthScarlett Cal table
    /// </summary>
    public interface ISynthScarlettCalTable
    {
        int Index { get; set; }
        int? LO_Harmonic { get; set; }
        int? VCO_Harmonic { get; set; }
        int? LOBand { get; set; }
        int? RFBand { get; set; }
        double? MaximumSweepRateSLN { get; set; }
        double? MaximumSweepRateSLW { get; set; }
        int? VCOBand { get; set; }
        int? LO_Multiplier { get; set; }
        int? LO_MultiplierHarmonic { get; set; }
        int? FirstLOMultiplier { get; set; }
        int? VDubbyaMultiplier { get; set; }
        /// <summary>
        /// RfFilter and the fields below it appear only in this table and not in ISynthCalTable.
        /// </summary>
        int? RfFilter { get; set; }

        /// <summary>
        /// Storage names m_AntiAliasFilter, not a member matching the property name, so the
        /// implementing class must have a backing member by that exact name.
        /// </summary>
        [Column(Storage = "m_AntiAliasFilter", DbType = "varchar(500)")]
        string IfAntiAliasFilter { get; set; }

        double? IfFrequency { get; set; }

        double? IfChunkBandwidth { get; set; }
    }
}
