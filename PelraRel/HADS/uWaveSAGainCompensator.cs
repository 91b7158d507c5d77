using System.Linq;

namespace HADS
{
    /// <summary>
    /// This class derives from the SAGainCompensator, since the calculation for generic items are included in it 
    /// but the uWaveSAGainCompensator includes the specific hardware gain of the microwave switch and its preamplifier.
    /// </summary>
    public class uWaveSAGainCompensator : SAGainCompensator
    {
        /// <summary>
        /// Gets the gain of the UWave preamplifier.
        /// This override on the class is what makes this to be the uWave calculator.
        /// </summary>
        /// <returns></returns>
        protected override double GetPreampGain()
        {
            double totalPreampGain = 0;
            // Only the microwave preamp stage contributes to the gain. The base class supplies the
            // other stages.
            totalPreampGain += m_UWPreampGain.CurrentValueInDB;
            return totalPreampGain;
        }
    }
}
