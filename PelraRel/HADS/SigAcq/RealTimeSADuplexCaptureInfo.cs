/*
 * Holds a list of real-time SA sub-captures exposed through Captures. It overrides nothing, so
 * sizes and channels come from its own inherited fields rather than from the list.
 */
using PelraRel.Physics;
using System.Collections.Generic;

namespace HADS.SigAcq
{
  public class RealTimeSADuplexCaptureInfo : RealTimeSACaptureInfo
  {
    public RealTimeSADuplexCaptureInfo ( )
    {
      m_RealTimeSACaptureInfos = new List<RealTimeSACaptureInfo> ( );
    }

    List<RealTimeSACaptureInfo> m_RealTimeSACaptureInfos;

    /////////////////////////////////////////////////////////////////////
    public List<RealTimeSACaptureInfo> Captures
    {
      get
      {
        return m_RealTimeSACaptureInfos;
      }
    }
  }
}
