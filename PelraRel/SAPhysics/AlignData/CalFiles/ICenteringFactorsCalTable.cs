namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a Centering Factors Cal table
    /// </summary>
    public interface ICenteringFactorsCalTable
    {
        /// <summary>
        /// The index
        /// </summary>
        int Index { get; set; }

        /// <summary>
        /// RBW [Hz]
        /// </summary>
        double RBW { get; set; }

        /// <summary>
        /// VBW [Hz]
        /// </summary>
        double VBW { get; set; }

        /// <summary>
        /// P1, P2 and P3 carry no unit or mapping here; they are plain doubles, so the order of the
        /// three is fixed only by their names.
        /// </summary>
        double P1 { get; set; }
        double P2 { get; set; }
        double P3 { get; set; }

        /// <summary>
        /// Detector; valid values are [None; Normal; Sample; Positivepk; Negativepk]
        /// </summary>
        string Detector { get; set; }

        /// <summary>
        /// Minimum 6dB bandwidth; no unit
        /// </summary>
        double MinErr6db { get; set; }

        /// <summary>
        /// Maximum 6dB bandwidth; no unit
        /// </summary>
        double MaxErr6db { get; set; }

        /// <summary>
        /// Centering factor based on a 0.5 Tune2DAC offset [Hz]
        /// </summary>
        double Tune2DacDelta { get; set; }
    }
}
