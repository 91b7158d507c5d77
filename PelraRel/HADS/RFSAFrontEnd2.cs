using System;

using PelraRel.Physics.Timing;
using static HADS.FESignalRoute;

namespace HADS {
  public class RFSAFrontEnd2 : SAFrontEnd {
    /// <summary>
    /// Keywords for the primary latch; the same selection logic is used for SwitchControl2AllLatch.
    /// </summary>
    protected static uint RFPreamp = 0x500;
    protected static uint RFElecAtten = 0x400;
    protected static uint RFECal = 0x401;
    protected static uint RFBypass = 0x602;

    /// <summary>
    /// Secondary latch for a shift-register front end. Bind dereferences it, so it must be assigned
    /// before Bind.
    /// </summary>
    public Latch SwitchControl2AllLatch = null;
    /// <summary>
    /// Last value written to the secondary latch, used to skip writes that would not change
    /// anything.
    /// </summary>
    protected uint m_FeRouteRF2 = 0;

    /// <summary>
    /// if we are switching from any external mix band to a non-external mix band, we need to
    /// add additional device settling time for the internal mixer bias to transition from external to internal.
    /// We do this by setting the lo power first and letting it settle along with the mixer bias transition.
    /// Otherwise, we are switching from a non-external mix band and higher, so we need to set the FE controls
    /// to transition the mixer bias from internal to external and let it stabilize prior to switching the
    /// lo to external. 
    /// </summary>
    private bool m_SetFERoutePriorToChangingLOPower = false;
    private bool m_SettleLOPowerPriorToChangingFERoute = false;
    private bool m_SettleInline = false;



    public RFSAFrontEnd2() {
    }

    private bool InternalMixing(MixFreqBandRouteSelectEnum mixingRoute) {
      return !ExternalMixLo.IsExtMixBand(mixingRoute);
    }


    public override MixFreqBandRouteSelectEnum MixFreqBandRoute {
      get {
        // The getter reports the stored band.
        return m_MixFreqBandRoute;
      }
      set {
        MixFreqBandRouteSelectEnum oldMixFreqBandRoute = m_MixFreqBandRoute;
        m_MixFreqBandRoute = value;
        // Going from external to internal mixing, the LO power is set first and then the FE route.
        m_SettleLOPowerPriorToChangingFERoute = InternalMixing(m_MixFreqBandRoute) && !InternalMixing(oldMixFreqBandRoute);
        // Going from internal to external mixing, the FE route is switched first and settled
        // inline, and then the LO power and bias are set.
        m_SetFERoutePriorToChangingLOPower = !InternalMixing(m_MixFreqBandRoute) && InternalMixing(oldMixFreqBandRoute);
        if (m_SettleLOPowerPriorToChangingFERoute) {
          SetLOPowerAndMixerBias(m_MixFreqBandRoute);
          SetFEControlLatches();
        } else if (m_SetFERoutePriorToChangingLOPower) {
          // set the switch prior to the PLO Power change and mixer bias for an external mixing.
          // This is to supress glitches(spurs) while the external mixer bias changes and the Elo
          // signal level is being established.  
          SettleInline = true;
          SetFEControlLatches();
          SettleInline = false;
          SetLOPowerAndMixerBias(m_MixFreqBandRoute);
        } else {
          SetFEControlLatches();
          SetLOPowerAndMixerBias(m_MixFreqBandRoute);
        }
      }
    }

    protected override void SetLO2SweptPowerControlDac(int dacSetting) {
      if (m_LO2SweptPowerControlDac != null) {
        // Passes the LO-first flag so that this DAC write can settle before the route switch that
        // follows it.
        m_LO2SweptPowerControlDac.SetCurrentDacValue(dacSetting, m_SettleLOPowerPriorToChangingFERoute);
      }
    }
    private bool SettleInline {
      get { return m_SettleInline; }
      set { m_SettleInline = value; }
    }

