namespace PelraRel.SAPhysics.SourceControl
{
    /// <summary>
    /// Settings of a source put out as a plain carrier (CW): output on/off, preset, frequency and
    /// amplitude.
    /// </summary>
    public interface ISetupCwData
    {
        bool RfOutputOn { get; set; }
        bool Preset { get; set; }
        double Frequency { get; set; }
        double Amplitude { get; set; }
    }
}
