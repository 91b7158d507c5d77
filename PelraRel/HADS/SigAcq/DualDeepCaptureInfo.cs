/*
 * Combines several DeepCaptureInfo sub-captures into one dual acquisition. IF type, channel count,
 * channel enables and capture sizes are derived from the entries in CaptureInfos rather than from
 * its own fields, so callers fill that list before reading them. IFType needs at least two
 * sub-captures and IsChannelEnabled exactly two. The class also carries dual-IF alignment values
 * (frequency offsets, delays, rates, phases, acquired points) as plain settable storage.
 */
using PelraRel.Physics;
using System ;
using System.Collections.Generic;

using System ;
using System.Collections.Generic ;
using System.Linq ;

namespace HADS.SigAcq
{
  public class DualDeepCaptureInfo : DeepCaptureInfo
  {
    public DualDeepCaptureInfo ( )
      : base ( )
    {
      m_DeepCaptureInfos = new List<DeepCaptureInfo> ( );
      // Six slots: two combined channel totals followed by one pair for each of two sub-captures.
      m_CaptureSize = new Int64[6];
    }

    /// <summary>
    /// The live list is returned, so adding or removing entries here directly changes every derived
    /// value.
    /// </summary>
    public List<DeepCaptureInfo> CaptureInfos
    {
      get
      {
        return m_DeepCaptureInfos;
      }
    }

    protected List<DeepCaptureInfo> m_DeepCaptureInfos;
    /////////////////////////////////////////////////////////////////////
    public override IFTypes IFType
    {
      get
      {
        // More than one sub-capture is needed; with zero or one the getter throws, and with
        // several it reports the first one's type.
        if( m_DeepCaptureInfos.Count > 1)
        {
          return m_DeepCaptureInfos[0].IFType;
        }
        else
        {
          throw new Exception ( "No subcaptures available" ) ;
        }
      }

      set
      {
        // Only the sub-captures are updated; the inherited m_IFType field is left as it was, and
        // an empty list makes this a no-op.
        foreach( DeepCaptureInfo info in m_DeepCaptureInfos)
        {
          info.IFType = value ;
        }
      }
    }