    /// <summary>
    /// The preamp route in the RF Front End is dependent upon the frequency band.  When
    /// in RFBand0 the preamp bypass/Preamp can be controlled. When in RFBand1, 2, or 3 the 
    /// preamp route will always be preamp, therfore, the route will not be set.
    /// </summary>
    public override FESignalRoute.PreampRouteSelectEnum PreampRoute {
      get {
        if (ReadLatchValue) { // Logic for this WITHOUT a low noise peamp
          if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0 && SwitchControlAllLatch != null && SwitchControlAllLatch.Bound) {
            uint fERouteLatch = 0;
            uint rfPreampKeyword = RFPreamp;
            SwitchControlAllLatch.Get(ref fERouteLatch);
            fERouteLatch &= m_clearAttenBits;
            if (fERouteLatch == rfPreampKeyword) {
              m_PreampRoute = PreampRouteSelectEnum.Preamp;
            } else {
              m_PreampRoute = PreampRouteSelectEnum.PreampBypass;
            }
          } else { //this is for the bands 1, 2, and 3
            m_PreampRoute = GetHBPreampRoute();
          }
        }
        return m_PreampRoute;
      }
      set {
        if (value != m_PreampRoute || m_sync) {
          m_PreampRoute = value;
          SetLowNoisePreampPath();
          if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0) {
            // Only Preamp and PreampBypass drive the high band switch here; other routes leave the
            // switch as it is.
            switch (m_PreampRoute) {
              case FESignalRoute.PreampRouteSelectEnum.Preamp:
                SetHBPreampSwitch(true);
                break;
              case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                SetHBPreampSwitch(false);
                break;
            }//switch
          }
          else {
            SetFEControlLatches();
          }
        }
      } // set
    }

    /// <summary>
    /// The Electronic Attenuator Route in theSAFrontEndHardware is dependent upon the Mixing Frequency
    /// RFBand0, Band1, Band2, or Band3.  Since the PreampRoute and Preamp exist on the same
    /// FESignalHardware object, only the elecAtten should be controlled in Band0.  In the other
    /// bands both the preamp and elecAttan are set at the same time.
    /// </summary>
    public override FESignalRoute.ElecAttenRouteSelectEnum ElecAttenRoute {
      get {
        if (ReadLatchValue && SwitchControlAllLatch != null && SwitchControlAllLatch.Bound) {
          uint fERouteLatch = 0;
          uint elecAttenKeyword = RFElecAtten;
          SwitchControlAllLatch.Get(ref fERouteLatch);
          fERouteLatch &= m_clearAttenBits;
          if (fERouteLatch == elecAttenKeyword) {
            m_ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAtten;
          } else {
            m_ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAttenBypass;
          }
        }
        return m_ElecAttenRoute;
      }
      set {
        if (value != m_ElecAttenRoute || m_sync) {
          m_ElecAttenRoute = value;
          SetFEControlLatches();
        }
      }
    }

    /// <summary>
    /// The eCalRoute, will always use the Low Band keyword from the data base.  The same keyword
    /// will be used for Band1, Band2, and Band3.  Therefore RFSAFrontEnd does enough. 
    /// </summary>
    public override FESignalRoute.ECalRouteSelectEnum ECalRoute {
      get {
        if (ReadLatchValue && SwitchControlAllLatch != null && SwitchControlAllLatch.Bound) {
          uint fERouteLatch = 0;
          uint elecAttenKeyword = RFECal;
          SwitchControlAllLatch.Get(ref fERouteLatch);
          fERouteLatch &= m_clearAttenBits;
          if (fERouteLatch == elecAttenKeyword) {
            m_ECalRoute = FESignalRoute.ECalRouteSelectEnum.ECal;
          } else {
            m_ECalRoute = FESignalRoute.ECalRouteSelectEnum.FEInput;
          }
        }
        return m_ECalRoute;
      }
      set {
        if (value != m_ECalRoute || m_sync) {
          m_ECalRoute = value;
          SetFEControlLatches();
        }
      }
    }

    public override void Bind(HardwareManager hdwMgr) {
      base.Bind(hdwMgr);
      // SwitchControl2AllLatch must be non-null at this point or Bind throws.
      SwitchControl2AllLatch.Bind(hdwMgr);
      // If the mixerBiasDac has been added to XCal, then register with it for updated values.
      PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile mixerBiasDac = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.
        GetCalFile("MixerBias") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (mixerBiasDac != null) {
        mixerBiasDac.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(MixerBiasRowChanged);
      }
    }

    public override uint GetFERouteLatchSetting(
      ECalRouteSelectEnum eCalRoute,
      PreampRouteSelectEnum preampRoute,
      ElecAttenRouteSelectEnum eAttenRoute,
      MixFreqBandRouteSelectEnum mixBand) {
      uint feLatchSetting;
      if (eCalRoute == ECalRouteSelectEnum.ECal) {
        feLatchSetting = RFECal;
      }else if (preampRoute == PreampRouteSelectEnum.Preamp || preampRoute == PreampRouteSelectEnum.RFPreampOnly) {
        feLatchSetting = RFPreamp;
      }else if (eAttenRoute == ElecAttenRouteSelectEnum.ElecAtten) {
        feLatchSetting = RFElecAtten;
      }else{
        feLatchSetting = RFBypass;
      }
      return feLatchSetting;
    }
    
    protected override uint GetFERouteLatchSetting() {
      uint feLatchSetting = GetFERouteLatchSetting(m_ECalRoute, m_PreampRoute, m_ElecAttenRoute, MixFreqBandRouteSelectEnum.RFBand0);
      if (m_ECalRoute != ECalRouteSelectEnum.ECal && m_PreampRoute != PreampRouteSelectEnum.Preamp && m_PreampRoute != PreampRouteSelectEnum.RFPreampOnly
        && m_ElecAttenRoute == ElecAttenRouteSelectEnum.ElecAtten) {
        m_ElecAtten.CurrentValueInDB = m_ElecAttenValueInDB;
      }
      return feLatchSetting;
    }

    /// <summary>
    /// optionally do both switches if the front end is configured as a shift-register architecture.,
    /// enables overriding of GetFERouteLatchSetting to set the RF2 bit pattern
    /// </summary>
    /// <returns></returns>
    protected virtual uint GetFERouteShiftRegisterLatchSetting() {
      uint feLatchSetting;
      if (m_ECalRoute == ECalRouteSelectEnum.ECal) {
        feLatchSetting = RFECal;
      }else if (m_PreampRoute == PreampRouteSelectEnum.Preamp || m_PreampRoute == PreampRouteSelectEnum.RFPreampOnly) {
        feLatchSetting = RFPreamp;
      }else if (m_ElecAttenRoute == ElecAttenRouteSelectEnum.ElecAtten) {
        feLatchSetting = RFElecAtten;
        m_ElecAtten.CurrentValueInDB = m_ElecAttenValueInDB;
      }else{
        feLatchSetting = RFBypass;
      }
      return feLatchSetting;
    }

    /// <summary>
    /// To Overcome skew between the primary and secondary latch, settle for 
    /// the settling time after writing the primary
    /// </summary>
    protected override void SetFEControlLatches() {
      // check to see if all controls latches are active
      base.SetFEControlLatches();
      // Set the control latches: 0 && 1
      uint feRoute = GetFERouteShiftRegisterLatchSetting();
      // set the primary
      if (m_FeRouteRF2 != feRoute && SwitchControl2AllLatch != null && SwitchControl2AllLatch.Bound) {
        // tell the world that we are changing in case Immediate flushes.  Externals 
        // would otherwise be very confused
        if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0) {
          SwitchControl2AllLatch.Set(feRoute, false);
          if (SettleInline) { // let the fe routing stabilize
            // Tarry takes seconds, so milliseconds are divided by 1000; 5 ms becomes 0.005 s.
            SystemTimer.Tarry(m_settlingTimeInMilliSecs / 1000.0);
          }else{
             if (m_settlingTimeInMilliSecs > 0) {
               // Queued settling is given in microseconds: 5 ms becomes 5000 us. A zero settling
               // time queues nothing.
               HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(m_settlingTimeInMilliSecs * 1000));
            }
          }
          // Updated only after a write, so a skipped write in another band is retried on a later
          // call.
          m_FeRouteRF2 = feRoute;
        }
      }
    } // SetFEControlLatches

    protected override bool IsElecAttenRoute(uint feRoute) {
      return feRoute == RFElecAtten;
    }
    protected void MixerBiasRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e) {
      int index = e.Index;
      const int CORRECTION_FACTORS_FIRST_ROW = 1;
      // if the index is valid
      if (index >= CORRECTION_FACTORS_FIRST_ROW) {
        index -= CORRECTION_FACTORS_FIRST_ROW;
        double mixerBias = e.Value;
        // A row beyond the array is ignored, and row 0 is skipped, as in RFSAFrontEnd.
        if (index < m_mixerBiasDac.Length) {
            m_mixerBiasDac[index] = (int)mixerBias;
          if ((int)MixFreqBandRoute == index) {
            if (m_MixerBiasDac != null) {
              m_MixerBiasDac.CurrentDacValue = m_mixerBiasDac[index];
            }
          }
        }
      }
    }
  }//RFSAFrontEnd2        
}//HADS
