/*
 * Declares a synth table row with an integer index and nullable harmonic, band, multiplier and
 * sweep rate fields; none of its members carries a Column attribute.
 */
namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a Synth Cal table
    /// </summary>
    public interface ISynthCalTable
    {
        /// <summary>
        /// Index is the only member that is not nullable; any of the other fields may be left
        /// unset.
        /// </summary>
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
    }
}
