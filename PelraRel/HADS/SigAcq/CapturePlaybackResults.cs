/*
 * Plain result holder for a capture playback: how many samples were read and whether any went over
 * range, starting at zero and false.
 */
using HADS;

namespace HADS.SigAcq
{
  public class CapturePlaybackResults
  {
    public CapturePlaybackResults()
    {
      m_SamplesRead = 0;
      m_OverRange = false;
    }

    private long m_SamplesRead;
    private bool m_OverRange;
    public long SamplesRead
    {
      get
      {
        return m_SamplesRead;
      }
      set
      {
        m_SamplesRead = value;
      }
    }
    public bool OverRange
    {
      get
      {
        return m_OverRange;
      }
      set
      {
        m_OverRange = value;
      }
    }
  }
}
