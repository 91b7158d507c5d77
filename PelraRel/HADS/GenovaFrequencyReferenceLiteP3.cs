using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;


namespace HADS
{
    /// <summary>
    /// Model of Frequency Reference Hardware
    /// </summary>
    public class GenovaFrequencyReferenceLiteP3 : GenovaFrequencyReferenceLiteP2
    {

        // pin reference to CPLD registers
        public Latch TCXOSwitch;
        public Latch OCXOSwitch;

        public GenovaFrequencyReferenceLiteP3()
        {
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            TCXOSwitch.Bind(hwMgr);
            OCXOSwitch.Bind(hwMgr);
	    }

        public override void Init()
        {
            base.Init();
            // The TCXO switch is turned off and the OCXO switch on. This runs after base.Init, so
            // it overrides any state left by the inherited initialisation.
            TCXOSwitch.Set(0);
            OCXOSwitch.Set(1);
        }

        // Write control code to TBVregLatch.
        // As this method is virtual it can be overridden by a child class - implementing specific LiteP3 behaviour
        public override void SetTBControl(bool arg)
        {
            // Inverted polarity compared with the parent class: true writes 0 to TBVregLatch and
            // false writes 1.
            if (arg)
            {
                TBVregLatch.Set(0);
            }
            else
            {
                TBVregLatch.Set(1);
            }
        }
    }
}
