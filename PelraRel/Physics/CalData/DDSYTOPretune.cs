namespace PelraRel.Physics.CalData
{
    /// <summary>
    /// Rows of the DDSYTOPretuneCal cal file. Rows 5 to 7 are the default slope, default offset and
    /// slope deviation limit (DDSSynthesizer.LOControlConsts); the pretune DAC points before them
    /// are numbered from 0, so Pdac1 is row 1 (chosen).
    /// </summary>
    public enum DDSYTOPretune
    {
        Pdac1 = 1,
    }
}
