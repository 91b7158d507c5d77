/*
 * Reports front-end temperature as the mean of ten back-to-back FETemperature reads from the
 * diagnostics hardware that Bind looks up.
 */
namespace HADS
{
    public class AnalogThermometerLite1 : AnalogThermometerLite
    {
        protected SAFecDiagnosticsEconUWRev1 m_PSReadTemperature;

        public override double TemperatureReading
        {
            get
            {
                double reading = 0;
                double rolling = 0.0;
                for (int i = 0; i < 10; i++)
                {
                    reading = m_PSReadTemperature.FETemperature;
                    rolling += reading;
                }
                // The ten reads are summed and divided by ten; reads of 40, 41 and eight of 42 sum
                // to 417 and give 41.7.
                reading = rolling / 10;
                return reading;
            }
        }
        public override void Bind(HardwareManager hwMgr)
        {
            // Bind has to run before TemperatureReading is read, since the getter dereferences
            // this field.
            m_PSReadTemperature = (hwMgr.GetHardware("SAFecDiagnostics")) as SAFecDiagnosticsEconUWRev1;
        }
    }
}
