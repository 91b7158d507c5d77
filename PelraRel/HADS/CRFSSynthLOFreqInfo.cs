/*
 * Works out the LO frequency from Freq and a divider. Below the HET band break, Freq is shifted by
 * an offset; the sum is then multiplied by a divider chosen from floor(Freq / 1000). FracNFreq
 * reports half of that LO frequency. Both setters are empty, so assignments are ignored. The break
 * frequency and offset are plain stored values that should be set before reading.
 */
using System;
using System.Numerics;
using PelraRel.Physics.Logging;
using PelraRel.Physics;
using PelraRel.SA.BackusDsp;

namespace HADS
{
   public class CRFSSynthLOFreqInfo : LOFreqInfo, ICloneable
   {
      public CRFSSynthLOFreqInfo()
      {
      }

      public override double FracNFreq
      {
         get
         {
            return LOFreq / 2.0;
         }
         set
         {
         }
      } // of FracNFreq

      public override double LOFreq
      {
         get
         {
            double lofreq = 0;
            // Freq / 1000 is floored and compared with the break / 1000, which is not floored. For
            // example, with Freq 1999.5 and break 2000, 1 < 2, so the offset is applied.
            if (Math.Floor(Freq / 1000) < HETBandBreakFrequency / 1000)
            {
               lofreq = Freq + HETBandFrequencyOffset;
            }
            else
            {
               lofreq = Freq;
            }

            // Example: below the break, with Freq 100 and offset 10, the divider is 2, so this
            // returns (100 + 10) * 2 = 220.
            return lofreq * this.DividerSetting;
         }
         set
         {
         }
      } // of LOFreq

      public virtual int DividerSetting
      {
         get
         {

            // Divider bands, in units of Freq / 1000: below the break gives 2, then below 750000
            // gives 8, below 1500000 gives 4, below 3000000 gives 2, otherwise 1. For example,
            // Freq 1e9 gives div 1000000, so 4 when above the break.
            int div = (int)(Math.Floor(Freq / 1000));
            if (div < HETBandBreakFrequency / 1000)
            {
               return 2;
            }
            else
               if (div < 750000.0)
            {
               return 8;
            }
            else
               if (div < 1500000.0)
            {
               return 4;
            }
            else
               if (div < 3000000.0)
            {
               return 2;
            }
            else
            {
               return 1;
            }

         }
      } // of DividerSetting

      public virtual double HETBandBreakFrequency
      {
         get { return m_HETBandBreakFrequency; }
         set { m_HETBandBreakFrequency = value; }
      }

      public virtual double HETBandFrequencyOffset
      {
         get { return m_HETBandFrequencyOffset; }
         set { m_HETBandFrequencyOffset = value; }
      }

      /// <summary>
      /// Both fields default to 0, so for non-negative Freq no value falls below the break until
      /// one is set.
      /// </summary>
      double m_HETBandBreakFrequency;
      double m_HETBandFrequencyOffset;
   } // of CRFSSynthLOFreqInfo

} // of HADS
