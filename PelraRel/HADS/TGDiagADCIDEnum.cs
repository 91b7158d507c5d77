namespace HADS
{
    /// <summary>
    /// Diagnostic ADC mux selections of the tracking generator, as ReadDiagADC reads them:
    /// 0 the temperature sensor, 1 the second LO level check, 2 the ALC level check.
    /// </summary>
    public enum TGDiagADCIDEnum : uint
    {
        NTGPSMonitor = 0,
        NIFPSMonitor = 1,
        TGLevelMonitor = 2
    }
}
