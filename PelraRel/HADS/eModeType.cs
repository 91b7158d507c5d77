namespace HADS
{
    /// <summary>
    /// Internal path indices of the wideband IF modes, as a SystemGainDictionaryKey takes them
    /// (the internalPathIndex argument, matched against an AIF route's InternalPathIndex).
    /// The values are those the low-band multiple-wideband-path rows of SAGainCompensator use for
    /// the same three rows (row 1: 11, row 2: 4, row 3: 14); nothing else in the tree gives them.
    /// </summary>
    public static class eModeType
    {
        public const int ModeType_WBDisplay = 11;
        public const int ModeType_24MHzBW_IF = 4;
        public const int ModeType_40MHzBW_IF = 14;
    }
}
