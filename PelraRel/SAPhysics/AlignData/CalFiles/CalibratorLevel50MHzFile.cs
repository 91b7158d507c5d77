namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Row layout of the "CalibratorLevel50MHz" cal file: the 50 MHz calibrator ALC drive DAC, its amplitude and the temperature at alignment.
    /// Nothing in the tree gives the row numbers; they are chosen here with row 0 left for the
    /// cal date, as in the other reference-board cal files.
    /// </summary>
    public static class CalibratorLevel50MHzFile
    {
        public enum eCalLevel50MHz
        {
            ALCDriveLevel = 1,
            Amplitude = 2,
            Temperature = 3,
        }
    }
}
