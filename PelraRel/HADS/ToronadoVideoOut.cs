/*
 * Drives the analog video and reconstructed IF output. Bind looks up the digital IF and
 * audio-control objects by name and binds the latches, so it must run before any other method,
 * which all dereference those objects. SetVideoOut turns output type, scale and reference level
 * into an offset, a gain exponent, a DAC shift and attenuation, and a recon gain. It writes these
 * to the digital IF, the offset DAC latch and the audio control, then enables the reconstructed
 * IF. CleanVideoOut turns that IF off again.
 */
using System;
using PelraRel.Physics;


namespace HADS
{
  /// <summary>
  /// Encapsulates the Toronado Video out and Reconstructed IF devices
  /// </summary>
  public class ToronadoVideoOut : LogicalMeasHW
  {
    #region Data
    public Latch ml_gate_neg_inf, ml_dac_offs1, ml_dac_final_shift, ml_dacSel_dacInvMsb, ml_dac_off_sel, ml_dac_off_swp;
    public Latch ml_dac_output_hold;
    private bool m_ValidHardware;
    private bool m_isT2Hardware;
    private HADS.SigAcq.ToronadoDigitalIf m_toronadoDigitalIF;
    private ToronadoAudioControl m_toronadoAudioControl;
    #endregion

    #region public properties
    public bool ValidHardware
    {
      get { return m_ValidHardware; }
    }
    public bool isT2Hardware
    {
      get { return m_isT2Hardware; }
    }
    #endregion

    #region public methods
    /// <summary>
    /// Binds to the digital IF registers.
    /// </summary>
    /// <exception cref="System.Exception">
    /// thrown if hardware does not validate
    /// </exception>
    public override void Bind(HardwareManager hwMgr)
    {
      m_toronadoDigitalIF = hwMgr.GetHardware("ToronadoDigitalIf") as HADS.SigAcq.ToronadoDigitalIf;
      m_toronadoAudioControl = hwMgr.GetHardware("DIFAudioControl") as ToronadoAudioControl;
      ml_gate_neg_inf.Bind(hwMgr);
      ml_dac_offs1.Bind(hwMgr);
      ml_dac_final_shift.Bind(hwMgr);
      ml_dacSel_dacInvMsb.Bind(hwMgr);
      ml_dac_off_sel.Bind(hwMgr);
      ml_dac_off_swp.Bind(hwMgr);
      ml_dac_output_hold.Bind(hwMgr);
      // ValidHardware is stored before the throw, so a caller that catches the exception still
      // reads false.
      m_ValidHardware = (m_toronadoDigitalIF != null);
      // Clearing this on every bind selects the non-T2 branches below: zero final-shift and select
      // latches, and an uninverted recon gain.
      m_isT2Hardware = false;
      if (!m_ValidHardware)
        throw new Exception("Hardware validation error: no Toronado DIF is found!");
    }

    /// <summary>
    /// Initialize class data items to default values.  This function does not modify the hardware.
    /// </summary>
    public override void Init()
    {
    } // function Init()

