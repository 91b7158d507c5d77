namespace HADS.SigAcq
{
    /// <summary>
    /// Digital IF mixer modes (ToronadoDigitalIf.MixMod) by the data an acquisition takes. RAW is
    /// the plain mixer path, code 0, on which the RBW scale factor and mixer peaking gain count
    /// (ToronadoDigitalIf's gain calculation); codes 1 and 3 are its IQ mux modes.
    /// </summary>
    public enum AcqDataModes
    {
        RAW = 0,
    }
}
