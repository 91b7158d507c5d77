namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Row layout of the "CalibratorTempDrift50MHz" cal file: the 50 MHz calibrator drift in dB per degree C.
    /// Nothing in the tree gives the row numbers; they are chosen here with row 0 left for the
    /// cal date, as in the other reference-board cal files.
    /// </summary>
    public static class CalibratorTempDrift50MHzFile
    {
        public enum eCalTempDrift50MHz
        {
            Drift = 1,
        }
    }
}
