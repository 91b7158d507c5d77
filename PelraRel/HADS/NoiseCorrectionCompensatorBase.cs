/*
 * Computes a marker noise correction in dB for each display detector from the sweep settings in
 * NoiseCorrectionCompensatorParams, for derived compensators that implement CalculateDANL.
 * CalculateMarkerNoiseCorrection first turns RBW and a bandwidth factor into a noise-bandwidth
 * offset. It then adds a conversion factor chosen by detector mode, VBW averaging type and
 * acquisition type. Some of those factors need a normal quantile, which norminv supplies. The
 * class keeps no state between calls, and every input is read from the params object.
 */
using System;
using System.Collections.Generic;

using PelraRel.Physics;

namespace HADS
{
	/// <summary>
	/// Derived classes must implement CalculateDANL, and they may override
	/// CalculateMarkerNoiseCorrection, whose per-detector result they add to their own
	/// noise-density level.
	/// </summary>
	public abstract class NoiseCorrectionCompensatorBase : CompensatorHw
	{
		/// <summary>
		/// Sets the length of the array returned by CalculateMarkerNoiseCorrection;
		/// parms.NumDetectors must not exceed it, or the write for a fourth detector throws
		/// IndexOutOfRangeException.
		/// </summary>
		public const int MAXDETECTORS   = 3;
		public const int FREQBANDGROUPS = 2;		

		/// <summary>
		/// Constructor
		/// </summary>
		public NoiseCorrectionCompensatorBase() 
		{
            
        }



		/// <summary>
		/// Calculates display average noise level (DANL) by applying noise corrections cals
		/// to input parameters. 
		/// </summary>
		/// <param name="parms">Object containing model parameters</param>
		/// <param name="bucketList">Data buckets that receive the noise corrections</param>
		/// <param name="segmentTable">object containing sweep related parameters</param> 
		/// <param name="startIdx">Index starting location in the bucket list</param>
		/// <param name="flagError">Indiciates an error has occurred in the data.</param>
        public abstract void CalculateDANL(NoiseCorrectionCompensatorParams parms,
                                           List<DataBucket> bucketList,
                                           SweepSegmentLookupTable segmentTable,
                                           int startIdx,
                                           bool flagError);                                                                     