    /////////////////////////////////////////////////////////////////////
    public override Int64[] CaptureSize
    {
      get
      {
        // Layout is [total ch0, total ch1, sub0 ch0, sub0 ch1, sub1 ch0, ...], so n sub-captures
        // need 2n+2 slots; the array grows when needed but never shrinks.
        int requestedSize = 2 * m_DeepCaptureInfos.Count + 2 ;

        if( m_CaptureSize.Length < requestedSize)
        {
          m_CaptureSize = new Int64[requestedSize];
        }

        // Cleared on every read, since AddToCaptureSize accumulates into the existing values.
        for( int i = 0 ; i < m_CaptureSize.Length ; i++ )
        {
          m_CaptureSize[i] = 0 ;
        }

        for( int i = 0; i < m_DeepCaptureInfos.Count ; i++ )
        {
          if( m_DeepCaptureInfos[i].IsChannelEnabled( 0 ) )
          {
            // Each enabled sub-capture contributes its size minus 256. For example, subs sized
            // [1000,2000] with two channels and [1500,0] with one channel give totals
            // 744+1244=1988 and 1744, then per-sub slots 1000, 2000, 1500, 0.
            AddToCaptureSize( 0, m_DeepCaptureInfos[i].CaptureSize[0] - 256);
          }

          if( m_DeepCaptureInfos[i].IsChannelEnabled( 1 ) )
          {
            AddToCaptureSize ( 1, m_DeepCaptureInfos[i].CaptureSize[1] - 256 );
          }
          // Per-sub sizes are copied unreduced, whether or not the channel is enabled.
          m_CaptureSize[2 + i * 2] = m_DeepCaptureInfos [ i ].CaptureSize [ 0 ];
          m_CaptureSize[3 + i * 2] = m_DeepCaptureInfos [ i ].CaptureSize [ 1 ];

        }

        // Goes through the base getter, which returns m_CaptureSize as just filled.
        return base.CaptureSize;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public override Int32 ActiveChannels
    {
      get
      {
        int cnt = 0 ;
        
        foreach( DeepCaptureInfo info in m_DeepCaptureInfos)
        {
          cnt += info.ActiveChannels ;
        }

        // The summed count is remapped: 2 becomes 3 and 4 becomes 6, matching the channel numbers
        // IsChannelEnabled answers for (two subs of two channels each give 6). Any other sum is
        // returned unchanged.
        if( cnt == 2 )
        {
          cnt++ ;
        }
        else if( cnt == 4 )
        {
          cnt += 2 ;
        }
        return cnt ;
      }
      set
      {
        // The count is derived from the sub-captures, so it can only change through them.
        throw new Exception ( "Can not change number of active channels" );
      }
    }

    /////////////////////////////////////////////////////////////////////
    public override int MaxChannels
    {
      get
      {
        return 6;
      }
    }

    ///////////////////////////////////////////////////////////////
    #region DualIFData

    // frequency difference in Hz of receiver LO from DC in mixer board
    /////////////////////////////////////////////////////////////////////
    double[] m_DeltaFreqs;
    /// <summary>
    /// Like the fields around it, plain storage with no checks; the array-valued ones stay null
    /// until set and are held by reference.
    /// </summary>
    double[] m_FeldsparDelays;
    double m_SampleRate;
    double m_ADCClockRate;

    // rate at which phase changes with sample count
    double m_PhaseDeltaFactor;
    bool m_SpectralInversion;
    int m_ReferenceBin;
    double m_FilterDelayAdjust;
    int[] m_PackingDelays;
    Int64[] m_AcquiredPoints;

    /////////////////////////////////////////////////////////////////////
    public double [ ] DeltaFreqs
    {
      get
      {
        return m_DeltaFreqs ;
      }
      set
      {
        m_DeltaFreqs = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public double [ ] FeldsparDelays
    {
      get
      {
        return m_FeldsparDelays ;
      }
      set
      {
        m_FeldsparDelays = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public double SampleRate
    {
      get
      {
        return m_SampleRate;
      }
      set
      {
        m_SampleRate = value;
      }

    }

    /////////////////////////////////////////////////////////////////////
    public double ADCClockRate
    {
      get
      {
        return m_ADCClockRate;
      }
      set
      {
        m_ADCClockRate = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public double PhaseDeltaFactor
    {
      get
      {
        return m_PhaseDeltaFactor;
      }
      set
      {
        m_PhaseDeltaFactor = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public bool SpectralInversion
    {
      get
      {
        return m_SpectralInversion;
      }
      set
      {
        m_SpectralInversion = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public int ReferenceBin
    {
      get
      {
        return m_ReferenceBin;
      }
      set
      {
        m_ReferenceBin = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public double FilterDelayAdjust
    {
      get
      {
        return m_FilterDelayAdjust;
      }
      set
      {
        m_FilterDelayAdjust = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public int[] PackingDelays
    {
      get
      {
        return m_PackingDelays ;
      }
      set
      {
        m_PackingDelays = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public Int64[] AcquiredPoints
    {
      get
      {
        return m_AcquiredPoints ;
      }
      set
      {
        m_AcquiredPoints = value;
      }

    }

    /////////////////////////////////////////////////////////////////////
    double[] m_StartPhases;
    public double[] StartPhases
    {
      get
      {
        return m_StartPhases;
      }
      set
      {
        m_StartPhases = value;
      }
    }

    #endregion

    public override bool IsChannelEnabled ( UInt32 num )
    {
      bool result = false;
      // Any count other than exactly two sub-captures disables every channel.
      if ( m_DeepCaptureInfos.Count == 2 )
      {
        switch ( num )
        {
          // Channels 0 and 1 need the channel enabled in both sub-captures. Channels 2 to 5 map to
          // sub 0 channel 0, sub 0 channel 1, sub 1 channel 0 and sub 1 channel 1. For example,
          // with sub 0 on two channels and sub 1 on one, channels 0, 2, 3 and 4 are enabled.
          case 0:
            result = m_DeepCaptureInfos [ 0 ].IsChannelEnabled ( 0 ) && m_DeepCaptureInfos [ 1 ].IsChannelEnabled ( 0 );
            break;
          case 1:
            result = m_DeepCaptureInfos [ 0 ].IsChannelEnabled ( 1 ) && m_DeepCaptureInfos [ 1 ].IsChannelEnabled ( 1 );
            break;
          case 2:
            result = m_DeepCaptureInfos [ 0 ].IsChannelEnabled ( 0 );
            break;
          case 3:
            result = m_DeepCaptureInfos [ 0 ].IsChannelEnabled ( 1 );
            break;
          case 4:
            result = m_DeepCaptureInfos [ 1 ].IsChannelEnabled ( 0 );
            break;
          case 5:
            result = m_DeepCaptureInfos [ 1 ].IsChannelEnabled ( 1 );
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
