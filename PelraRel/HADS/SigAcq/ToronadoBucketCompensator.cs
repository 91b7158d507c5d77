/*
 * Converts raw 32-bit bucket words from the digital IF into dB values in a BucketSignal's double
 * buffer, using the slope and offset from LogMag_dBm_Factors. Plain detector buckets are linear
 * counts whose slope is also scaled by the interpolation and fine decimation settings; buckets
 * with an average-count word are first decoded from a floating sum and count pair into a log or
 * linear average. RawFromDecibel inverts the plain conversion.
 */
using System;
using PelraRel.Common;
using PelraRel.Common.MemoryManager;
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Physics;
using PelraRel.Physics.BasicMath;

namespace HADS.SigAcq
{
    public class ToronadoBucketCompensator : ToronadoCompensator
    {
        // scaling and offset plug-in module definitions
        const Double sm_TwoToTheTwentySeventh = 134217728.0;
        const Double sm_MantissaShiftLog = 32768.0;                 // nnnn N_Process source count;   mantissa representation of overall gain
        const Double sm_MantissaShiftLinear = 19.0;                 // 2.^-19

        #region IBucketCompensator Members

        public bool ScaleAndCopy(ArraySegmentEx<int> source, int sourceStartOffset, int sourceCount, int sourceInterval, BucketSignal destination, int destinationOffset, Double externalScaling, DetectorMode detectorMode, VBWAverageType averageMode, int avgCntOffset)
        {
            // Returns false without writing if the destination is missing or its segment is
            // shorter than sourceCount; destinationOffset is not part of this length check.
            if (destination == null || destination.Data == null || destination.Data.Length < sourceCount)
                return false;

            Double slope = 1.0, offset = 0.0;

            Double[] destData = (Double[])destination.Data.Buffer;
            int destStart = destination.Data.Offset + destinationOffset;

            // Sum and count are read only where the bucket carries its count word: the digital IF
            // gives an offset to its average-sum slots only, the others keep DetectorInfo's -9.
            if (avgCntOffset != -9 && (detectorMode == PelraRel.Physics.DetectorMode.Sample ||
                detectorMode == PelraRel.Physics.DetectorMode.Peak ||
                detectorMode == PelraRel.Physics.DetectorMode.Pit ||
                detectorMode == PelraRel.Physics.DetectorMode.MaxMin))
            {
                // Averaged buckets use the unscaled factors, with no interpolation or decimation
                // correction on the slope.
                DeriveAverageSlopeAndOffset(ref slope, ref offset, externalScaling);
                for (int i = 0; i < sourceCount; i++)
                {
                    // An average type other than these three leaves that element unwritten.
                    switch (averageMode)
                    {
                        case VBWAverageType.LogPowerAverage:
                            // Bucket i's sum word is at i·sourceInterval + sourceStartOffset, and
                            // its count word is avgCntOffset further on. Example: interval 4,
                            // start 1, offset 2 and i 3 read words 13 and 15.
                            destData[destStart + i] = FindAverageLog((uint)source[i * sourceInterval + sourceStartOffset], (uint)source[i * sourceInterval + avgCntOffset + sourceStartOffset]) * slope + offset;
                            break;

                        case VBWAverageType.VoltageAverage:
                            destData[destStart + i] = FindAverageLinear((uint)source[i * sourceInterval + sourceStartOffset], (uint)source[i * sourceInterval + avgCntOffset + sourceStartOffset], 0.5) * slope + offset;
                            break;

                        case VBWAverageType.PowerAverage:
                            destData[destStart + i] = FindAverageLinear((uint)source[i * sourceInterval + sourceStartOffset], (uint)source[i * sourceInterval + avgCntOffset + sourceStartOffset], 1) * slope + offset;
                            break;
                    }
                }
            }
            else
            {
                DeriveSlopeAndOffset(ref slope, ref offset, externalScaling);

                // Convert the 32-bit integers to doubles using scale and offset factors:
                for (int i = 0; i < sourceCount; i++)
                    destData[destStart + i] = ((UInt32)source[i * sourceInterval + sourceStartOffset]) * slope + offset;
            }
            
            return true;
        }

