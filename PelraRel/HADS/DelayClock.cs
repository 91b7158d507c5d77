/*
 * Stores three independent integer delay clock values, DelayClockForZeroSpan,
 * DelayClockForUpon50MHz and DelayClockForBelow50MHz, as plain read/write properties, and neither
 * derives nor checks any of them.
 */
namespace HADS
{
    public class DelayClock
    {
       /// <summary>
       /// Every value starts at 100, so a new instance holds a usable default before any setter
       /// runs.
       /// </summary>
       public DelayClock()
        {
            m_DelayClockForZeroSpan = 100;
            m_DelayClockForUpon50MHz = 100;
            m_DelayClockForBelow50MHz = 100;
        }

       public int DelayClockForZeroSpan
        {
            get { return m_DelayClockForZeroSpan;}
            set {m_DelayClockForZeroSpan = value;}
        }
       public int DelayClockForUpon50MHz
        {
            get { return m_DelayClockForUpon50MHz; }
            set { m_DelayClockForUpon50MHz = value; }
        }
       public int DelayClockForBelow50MHz
        {
            get { return m_DelayClockForBelow50MHz; }
            set { m_DelayClockForBelow50MHz = value; }
        }

        #region private member
        private int m_DelayClockForZeroSpan;
        private int m_DelayClockForUpon50MHz;
        private int m_DelayClockForBelow50MHz;
        #endregion private member
    }
}
