/*
 * RF preamp that remembers its last requested dB value. A new value, or the first write after
 * Init, takes the normal path. Repeating the same value after a read-back has disagreed rewrites
 * it with a 0.05 ms settling time.
 */
namespace HADS
{
    public class RFPreampGainLite: RFPreampGain
    {
        protected double m_CurrentValueInDB;
        protected double tempValue;
        private bool m_HasWritten;

        public override double CurrentValueInDB
        {
            get
            {
                m_CurrentValueInDB = GetCurrentValueInDB();
                return m_CurrentValueInDB;
            }
            set
            {
                // tempValue holds the last requested value. m_HasWritten forces the normal path
                // once after each Init.
                if (value != tempValue || !m_HasWritten)
                {
                    SetCurrentValueInDB(value, false);
                }
                else
                {
                    // m_CurrentValueInDB is refreshed by every get, so this branch runs only when
                    // a read since the last set has shown a different value.
                    if (m_CurrentValueInDB != value)
                    {
                        SettlingInMilliSecs = 0.05;
                        SetCurrentValueInDB(value, false);
                        // Settling is left at 600 ms afterwards, whatever it was before this
                        // branch.
                        SettlingInMilliSecs = 600;
                    }
                }
                
                m_CurrentValueInDB = value;
                tempValue = value;
                m_HasWritten = true;
            }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
        }

        public override void Init()
        {
            // Cleared before base.Init so that its initial 0 dB write takes the normal path.
            m_HasWritten = false;
            base.Init();
        }
    }
}