        /// <summary>
        /// Calculate the Marker Noise Conversion Factor.
        /// </summary>
        protected virtual double[] CalculateMarkerNoiseCorrection(NoiseCorrectionCompensatorParams parms)
        {            
            // Entries for detectors at or beyond parms.NumDetectors stay at zero.
            double[] markerNoiseCorrecton = new double[MAXDETECTORS];
            
            //"Local" variables for calculations
            double dMarkerConvFactor      = 0;
            // Noise-bandwidth offset in dB, computed once and shared by every detector; it is
            // added to each detector's conversion factor at the end of the loop.
            double dMarkerNoiseOffsetInDB = 0;
            double dRBWConvFactor         = 0;

            // dAlpha holds π and appears in the bandwidth terms of the swept, zoom and zero-span
            // formulas.
            double dXdBBufferEquation     = 0,
                   dAlpha                 = 3.14159265358979323846,
                   dGamma                 = 0,
                   dZeta                  = 0;


            // Set by the averaging-type switch of the RMS/sample group; if the averaging type
            // matches no case they keep zero or the values set for an earlier detector.
            double dTau = 0, dkappa = 0;
            double dBeta, dEta = 0;
            double drbw, dvbw, dNBW;
            double dLOfreqsofarInGHz;
            double dHighFCInMHz;
            double dSweepPoints = 0;
            double dRBWFactor     = 0;
            double dSweepTimeInSec= 0;
            double dSpanInMHz     = 0;
            double dM;  
                        
            DetectorMode eDetectorType  = DetectorMode.POSITIVE_PEAK;
            VBWAverageType eAverageType = VBWAverageType.VOLTAGE;
            AcquisitionType sweepMode   = AcquisitionType.Swept;
            
            //Pull in model dependent factors for calculation
            drbw = parms.RBW; //Hz
            dvbw = parms.VBW;
            eAverageType = parms.AvgType;
            sweepMode = parms.SweptMode;
            dSpanInMHz = parms.Span;
            dSweepTimeInSec = parms.SweepTime;
            // N sweep points give N-1 intervals, and the clamp keeps this divisor at least 1; for
            // example, 1001 points give 1000, and a single point gives 1 instead of 0.
            dSweepPoints = (double)parms.SweepPoints - 1;
            if (dSweepPoints < 1) dSweepPoints = 1;

            // Swept, zoom and zero-span acquisitions take the bandwidth factor from the caller,
            // while every other acquisition type uses a fixed factor chosen by RBW filter shape.
            if (sweepMode==AcquisitionType.Zero || sweepMode==AcquisitionType.Zoom || sweepMode==AcquisitionType.Swept
            ){
                dRBWFactor  = parms.NBWFactor;
            } else
            {
                switch (parms.RBWType)
                {
                    case RBWType.Gaussian :
                        dRBWFactor = 1.0559;
                        break;
                    case RBWType.FlatTop :
                        dRBWFactor = 1.013;                        
                        break;
                    default:
                        dRBWFactor = 1.000;
                        break;
                }
            }

       
            // Example in a non-swept mode with a Gaussian filter and RBW 1000 Hz: 10·log10(1.0559
            // × 1000) ≈ 30.24 dB.
            dNBW = 10 * Math.Log10((dRBWFactor)* drbw);
            dMarkerNoiseOffsetInDB = dNBW;
            
                
            //-----------NBWCAL ENDS HERE-------------------------

            //Calculate Video Correction Factor based on Detector Type.
            for (int i=0; i < parms.NumDetectors; i++) {
                // Index 0 reads Detector1 and index 1 reads Detector2; every higher index reads
                // Detector3.
                if (i == 0) {
                    eDetectorType = parms.Detector1;
                } else if (i == 1) {
                    eDetectorType = parms.Detector2;
                } else {
                    eDetectorType = parms.Detector3;
                }

                // Each case sets dMarkerConvFactor for this detector only; the noise-bandwidth
                // offset is added after the switch.
                switch(eDetectorType)
                {
                    case DetectorMode.NEGATIVE_PEAK:
                    case DetectorMode.RMS :
                    case DetectorMode.SAMPLE :
                    case DetectorMode.PEAKED_SAMPLE:
                    {
                        //Load display detection mode correction factors
                        switch (eAverageType)
                        {
                            // In this group the averaging type picks dTau, dkappa and the buffer
                            // offset dXdBBufferEquation together, so all three must be changed as
                            // a set.
                            case VBWAverageType.LOG :
                            {
                                dTau    = 2.71828;
                                dkappa  = 4.35;
                                dXdBBufferEquation = 0;
                                break;
                            }
                            case VBWAverageType.LOG10 :
                            {
                                dTau    = 2.19332;
                                dkappa  = 4.86;
                                dXdBBufferEquation = -1.049;
                                break;
                            }
                            case VBWAverageType.VOLTAGE :
                            {
                                dTau    = 1.75381;
                                dkappa  = 5.57;
                                dXdBBufferEquation = -2.506;
                                break;
                            }
                            default: break;
                        }
                        
                        //MarkerConvFactor calculation - detector types are RMS / SAMPLE / PEAKED_SAMPLE
                        switch (sweepMode)
                        {
                            case AcquisitionType.Zero:
                            case AcquisitionType.Zoom:
                            case AcquisitionType.Swept:
                            {
                                dLOfreqsofarInGHz   = (2*dAlpha*1.499*drbw);
                                dZeta = 10 * Math.Log10(Math.Log(dTau + dLOfreqsofarInGHz * dSweepTimeInSec / dSweepPoints));
                                // The probability passed to norminv is 1 - 1/(2 + 3·VBW·T/N),
                                // which lies between 0.5 and 1 for positive inputs, so norminv
                                // uses its central or upper-tail branch.
                                dBeta = dkappa / Math.Sqrt(1 + (1.056 * drbw) / (dvbw * dAlpha)) * norminv(1 - (1 / (2 + 3 * dvbw * dSweepTimeInSec / dSweepPoints)));
                                
                                // Combines (dZeta - offset) and dBeta through the inverse fourth
                                // root of summed inverse fourth powers, which stays close to the
                                // smaller term. For example, 2 and 10 give 1/(0.0625 +
                                // 0.0001)^0.25 ≈ 1.999.
                                dMarkerConvFactor = dXdBBufferEquation + 1/(Math.Pow((Math.Pow(dZeta - dXdBBufferEquation, -4) + Math.Pow(dBeta,-4)), 0.25));
                                break;
                            }
                            default:
                            {
                                // ***********begin FFTCAL*************

                                dM= Math.Truncate(1.3 + 0.38 * drbw/dvbw);
                                // dM on the line above truncates a count. For example, RBW/VBW = 3
                                // gives 1.3 + 1.14 = 2.44, which truncates to 2, and the span term
                                // is divided by dM·RBW·points.
                                dMarkerConvFactor = 10 * Math.Log10(Math.Log(dTau + 1.35 * dSpanInMHz / (dM * drbw * dSweepPoints)));
                                break;
                            //***********end FFTCAL***********
                            }
                        }
                        break;
                    }

                    // NORMAL and AVERAGE detectors take only dEta from the averaging type; dTau,
                    // dkappa and the buffer offset are not used here.
                    case DetectorMode.NORMAL :
                    case DetectorMode.AVERAGE :
                    {
                        //Load display detection mode correction factors
                        switch (eAverageType)
                        {
                            case VBWAverageType.LOG :
                            {
                                dEta    = 0.79099;                                  
                                break;
                            }
                            case VBWAverageType.LOG10 :
                            {
                                dEta    = 0.919;                                    
                                break;
                            }
                            case VBWAverageType.VOLTAGE :
                            {
                                dEta    = 1.16365;                          
                                break;
                            }
                            default: break;
                        }

                        //MarkerConvFactor calculation - detector types are NORMAL / AVERAGE
                        switch (sweepMode)
                        {
                            case AcquisitionType.Zero:
                            case AcquisitionType.Zoom:
                            case AcquisitionType.Swept:
                            {
                                // Combines the RBW and VBW terms as the reciprocal of the
                                // root-sum-of-squares of their reciprocals, so the narrower
                                // bandwidth term dominates dGamma.
                                dGamma = 1 / Math.Sqrt(Math.Pow((1 / (2 * dAlpha * 1.499 * drbw)), 2) + Math.Pow((1/(dvbw * dAlpha / 2)), 2));
                                dHighFCInMHz = dEta + dGamma * dSweepTimeInSec / dSweepPoints;
                                // The logarithm's argument is positive only while dHighFCInMHz
                                // exceeds 0.5.
                                dMarkerConvFactor = 10 * Math.Log10(-Math.Log(1 - (1 / (2 * dHighFCInMHz))));
                                break;
                            }
                            default:
                            {
                                // ***********begin FFTCAL*************
                                dM = Math.Truncate(1.3 + 0.38 * drbw / dvbw);
                                // Unlike the RMS-group default branch, dM multiplies the span term
                                // here instead of dividing it.
                                dHighFCInMHz = dEta + 1.35 * dSpanInMHz * dM/(drbw * dSweepPoints);
                                dMarkerConvFactor = 10 * Math.Log10(-Math.Log(1 - 1 / (2 * dHighFCInMHz)));
                                break;
                            }
                        }
                        break;
                    }
                    
                    // Peak-type detectors use the buffer offset alone as the conversion factor;
                    // LOG10 averaging in swept or zoom acquisition replaces -1.049 with -1.351.
                    case DetectorMode.UNDEFINED :
                    case DetectorMode.POSITIVE_PEAK :
                    case DetectorMode.REAL:
                    {
                        //Load display detection mode correction factors
                        switch (eAverageType)
                        {
                            case VBWAverageType.LOG :
                                {
                                    dXdBBufferEquation=0;
                                    break;
                                }
                            case VBWAverageType.LOG10 :
                                {
                                    dXdBBufferEquation=-1.049;
                                    if (sweepMode == AcquisitionType.Swept || sweepMode == AcquisitionType.Zoom)
                                    {
                                        dXdBBufferEquation = -1.351;
                                    }
                                    break;                                  
                                }
                            case VBWAverageType.VOLTAGE :
                                {
                                    dXdBBufferEquation=-2.506;
                                    break;
                                }
                            default: break;
                        }
                    
                        dMarkerConvFactor = dXdBBufferEquation;
                        break;
                    }
                    case DetectorMode.NEGATIVE_PEAKVBW :
                    {
                        dMarkerConvFactor = -1.049;
                        break;
                    }
                    case DetectorMode.WIDE_PEAK :
                    {

                        // Piecewise by RBW: 1000 Hz gives 2.858 - 6.4 = -3.542 dB, 10 kHz gives
                        // 5.749 - 6.4 = -0.651 dB, and anything above 70.7 kHz gives 6.77 - 6.4 =
                        // 0.37 dB.
                        if (drbw<1410) {
                            dMarkerConvFactor = 2.858;
                        } else if (drbw<=70700) {
                            dMarkerConvFactor = 5.749;
                        } else {
                            dMarkerConvFactor = 6.77;
                        }
                        
                        dMarkerConvFactor = dMarkerConvFactor - 6.4;
                        break;
                    }
                    
                    // Any other detector mode adds no conversion factor, so that detector's entry
                    // equals the noise-bandwidth offset alone.
                    default:
                        dMarkerConvFactor = 0;
                        break;
                }

                //Pack the correction factors to a vector and 
                //return the results of the calculation to the calling function 
                dRBWConvFactor = dMarkerConvFactor + dMarkerNoiseOffsetInDB;  
                
                // The detector's entry is its conversion factor plus the shared noise-bandwidth
                // offset, both in dB.
                markerNoiseCorrecton[i] = dRBWConvFactor;

            }
            return markerNoiseCorrecton;
        }

