namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a SourceSelfTest Cal table
    /// </summary>
    public interface ISourceSelfTestCalTable
    {
        /// <summary>
        /// Only Index is non-nullable; every limit and frequency may be absent.
        /// </summary>
        int Index { get; set; }
        double? LowerLimit { get; set; }
        double? UpperLimit { get; set; }
        double? Frequency { get; set; }
        double? LpfFrequency { get; set; }
        string DetectionNode { get; set; }
        /// <summary>
        /// TestFrequencyList and Variables hold lists as plain strings with no column mapping.
        /// </summary>
        string TestFrequencyList { get; set; }
        string Variables { get; set; }
    }
}
