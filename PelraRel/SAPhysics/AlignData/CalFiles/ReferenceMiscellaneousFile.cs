namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Row layout of the "ReferenceMiscellaneous" cal file: the 322 MHz DC and comb drive levels.
    /// Nothing in the tree gives the row numbers; they are chosen here with row 0 left for the
    /// cal date, as in the other reference-board cal files.
    /// </summary>
    public static class ReferenceMiscellaneousFile
    {
        public enum eReferenceMiscellaneous
        {
            DC322Level = 1,
            Comb322Level = 2,
        }
    }
}
