/*
 * Turns a decimal frequency into a latch value and splits it across three latches (low, mid,
 * high), each holding one digit in base LatchFullValue. Bind must run first, since it parses both
 * value strings and binds the latches. RefFreq must also be set to a nonzero value before any
 * conversion. Set writes the latches only when the requested frequency differs from the last one
 * written.
 */
namespace HADS
{

    public class DDSFrequency
      : LogicalMeasHW
    {
      private double m_RefFreq;
      public string FullDecimalValue;
      public string LatchFullValue;

      public Latch ml_FreqLow;
      public Latch ml_FreqMid;
      public Latch ml_FreqHigh;

      public DDSFrequency()
      {
        this.m_RefFreq = 0;
      }

      public double RefFreq
      {
        set
        {
          if (value != this.m_RefFreq)
          {
            this.m_RefFreq = value;
          }
        }
      }

      private decimal m_Freq;
      private decimal m_FullValueD;

      private decimal m_LatchFullValueD;

      public override void Bind(HardwareManager hwMgr)
      {
        this.m_FullValueD = decimal.Parse(this.FullDecimalValue);
        this.m_LatchFullValueD = decimal.Parse(this.LatchFullValue);
        ml_FreqHigh.Bind(hwMgr);
        ml_FreqMid.Bind(hwMgr);
        ml_FreqLow.Bind(hwMgr);
      }

      public virtual void Set(decimal freq, bool rawFreqValue = false)
      {
        uint freqHigh;
        uint freqMid;
        uint freqLow;

        // In raw mode, freq is already a latch value. It is converted back to a frequency only to
        // compare it with m_Freq, and that frequency is what gets stored.
        bool freqChange = (freq != this.m_Freq && !rawFreqValue);
        decimal rawFreq = 0;
        if (freqChange == false && rawFreqValue == true)
        {
            rawFreq = ConvertLatchValueToFreq(freq);
            freqChange = (rawFreq != this.m_Freq);
        }

        if (freqChange == true)
        {
          this.GetLatchValues(freq, out freqLow, out freqMid, out freqHigh, rawFreqValue);
          this.ml_FreqLow.Set(freqLow);
          this.ml_FreqMid.Set(freqMid);
          this.ml_FreqHigh.Set(freqHigh);

          if (!rawFreqValue)
          {
            this.m_Freq = freq;
          }
          else
          {
            this.m_Freq = rawFreq;
          }
        }
      }

      public void GetLatchValues(decimal freq, out uint freqLow, out uint freqMid, out uint freqHigh, bool rawValue = false)
      {
        decimal latchValue;
        if (!rawValue)
        {
          latchValue = this.ConvertFreqToLatchValue(freq);
        }
        else
        {
          latchValue = freq;
        }
        // Example with LatchFullValue 256 and latch value 70000.5: low = 112, then 273.44 gives
        // mid = 17, then 1.07 gives high = 1, and 1*65536 + 17*256 + 112 = 70000.
        freqLow = (uint)(latchValue % m_LatchFullValueD); latchValue /= m_LatchFullValueD;
        freqMid = (uint)(latchValue % m_LatchFullValueD); latchValue /= m_LatchFullValueD;
        freqHigh = (uint)latchValue;
      }

      public decimal ConvertFreqToLatchValue(decimal freq)
      {
        // Adding 0.5 makes the truncating uint casts in GetLatchValues round to the nearest step.
        decimal ans = this.m_FullValueD * (freq / (decimal)this.m_RefFreq) + .5M;
        if (freq < 0)
        {
          // A negative frequency gives a negative product, so twice the full value is added to
          // make it positive.
          ans += this.m_FullValueD * 2;
        }
        return ans;
      }

      public decimal ConvertLatchValueToFreq(decimal latch)
      {
        // Reverses ConvertFreqToLatchValue for non-negative frequencies by removing the 0.5
        // rounding offset.
        return(latch - 0.5M) / this.m_FullValueD * (decimal)this.m_RefFreq;
      }

      public decimal GetMinFreqIncrement()
      {
        // This is the frequency width of one latch-value step.
        return ((decimal)this.m_RefFreq) / m_FullValueD;
      }

    }
}
