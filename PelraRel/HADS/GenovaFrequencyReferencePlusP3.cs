/*
 * Extends the P2 reference by also binding a reference pulse isolation path latch after the base
 * binding.
 */
namespace HADS
{
    public class GenovaFrequencyReferencePlusP3 : GenovaFrequencyReferencePlusP2
    {
        public Latch RefPulseIsolationPathLatch;

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            RefPulseIsolationPathLatch.Bind(hwMgr);
        }
    }
}
