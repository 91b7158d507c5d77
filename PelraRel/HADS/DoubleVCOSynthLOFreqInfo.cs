/*
 * LO frequency is Freq plus IFFreq for RF bands up to 8, and Freq minus IFFreq above that. When
 * enabled, a small band-dependent offset is subtracted. The offset is on only when the segment is
 * a DoubleVCOSynthLODataAcqSegment whose LOFreqOffset is true. Setting LOFreq rebuilds Freq by
 * undoing the IF step alone.
 */
using System.Numerics;
using PelraRel.Physics.Logging;
using PelraRel.Physics;
using PelraRel.SA.BackusDsp;

namespace HADS
{
   public class DoubleVCOSynthLOFreqInfo : SynergySynthLOFreqInfo
   {
      public DoubleVCOSynthLOFreqInfo(LODataAcqSegment loDataAcqSegment) : base(loDataAcqSegment)
      {
         m_OffsetLOFreq = false;
         // Any other segment type makes the cast yield null, so the offset stays off.
         DoubleVCOSynthLODataAcqSegment seg = loDataAcqSegment as DoubleVCOSynthLODataAcqSegment;
         if (null != seg)
         {
            if (true == seg.LOFreqOffset)
            {
               m_OffsetLOFreq = true;
            } // if
         } // if
      } // DoubleVCOSynthLOFreqInfo

      public override double LOFreq
      {
         get
         {
            double tmpLOFreq;
            double loFreqOffest = 0.0;

            if (RFBand <= 8)
            {
                tmpLOFreq = Freq + IFFreq;
            }
            else
            {
                tmpLOFreq = Freq - IFFreq;
            }

            if (m_OffsetLOFreq)
            {
                // offset LO freq
                if (1 == this.RFBand)
                {
                    // Band 1 subtracts twice the offset used by the other bands.
                    loFreqOffest = 2.3841858;
                }
                else
                {
                    // Example: band 3, Freq 1000, IFFreq 100, offset on gives 1100 − 1.1920929 =
                    // 1098.8079071.
                    loFreqOffest = 1.1920929;
                }
            } // if m_OffsetLOFreq


            return tmpLOFreq - loFreqOffest;
         } // LOFreq get
         set
         {
            if (RFBand <= 8)
            {
               // The offset is not added back, so when it is enabled, reading LOFreq after setting
               // it returns the set value minus the offset.
               Freq = value - IFFreq;
            }
            else
            {
               Freq = value + IFFreq;
            }
         } // LOFreq set
      } // LOFreq

      private bool m_OffsetLOFreq;
   } // DoubleVCOSynthLOFreqInfo

} // HADS
