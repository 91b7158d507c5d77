/*
 * Reads a front-end card's diagnostic ADC channels through hardware latches and converts the raw
 * counts into voltages, currents and temperatures, and watches the card's over-temperature
 * interrupt. Bind must run first: it connects every latch to the hardware manager, hooks
 * StatusInterrupt to the bus controller's SRQn event and listens for changes to the
 * CalibratorLevel22Pt5MHz cal file. Init then clears the reported over-temperature state and arms
 * the interrupt through SetupInterruptRegister. When SRQn fires, StatusInterrupt reads the status
 * latch and HandleSRQ reports and clears an over-temperature event. Shutdown turns off SRQ and
 * detaches the bus handler.
 */
using System;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
  /// <summary>
  /// Class for reading and mananing a FEM card's diagnostics data.
  /// </summary>
  public class SAFecDiagnosticsEconUWRev2 : SAFecDiagnosticsEconUWRev1
  {
    #region Latches

    /// <summary>
    /// Temperature latches are read directly in ReadDiagADC, while each voltage latch is written
    /// with 1 to pick which signal the shared DiagAnalogMulLatch then reports.
    /// </summary>
    public Latch Diag12BitAdcLatch;
    public Latch DiagPSTemperatureLatch1;
    public Latch DiagFETemperature2Latch;
    public Latch DiagFETemperature3Latch;
    public Latch DiagAnalogMulLatch;
    public Latch DiagCSP3d3vLatch;
    public Latch DiagFEN5d2vLatch;
    public Latch DiagPS_FEN10vLatch;
    public Latch DiagPS_CALN5vLatch;
    public Latch DiagFEP5d3vLatch;
    public Latch DiagCSP5vLatch;
    public Latch DiagMATTP22vLatch;
    /// <summary>
    /// Status, enable and clear latches for the module interrupt; the property setters below always
    /// clear bit 0 before writing to the enable or clear latches.
    /// </summary>
    public Latch InterruptsStatusLatch;
    public Latch SRQ_StatusLatch;
    public Latch OverTempStatusLatch;
    public Latch InterruptsEnableLatch;
    public Latch SRQEnableLatch;
    public Latch OverTempEnableLatch;
    public Latch InterruptsClearLatch;
    public Latch SRQClearLatch;
    public Latch OverTempClearLatch;
    public Latch ADCStateLatch;
    public Latch ReferenceTempLatch;

    #endregion Latches

    /// <summary>
    /// Bus controller found in Bind; it stays null when the controller is not an ILBControl, and
    /// then no SRQn handler is attached.
    /// </summary>
    protected ILBControl   m_BusCtrl = null;
    /// <summary>
    /// Enabled interrupt bits with bit 0 always cleared; zero makes StatusInterrupt ignore SRQn
    /// events.
    /// </summary>
    protected uint         m_SRQnMask = 0;
    /// <summary>
    /// Keeps the exact delegate added in Bind so that Shutdown can remove that same delegate from
    /// the event.
    /// </summary>
    private   EventHandler m_EventHandler = null;

    public SAFecDiagnosticsEconUWRev2()
      : base()
    {
      // Uses the shared StatusReporter instance, so the over-temperature state set here is the one
      // other users of that reporter see.
      this.m_StatusReporter = StatusReporter.Instance;
    }


    /// <summary>
    /// Each property below calls ReadDiagADC with its channel and a scale of 1.0, so every get
    /// reads the hardware again and briefly marks the ADC busy; nothing is cached.
    /// </summary>
    public override double PSTemperature
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.PsTemperature, 1.0);
      }
    }

    public double PSTemperature1
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.PsTemperature1, 1.0);
      }
    }

    public override double FETemperature
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeTemperature, 1.0);
      }
    }

    public override double FETemperature1
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeTemperature1, 1.0);
      }
    }

    public double FETemperature2
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeTemperature2, 1.0);
      }
    }

    public double FETemperature3
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeTemperature3, 1.0);
      }
    }

    public override double CSTemperature
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.CsTemperature, 1.0);
      }
    }

    /// <summary>
    /// The voltage and current properties from here on go through the shared analog-mux latch and
    /// differ only in the divider factor that ReadDiagADC applies.
    /// </summary>
    public override double CS_PS_FEP3d3v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.CS_PS_FEP3d3v, 1.0);
      }
    }

    public override double FEP3d8v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeP3d8v, 1.0);
      }
    }

    public override double CSN3d3v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.CsN3d3v, 1.0);
      }
    }

    public double CSP3d3v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.CsP3d3v, 1.0);
      }
    }

    public override double CS_PSP10v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.CS_PSP10v, 1.0);
      }
    }

    public override double RearP12vCurrent
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.RearP12vCurrent, 1.0);
      }
    }

    public double FEN5d2v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeN5d2v, 1.0);
      }
    }

    public double FEN10v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeN10v, 1.0);
      }
    }

    public double CALN5v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.Caln5v, 1.0);
      }
    }

    public double FEP5d3v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeP5d3V, 1.0);
      }
    }

    public double CSP5v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.CsP5v, 1.0);
      }
    }

    public override double CSP20v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.CsP20v, 1.0);
      }
    }

    public override double RearP3d3vCurrent
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.RearP3d3vCurrent, 1.0);
      }
    }

    public double MATTP22v
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.MATTP22v, 1.0);
      }
    }

    public override double FECalComb
    {
      get
      {
        return this.ReadDiagADC((uint)DiagSelectAddress.FeCalComb, 1.0);
      }
    }

    protected virtual uint InterruptRegister
    {
      get
      {
        uint regVal = 0;
        // Reading the status latch is the action that latches the board's SRQn state, which is why
        // SetupInterruptRegister reads it only once.
        this.InterruptsStatusLatch.Get(ref regVal);
        return regVal;
      }
      set
      {
        // Clearing bit 0 means this setter never writes that bit to the clear latch.
        value &= 0xFFFFFFFE; // set aux bit to zero - bypasses clearing that bit.
        // Zero means clear everything pending: the current status is read and written back without
        // bit 0. For example, a status of 0x3 writes 0x2, and a status of 0x1 writes nothing.
        if (value == 0)
        {
          value = InterruptRegister & 0xFFFFFFFE;
          if (value != 0)
          {
            this.InterruptsClearLatch.Set(value, false);
          }
        }
        else
        {
          InterruptsClearLatch.Set(value, false);
        }
      }     
    }

    protected virtual uint InterruptEnableMask
    {
      get { return m_SRQnMask; }
      set
      {
        // Clear the interrupt that is currently enabled.
        SRQEnableLatch.Set(0, false);
        m_SRQnMask = value & 0xFFFFFFFE; // set aux bit to zero - bypasses setting that bit.
        // A non-zero mask is written together with SRQEnable (bit 0). For example, assigning 0x3
        // stores 0x2 and writes 0x3 to InterruptsEnableLatch.
        if (m_SRQnMask != 0)
        {
          // Set the new interrupt mask and set the module bit to enable the interrupt
          InterruptsEnableLatch.Set(m_SRQnMask | StatusBitsEnable.SRQEnable, false);
        }
      }
    }

    /// <summary>
    /// Write-only form of the InterruptRegister setter with the same rules: bit 0 is dropped, and
    /// zero clears whatever is currently pending apart from bit 0.
    /// </summary>
    protected uint InterruptClear
    {
      set
      {
        value &= 0xFFFFFFFE; // set aux bit to zero - bypasses clearing that bit.
        if (value == 0)
        {
          value = InterruptRegister & 0xFFFFFFFE;
          if (value != 0)
          {
            this.InterruptsClearLatch.Set(value, false);
          }
        }
        else
        {
          this.InterruptsClearLatch.Set(value, false);
        }
      }
    }

    public override void Bind(HardwareManager hwMgr)
    {
      #region Latches

      // Binds the latches declared in the base class as well as those declared here; all must be
      // bound before any property read or Init.
      this.            DiagPSTemperatureLatch.Bind(hwMgr);
      this.           DiagPSTemperatureLatch1.Bind(hwMgr);
      this.              DiagFETemperatureLatch.Bind(hwMgr);
      this.             DiagFETemperature1Latch.Bind(hwMgr);
      this.             DiagFETemperature2Latch.Bind(hwMgr);
      this.             DiagFETemperature3Latch.Bind(hwMgr);
      this.              DiagCSTemperatureLatch.Bind(hwMgr);
      this.                  DiagAnalogMulLatch.Bind(hwMgr);
      this.              DiagCS_PS_FEP3d3vLatch.Bind(hwMgr);
      this.                     DiagFEP3d8vLatch.Bind(hwMgr);
      this.                    DiagCSN3d3vLatch.Bind(hwMgr);
      this.                    DiagCSP3d3vLatch.Bind(hwMgr);
      this.                   DiagCS_PSP10vLatch.Bind(hwMgr);
      this.           DiagRearP12vCurrentLatch.Bind(hwMgr);
      this.                    DiagFEN5d2vLatch.Bind(hwMgr);
      this.                   DiagPS_FEN10vLatch.Bind(hwMgr);
      this.                  DiagPS_CALN5vLatch.Bind(hwMgr);
      this.                    DiagFEP5d3vLatch.Bind(hwMgr);
      this.                      DiagCSP5vLatch.Bind(hwMgr);
      this.                     DiagCSP20vLatch.Bind(hwMgr);
      this.             DiagRearP3d3vCurrentLatch.Bind(hwMgr);
      this.                    DiagMATTP22vLatch.Bind(hwMgr);
      this.                     DiagFECalCombLatch.Bind(hwMgr);
      this.              DiagCalSignalComb_50MLatch.Bind(hwMgr);
      this.                    DiagPsControlLatch.Bind(hwMgr);
      this.                  InterruptsStatusLatch.Bind(hwMgr);
      this.                        SRQ_StatusLatch.Bind(hwMgr);
      this.                   OverTempStatusLatch.Bind(hwMgr);
      this.                 InterruptsEnableLatch.Bind(hwMgr);
      this.                       SRQEnableLatch.Bind(hwMgr);
      this.                  OverTempEnableLatch.Bind(hwMgr);
      this.                 InterruptsClearLatch.Bind(hwMgr);
      this.                       SRQClearLatch.Bind(hwMgr);
      this.                  OverTempClearLatch.Bind(hwMgr);
      this.                         ADCStateLatch.Bind(hwMgr);
      this.                     ReferenceTempLatch.Bind(hwMgr);
      #endregion Latches

      // The controller is looked up by this module's Suffix; the 'as' cast gives null for any
      // other controller type.
      this.m_BusCtrl = hwMgr.GetIlbController(this.Suffix) as ILBControl;
      if (this.m_BusCtrl != null)
      {
        // The handler is stored and subscribed in one expression, so Shutdown later removes
        // exactly this delegate.
        this.m_BusCtrl.SRQnInterrupt += this.m_EventHandler = new EventHandler(this.StatusInterrupt);
      }

      // If the cal file is missing or is not a BasicCalFile, no listener is attached and
      // ReferenceTempLatch is not updated from calibration.
      BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("CalibratorLevel22Pt5MHz") as BasicCalFile;

      if (calFile != null)
      {
        calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(
                                                        this.CalibratorLevel22Pt5MHzRowChanged);
      }
    }

    /// <summary>
    /// The over-temperature status is reported false before setup, so a true value set inside
    /// SetupInterruptRegister is kept.
    /// </summary>
    public override void Init()
    {
      this.m_StatusReporter.SetModuleOverTemperatureStatus(false);
      this.SetupInterruptRegister();
    }

    /// <summary>
    /// The order matters: SRQ is turned off, the status is read once to latch it, the
    /// over-temperature bit is cleared, and only then is the interrupt enabled again.
    /// </summary>
    public virtual void SetupInterruptRegister()
    {
      uint srqStatus = 0;
      uint srqEnableMask = 0;

      this.SRQEnableLatch.Set(0, false); // turn off SRQn for the module;

      // The data-sheet say to read only once to latch the correct value.
      srqStatus = this.InterruptRegister; // Latch SRQn board

      // The data-sheet say to read only once and then clear the interrupt.
      this.InterruptClear = (uint)StatusBits.OverTempStatus; // Clear module sone buffer temp

      // Only a set bit is reported; a clear bit leaves the false value that Init reported.
      if ((srqStatus & (uint)StatusBits.OverTempStatus) != 0)
      {
                this.m_StatusReporter.SetModuleOverTemperatureStatus(true);
      }

      srqEnableMask |= (uint)StatusBits.OverTempStatus;

      /* There is an issue when turning on the aux bit since it is not able to clear reliably because the bit will always come back high.
       * For now we will enable the aux bit after the motherboard is setup and have it control the daughter card SRQn so that we do not have to poll the modules.
       */

      this.InterruptEnableMask |= srqEnableMask;
    }

    /// <summary>
    /// Runs on the bus controller's SRQn event; it does nothing once m_SRQnMask is zero, which is
    /// the state HandleSRQ leaves behind.
    /// </summary>
    public virtual void StatusInterrupt(object obj, EventArgs ev)
    {
      if (m_SRQnMask > 0)
      {
        uint srqStatus = this.InterruptRegister;

        HandleSRQ(srqStatus);
      }
    }

    protected virtual void HandleSRQ(uint SRQstatus)
    {
      uint activeInterrupts = 0;

      // Bit 0 of the status marks this module as the SRQ source; status words from other sources
      // are ignored.
      if ((SRQstatus & 0x0001) != 0)    // is this module asserting SRQ?
      {
        // This will cause the FEC board in the Econ to the deassert it's SRQnoutput with the next read
        SRQEnableLatch.Set(0, false);

        //
        // We are the ones, see if it was a type 2
        SRQstatus &= m_SRQnMask;
        
        #region These should only happen on the FEC, not the LBT

        if ((SRQstatus & (uint)StatusBits.OverTempStatus) != 0)
        {
          // And the overtemperature bit is set
          // Clear interrupt directly on the ASPC bus
          InterruptClear = (uint)StatusBits.OverTempStatus; // Clear after reading Over Temp status in hardware after the processor interrupt line is low.
          this.m_StatusReporter.SetModuleOverTemperatureStatus(true);
        }

        #endregion These should only happen on the FEC, not the LBT

        // activeInterrupts is never changed from zero, so this turns SRQ off and sets m_SRQnMask
        // to zero; StatusInterrupt then ignores events until SetupInterruptRegister runs again.
        InterruptEnableMask = activeInterrupts;
      }
    }
    
    public override void Shutdown()
    {
      // Guards against a latch that was never set, so Shutdown can be called even if the object
      // was not fully set up.
      if (SRQEnableLatch != null)
      {
        // for an orderly shutdown revert the daughter's interrupt configuration
        SRQEnableLatch.Set(0, false);
      }

      // Removes only the delegate stored in Bind; clearing the field afterwards makes a second
      // Shutdown skip the unsubscribe.
      if (this.m_BusCtrl != null && this.m_EventHandler != null)
      {
        this.m_BusCtrl.SRQnInterrupt -= this.m_EventHandler;
      }
      this.m_EventHandler = null;
    }

    /// <summary>
    /// Responds to edits of the CalibratorLevel22Pt5MHz cal file; only row index 3 has an effect.
    /// </summary>
    private void CalibratorLevel22Pt5MHzRowChanged(object sender, CalFileChangedEventArgs e)
    {
      int    newindex = e.Index;
      // The incoming value is cast to uint before scaling, so the scaling works on a whole number.
      uint   newValue = (uint)(e.Value);   

      if (newindex == 3)
      {
        // Scales the value by 0.01 and then by 4096/2.5. For example, a value of 50 gives 50 ×
        // 0.01 × 4096 / 2.5 = 819.2, which is truncated to 819 and written to ReferenceTempLatch.
        double refTemp = (double)(newValue * 0.01 * 4096f / 2.5f);
        this.ReferenceTemperature = (int)(refTemp);
        this.ReferenceTempLatch.Set(ReferenceTemperature, false);
      }
    }

    /// <summary>
    /// Written to ADCStateLatch around each diagnostic read: BUSY before the read and IDLE after
    /// it.
    /// </summary>
    enum ADCState
    {
      IDLE = 0,
      BUSY = 1
    }

    enum StatusBits
    {
      /// <summary>
      /// Bit 1 of the status, enable and clear registers; it is separate from bit 0, which the
      /// interrupt properties always drop.
      /// </summary>
      OverTempStatus = 0x00000002  // FPGA over temperature status, 1=normal, read only
    };

    protected static class StatusBitsEnable
    {
      /// <summary>
      /// ORed into the enable value by InterruptEnableMask whenever the stored mask is non-zero.
      /// </summary>
      public const uint SRQEnable = 1;
    };
    
    /// <summary>
    /// Last count computed from cal-file row 3; it is written to ReferenceTempLatch each time that
    /// row changes.
    /// </summary>
    private int ReferenceTemperature = 0;

    public override void WriteCalFile(int fileN, BasicCalFile file)
    {
      
    }

    public override void ReadCalFile(int fileN, BasicCalFile file)
    {      
      
    }

    #region Generic Diagnostics Reading For All Modules

    /// <summary>
    /// Method for reading the ADC's internal to the FEC modules.
    /// </summary>
    /// <param name="diagMuxSelection">Selects which diagnostic register value is read.</param>
    /// <param name="scalingValue">Scale value carried up from the FEC levels.</param>
    /// <returns>A double of the scaled adc value.</returns>
    protected override double ReadDiagADC(uint diagMuxSelection, double scalingValue)
    {
      // Stays 0 when diagMuxSelection matches no case; the ADC is still marked IDLE afterwards.
      double value = 0;
      ushort registerValue = 0;

      // Method is busy reading states
      this.ADCStateLatch.Set((int)ADCState.BUSY, false);

      // Select input and divider
      switch (diagMuxSelection)
      {
        // The temperature channels each have their own latch. Counts are turned into volts by
        // ADCRefVoltage / ADCCountRange and then into a temperature by dividing by
        // VoltToTempScaleFactor.
        case ((uint)DiagSelectAddress.PsTemperature):
          {
            this.DiagPSTemperatureLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            value = value / (VoltToTempScaleFactor);
            break;
          }

        case ((uint)DiagSelectAddress.PsTemperature1):
          {
            this.DiagPSTemperatureLatch1.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            value = value / (VoltToTempScaleFactor);
            break;
          }

        case ((uint)DiagSelectAddress.FeTemperature):
          {
            this.DiagFETemperatureLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            value = value / (VoltToTempScaleFactor);
            break;
          }

        case ((uint)DiagSelectAddress.FeTemperature1):
          {
            this.DiagFETemperature1Latch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            value = value / (VoltToTempScaleFactor);
            break;
          }

        case ((uint)DiagSelectAddress.FeTemperature2):
          {
            this.DiagFETemperature2Latch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            value = value / (VoltToTempScaleFactor);
            break;
          }

        case ((uint)DiagSelectAddress.FeTemperature3):
          {
            this.DiagFETemperature3Latch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            value = value / (VoltToTempScaleFactor);
            break;
          }

        case ((uint)DiagSelectAddress.CsTemperature):
          {
            this.DiagCSTemperatureLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            value = value / (VoltToTempScaleFactor);
            break;
          }

        // The voltage channels all read the one DiagAnalogMulLatch, so the selection latch must be
        // written first; the selection made just before decides which signal is read.
        case ((uint)DiagSelectAddress.CS_PS_FEP3d3v):
          {
            this.DiagCS_PS_FEP3d3vLatch.Set(1, false);     // Select FEP_3.3V/2
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            // The count is turned into volts at the ADC and multiplied by the divider factor to
            // give the rail voltage. For example, a count of half of ADCCountRange gives 2.0 ×
            // ADCRefVoltage / 2.
            value = 2.0 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.FeP3d8v):
          {
            this.DiagFEP3d8vLatch.Set(1, false);     // Select FEP 3.8Vf/2.5
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 2.5 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.CsN3d3v):
          {
            this.DiagCSN3d3vLatch.Set(1, false);     // Select CS_N_3.3V/2
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 2.0 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.CsP3d3v):
          {
            this.DiagCSP3d3vLatch.Set(1, false);     // Select CSP_3.3V/2
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 2.0 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.CS_PSP10v):
          {
            this.DiagCS_PSP10vLatch.Set(1, false);     // Select PS|CSP_10.0V/6
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 6.0 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        // The current channels use no divider factor and return the ADC input voltage itself.
        case ((uint)DiagSelectAddress.RearP12vCurrent):
          {
            this.DiagRearP12vCurrentLatch.Set(1, false);    // Select Rear_+12V Current
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            break;
          }

        case ((uint)DiagSelectAddress.FeN5d2v):
          {
            this.DiagFEN5d2vLatch.Set(1, false);     // Select FEN_5.2V/3
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 3.0 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.FeN10v):
          {
            this.DiagPS_FEN10vLatch.Set(1, false);     // FEN_-10.0/5.22V
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            // Multiplies by the 5.22 divider named in the selection comment; the result is a
            // positive magnitude even though the rail is negative.
            value = 5.220000000000001 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.Caln5v):
          {
            this.DiagPS_CALN5vLatch.Set(1, false);     // Select PS|CALN_-5.0V/3
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 3.0 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.FeP5d3V):
          {
            this.DiagFEP5d3vLatch.Set(1, false);     // FEP_3.8V or 5.3V/3.49V
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            // Uses a 3.49 divider for this rail.
            value = 3.4899999999999998 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.CsP5v):
          {
            this.DiagCSP5vLatch.Set(1, false);     // Select CSP|Hall_5.0V/3.245
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 3.245 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.CsP20v):
          {
            this.DiagCSP20vLatch.Set(1, false);     // Select CSP_20.0V/11
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 11.0 * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.RearP3d3vCurrent):
          {
            this.DiagRearP3d3vCurrentLatch.Set(1, false);      // Rear_+3.3V Current
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = (value * ADCRefVoltage / ADCCountRange);
            break;
          }

        case ((uint)DiagSelectAddress.MATTP22v):
          {
            this.DiagMATTP22vLatch.Set(1, false);     // Select MATTP_|PS_22.0V/(43/3)
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            // The divider factor is 43/3, about 14.33. For example, a count of one tenth of
            // ADCCountRange gives about 1.433 × ADCRefVoltage.
            value = (43.0 / 3.0) * value * ADCRefVoltage / ADCCountRange;
            break;
          }

        case ((uint)DiagSelectAddress.FeCalComb):
          {
            // The amplitude sense signal is halved before the ADC, so the reading is doubled back
            // here.
            this.DiagFECalCombLatch.Set(1, false);     // 56.X or 87.5MHz Cal comb gen amplitude sensing/2
            this.DiagAnalogMulLatch.Get(ref registerValue);
            value = registerValue * 1.0;
            value = 2.0 * value * ADCRefVoltage / ADCCountRange;
            break;
          }
      }

      // Stop gathering diagnostic information
      this.ADCStateLatch.Set((int)ADCState.IDLE, false);

      return value;
    }
    
    #endregion Generic Diagnostics Reading For All Modules
  }
}
