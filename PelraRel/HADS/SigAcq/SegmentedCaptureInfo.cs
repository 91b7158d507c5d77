/*
 * Capture settings for time-block acquisition: adds pre- and post-trigger sizes, four channel
 * slots, and a way to copy shared settings from another capture description.
 */
using PelraRel.Physics;
using System ;

namespace HADS.SigAcq
{
  /// <summary>
  /// data needed to capture time blocks
  /// </summary>
  public class SegmentedCaptureInfo : DeepCaptureInfo
  {
    public SegmentedCaptureInfo ( )
      : base ( )
    {
      // Four slots to match MaxChannels, replacing the two DeepCaptureInfo allocated.
      m_CaptureSize = new Int64[4];
    }

    public override int MaxChannels
    {
      get
      {
        return 4;
      }
    }

    /////////////////////////////////////////////////////////////////////
    private int m_PostTriggerSize;
    public virtual int PostTriggerSize
    {
      get
      {
        return m_PostTriggerSize;
      }
      set
      {
        m_PostTriggerSize = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    private int m_PreTriggerSize;
    public virtual int PreTriggerSize
    {
      get
      {
        return m_PreTriggerSize ;
      }
      set
      {
        m_PreTriggerSize = value;
      }
    }

    /////////////////////////////////////////////////////////////////////
    public void CopyFrom ( DeepCaptureInfo src )
    {
      // Only generator, IF type, internal flag and gain compensation are copied; channels, sizes,
      // trigger sizes and the dual flag stay as they were. Reading IFType from a
      // DualDeepCaptureInfo with fewer than two sub-captures throws here.
      Generator = src.Generator ;
      IFType = src.IFType ;
      InternalCapture =  src.InternalCapture ;
      ReceiverGainCompensation = src.ReceiverGainCompensation ;
    }

    /////////////////////////////////////////////////////////////////////
    public override bool IsChannelEnabled ( UInt32 num )
    {
      // Channels 0 and 2 (the first channel's samples and sequence words) are always enabled;
      // channels 1 and 3 belong to the second channel and follow ActiveChannels.
      if ( ( num == 0 ) || ( num == 2 ) )
      {
        return true;
      }
      if ( ( num == 1 ) || ( num == 3 ) )
      {
        // E.g. ActiveChannels 2 enables channels 0 through 3, while 1 enables only 0 and 2.
        return base.IsChannelEnabled ( 1 );
      }
      return false;

    }
  }
}
