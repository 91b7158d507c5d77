/*
 * Raises the range to 0–65535 and writes each code as a UInt16.
 */
namespace HADS
{
    using PelraRel.Physics;
    using PelraRel.Physics.Timing;
    
    public class Dac16Bit: Dac8Bit
    {
        public Dac16Bit()
        {
            MaxDacValue = 0xFFFF;

            m_Size = 2;
        }
    }
}
