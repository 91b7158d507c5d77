namespace HADS
{
    /// <summary>
    /// Analog thermometer of the AIF board ("AifThermometer"), read through the AIF analog mux
    /// (input 1). ADC range, reference and scale factor come from configuration.
    /// </summary>
    public class AifAnalogThermometer : AnalogThermometerLite
    {
    }
}
