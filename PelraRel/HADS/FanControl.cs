/*
 * Drives a fan through a latch: assigning FanSpeed stores the level and writes its numeric value
 * (0, 63, 127, 191 or 255) to the latch. Bind attaches the latch to the hardware manager, and Init
 * then sets the highest level, so Bind has to run first.
 */
namespace HADS
{
    public class FanControl : LogicalMeasHW
    {
        public enum SpeedRange : int
        {
            Close = 0,
            I = 63,
            II = 127,
            III = 191,
            IIII = 255
        }
        
        private SpeedRange m_FanSpeed;

        public SpeedRange FanSpeed
        {
            get { return m_FanSpeed; }
            set
            {
                // The field is stored even for an integer cast outside the five named levels; then
                // no case matches and the latch is not written.
                m_FanSpeed = value;
                switch (m_FanSpeed)
                {
                    case SpeedRange.Close:
                        ml_FanSpeedCtrl.Set(0);
                        break;
                    case SpeedRange.I:
                        ml_FanSpeedCtrl.Set(63);
                        break;
                    case SpeedRange.II:
                        ml_FanSpeedCtrl.Set(127);
                        break;
                    case SpeedRange.III:
                        ml_FanSpeedCtrl.Set(191);
                        break;
                    case SpeedRange.IIII:
                        ml_FanSpeedCtrl.Set(255);
                        break;
                }
            }
        }

        public Latch ml_FanSpeedCtrl;

        public FanControl()
        {
            // Only the field is set here; the latch is first written when FanSpeed is assigned.
            m_FanSpeed = SpeedRange.Close;
        }

        public override void Bind(HardwareManager hwMgr)
        {
            ml_FanSpeedCtrl.Bind(hwMgr);
        }

        public override void Init()
        {
            FanSpeed = SpeedRange.IIII;
        }
        
    }
}