        // This function converts from bucket count format to dB.
        public bool ScaleAndCopy(ArraySegmentEx<Double> source, int firstSampleOffset, int sourceCount, BucketSignal destination, int destinationOffset, Double externalScaling)
        {
            Double slope = 0.0, offset = 0.0;

            Double[] destData = (Double[])destination.Data.Buffer;
            int destStart = destination.Data.Offset + destinationOffset;

            DeriveSlopeAndOffset(ref slope, ref offset, externalScaling);

            // Convert the doubles to dB using scale and offset factors:
            for (int i = 0; i < sourceCount; i++)
                destData[destStart + i] = source[i + firstSampleOffset] * slope + offset;

            return true;
        }

        public UInt32 RawFromDecibel(double dbValue)
        {
            double slope = 0;
            double offset = 0;
            DeriveSlopeAndOffset(ref slope, ref offset, 0);

            // Inverts the plain conversion with no external gain: it divides by the slope only,
            // ignores the offset, and +0.5 rounds to the nearest count.
            return (UInt32)((dbValue / slope) + 0.5);
        }

        public Boolean DeriveSlopeAndOffset(ref Double slope, ref Double offset, Double externalScaling)
        {
            if (!base.LogMag_dBm_Factors(ref slope, ref offset, externalScaling))
                return false;

            // The slope is multiplied by 2^InterpScale and divided by (DecFine+1)². Example:
            // InterpScale 2 and DecFine 3 give 4/16, a quarter of the base slope.
            Double interpScale = (1 << (int)m_ToronadoDigitalIf.InterpScale);
            Double decFine = m_ToronadoDigitalIf.DecFine + 1.0;
            decFine *= decFine;
            slope *= interpScale / decFine;

            return true;
        }
        #endregion

        bool DeriveAverageSlopeAndOffset(ref Double slope, ref Double offset, Double externalScaling)
        {
            return base.LogMag_dBm_Factors(ref slope, ref offset, externalScaling);
        }

        private Double FindAverageLog(UInt32 rawAvgSum, UInt32 rawAvgCount)
        {
            Double RT_sum_man, RT_cnt_man, result;
            UInt32 RT_sum_exp, RT_cnt_exp;
            // The low 5 bits of each word are dropped; the sum then holds a 20-bit mantissa under
            // a 7-bit exponent, and the count a 23-bit mantissa under a 4-bit exponent.
            UInt32 avgSum = rawAvgSum >> 5;
            UInt32 avgCount = rawAvgCount >> 5;

            RT_sum_man = (avgSum) % 0x100000;
            RT_cnt_man = (avgCount) % 0x800000;
            RT_sum_exp = (avgSum >> 20) % 0x000080;
            RT_cnt_exp = (avgCount >> 23) % 0x000010;

            // Computes (2^se·sm/32768) / (2^ce·cm) and then scales it by 2^27; a zero count leaves
            // the sum undivided.
            result = (1 << (int)RT_sum_exp) * RT_sum_man / sm_MantissaShiftLog;
            
            Double divisor = (1 << (int)RT_cnt_exp) * RT_cnt_man;
            result = divisor != 0.0 ? result / divisor : result;

            return result * sm_TwoToTheTwentySeventh;
        }

        private Double FindAverageLinear(UInt32 rawAvgSum, UInt32 rawAvgCount, Double scale)
        {
            Double RT_sum_man, RT_cnt_man;
            UInt32 RT_sum_exp, RT_cnt_exp;
            UInt32 avgSum = rawAvgSum >> 5;
            UInt32 avgCount = rawAvgCount >> 5;

            RT_sum_man = (avgSum) % 0x100000;
            RT_cnt_man = (avgCount) % 0x800000;
            RT_sum_exp = (avgSum >> 20) % 0x000080;
            RT_cnt_exp = (avgCount >> 23) % 0x000010;


            // Zero mantissas are raised to 1 so the logarithm below stays finite.
            if (RT_sum_man <= 0.0)
                RT_sum_man = 1;
            if (RT_cnt_man <= 0.0)
                RT_cnt_man = 1;

            // Works in log2 as (se − ce) + log2(sm/cm) − 19, then multiplies by scale (0.5 for
            // voltage, 1 for power) and 2^27. Example: se 3, ce 1 and sm equal to cm give −17
            // before scaling.
            Double result = ((Double)RT_sum_exp - RT_cnt_exp) + MathFunctions.logTwo(RT_sum_man / RT_cnt_man) - sm_MantissaShiftLinear;

            return result * scale * sm_TwoToTheTwentySeventh;
        }
    }
}
