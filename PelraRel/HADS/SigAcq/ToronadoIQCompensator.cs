using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.DSPSignal;
using System;
using System.Numerics;

namespace HADS.SigAcq
{
    /// <summary>
    /// ToronadoIQCompensator stores the IQcapture CCure application gains for use by another application
    /// </summary>
    public class ToronadoIQCompensator : ToronadoCompensator
    {
        private Random m_Randomizer;

        private const double i32FULLSCALE = 4294967296.0;   // Magnitude of the largest I or Q value produced by the FPGA
        private const int sm_MinimumIQDatum = 16;     // Empirical minimum magnitude for I and Q result

        public ToronadoIQCompensator() : base()
        {
            m_Randomizer = new Random();
        }
        #region IQCapture
        /// <summary>
        /// Scales the source buffer and copies to the signal buffer
        /// </summary>
        /// <param name="source"></param>
        /// <param name="startOffset"></param>
        /// <param name="sourceCount"></param>
        /// <param name="destination"></param>
        /// <param name="destinationOffset"></param>
        /// <param name="externalScaling"></param>
        public bool ScaleAndCopy(int[] source, int startOffset, int sourceCount,
                IQSignal destination, int destinationOffset, double externalScaling)
        {
            double Scaling = DeriveScaling(externalScaling);
            int PreviousDatum = 0;

            double[] DestinationBuffer = (double[])destination.Data.Buffer;
            int DestinationBufferOffset = destination.Data.Offset + destinationOffset;

            for (int i = 0; i < sourceCount; i += 1)
            {
                // Bit 0 of every raw word is cleared before scaling, so it never reaches the
                // result.
                int Datum = source[i + startOffset] & ~1;
                // I is even, Q is odd
                if ((i & 1) == 0)
                {
                    PreviousDatum = Datum;
                }
                if (Datum == 0 && (i & 1) != 0 && PreviousDatum == 0)
                {
                    DestinationBuffer[DestinationBufferOffset + i - 1] = FindRandomMinimumAmplitude() * Scaling;
                    DestinationBuffer[DestinationBufferOffset + i] = 0.0;
                }
                else
                {
                    DestinationBuffer[DestinationBufferOffset + i] = Datum * Scaling;
                }
            }
            return true;
        }

        public double DeriveScaling(double externalScaling)
        {
            // Determine the scaling factor for the IQ result
            double rScalingGain = 0.772561656;
            int iDecimationRatio = 0;
            ml_DecimatorSelect.Get(ref iDecimationRatio);
            if (iDecimationRatio == 1) // 1.33 compensation if 250MHz decimation selected
            {
                rScalingGain *= 1.33137378;
            }

            double rCordicGain = m_ToronadoDigitalIf.IQNetGainLinear;

            // The raw FPGA value is divided by 2^32 full scale and by the CORDIC gain. The 250 MHz
            // decimation path multiplies the gain by a further 1.33.
            double IQScaling = rScalingGain / rCordicGain / i32FULLSCALE;

            // externalScaling is in dB. For example, 20 dB gives a factor of 10, and the result is
            // divided by it.
            double ExternalScaling = Math.Pow(10, externalScaling / 20.0);

            return IQScaling / ExternalScaling;
        }

        public double DeriveADCScaling(double sigPathGain)
        {
            // sigPathGain is in dB. For example, 20 dB gives Linear = 10 and a return of 0.01.
            double Linear = Math.Pow(10, sigPathGain / 20.0);
            return 0.1 / Linear;
        }

        private double FindRandomMinimumAmplitude()
        {
            // Even random distribution
            double Sign = m_Randomizer.Next(0, 2) == 0 ? -1 : +1;

            double Uniform = m_Randomizer.NextDouble() - .5;
            // Uniform lies in [-0.5, 0.5), so the magnitude is 16 ± 8 and the sign is chosen with
            // even odds.
            return Sign * (sm_MinimumIQDatum + Uniform * sm_MinimumIQDatum);
        }

        #endregion
    }
}
