#region  class SweepPoint
/* Comment    : 存储波形的采样点
 */
namespace HADS
{
    /// <summary>
    /// Mutable pair; both values come from the constructor and may be reassigned through the
    /// setters, with no unit or range check.
    /// </summary>
    public class SweepPoint
    {
        private double m_Frequency;	//X
        private double m_Amplitude;	//Y

        /// <summary>
        /// Arguments are stored exactly as given, without validation or conversion.
        /// </summary>
        public SweepPoint(double frequency, double amplitude)
        {
            m_Frequency = frequency;
            m_Amplitude = amplitude;
        }

        //属性 当前sweep的频率步进值
        public double Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        //属性 当前sweep的幅度
        public double Amplitude
        {
            get { return m_Amplitude; }
            set { m_Amplitude = value; }
        }
    }
}

#endregion class SweepPoint
