using System;
using System.Numerics;

using PelraRel.Physics.Timing;
using static HADS.FESignalRoute;


namespace HADS {
  public class RFSAFrontEnd : SAFrontEnd {

    /// <summary>
    /// Whole-latch keywords for the RF front end, compared after masking with m_clearAttenBits, so
    /// each must match the masked latch value exactly.
    /// </summary>
    protected static uint RFPreamp = 0x2500;
    protected static uint RFElecAtten = 0x2400;
    protected static uint RFECal = 0x2401;
    protected static uint RFBypass = 0x2602;

    public RFSAFrontEnd(){}

    public override MixFreqBandRouteSelectEnum MixFreqBandRoute {
      get {
        // The getter reports the band stored through the setter.
        return m_MixFreqBandRoute;
      }
      set { SetMixFreqBandRoute(value); }
    }

    /// <summary>
    /// The preamp route in the RF Front End is dependent upon the frequency band.  When
    /// in RFBand0 the preamp bypass/Preamp can be controlled. When in RFBand1, 2, or 3 the 
    /// preamp route will always be preamp, therfore, the route will not be set.
    /// </summary>
    public override FESignalRoute.PreampRouteSelectEnum PreampRoute {
      get {
        // With a low noise preamp fitted, the reported route combines the low noise path state
        // with the RF preamp latch.
        if (m_lowNoiseSignalRoute != null) { //New Low Noise Preamp Added
          FESignalRoute.PreampRouteSelectEnum rfPreamp = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
          LowNoiseSignalRoute.CurrentSignalRoute lnPreamp = m_lowNoiseSignalRoute.SignalRoute;
          if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0 && SwitchControlAllLatch != null && SwitchControlAllLatch.Bound) {
            // Logic for this WITH a low noise preamp and in RFBand 0
            rfPreamp = ReadBand0PreampRoute();  //Determine the current rf preamp route.
            // Order matters: both preamps on must be tested before either alone, or
            // LowNoiseAndFrontEndPreamp would never be reported.
            if (lnPreamp == LowNoiseSignalRoute.CurrentSignalRoute.LowNoisePreamp && rfPreamp == FESignalRoute.PreampRouteSelectEnum.Preamp) {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp;
            }else if (lnPreamp == LowNoiseSignalRoute.CurrentSignalRoute.LowNoisePreamp && rfPreamp == FESignalRoute.PreampRouteSelectEnum.PreampBypass) {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp;
            } else if (rfPreamp == FESignalRoute.PreampRouteSelectEnum.Preamp) {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.Preamp;
            } else if (lnPreamp == LowNoiseSignalRoute.CurrentSignalRoute.MaxGain) {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.MaxGain;
            } else {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
            }
          } else if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand && SwitchControlAllLatch != null && SwitchControlAllLatch.Bound) {
            // Logic for this WITH a low noise preamp and in IQ Input
            rfPreamp = ReadBand0PreampRoute();  //Determine the current rf preamp route.
            if (lnPreamp == LowNoiseSignalRoute.CurrentSignalRoute.LowNoisePreamp && rfPreamp == FESignalRoute.PreampRouteSelectEnum.Preamp) {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp;
            } else if (lnPreamp == LowNoiseSignalRoute.CurrentSignalRoute.LowNoisePreamp && rfPreamp == FESignalRoute.PreampRouteSelectEnum.PreampBypass) {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp;
            } else if (rfPreamp == FESignalRoute.PreampRouteSelectEnum.Preamp) {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.Preamp;
            } else if (lnPreamp == LowNoiseSignalRoute.CurrentSignalRoute.MaxGain) {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.MaxGain;
            } else {
              m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
            }
          } else {
            // Logic for this WITH a low noise peamp
            switch (lnPreamp) {
              case LowNoiseSignalRoute.CurrentSignalRoute.MaxSensitivity:
                m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp;
                break;
              case LowNoiseSignalRoute.CurrentSignalRoute.LowNoisePreamp:
                m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp;
                break;
              case LowNoiseSignalRoute.CurrentSignalRoute.HiBandPreamp:
                m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.Preamp;
                break;
              case LowNoiseSignalRoute.CurrentSignalRoute.MaxGain:
                m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.MaxGain;
                break;
              default:
                m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
                break;
            }//case on LowNoise
          }
        } else if (ReadLatchValue) { // Logic for this WITHOUT a low noise preamp
          if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0 && SwitchControlAllLatch != null && SwitchControlAllLatch.Bound) {
            // Logic for this in RF band 0
            m_PreampRoute = ReadBand0PreampRoute();
          } else { //this is for the bands 1, 2, and 3
            m_PreampRoute = GetHBPreampRoute();
          }
        }
        return m_PreampRoute;
      }//get
      set {
        // m_sync forces the hardware write even when the value is unchanged, so cached state and
        // latches can be brought back in line.
        if (value != m_PreampRoute || m_sync) {
          m_PreampRoute = value;
          SetLowNoisePreampPath();
          // Outside RFBand0 the route is driven by the high band preamp switch, not the FE route
          // latch.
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
          }else{
            // In RFBand0 the preamp shares the route latch with ECal and the attenuator, so the
            // whole latch is recomputed.
            SetFEControlLatches();
          }
        }
      } // set
    }

    /// <summary>
    /// Caller must have checked that SwitchControlAllLatch is not null and is bound; this method
    /// does not check.
    /// </summary>
    private FESignalRoute.PreampRouteSelectEnum ReadBand0PreampRoute() {
      FESignalRoute.PreampRouteSelectEnum retVal;
      uint fERouteLatch = 0;
      uint rfPreampKeyword = RFPreamp;
      SwitchControlAllLatch.Get(ref fERouteLatch);
      // Masking out the attenuator bits lets the comparison see only the route keyword, whatever
      // the attenuation.
      fERouteLatch &= m_clearAttenBits;
      if (fERouteLatch == rfPreampKeyword) {
        retVal = PreampRouteSelectEnum.Preamp;
      } else {
        retVal = PreampRouteSelectEnum.PreampBypass;
      }
      return retVal;

    }

    /// <summary>
    /// The Electronic Attenuator Route in the RF Front End is dependent upon the Mixing Frequency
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

    /// <summary>
    /// The handler is attached only when a MixerBias cal file exists; otherwise mixer bias updates
    /// from it are never received.
    /// </summary>
    public override void Bind(HardwareManager hdwMgr) {
      base.Bind(hdwMgr);
      // If the mixerBiasDac has been added to XCal, then register with it for updated values.
      PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile mixerBiasDac = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.
        GetCalFile("MixerBias") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (mixerBiasDac != null) {
        mixerBiasDac.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(MixerBiasRowChanged);
      }
    }

    /// <summary>
    /// Priority is ECal, then preamp, then attenuator, then bypass, since the latch holds only one
    /// route keyword at a time. mixBand is not used here.
    /// </summary>
    public override uint GetFERouteLatchSetting(
        ECalRouteSelectEnum eCalRoute,
        PreampRouteSelectEnum preampRoute,
        ElecAttenRouteSelectEnum elecAttenRoute,
        MixFreqBandRouteSelectEnum mixBand) {
      uint feLatchSetting;

      if (eCalRoute == FESignalRoute.ECalRouteSelectEnum.ECal) {
        feLatchSetting = RFECal;
      } else if (preampRoute == PreampRouteSelectEnum.Preamp || preampRoute == PreampRouteSelectEnum.RFPreampOnly
        || preampRoute == PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp || preampRoute == PreampRouteSelectEnum.MaxGain) {
        feLatchSetting = RFPreamp;
      } else if (elecAttenRoute == ElecAttenRouteSelectEnum.ElecAtten) {
        feLatchSetting = RFElecAtten;
      } else {
        feLatchSetting = RFBypass;
      }
      return feLatchSetting;
    }

    protected void SetMixFreqBandRoute(MixFreqBandRouteSelectEnum value) {
      m_MixFreqBandRoute = value;
      SetFEControlLatches();
      SetLOPowerAndMixerBias(m_MixFreqBandRoute);
    }

    /// <summary>
    /// Always evaluated as RFBand0, because this front end has only the RF band route in this
    /// latch.
    /// </summary>
    protected override uint GetFERouteLatchSetting() {
      uint feLatchSetting = GetFERouteLatchSetting(m_ECalRoute, m_PreampRoute, m_ElecAttenRoute, MixFreqBandRouteSelectEnum.RFBand0);

      if (m_ECalRoute != ECalRouteSelectEnum.ECal && m_PreampRoute != PreampRouteSelectEnum.Preamp && m_PreampRoute != PreampRouteSelectEnum.RFPreampOnly
        && m_PreampRoute != PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp && m_PreampRoute != PreampRouteSelectEnum.MaxGain
        && m_ElecAttenRoute == ElecAttenRouteSelectEnum.ElecAtten) {
        // The attenuation value is only written when the attenuator route actually wins the latch
        // priority.
        m_ElecAtten.CurrentValueInDB = m_ElecAttenValueInDB;
      }
      return feLatchSetting;
    }
    protected override bool IsElecAttenRoute(uint feRoute) {
      return feRoute == RFElecAtten;
    }

    /// <summary>
    /// Cal file row 0 is not a band entry, so row 1 maps to array index 0; for example, row 3
    /// updates band index 2.
    /// </summary>
    protected void MixerBiasRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e) {
      int index = e.Index;
      const int CORRECTION_FACTORS_FIRST_ROW = 1;
      // if the index is valid
      if (index >= CORRECTION_FACTORS_FIRST_ROW) {
        index -= CORRECTION_FACTORS_FIRST_ROW;
        double mixerBias = e.Value;
        // Rows past the end of m_mixerBiasDac are ignored. A negative row index never reaches here
        // because of the check above.
        if (index < m_mixerBiasDac.Length) {
            m_mixerBiasDac[index] = (int)mixerBias;
          // The live DAC is updated only when the changed row belongs to the current band. The
          // cast relies on band enum values matching array indices.
          if ((int)MixFreqBandRoute == index) {
            if (m_MixerBiasDac != null) {
              m_MixerBiasDac.CurrentDacValue = m_mixerBiasDac[index];
            }
          }
        }
      }
    }

  } // RFSAFrontEnd
}
