/*
 * Extends the RF front end with four microwave bands and two external-mixing bands, each tied to
 * its own route latch keyword. Reading MixFreqBandRoute decodes the band from the latch when
 * readback is possible, and otherwise returns the cached band. Setting it first runs the base
 * setter, which stores the band, writes the latches and sets LO power and mixer bias. It then
 * updates the low noise path, an optional RFSwitch found in Bind, and the high band preamp switch.
 * Both GetFERouteLatchSetting overloads defer to the base for RFBand0 and otherwise return the
 * band keyword alone.
 */
using PelraRel.Physics.Timing;
using static HADS.FESignalRoute;

namespace HADS {  
  public class uWaveSAFrontEnd : RFSAFrontEnd {
    protected static uint Band1 = 0x200;
    protected static uint Band2 = 0xa00;
    protected static uint Band3 = 0x3200;
    protected static uint Band4 = 0x3a00;

    protected static uint ExtMixLoX1 = 0x1201;
    protected static uint ExtMixLoX2 = 0x1a01;

    protected BasicSwitch m_RFSwitch = null;

    public uWaveSAFrontEnd() {
    }

    public override MixFreqBandRouteSelectEnum MixFreqBandRoute {
      get {
        // The latch is read only when readback is enabled and the latch is bound; in any other
        // case the cached band is returned unchanged.
        if (ReadLatchValue && SwitchControlAllLatch != null && SwitchControlAllLatch.Bound) {
          uint fERouteLatch = 0;
          SwitchControlAllLatch.Get(ref fERouteLatch);
          // The raw value is ANDed with m_clearAttenBits before the comparisons, so bits cleared
          // by that mask cannot stop a keyword from matching.
          fERouteLatch &= m_clearAttenBits;
          if (fERouteLatch == Band1) {
            m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand1;
          } else if (fERouteLatch == Band2) {
            m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand2;
          } else if (fERouteLatch == Band3) {
            m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand3;
          } else if (fERouteLatch == Band4) {
            m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand4;
          } else if (fERouteLatch == ExtMixLoX1) {
            m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.ExMxBandX1;
          } else if (fERouteLatch == ExtMixLoX2) {
            m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.ExMxBandX2;
          } else {
            // Any pattern that matches no band keyword falls back to RFBand0, including the base
            // preamp, attenuator, ECal and bypass keywords such as 0x2500.
            m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
          }
        }
        return m_MixFreqBandRoute;
      }
      set {
        // The base setter must run first, because the code below reads the m_MixFreqBandRoute
        // value it stores.
        base.MixFreqBandRoute = value;
        SetLowNoisePreampPath();
        // m_RFSwitch stays null until Bind finds a BasicSwitch named RFSwitch, so without one this
        // step is skipped.
        if (m_RFSwitch != null) {
          if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0) {
            m_RFSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
          } else {
            m_RFSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
          }
        }

        // Outside RFBand0 the high band preamp switch is reapplied from the cached preamp route;
        // route values with no case here, such as RFPreampOnly, leave the switch as it was.
        if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0) {
          switch (m_PreampRoute) {
            case FESignalRoute.PreampRouteSelectEnum.Preamp:
            case FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp:
            case FESignalRoute.PreampRouteSelectEnum.MaxGain:
              SetHBPreampSwitch(true);
              break;
            case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
            case FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp:
              SetHBPreampSwitch(false);
              break;
          }//switch
        }


      }
    }

    public override void Bind(HardwareManager hdwMgr) {
      base.Bind(hdwMgr);
      m_RFSwitch = hdwMgr.GetHardware("RFSwitch") as BasicSwitch;
    }

    public override uint GetFERouteLatchSetting(
      ECalRouteSelectEnum eCalRoute,
      PreampRouteSelectEnum preampRoute,
      ElecAttenRouteSelectEnum eAttenRoute,
      MixFreqBandRouteSelectEnum mixBand) {
      uint returnValue = 0;
      // For RFBand0 the base applies its ECal, preamp, attenuator, bypass priority; for other
      // bands those routes are ignored, so UWBand3 yields 0x3200.
      if (mixBand == MixFreqBandRouteSelectEnum.RFBand0) {
        returnValue = base.GetFERouteLatchSetting(eCalRoute, preampRoute, eAttenRoute, mixBand);
      }else{
        // A band with no case here, for example DirectConversionBand, leaves the result at 0.
        switch (mixBand) {
          case MixFreqBandRouteSelectEnum.UWBand1:
            returnValue = Band1;
            break;
          case MixFreqBandRouteSelectEnum.UWBand2:
            returnValue = Band2;
            break;
          case MixFreqBandRouteSelectEnum.UWBand3:
            returnValue = Band3;
            break;
          case MixFreqBandRouteSelectEnum.UWBand4:
            returnValue = Band4;
            break;
          case MixFreqBandRouteSelectEnum.ExMxBandX1:
            returnValue = ExtMixLoX1;
            break;
          case MixFreqBandRouteSelectEnum.ExMxBandX2:
            returnValue = ExtMixLoX2;
            break;
        } // switch
      }
      return returnValue;
    }//GetFERouteLatchSetting

    protected override uint GetFERouteLatchSetting() {
      uint latchValue = 0;
      if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0) {
        // The base version also writes m_ElecAttenValueInDB to the attenuator when the attenuator
        // route is the one selected.
        latchValue = base.GetFERouteLatchSetting();
      } else {
        switch (m_MixFreqBandRoute) {
          case MixFreqBandRouteSelectEnum.UWBand1:
            latchValue = Band1;
            break;
          case MixFreqBandRouteSelectEnum.UWBand2:
            latchValue = Band2;
            break;
          case MixFreqBandRouteSelectEnum.UWBand3:
            latchValue = Band3;
            break;
          case MixFreqBandRouteSelectEnum.UWBand4:
            latchValue = Band4;
            break;
          case MixFreqBandRouteSelectEnum.ExMxBandX1:
            latchValue = ExtMixLoX1;
            break;
          case MixFreqBandRouteSelectEnum.ExMxBandX2:
            latchValue = ExtMixLoX2;
            break;
        } // switch
      }
      return latchValue;
    }//GetFERouteLatchSetting

  }//class uWaveSAFrontEnd            
}
