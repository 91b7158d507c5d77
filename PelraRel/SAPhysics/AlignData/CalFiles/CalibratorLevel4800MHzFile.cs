namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Row layout of the "CalibratorLevel4800MHz" cal file: the 4.8 GHz calibrator ALC drive DAC, its amplitude and the temperature at alignment.
    /// Nothing in the tree gives the row numbers; they are chosen here with row 0 left for the
    /// cal date, as in the other reference-board cal files.
    /// </summary>
    public static class CalibratorLevel4800MHzFile
    {
        public enum eCalLevel4800MHz
        {
            ALCDriveLevel = 1,
            Amplitude = 2,
            Temperature = 3,
        }
    }
}
