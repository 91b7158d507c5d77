/*
 * Inverts the latch polarity, so 20 dB writes 0 and 0 dB writes 3, with the cached limit codes
 * matching.
 */
namespace HADS
{
    public class EconomyUWPreampGainP2 : EconomyUWPreampGain
    {
        public EconomyUWPreampGainP2()
            : base()
        {
            m_EnablePALatchValue = 0;
            m_DisablePALatchValue = 3;

            m_MaxLatchSetting = 0;
            m_MinLatchSetting = 3;
        }
    }
}
