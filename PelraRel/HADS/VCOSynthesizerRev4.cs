namespace HADS
{
    /// <summary>
    /// Revision 4 of the swept VCO synthesizer board, the base of the Crusher synthesizer. It
    /// drives the hardware the same way as VCOSynthesizer.
    /// </summary>
    public class VCOSynthesizerRev4 : VCOSynthesizer
    {
        public VCOSynthesizerRev4()
        { }
    }
}
