/*
 * Reads the 300 MHz multiplier detector voltage from diagnostic ADC channel 5 with this board's
 * 0.1078 scaling. Binding adds nothing beyond the base class.
 */
using PelraRel.Physics;
using PelraRel.SA;
using PelraRel.SAPhysics;

namespace HADS
{
    public class GenovaFrequencyReferencePerfP2 : GenovaFrequencyReferencePerf
    {
        public const double DiagMux300MHZALCDetScaling = 0.1078;

        public GenovaFrequencyReferencePerfP2()
        {
        }

        [AnalogDebugTestpoint("Ref300MHZMultDetVolts")]
        public override double Ref300MHZMultDetVoltage
        {
            get { return ReadDiagADC(5, DiagMux300MHZALCDetScaling); }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
        }
    }
}