        /// <summary>
        /// Approximates the inverse of the standard normal distribution with rational functions
        /// over three ranges of p: a lower tail below 0.02425, an upper tail above 0.97575, and a
        /// central band between them.
        /// </summary>
        protected double norminv(double p)
        {
            double[] a = new double[]{-3.969683028665376e+01,  2.209460984245205e+02,
                -2.759285104469687e+02,  1.383577518672690e+02, 
                -3.066479806614716e+01, 2.506628277459239e+00};
            double[] b = new double[]{-5.447609879822406e+01, 1.615858368580409e+02, 
                -1.556989798598866e+02, 6.680131188771972e+01, 
                -1.328068155288572e+01 };
            double[] c = new double[]{-0.007784894002430293, -0.3223964580411365, 
                -2.400758277161838, -2.549732539343734, 
                 4.374664141464968, 2.938163982698783};
            double[] d = new double[]{0.007784695709041462, 0.3224671290700398, 
                 2.445134137142996, 3.754408661907416};
            
            double q, r, mynormal;
            // In the lower tail the rational function is evaluated in q = sqrt(-2·ln p), which
            // grows as p approaches 0.
            if (p > 0 && p < 0.02425) 
            {
                q = Math.Sqrt(-2 * Math.Log(p));
                mynormal = 
                    (((((c[0] * q + c[1]) * q + c[2])*q + c[3]) * q + c[4]) * q + c[5]) / 
                    ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
            } 
            else if (p > 0.97575 && p < 1) 
            {
                // The upper tail mirrors the lower one, using 1-p in place of p and negating the
                // result.
                q = Math.Sqrt(-2 * Math.Log(1 - p));
                mynormal = -(((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / 
                    ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
            } 
            else if (p >= 0.02425 && p <= 0.97575) 
            {
                // In the central band the polynomial is in r = (p-0.5)², and the result is scaled
                // by q, so p = 0.5 returns exactly 0.
                q = p - 0.5;
                r = q * q;
                mynormal = (((((a[0] * r + a[1]) * r + a[2]) * r + a[3]) * r + a[4]) * r + a[5])  * q /
                    (((((b[0] * r + b[1]) * r + b[2]) * r + b[3]) * r + b[4]) * r + 1);
            } 
            else if (p == 0) 
            {
                // p of exactly 0 or 1 maps to the extreme double values; p outside [0,1], or NaN,
                // matches no branch and returns -999.
                mynormal = double.MinValue;
            } 
            else if (p == 1) 
            {
                mynormal = double.MaxValue;
            } 
            else
                mynormal = -999;

            return mynormal;
        }
	}
}
