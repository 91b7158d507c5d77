/*
 * Raises the range to 0–4095 and writes each code as two bytes.
 */
namespace HADS
{
    using PelraRel.Physics;
    using PelraRel.Physics.Timing;

    
    public class Dac12Bit: Dac8Bit
    {
        public Dac12Bit()
        {
            MaxDacValue = 0xFFF;

            m_Size = 2;
        }
    }
}
