/*
 * Switches the digital bus output through two latches. Enabling routes ADC 1 data to the bus and
 * then sets the enable latch; disabling clears the enable latch and then selects the Off source.
 * Init leaves the bus disabled.
 */
using PelraRel.Physics;

namespace HADS.SigAcq
{
    public class ToronadoDigitalBusOut : DigitalBusOut
    {
        protected enum MessengerSource { BucketData=0x0, IQData=0x1, PreDspData=0x2, Adc1Data=0x3, Sinewave=0x4, Off=0x5}

        public Latch DigitalBusOutEnable;
        public Latch DigitalBusOutSource;

        public ToronadoDigitalBusOut()
        {
            DigitalBusOutEnable = null;
            DigitalBusOutSource = null;
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // Enabled is cleared first and set true only after both latch writes, so while the
                // enable latch is unbound the bus reads as disabled.
                base.Enabled = false;
                if (DigitalBusOutEnable != null && DigitalBusOutEnable.Bound) 
                {
                    if (value)
                    {
                        DigitalBusOutSource.Set((byte)MessengerSource.Adc1Data, false);
                        DigitalBusOutEnable.Set(1, false);
                        base.Enabled = true;
                    }
                    else
                    {
                        DigitalBusOutEnable.Set(0, false);
                        DigitalBusOutSource.Set((byte)MessengerSource.Off, false);
                    }
                }
            }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            DigitalBusOutEnable.Bind(hwMgr);
            DigitalBusOutSource.Bind(hwMgr);
        }

        public override void Init()
        {
            Enabled = false;
        }
    } 
}
