namespace PelraRel.SA.BackusDsp
{
    /// <summary>
    /// Where <see cref="DspVector.Inplace_ZeroPad2"/> puts the zeros: PAD_UPPER appends them after the
    /// signal; MirrorSignal puts them in the middle, the signal's second half first and its first half
    /// last, so the signal's centre lands on index 0.
    /// </summary>
    public enum ZeroPadType
    {
        PAD_UPPER,
        MirrorSignal
    }
}
