namespace HADS
{
    /// <summary>
    /// Diagnostic ADC mux selections of the front end controller diagnostics (SAFecDiagnosticsEconUWRev2).
    /// Values chosen: the measurements Rev1 also has keep Rev1's channel numbers (0-15, so Rev1's
    /// inherited test points select the same measurement), the rails Rev2 revised take the slot of
    /// the rail they replace, and the measurements new in Rev2 follow from 16.
    /// </summary>
    public enum DiagSelectAddress : uint
    {
        CS_PS_FEP3d3v = 0,
        FeP3d8v = 1,
        CsN3d3v = 2,
        FeTemperature = 3,
        FeTemperature1 = 4,
        RearP12vCurrent = 5,
        FeN5d2v = 6,
        FeN10v = 7,
        CsTemperature = 8,
        FeP5d3V = 9,
        CsP5v = 10,
        CsP20v = 11,
        RearP3d3vCurrent = 12,
        CS_PSP10v = 13,
        FeCalComb = 14,
        PsTemperature = 15,
        PsTemperature1 = 16,
        FeTemperature2 = 17,
        FeTemperature3 = 18,
        CsP3d3v = 19,
        Caln5v = 20,
        MATTP22v = 21,
    }
}
