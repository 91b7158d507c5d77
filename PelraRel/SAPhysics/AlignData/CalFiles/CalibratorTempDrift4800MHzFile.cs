namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Row layout of the "CalibratorTempDrift4800MHz" cal file: the 4.8 GHz calibrator drift in dB per degree C.
    /// Nothing in the tree gives the row numbers; they are chosen here with row 0 left for the
    /// cal date, as in the other reference-board cal files.
    /// </summary>
    public static class CalibratorTempDrift4800MHzFile
    {
        public enum eCalTempDrift4800MHz
        {
            Drift = 1,
        }
    }
}
