/*
 * Selects the PLL loop-gain code for one LO acquisition segment. LoopGain sets two
 * DoubleVCOLiteSynthLOFreqInfo objects to the segment's acquisition start and stop frequencies and
 * reads back each VCOFreq. It then classifies the midpoint of those two VCO frequencies against an
 * ordered chain of limits, and throws when the midpoint fits no range.
 */
using System;
using PelraRel.Physics;
using HADS;

namespace HADS
{
    public class DoubleVCOLiteSynthesizerRev2 : DoubleVCOLiteSynthesizer
    {
        protected override int LoopGain(LODataAcqSegment loSegment)
        {
            ushort usLoopGain = 0; // used for the PLL chip

            DoubleVCOLiteSynthLOFreqInfo info = new DoubleVCOLiteSynthLOFreqInfo(loSegment);

            info.Freq = loSegment.DataAcqStart.Freq;
            double maxVCOFreq = info.VCOFreq;

            DoubleVCOLiteSynthLOFreqInfo infoStop = new DoubleVCOLiteSynthLOFreqInfo(loSegment);
            infoStop.Freq = loSegment.DataAcqStop.Freq;
            double stopVCOFreq = infoStop.VCOFreq;
            // Midpoint of the start and stop VCO frequencies. For example, 2.2E9 and 2.4E9 give
            // 2.2E9 + 0.2E9 / 2 = 2.3E9, and swapping start and stop gives the same result.
            double midFreq = maxVCOFreq + ((stopVCOFreq - maxVCOFreq) / 2);

            // The first matching branch wins, so where ranges meet, the order of these tests
            // decides the code.
            if ((midFreq) <= LowEndVCOBreakF1)
	        {
                usLoopGain = 6; 
            }        
            else if ((midFreq) > LowEndVCOBreakF1 && (midFreq) <= 2.3E9)
            {                
                usLoopGain = 7;
            }
            else if((midFreq) > 2.3E9 && (midFreq) <= LowEndVCOBreakF0)
            {                
                usLoopGain = 4;
            }               
            else if((midFreq) > LowEndVCOBreakF0 && (midFreq) <= LowEndVCOBreakF)
            {                
                usLoopGain = 5;
            }           
            else if ((midFreq) > LowEndVCOBreakF &&  (midFreq) <= 2.9E9)
            {
                usLoopGain = 5;
            }                    
            else if ((midFreq) > 2.9E9 && loSegment.VCOBand == 0)  //enter low band
            {           
                usLoopGain = 2;
            }
            else if ((midFreq) <= 3.2E9 && loSegment.VCOBand == 1) //enter high band
            {                
                usLoopGain = 1; // loop gain = 1
            }                    
            else if ((midFreq) > 3.2E9 && (midFreq) <= 3.4E9)            
           {
               usLoopGain = 14;
           }            
            else if ((midFreq) > 3.4E9 && (midFreq) <= 3.6E9)           
           {
               usLoopGain = 14;
           }
            else if ((midFreq) > 3.6E9 && (midFreq) <= HighEndVCOBreakF)
            {
                usLoopGain = 14;
            }
            else if ((midFreq) > HighEndVCOBreakF && (midFreq) <= InitialStartFreq)
            {
                usLoopGain = 13;
            }
            else if ((midFreq) > InitialStartFreq && (midFreq) <= HighEndVCOFreqH)
            {
                usLoopGain = 10;
            }
            else
            {
                // Reached when the midpoint matches none of the ranges above, for example a
                // midpoint above HighEndVCOFreqH.
                throw new System.Exception(string.Format("LoopGain(): Invalid VCOFreq = {0}", midFreq));
            }

            return usLoopGain;
        }
    }

}
