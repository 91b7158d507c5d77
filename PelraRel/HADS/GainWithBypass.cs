/*
 * Extends a gain element with a bypass switch whose position stands for the lowest setting. Bind
 * and Init run the base gain first and then the switch, so BypassSwitch must be assigned before
 * either is called. Setting a value clamps it to the gain's range and drives the switch, and
 * reading checks the switch before asking the base.
 */
using PelraRel.Physics;

namespace HADS
{
    public class GainWithBypass : Gain
    {
        public BasicSwitch BypassSwitch;

        public GainWithBypass()
        {

        }

        public override void Bind(HardwareManager hardwareManager)
        {
            base.Bind(hardwareManager);
            BypassSwitch.Bind(hardwareManager);
        }

        public override void Init()
        {
            base.Init();
            BypassSwitch.Init();
        }

        public override double GetCurrentValueInDB()
        {
            // If the switch is in any position other than Opened, the reported gain is
            // MinValueInDB, whatever the base holds.
            double valueInDB = this.MinValueInDB;

            if (this.BypassSwitch.SwitchPosition == BasicSwitch.PositionEnum.Opened)
            {
                valueInDB = base.GetCurrentValueInDB();
            }
            return valueInDB;
        }

        public override void SetCurrentValueInDB(double valueInDB, bool settleNow)
        {
            // While locked, the request is dropped, and neither the switch nor the base value
            // changes.
            if (this.Locked)
            {
            }
            else
            {
                if (valueInDB >= this.MaxValueInDB)
                {
                    valueInDB = this.MaxValueInDB;
                }
                else if (valueInDB <= this.MinValueInDB)
                {
                    valueInDB = this.MinValueInDB;
                }
                // Example: with a range of -10 to 20 dB, a request of -15 clamps to -10 and closes
                // the bypass, while 5 opens it.
                if (valueInDB == this.MinValueInDB)
                {
                    this.BypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                }
                else
                {
                    this.BypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                }
                base.SetCurrentValueInDB(valueInDB, settleNow);
            }
        }
        public override bool Locked
        {
            get
            {
                // Locked is true when a bound ValueLatch or the switch's latch is locked; the
                // setter only writes the base flag.
                bool locked = false;
                if (this.ValueLatch != null && this.ValueLatch.Bound)
                {
                    locked = this.ValueLatch.Lock;
                }
                if (this.BypassSwitch != null)
                {
                    locked = locked || this.BypassSwitch.SwitchLatch.Lock;
                }
                return locked;
            }
            set
            {
                base.Locked = value;
            }
        }
    }
}
