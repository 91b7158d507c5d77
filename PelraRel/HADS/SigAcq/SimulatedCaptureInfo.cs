/*
 * Deep-capture description for simulated captures, adding settable IFBW, data source location,
 * location type and simulation type properties.
 */
using PelraRel.Physics;

namespace HADS.SigAcq
{
    public class SimulatedCaptureInfo : DeepCaptureInfo
    {
        public SimulatedCaptureInfo()
            :base()
        { }

        public double IFBW { get; set; }
        public string DataSourceLocation { get; set; }
        public DataSource.LocationType DataSourceLocationType { get; set; }
        public DataSource.SimulationType DataSourceSimulationType { get; set; }
    }
}
