/*
 * Extends DspVector with in-place operations that can work on a native SingleArray, InPlaceData,
 * through its handle at Offset instead of on managed data. Long vectors are split into 8192-point
 * blocks run with Parallel.For, plus a final shorter block. For complex vectors of 4096 points or
 * more, Kaiser windowing reads a 1024-point window table and a delta table from buffers given by
 * SetArrays. It steps across the vector with a 32-bit fixed-point increment, and the tables are
 * rebuilt only when beta changes. SetArrays and InPlaceData must both be set before that path is
 * taken.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using PelraRel.Common.MemoryManager;
using PelraRel.NativeMemory.Arrays;
using PelraRel.SA.BackusDsp;
using PelraRel.SA.VeldedorCore;

namespace PelraRel.SA.VeldedorMath
{
    public class VeldedorDspVector : DspVector
    {
        /// <summary>
        /// Length of the window table; m_kaiser is asserted to have exactly this length.
        /// </summary>
        const int InterpSize = 1024;

        /// <summary>
        /// Supplied by SetArrays; m_kaiser holds the window samples and m_deltaArray the step to
        /// the next sample.
        /// </summary>
        SingleArray m_kaiser = null;
        SingleArray m_deltaArray = null;
        /// <summary>
        /// Real-valued vector used to compute the window into m_kaiser.
        /// </summary>
        DspVector m_kaiserVec = null;

        /// <summary>
        /// When set, operations go through its handle rather than casting Data to float[].
        /// </summary>
        public SingleArray InPlaceData { get; set; }

        //------------------------------------------------------------------
        #region Constructors
        //------------------------------------------------------------------

        public VeldedorDspVector()
        {
            CommonInit();
        }

        public VeldedorDspVector(float[] data, bool isComplex = false)
            : base(data, isComplex)
        {
            CommonInit();
        }

        public VeldedorDspVector(float[] data, bool isComplex, int points, double delta = 1.0)
            : base(data, isComplex, points, delta)
        {
            CommonInit();
        }

        public VeldedorDspVector(ArraySegmentEx<float> data, bool isComplex = false)
            : base(data, isComplex)
        {
            CommonInit();
        }

        public VeldedorDspVector(SingleArray data, bool isComplex = false)
            : base(data, isComplex)
        {
            CommonInit();
        }

        public VeldedorDspVector(ArraySegmentEx<float> data, bool isComplex, int points, double delta = 1.0)
            : base(data, isComplex, points, delta)
        {
            CommonInit();
        }

        public VeldedorDspVector(SingleArray data, bool isComplex, int points, double delta = 1.0)
            : base(data, isComplex, points, delta)
        {
            CommonInit();
        }

        #endregion

        public void CommonInit()
        {
            m_kaiserVec = new DspVector {IsComplex = false};
        }
        
		public void SetArrays(SingleArray buf1, SingleArray buf2)
		{
			m_kaiser = buf1;
			m_deltaArray = buf2;
			// Forces the next windowing call to rebuild the tables in the new buffers, unless beta
			// is exactly 999.999.
			m_lastAlpha = 999.999;
		}

        public void Inplace_Decibels(double scale)
        {
            Inplace_Decibels(scale, 1, 0);
        }

        public void Inplace_Decibels(double logScale, double linearScale, double logOffset = 0)
        {
            const float epsilon = 0.0002575000107754022F;

            if (logScale == 10.0)
            {
                // For 10·log10, the linear scale and log offset fold into one dB offset:
                // linearScale 2 and logOffset 3 give about 6.0103 plus epsilon.
                float offset_dB = (float) (10*Math.Log10(linearScale) + logOffset + epsilon);

                int points = Points;
                // For example, 20000 points give 2 parallel blocks of 8192 plus a remainder of
                // 3616.
                int multiplesOf8192 = points/8192;
                if (InPlaceData != null)
                {
                    Parallel.For(
                        0, multiplesOf8192,
                        i =>
                            {
                                Dsp.Inplace_Decibels(InPlaceData.Handle, i*8192 + Offset, 8192, offset_dB);
                            }
                        );

                    int remainder = points - multiplesOf8192*8192;
                    if (remainder > 0)
                    {
                        Dsp.Inplace_Decibels(InPlaceData.Handle, multiplesOf8192*8192 + Offset, remainder, offset_dB);
                    }
                }
                else
                {
                    float[] data = (float[]) Data;
                    Parallel.For(
                        0, multiplesOf8192,
                        i =>
                            {
                                Dsp.Inplace_Decibels(data, i*8192 + Offset, 8192, offset_dB);
                            }
                        );

                    int remainder = points - multiplesOf8192*8192;
                    if (remainder > 0)
                    {
                        Dsp.Inplace_Decibels(data, multiplesOf8192*8192 + Offset, remainder, offset_dB);
                    }
                }
            }
            else
            {
                // Other log scales take three base passes: scale, then logarithm, then offset.
                if (linearScale != 1.0)
                    Inplace_Scale(linearScale); // scale the vector

                base.Inplace_Decibels(logScale); // convert it through log10

                if (logOffset != 0.0)
                    Inplace_Offset(logOffset); // add a constant to the results
            }
        }

		public void Inplace_MagnitudeSquared()
		{
			if (IsComplex == false)
				base.Inplace_MagnitudeSquared();
			else
			{
				// N counts floats, two for each complex point; after this pass the data is real.
				int N = Points*2;
				if (InPlaceData != null)
				{
					Dsp.Inplace_MagnitudeSquared(InPlaceData.Handle, Offset, N);
				}
				else
				{
					float[] data = (float[]) Data;
					Dsp.Inplace_MagnitudeSquared(data, Offset, N);
				}
				IsComplex = false;
			}
		}

        public void Inplace_MagnitudeSquared(bool swapHalves)
        {
            if (swapHalves && IsComplex)
            {
                // Odd lengths swap halves separately before the base magnitude; even lengths use
                // the combined native routine.
                if (Points%2 != 0)
                {
                    Inplace_SwapHalves();
                    base.Inplace_MagnitudeSquared();
                }
                else
                {
                    int N = Points*2;
                    if (InPlaceData != null)
                    {
                        Dsp.Inplace_MagnitudeSquared_SwapHalves(InPlaceData.Handle, Offset, N);
                    }
                    else
                    {
                        float[] data = (float[]) Data;
                        Dsp.Inplace_MagnitudeSquared_SwapHalves(data, Offset, N);
                    }
                    IsComplex = false;
                }
            }
            else
            {
                Inplace_MagnitudeSquared();
            }
        }

        /// <summary>
        /// Beta of the window now held in m_kaiser.
        /// </summary>
        private double m_lastAlpha = 999.999;

        public void Inplace_WindowKaiser( double beta, WindowCorrType scale_type )
        {
            // The interpolated window is used only for complex vectors of at least 4096 points
            // once SetArrays has supplied the buffers and InPlaceData is set. All other cases use
            // the base window.
            if (Points < 4096 || IsComplex == false || m_kaiser == null || InPlaceData == null)
            {
                base.Inplace_WindowKaiser(beta, scale_type);
                return;
            }

            // Get the offsets
            int kaiserOffset = 0;
            int deltaOffset = 0;

            // Recalculate windows only if alpha has changed 
            if (m_lastAlpha != beta)
            {
                // Create a Kaiser window of size InterpSize
                Debug.Assert(m_kaiser.Length == InterpSize);
                // Ones, so that windowing them leaves the window itself in m_kaiser.
                for (int i = kaiserOffset, end = kaiserOffset + InterpSize; i < end; i++ )
                    m_kaiser[i] = 1.0F;

                m_kaiserVec.SetData(m_kaiser);
                m_kaiserVec.Inplace_WindowKaiser(beta, scale_type);

                // Copy values shifted by one sample and calculate the delta array)
                for (int i = 0; i < InterpSize; i++)
                {
                    float first = m_kaiser[i];
                    // Wraps so the last delta points back to the first sample, making the table
                    // periodic.
                    float second = m_kaiser[(i + 1) % InterpSize];
                    m_deltaArray[i] = (second - first)/(InterpSize*4096); // both arrays are scaled, need to remove one of those scales 
                }

                m_lastAlpha = beta; // Keep alpha so the process is not repeated if no need
            }

            uint points = (uint)Points;

            // Calculate the increment which is based on the spacing of a linear FFT centered on 0
            double increment = 1.0/points;
            // One step per point in 32-bit fixed point, so the phase wraps once across the vector;
            // 8192 points give 524288.
            uint inc = (uint) (increment*0x100000000);

			const uint blockSize = 1024*8;

			uint blockCount = points/blockSize;
			Parallel.For(
				0, blockCount,
				i =>
				{
					uint offset = (uint) (i*blockSize);
					// The end index is inclusive.
					uint end = offset + blockSize - 1;

					Dsp.Inplace_LinearlyInterpolatedWindow(
						m_kaiser.Handle, m_kaiser.Length,
						m_deltaArray.Handle, m_deltaArray.Length,
						(uint) kaiserOffset, (uint) deltaOffset,
						offset, end, 
						InPlaceData.Handle, InPlaceData.Length, Offset,
						inc);
				}
			);

			// Example: 20000 points give 2 blocks and a remainder of 3616, covering 16384 to
			// 19999.
			uint rem = points - blockCount*blockSize;
			if (rem > 0)
			{
				uint offset = blockCount * blockSize;
				uint end = points - 1;

				Dsp.Inplace_LinearlyInterpolatedWindow(
					m_kaiser.Handle, m_kaiser.Length,
					m_deltaArray.Handle, m_deltaArray.Length,
					(uint) kaiserOffset, (uint) deltaOffset,
					offset, end,
					InPlaceData.Handle, InPlaceData.Length, Offset,
					inc);
			}
        }
    }
}