    /// <summary>
    /// Sets video out
    /// </summary>
    /// 
    /// <param name="analogOutType">
    /// See AnalogOutType
    /// </param>
    /// 
    /// <param name="scaleType">
    /// See ScaleType
    /// </param>
    /// 
    /// <param name="scalePerDiv">
    /// scale per division in dB or voltage depending on scaleType
    /// </param>
    /// 
    /// <param name="refLevel">
    /// Reference level in dBm
    /// </param>
    public void SetVideoOut(AnalogOutType analogOutType, ScaleType scaleType, double scalePerDiv,
      double refLevel, double bValue, double attenuationValue, bool zeroSpanState)
    {
      if (isT2Hardware)
      {
        switch (analogOutType)
        {
          case AnalogOutType.Neg_IF:
            ml_dac_final_shift.Set(1, false);
            ml_dacSel_dacInvMsb.Set(1, false);
            break;
          case AnalogOutType.Pos_IF:
            ml_dac_final_shift.Set(2, false);
            ml_dacSel_dacInvMsb.Set(1, false);
            break;
          case AnalogOutType.POS_PEAK:
          case AnalogOutType.NEG_PEAK:
            ml_dac_final_shift.Set(1, false);
            ml_dacSel_dacInvMsb.Set(1, false);
            break;
          default:
            ml_dac_final_shift.Set(0, false);
            ml_dacSel_dacInvMsb.Set(0, false);
            break;
        }
      }
      else
      {
        ml_dac_final_shift.Set(0, false);
        ml_dacSel_dacInvMsb.Set(0, false);
      }
      // actualB stays 0 for output types other than the two IF and two peak types, which clears
      // PreVbwMuxOffset1.
      double yRef = 0;
      ushort actualB = 0;
      // Note: Force the scaling for peak mode video output
      if (analogOutType == AnalogOutType.NEG_PEAK)
      {
        // Peak modes override the caller's scale: negative peak is always log, positive peak
        // always linear.
        scaleType = ScaleType.LOG;
      }

      if (analogOutType == AnalogOutType.POS_PEAK)
      {
        scaleType = ScaleType.LIN;
      }

      if (analogOutType == AnalogOutType.POS_PEAK ||
         analogOutType == AnalogOutType.Neg_IF ||
         analogOutType == AnalogOutType.Pos_IF ||
         analogOutType == AnalogOutType.NEG_PEAK)
      {
        if (scaleType == ScaleType.LOG)
        {
          if (scalePerDiv < 2)
            yRef = scalePerDiv;
          else
            yRef = 2;
        }
        else
        {
          yRef = 0.828;
        }

        //
        // Adjust Level
        //
        if (analogOutType == AnalogOutType.NEG_PEAK)
          refLevel = -10.0 + attenuationValue;

        // Example: bValue 0, refLevel 0, log at 1 dB/div gives yRef 1, bValue 192.659 and actualB
        // about 32597.
        bValue = bValue + 192.659 - refLevel;
        actualB = (ushort)((bValue - yRef) / 0.005879492);
      }

      m_toronadoDigitalIF.PreVbwMuxOffset1 = actualB;

      int n = 0;
      double vbwGain;
      if (scaleType == ScaleType.LOG)
      {
        m_toronadoDigitalIF.PreDist1 = 0;
        // Preset value
        if (scalePerDiv <= 0)
          scalePerDiv = 1;
        // scalePerDiv is clamped to (0, 20]; negative peak then forces 19.27.
        if (scalePerDiv > 20)
          scalePerDiv = 20;
        if (analogOutType == AnalogOutType.NEG_PEAK)
          scalePerDiv = 19.27;

        // n is the largest power of two that keeps vbwGain at or above 1.1. For 10 dB/div,
        // 192.6592/110 is 1.75, so n is 0 and vbwGain is 1.9266. For 1 dB/div, n is 4 and vbwGain
        // is about 1.204.
        n = (int)(Math.Floor(Math.Log(192.6592 / (11 * scalePerDiv), 2)));
        if (n < 0)
          n = 0;
        vbwGain = 192.6592 / (10 * scalePerDiv) / (Math.Pow(2, n));    // range is 1.1V to 2.2V
        m_toronadoDigitalIF.PreVbwGain1 = (uint)n;
      }
      else
      {
        // Linear scale uses a fixed gain of 1.1 and no gain exponent.
        m_toronadoDigitalIF.PreDist1 = 2;
        m_toronadoDigitalIF.PreVbwGain1 = 0;
        vbwGain = 1.1;
      }

      m_toronadoDigitalIF.PostDist1 = 0;
      m_toronadoDigitalIF.FiltAcum1 = 1;

      double dacOutput = 0;
      uint n2 = m_toronadoDigitalIF.InterpScale;
      uint n3 = m_toronadoDigitalIF.DecFine;
      // This depends on InterpScale and DecFine already held by the digital IF, so those must be
      // set before this call.
      dacOutput = Math.Pow(2, n2) * vbwGain / (Math.Pow((n3 + 1), 2));


      // Setup of the Offset Dac
      short n4 = 0;
      if (scaleType == ScaleType.LOG)
      {
        // Example: 10 dB/div, n 0, yRef 2 and dacOutput 1.9266 give yFactor of about 0.4706, so n4
        // is about 15419.
        double dBmPerDivTolerance = 10.0 * scalePerDiv + yRef;
        double vRef = 192.6592 / Math.Pow(2, n);
        double yFactor = (vRef - dBmPerDivTolerance) / (10.0 * scalePerDiv * dacOutput);
        n4 = (short)(Math.Pow(2, 15) * yFactor);
      }
      else
      {
        n4 = 0;
      }
      ml_dac_offs1.Set(n4, false);

      // One halving or doubling step moves dacOutput into [1.1, 2.2) only if it started between
      // 0.55 and 4.4.
      if (dacOutput >= 2.2)
      {
        m_toronadoDigitalIF.DacShift1 = 1;
        dacOutput /= 2;
      }
      else if (dacOutput < 1.1)
      {
        m_toronadoDigitalIF.DacShift1 = 3;
        dacOutput *= 2.0;
      }
      else
        m_toronadoDigitalIF.DacShift1 = 0;

      double n5 = 0;
      // Above 1.65 the attenuator scales the level by 2/3. 1.9266 becomes 1.2844, which gives n6 =
      // floor(403.16 * 0.2174 + 0.5) = 88.
      if (dacOutput >= 1.1 && dacOutput <= 1.65)
      {
        m_toronadoDigitalIF.DacAttn = 0;
        n5 = dacOutput;
      }
      else
      {
        m_toronadoDigitalIF.DacAttn = 1;
        n5 = (2.0 / 3.0 * dacOutput);
      }
      short n6;
      if (isT2Hardware)
        n6 = (short)(255 - Math.Floor(403.16 * (n5 - 1.067) + 0.5));
      else
        n6 = (short)(Math.Floor(403.16 * (n5 - 1.067) + 0.5));

      // Clamping keeps the recon gain within the 0 to 255 range used here.
      if (n6 > 255)
      {
        n6 = 255;
      }
      else if (n6 < 0)
      {
        n6 = 0;
      }
      m_toronadoAudioControl.ReconGain = (uint)n6;
      // video average off
      m_toronadoDigitalIF.PreVbw1 = 0;
      // The gain and DAC settings above are written before the reconstructed IF is set up and
      // enabled.
      m_toronadoDigitalIF.SetupReconstructedIF(true, zeroSpanState);
      m_toronadoAudioControl.ReconstructedIfEnabled = true;
    } // function SetVideoOut()

    /// <summary>
    /// Cleans up video out and reconstructed IF devices
    /// </summary>
    public void CleanVideoOut()
    {
      // Only the reconstructed IF is switched off; the gain, offset and shift registers keep their
      // last values.
      m_toronadoDigitalIF.SetupReconstructedIF(false, false);
      m_toronadoAudioControl.ReconstructedIfEnabled = false;
    } // function CleanVideoOut()

    public void HoldVideoOut()
    {
      // Only the hold bit is set; nothing in this class clears it.
      m_toronadoDigitalIF.DacOutputHold = 1;
    }
    #endregion
  }
}
