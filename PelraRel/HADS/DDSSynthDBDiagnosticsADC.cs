/*
 * Reads a synthesizer board's diagnostic ADC channels through latches and turns the raw counts
 * into volts, degrees or ratios. Each property calls Get on its own latch and then either passes
 * the count to ConvertADCtoVoltage with that channel's divider resistors or divides it by a fixed
 * full-scale count. Bind must run before any property is read, because it binds all 21 latches to
 * the hardware manager. Nothing is cached, so every property read does a new latch Get.
 */
namespace HADS
{
  using System;

  /// <summary>
  /// Exposes getters only, so this class reads the diagnostic channels and never writes to them.
  /// </summary>
  public class DDSSynthDBDiagnosticsADC
    : LogicalMeasHW
  {
    /// <summary>
    /// The latch fields are public and assigned from outside. Each one must be non-null before Bind
    /// or a getter touches it, or the call throws NullReferenceException.
    /// </summary>
    public Latch ml_15V_P;
    public Latch ml_15V_N;
    public Latch ml_VrefA;
    public Latch ml_VrefB;
    public Latch ml_Veeaf;
    public Latch ml_Veesc2;
    public Latch ml_Veesd;
    public Latch ml_Vddcf;
    public Latch ml_Vcca;
    public Latch ml_Vddf;
    public Latch ml_Vdd18f;
    public Latch ml_Vfd33;
    public Latch ml_Vf31;
    public Latch ml_Veed;
    public Latch ml_DTemp_P;
    public Latch ml_DTemp_N;
    public Latch ml_AdcOffset;
    public Latch ml_AdcVcc;
    public Latch ml_AdcTemp;
    public Latch ml_AdcGain;
    public Latch ml_AdcVRef;

    /// <summary>
    /// adcCount starts at 0 and is passed by ref, so the value that gets converted is whatever the
    /// latch Get leaves in it.
    /// </summary>
    public double CH00_V15_P
    {
      get 
      {
        double ans;
        uint adcCount = 0;
        this.ml_15V_P.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans; 
      }
    }

    /// <summary>
    /// A negative rail reads through the sign path. Count 0xC40000 has bit 23 set and becomes
    /// -0x3C0000, which is -2.5 V. The 6x divider makes that -15 V, and the correction then gives
    /// about -16.226 V.
    /// </summary>
    public double CH01_V15_N
    {
      get 
      {
        double ans;
        uint adcCount = 0;
        this.ml_15V_N.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans; 
      }
    }

    public double CH02_VREFA
    {
      get 
      {
        double ans;
        uint adcCount = 0;
        this.ml_VrefA.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans;
      }
    }

    public double CH03_VREFB
    {
      get 
      {
        double ans;
        uint adcCount = 0;
        this.ml_VrefB.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans;
      }
    }

    public double CH04_VEEAF
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Veeaf.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans;
      }
    }

    public double CH05_VEESC2
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Veesc2.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans;
      }
    }

    public double CH06_VEESD
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Veesd.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans;
      }
    }

    public double CH07_VDDCF
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Vddcf.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans;
      }
    }

    public double CH08_VCCA
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Vcca.Get(ref adcCount);
        // A 1 to 1000 divider adds a gain of only 1.001 and gets no correction.
        ans = ConvertADCtoVoltage(adcCount, 1, 1000);
        return ans;
      }
    }

    public double CH09_VDDF
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Vddf.Get(ref adcCount);
        // This channel uses the same 1 to 1000 divider as CH08, so the result is close to the raw
        // input voltage.
        ans = ConvertADCtoVoltage(adcCount, 1, 1000);
        return ans;
      }
    }

    public double CH10_VDD18F
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Vdd18f.Get(ref adcCount);
        ans = ConvertADCtoVoltage(adcCount, 1, 1000);
        return ans;
      }
    }

    public double CH11_VFD_3_3
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Vfd33.Get(ref adcCount);
        // Gain here is 1.564.
        ans = ConvertADCtoVoltage(adcCount, 5.64, 10);
        return ans;
      }
    }

    public double CH12_VF_3_1
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Vf31.Get(ref adcCount);
        // This channel uses the same 5.64/10 divider as CH11. Count 0x3C0000 gives 2.5 V, which
        // becomes 3.91 V after the gain.
        ans = ConvertADCtoVoltage(adcCount, 5.64, 10);
        return ans;
      }
    }

    public double CH13_VEED
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_Veed.Get(ref adcCount);
        // The 50/10 pair means this channel also gets the linear correction inside
        // ConvertADCtoVoltage.
        ans = ConvertADCtoVoltage(adcCount, 50, 10);
        return ans;
      }
    }

    public double CH14_DTemp_P
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_DTemp_P.Get(ref adcCount);
        // Rseries 0 gives a divider gain of 1, so these channels read the raw input voltage.
        ans = ConvertADCtoVoltage(adcCount, 0, 1000);
        return ans;
      }
    }

    public double CH15_DTemp_N
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_DTemp_N.Get(ref adcCount);
        // This channel is read like CH14, so the value is the direct ADC input voltage.
        ans = ConvertADCtoVoltage(adcCount, 0, 1000);
        return ans;
      }
    }

    public double ADC_VOffset
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_AdcOffset.Get(ref adcCount);
        // Gain is 1 here, so the result is the ADC input in volts, with 0x780000 counts giving 5
        // V.
        ans = ConvertADCtoVoltage(adcCount, 0, 1000);
        return ans;
      }
    }

    public double ADC_Vcc
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_AdcVcc.Get(ref adcCount);
        // Full scale is counted against 0xC0000 rather than 0x780000, so 0x780000 counts read as
        // 10.
        ans = (double)(adcCount) / 0x000C0000;
        return ans;
      }
    }

    public double ADC_TempC
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_AdcTemp.Get(ref adcCount);
        // The temperature sensor is first read as a signed voltage with unit gain and then mapped
        // to degrees below.
        ans = ConvertADCtoVoltage(adcCount, 0, 1000);
        // Turns the sensor voltage into microvolts and applies 563 per degree around 168000 at 25
        // C; 0.168563 V gives 26 C.
        ans = (ans * 1e6 - 168000)/ 563 + 25;
        return ans;
      }
    }

    public double ADC_Gain
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_AdcGain.Get(ref adcCount);
        // Ratio to the nominal full-scale count, so 0x780000 gives 1.0.
        ans = (double)adcCount / 0x00780000; 
        return ans;
      }
    }

    public double ADC_VRef
    {
      get
      {
        double ans;
        uint adcCount = 0;
        this.ml_AdcVRef.Get(ref adcCount);
        // This uses the same 0xC0000 scale as ADC_Vcc, so 0x180000 counts give 2.0. No sign
        // handling is applied, so a count with bit 23 set reads as a large positive value.
        ans = (double)(adcCount) / 0x000C0000;
        return ans;
      }
    }

    /// <summary>
    /// Binds every latch in declaration order. This is the only setup the getters depend on.
    /// </summary>
    public override void Bind(HardwareManager hwMgr)
    {
      ml_15V_P.Bind(hwMgr);
      ml_15V_N.Bind(hwMgr);
      ml_VrefA.Bind(hwMgr);
      ml_VrefB.Bind(hwMgr);
      ml_Veeaf.Bind(hwMgr);
      ml_Veesc2.Bind(hwMgr);
      ml_Veesd.Bind(hwMgr);
      ml_Vddcf.Bind(hwMgr);
      ml_Vcca.Bind(hwMgr);
      ml_Vddf.Bind(hwMgr);
      ml_Vdd18f.Bind(hwMgr);
      ml_Vfd33.Bind(hwMgr);
      ml_Vf31.Bind(hwMgr);
      ml_Veed.Bind(hwMgr);
      ml_DTemp_P.Bind(hwMgr);
      ml_DTemp_N.Bind(hwMgr);
      ml_AdcOffset.Bind(hwMgr);
      ml_AdcVcc.Bind(hwMgr);
      ml_AdcTemp.Bind(hwMgr);
      ml_AdcGain.Bind(hwMgr);
      ml_AdcVRef.Bind(hwMgr);
    }

    /// <summary>
    /// Converts a 24-bit two's-complement ADC count to volts at the divider input, scaling by
    /// (Rseries + Rshunt) / Rshunt.
    /// </summary>
    private double ConvertADCtoVoltage(uint adcCount, double Rseries, double Rshunt)
    {
      double ans;
      // Bit 23 is the sign; 0xFFFFFF becomes -1 after subtracting 2^24.
      if ((adcCount & 0x00800000) != 0)
      {
        // The subtrahend is cast to double, so adcCount is promoted to double before subtracting.
        // Unsigned subtraction would wrap around instead of going negative.
        ans = (double)(adcCount - (double)0x1000000);  // Adjust for sign.
      }
      else
      {
        // Counts from 0 to 0x7FFFFF have bit 23 clear and are used unchanged as positive values.
        ans = adcCount;
      }
      // Full scale 0x780000 counts maps to 5 V; 0x3C0000 gives 2.5 V before the divider gain.
      ans = 5.0 * ans / 0x780000;
      // For 50 and 10 the gain is 6, so 2.5 V reads as 15 V before correction.
      ans = ans * (Rseries + Rshunt) / Rshunt;
      // Only the 50/10 divider gets this linear correction; 15 V becomes about 16.566 V.
      // Tolerances allow for floating-point inputs.
      if (Math.Abs(Rseries - 50) < 0.001 && Math.Abs(Rshunt - 10) < 0.001)
      {
        // The correction runs after the divider gain is applied, so its offset of 0.17 is added in
        // volts at the divider input.
        ans = ans * 1.093055192 + 0.17;
      }
      return ans;
    }

  }
}
