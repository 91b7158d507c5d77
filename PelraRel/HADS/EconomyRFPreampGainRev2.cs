
/*
 * Reuses all of the Rev1 logic with an enable code of 0x02 (low 2, high 0) and a disable code of
 * 0x0B (low 3, high 2); Rev1's Init builds the map from these.
 */
namespace HADS
{
    public class EconomyRFPreampGainRev2 : EconomyRFPreampGainRev1
    {
        #region Method
        public EconomyRFPreampGainRev2()
        {
            m_sync = true;
            EnablePALatchValue = 0x02;
            DisablePALatchValue = 0x0B;
            EnableLowLatchBits = 0x03;
            EnableHighLatchBits = 0x0c;
            LowLatchShift = 0x00;
            HighLatchShift = 0x02;
            m_sync = false;
        }

        #endregion Method
    }
}
