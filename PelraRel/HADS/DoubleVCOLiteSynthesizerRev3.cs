/*
 * Refines the DoubleVCOLiteSynthesizerRev2 loop-gain choice and splits the frequency retrace
 * between LO segments into pieces that each stay in one VCO band and one loop-gain region.
 * LoopGain picks a gain from the midpoint VCO frequency as the base class does, but splits its
 * lowest range by LOMode and moves one boundary to 2.325E9. CalcTransitionSegments sends segments
 * whose TGStart differs from TGStop to CalcRetraceSegments. That method gets a transition from
 * CalcTransitionSegment, splits it at a band edge when its start lies outside its band's range,
 * and passes each part to BreakSegmentsBasedLoopGain. All splitting works by overwriting
 * loSegment.Stop.VCOFreq and nextLoSegment.Start.VCOFreq (and VCOBand) and then recomputing the
 * transition, so both arguments come back changed.
 */
using System;
using System.Collections;
using PelraRel.Physics;
using HADS;

namespace HADS
{
    public class DoubleVCOLiteSynthesizerRev3 : DoubleVCOLiteSynthesizerRev2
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
            double midFreq = maxVCOFreq + ((stopVCOFreq - maxVCOFreq) / 2);

            // Only this lowest range depends on LOMode: LowSide gives 6 and HighSide gives 7. With
            // any other LOMode value, a midpoint here falls through to the later tests.
            if ((midFreq) <= LowEndVCOBreakF1 && loSegment.LOMode == LOMode.LowSide)
	        {
                usLoopGain = 6; 
            }        
            else if ((midFreq) <= LowEndVCOBreakF1 && loSegment.LOMode == LOMode.HighSide)
            {
                usLoopGain = 7;
            }
            
