/*
 * Combines a list of real-time SA sub-captures, deriving IF type, capture sizes, channel count and
 * channel enables from them. Bin counts and offsets are stored as plain settable values. Unlike
 * the deep-capture combiner, it keeps only the two per-channel totals, with no per-sub entries and
 * no 256 deduction, and sums channel counts without remapping.
 */
using PelraRel.Physics;
using System ;
using System.Collections.Generic;

namespace HADS.SigAcq
{
  public class RealTimeSADualCaptureInfo : RealTimeSACaptureInfo
  {
    private List<RealTimeSACaptureInfo> m_RealTimeSACaptureInfos ;

    public RealTimeSADualCaptureInfo ( )
      : base ( )
    {
      m_RealTimeSACaptureInfos = new List<RealTimeSACaptureInfo> ( );
    }

    #region overridden properties
    public override IFTypes IFType
    {
      get
      {
        // Throws unless at least two sub-captures are present; otherwise reports the first one's
        // type.
        if ( m_RealTimeSACaptureInfos.Count > 1 )
        {
          return m_RealTimeSACaptureInfos[0].IFType;
        }
        else
        {
          throw new Exception ( "No subcaptures available" );
        }
      }

      set
      {
        // Only the sub-captures change; with an empty list the set does nothing.
        foreach ( RealTimeSACaptureInfo info in m_RealTimeSACaptureInfos )
        {
          info.IFType = value;
        }
      }
    }

    /////////////////////////////////////////////////////////////////////
    public override Int64 [ ] CaptureSize
    {
      get
      {

        // The array is never resized here, so it keeps the two slots allocated by DeepCaptureInfo;
        // it is cleared because AddToCaptureSize accumulates.
        for(int i =0; i < m_CaptureSize.Length; i++ )
        {
          m_CaptureSize[i] = 0;
        }

        for ( int i = 0 ; i < m_RealTimeSACaptureInfos.Count ; i++ )
        {
          if ( m_RealTimeSACaptureInfos [ i ].IsChannelEnabled ( 0 ) )
          {
            // Totals are straight sums over enabled sub-captures: [1000,2000] with two channels
            // plus [1500,0] with one give 2500 and 2000.
            AddToCaptureSize( 0, m_RealTimeSACaptureInfos[i].CaptureSize[0]);
          }
          if ( m_RealTimeSACaptureInfos [ i ].IsChannelEnabled ( 1 ) )
          {
            AddToCaptureSize( 1, m_RealTimeSACaptureInfos[i].CaptureSize[1]);
          }
        }

        return base.CaptureSize;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public override Int32 ActiveChannels
    {
      get
      {
        int cnt = 0 ;

        foreach ( RealTimeSACaptureInfo info in m_RealTimeSACaptureInfos )
        {
          cnt += info.ActiveChannels;
        }

        // Plain sum: two sub-captures with two channels each report 4, matching MaxChannels and
        // the four channel numbers IsChannelEnabled answers for.
        return cnt;
      }
      set
      {
        // Derived from the sub-captures, so it cannot be set directly.
        throw new Exception ( "Can not change number of active channels" );
      }
    }

    /////////////////////////////////////////////////////////////////////
    public override int MaxChannels
    {
      get
      {
        return 4;
      }
    }
    #endregion

     ////////////////////
    public List<RealTimeSACaptureInfo> RealTimeSACaptureInfos
    {
      get
      {
        return m_RealTimeSACaptureInfos;
      }
    }

    /////////////////////////////////////////////////////////////////////
    int m_SingleDifFrequencyBins;
    public int SingleDifFrequencyBins
    {
      get
      {
        return m_SingleDifFrequencyBins;
      }
      set
      {
        m_SingleDifFrequencyBins = value ;
      }
    }

    /////////////////////////////////////////////////////////////////////
    int m_DisplayFrequencyBins;
    public int DisplayFrequencyBins
    {
      get
      {
        return m_DisplayFrequencyBins;
      }
      set
      {
        m_DisplayFrequencyBins = value ;
      }
    }

    /////////////////////////////////////////////////////////////////////
    int m_EdgeFrequencyBinsOffset;

    /////////////////////////////////////////////////////////////////////
    int m_CenterFrequencyBinsOffset;
    

    public int EdgeFrequencyBinsOffset
    {
      get
      {
        return m_EdgeFrequencyBinsOffset;
      }
      set
      {
        m_EdgeFrequencyBinsOffset = value;
      }
    }

    public int CenterFrequencyBinsOffset
    {
      get
      {
        return m_CenterFrequencyBinsOffset;
      }
      set
      {
        m_CenterFrequencyBinsOffset = value;
      }
    }

    public override bool IsChannelEnabled ( UInt32 num )
    {
      bool result = false;
      // Only an exact pair of sub-captures enables anything. Channels 0 and 1 map to sub 0's
      // channels and 2 and 3 to sub 1's; e.g. with sub 1 on one channel, channel 3 is disabled.
      if ( m_RealTimeSACaptureInfos.Count == 2 )
      {
        switch ( num )
        {
          case 0:
            result = m_RealTimeSACaptureInfos[0].IsChannelEnabled( 0 );
            break;
          case 1:
            result = m_RealTimeSACaptureInfos [ 0 ].IsChannelEnabled ( 1 );
            break;
          case 2:
            result = m_RealTimeSACaptureInfos [ 1 ].IsChannelEnabled ( 0 );
            break;
          case 3:
            result = m_RealTimeSACaptureInfos [ 1 ].IsChannelEnabled ( 1 );
            break;
          default:
            result = false;
            break;
        }

      }
      return result;

    }

  }
}