            else if ((midFreq) > LowEndVCOBreakF1 && (midFreq) <= 2.325E9) 
            {                
                usLoopGain = 7;
            }
            else if((midFreq) > 2.325E9 && (midFreq) <= LowEndVCOBreakF0)
            {                
                usLoopGain = 4;
            }               
            else if((midFreq) > LowEndVCOBreakF0 && (midFreq) <= LowEndVCOBreakF)
            {                
                usLoopGain = 5;
            }
            else if ((midFreq) > LowEndVCOBreakF && (midFreq) <= 2.9E9)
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
                throw new System.Exception(string.Format("LoopGain(): Invalid VCOFreq = {0}", midFreq));
            }

            return usLoopGain;
        }
       
        protected override LODataAcqSegment[] CalcTransitionSegments(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment)
        {
            // A segment with equal TGStart and TGStop keeps the inherited transition calculation,
            // and any other segment goes through the retrace splitting below.
            if (loSegment.TGStart == loSegment.TGStop)
            {
                return base.CalcTransitionSegments(loSegment, nextLoSegment);
            }
            else
            {
                return CalcRetraceSegments(loSegment, nextLoSegment);
            }
        }

        protected override LODataAcqSegment[] CalcRetraceSegments(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment)
        {
            // Collects every piece the BreakSegmentsBasedLoopGain calls add. Their return values
            // are ignored, and this list becomes the result.
            ArrayList arrLOSegments = new ArrayList();

            LODataAcqSegment transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);

            if (transitionSegment.VCOBand == 0)
            {
                // A band-0 transition whose start lies inside the low-end VCO range stays in one
                // band and is split only at the low-end gain breaks.
                if ((transitionSegment.Start.VCOFreq >= LowEndVCOFreqL) && (transitionSegment.Start.VCOFreq <= LowEndVCOFreqH))
                {
                    BreakSegmentsBasedLoopGain(transitionSegment, loSegment, nextLoSegment, arrLOSegments, LowEndVCOBreakF0);
                }
                else
                {
                    // Otherwise the retrace crosses bands. First a transition is computed toward
                    // LowEndVCOFreqH with nextLoSegment in band 1 and split at HighEndVCOBreakF.
                    // Then loSegment's stop is moved to LowEndVCOFreqH, and a band-0 transition to
                    // the saved stop frequency is split at the low-end breaks.
                    double fPreviousStopFreq = transitionSegment.Stop.VCOFreq;

                    nextLoSegment.Start.VCOFreq = LowEndVCOFreqH;
                    nextLoSegment.VCOBand = 1;

                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);

                    BreakSegmentsBasedLoopGain(transitionSegment, loSegment, nextLoSegment, arrLOSegments, HighEndVCOBreakF);

                    // This write is not undone, so loSegment.Stop.VCOFreq stays at LowEndVCOFreqH
                    // after the method returns, while nextLoSegment's start frequency and band are
                    // put back.
                    loSegment.Stop.VCOFreq = LowEndVCOFreqH;
                    nextLoSegment.Start.VCOFreq = fPreviousStopFreq;
                    nextLoSegment.VCOBand = 0;

                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);

                    BreakSegmentsBasedLoopGain(transitionSegment, loSegment, nextLoSegment, arrLOSegments, LowEndVCOBreakF0);
                }
            }

            // Not an else: this tests the latest transitionSegment, which the band-0 branch may
            // have replaced. Whether this block also runs therefore depends on the VCOBand that
            // CalcTransitionSegment gives that last piece.
            if (transitionSegment.VCOBand == 1)
            {
                if ((transitionSegment.Start.VCOFreq >= HighEndVCOFreqL) && (transitionSegment.Start.VCOFreq <= HighEndVCOFreqH))
                {
                    BreakSegmentsBasedLoopGain(transitionSegment, loSegment, nextLoSegment, arrLOSegments, HighEndVCOBreakF);
                }
                else
                {
                    // Mirror of the band-0 case: a band-0 transition toward HighEndVCOFreqL is
                    // split at the low-end breaks. Then a band-1 transition from HighEndVCOFreqL
                    // to the saved stop is split at HighEndVCOBreakF, and loSegment.Stop.VCOFreq
                    // is left at HighEndVCOFreqL.
                    double fPreviousStopFreq = transitionSegment.Stop.VCOFreq;

                    nextLoSegment.Start.VCOFreq = HighEndVCOFreqL;
                    nextLoSegment.VCOBand = 0;

                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);

                    BreakSegmentsBasedLoopGain(transitionSegment, loSegment, nextLoSegment, arrLOSegments, LowEndVCOBreakF0);

                    loSegment.Stop.VCOFreq = HighEndVCOFreqL;
                    nextLoSegment.Start.VCOFreq = fPreviousStopFreq;
                    nextLoSegment.VCOBand = 1;

                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);

                    BreakSegmentsBasedLoopGain(transitionSegment, loSegment, nextLoSegment, arrLOSegments, HighEndVCOBreakF);
                }
            }

            return (LODataAcqSegment[])arrLOSegments.ToArray(typeof(LODataAcqSegment));
        }

        /// <summary>
        /// Appends the transition to arrLOSegments, split at the gain breaks of one VCO band, and
        /// returns everything the list then holds, including pieces added by earlier calls. BreakF
        /// chooses the band and must be exactly LowEndVCOBreakF0 or HighEndVCOBreakF; any other
        /// value adds nothing. Each split follows the same steps: save the stop frequency, move
        /// nextLoSegment's start to the break and recompute, then set loSegment's stop to the
        /// break, restore the saved start and recompute.
        /// </summary>
        protected override LODataAcqSegment[] BreakSegmentsBasedLoopGain(LODataAcqSegment transitionSegment, LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment, ArrayList arrLOSegments, double BreakF)
        {
            if (BreakF == LowEndVCOBreakF0)
            {
                // Single crossing of LowEndVCOBreakF1 in either direction, split only when start
                // and stop differ by more than 50000000. A 40000000 span across LowEndVCOBreakF1
                // is not split by this branch.
                if (Math.Abs(transitionSegment.Start.VCOFreq - transitionSegment.Stop.VCOFreq) > 50000000
                    && ((transitionSegment.Start.VCOFreq >= LowEndVCOFreqL && transitionSegment.Start.VCOFreq <= LowEndVCOBreakF1
                    && transitionSegment.Stop.VCOFreq > LowEndVCOBreakF1 && transitionSegment.Stop.VCOFreq <= LowEndVCOBreakF0)
                || (transitionSegment.Start.VCOFreq >= LowEndVCOBreakF1 && transitionSegment.Start.VCOFreq <= LowEndVCOBreakF0
                && transitionSegment.Stop.VCOFreq >= LowEndVCOFreqL && transitionSegment.Stop.VCOFreq < LowEndVCOBreakF1)))
                {
                    double fPreviousStopFreq = transitionSegment.Stop.VCOFreq;
                    nextLoSegment.Start.VCOFreq = LowEndVCOBreakF1;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);

                    loSegment.Stop.VCOFreq = LowEndVCOBreakF1;
                    nextLoSegment.Start.VCOFreq = fPreviousStopFreq;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);
                }
                else if (transitionSegment.Start.VCOFreq >= LowEndVCOFreqL && transitionSegment.Start.VCOFreq <= LowEndVCOBreakF1
                    && transitionSegment.Stop.VCOFreq >= LowEndVCOBreakF0 && transitionSegment.Stop.VCOFreq <= LowEndVCOFreqH)
                {
                    double fPreviousStopFreq = transitionSegment.Stop.VCOFreq;
                    nextLoSegment.Start.VCOFreq = LowEndVCOBreakF1;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);

                    loSegment.Stop.VCOFreq = LowEndVCOBreakF1;
                    nextLoSegment.Start.VCOFreq = LowEndVCOBreakF0;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);
                    loSegment.Stop.VCOFreq = LowEndVCOBreakF0;
                    nextLoSegment.Start.VCOFreq = fPreviousStopFreq;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);
                }
                else if (Math.Abs(transitionSegment.Start.VCOFreq - transitionSegment.Stop.VCOFreq) > 50000000
                    && ((transitionSegment.Start.VCOFreq >= LowEndVCOBreakF1 && transitionSegment.Start.VCOFreq <= LowEndVCOBreakF0
                && transitionSegment.Stop.VCOFreq > LowEndVCOBreakF0 && transitionSegment.Stop.VCOFreq <= LowEndVCOFreqH)
                || (transitionSegment.Start.VCOFreq >= LowEndVCOBreakF0 && transitionSegment.Start.VCOFreq <= LowEndVCOFreqH
                && transitionSegment.Stop.VCOFreq >= LowEndVCOBreakF1 && transitionSegment.Stop.VCOFreq < LowEndVCOBreakF0)))
                {
                    double fPreviousStopFreq = transitionSegment.Stop.VCOFreq;
                    nextLoSegment.Start.VCOFreq = LowEndVCOBreakF0;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);

                    loSegment.Stop.VCOFreq = LowEndVCOBreakF0;
                    nextLoSegment.Start.VCOFreq = fPreviousStopFreq;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);
                }
                else if (transitionSegment.Start.VCOFreq >= LowEndVCOBreakF0 && transitionSegment.Start.VCOFreq <= LowEndVCOFreqH
                && transitionSegment.Stop.VCOFreq >= LowEndVCOFreqL && transitionSegment.Stop.VCOFreq <= LowEndVCOBreakF1)
                {
                    double fPreviousStopFreq = transitionSegment.Stop.VCOFreq;
                    nextLoSegment.Start.VCOFreq = LowEndVCOBreakF0;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);

                    loSegment.Stop.VCOFreq = LowEndVCOBreakF0;
                    nextLoSegment.Start.VCOFreq = LowEndVCOBreakF1;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);
                    loSegment.Stop.VCOFreq = LowEndVCOBreakF1;
                    nextLoSegment.Start.VCOFreq = fPreviousStopFreq;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);
                }
                else
                {
                    // Any transition no branch above splits, including single-break spans of
                    // 50000000 or less, is kept as one piece.
                    arrLOSegments.Add(transitionSegment);
                }
            }
            else if (BreakF == HighEndVCOBreakF)
            {
                // The high-end band has one break, BreakF itself. An upward or downward crossing
                // within HighEndVCOFreqL..HighEndVCOFreqH gives two pieces, with no minimum span.
                if (transitionSegment.Start.VCOFreq >= HighEndVCOFreqL && transitionSegment.Start.VCOFreq <= BreakF
                    && transitionSegment.Stop.VCOFreq > BreakF && transitionSegment.Stop.VCOFreq <= HighEndVCOFreqH)
                {
                    double fPreviousStopFreq = transitionSegment.Stop.VCOFreq;
                    nextLoSegment.Start.VCOFreq = BreakF;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);

                    loSegment.Stop.VCOFreq = BreakF;
                    nextLoSegment.Start.VCOFreq = fPreviousStopFreq;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);
                }
                else if (transitionSegment.Start.VCOFreq > BreakF && transitionSegment.Start.VCOFreq <= HighEndVCOFreqH
                    && transitionSegment.Stop.VCOFreq >= HighEndVCOFreqL && transitionSegment.Stop.VCOFreq <= BreakF)
                {
                    double fPreviousStopFreq = transitionSegment.Stop.VCOFreq;
                    nextLoSegment.Start.VCOFreq = BreakF;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);

                    loSegment.Stop.VCOFreq = BreakF;
                    nextLoSegment.Start.VCOFreq = fPreviousStopFreq;
                    transitionSegment = CalcTransitionSegment(loSegment, nextLoSegment, true);
                    arrLOSegments.Add(transitionSegment);
                }
                else
                {
                    // A transition wholly on one side of BreakF, or one reaching outside the
                    // high-end range, is kept whole.
                    arrLOSegments.Add(transitionSegment);
                }
            }

            return (LODataAcqSegment[])arrLOSegments.ToArray(typeof(LODataAcqSegment));
        }

    }
}
