using System;
using System.Linq;
using PelraRel.Physics;

namespace HADS.SigAcq
{
	/// <summary>
	/// <para>This class constructor generates the BoxCar filter equations, more than one algorithm may be able to use this class, but, presently only the Power Channel is using it.
	/// So as for notes about how this class works, please refer to the PowerChannelHW class.</para>
	/// <para>
	/// This class also as used by IQRADIME Lite's PowerChannelHW.SimulatePowerChannel() in which the level must be computed; m_startBinWeight and m_stopBinWeight are not used in that case.</para>
	/// <para>The Power Channel algorithm is sqrt(mean( power bin i ^ 2) ^ (2*weights bin i) ) and the IQRADIME Lite simulation algorithm is 10 * log(( FFT Bin i value * weights[i] )^2), Where
	/// the 10 * log( x^2 ) = 20 * log( x ).  The power channel and IQRADIME Lite are thus the same except IQRADIME Lite does not have the 10 * log(x) for a single filter output and thus
	/// the filter weights used in IQRADIME Lite are square rooted to begin with.  
	/// Again the flatness compensations although computed for the IQRADIME Lite source, are really not needed for DTS or the VSA as there is only one FFT per transform.
	/// Thus, the DTS or VSA FFT bin [i] \ sqrt(filter_bins_squared) yields the 20 log 10 of the correct signal level independent of any flatness.</para>
	/// </summary>
    public class BoxCarChannelFilterWeights : PowerChannelFilterWeights
    {
        /// <summary>
        /// Box-car channel filter with fractional weights on the two edge bins.
        /// </summary>
        private int m_fftLength;
        private double m_startBinWeight;
        private double m_stopBinWeight;

        private int m_numBinsMinus1;        
        Double m_offsetFrequency_Hz;
        Double m_fftCenterFrequency_Hz;

        private Double[] m_binFrequencies_Hz;

		/// <summary>
		/// This class is for all FFT algorithms and must be constructed always before its weights are used.
		/// </summary>
		/// <param name="channelParameters">Application-specified center frequency, offset frequency and bandwidth</param>
		/// <param name="fftLength">Number of points in an FFT</param>
		/// <param name="fftBinSpacing_Hz">Resulting bin spacing in Hz, such as ==> the application Samples/second / that fftLength </param>
		/// <param name="offset_dB">Gain compensation when an FFT bin or total power is determined</param>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when the start or stop bin of the channel is outside the valid FFT bin number range.</exception>
        public BoxCarChannelFilterWeights(SacqPowerChannelConfig channelParameters, int fftLength, Double fftBinSpacing_Hz, double fftCenterFrequency, Double offset_dB)
            : base(offset_dB)
        {
            m_fftLength = fftLength;
            
            m_fftBinSpacing_Hz = fftBinSpacing_Hz;
            
            m_offsetFrequency_Hz = channelParameters.OffsetFreq_Hz;
            m_fftCenterFrequency_Hz = fftCenterFrequency;

			// Please note:  These are double center frequencies, Half as a multiplier is just 1/2 the denominator.
            Double startFrequencyDouble = m_offsetFrequency_Hz - channelParameters.Bandwidth_Hz / 2.0;
			Double stopFrequencyDouble  = m_offsetFrequency_Hz + channelParameters.Bandwidth_Hz / 2.0;

			// Please note:  These are FFT bin numbers, this gives the bin for the next # in the calcs below.  The bin 0 table is centered on most small end edge of the FFT bin.  The bin 0 Hz frequency
			//               is the FFT center frequency.
            // RoundToInt(startFrequency) gives the anchor shared bin for the two filter edges.
            double startBin = startFrequencyDouble / m_fftBinSpacing_Hz;
            // Rounded to the nearest bin; bin 0 is the FFT centre frequency.
            m_startBin = (int)Math.Round(startFrequencyDouble / m_fftBinSpacing_Hz);

			// must throw if these int conversions are above/below the sample rate.
			if (m_startBin < -fftLength / 2 || m_startBin > ((fftLength + 1) / 2 - 1))
			{
				// Valid bins run from -N/2 to (N+1)/2-1. Example: N 1024 allows -512..511.
				throw new ArgumentOutOfRangeException();
			}

			// Gets me the upper edge of the box
            double endBin = stopFrequencyDouble/m_fftBinSpacing_Hz;
            int endBinIndex = (int)Math.Round(stopFrequencyDouble/m_fftBinSpacing_Hz);

			// must throw if these int conversions are above/below the sample rate.
			if (endBinIndex < -fftLength / 2 || endBinIndex > ((fftLength + 1) / 2 - 1))
			{
				throw new ArgumentOutOfRangeException();
			}

			// ok, bandwidth is <= this FFT sample rate, there are four major cases
			//      1. offset == center frquency,  no changes are needed
			//      2. center == (endBin + startBin)/2, so no changes are needed
			//      3. neither the above conditions, so the weights are just (ROUND(f0/df) + 1 - f0/df) to 1.0 and (1.0 to (ROUND(nf/df) - (nf/df)  Except 
			//              as the code is right now the edge bins can only see a difference of 0.5, i.e. if there are three bins across the channel and f0 is right the way through m the 0.5 bin, the weights will be (and this
			//              will be normalized) 0.0m 1.0, (edge) 1.0, (edge-sample above is 1.0 - 0.5) 0.5, and the last bin weight will not be computed correct.
			//      4. Done in the derived class because it requires a Filter
		// note: uses start/end bins in the comparisons because of tiny round off differences.  The start/stip bin frequancies may not == the center frequency to 1e-15, 
		//       but they have been rounded to integral bins numbers and are probably going to == center frequency if that is the application-specifed scenario.
		//       adding bandwidth/2.0 to the start/end bins will yield bin freqencies < or > bandwidth/2.0.
		//also, the bin/endBin difference must equal the below code; therefore, you will see two cases, upside and downwards shifts and 
		// if the FFT length is bigger and is an even number, a possible third case.
			if(channelParameters.Function == PowerRequestFunction.PowerSummedChannelPowerBandwidth1 ||
				channelParameters.Function == PowerRequestFunction.PowerMinusOne ||
				// VSA or DTS uses the following function
				channelParameters.Function == PowerRequestFunction.SignalTransformSingle) 
			{
				// Edge weight is the fraction of the edge bin inside the channel. Example:
				// startBin -3.2 rounds to -3, giving weight -3+0.5+3.2 = 0.7.
				m_startBinWeight = m_startBin + 0.5 - startBin;
				m_stopBinWeight = endBin - Convert.ToDouble(endBinIndex - 0.5);

				// As stated in the comments at the top of the class derivation:  Should the two bins have sampled the same bin number???
			if(m_startBin == endBinIndex)
				{					
					// If both edges round to one bin, the overlap of the two fractions becomes the
					// single weight.
					m_startBinWeight = m_startBinWeight + m_stopBinWeight - 1.0;
					m_stopBinWeight = 0.0;
				}
			}
		// Filters don't use the weights, but the old power channel bandwdith/2 = center frequency uses 1.0 for all weights
		else
		{
			// Other functions weigh the edge bins fully.
			m_startBinWeight = 1.0;
			m_stopBinWeight = 1.0;
		}



		// the above case yields two filters, if they are connected by bins in the < case [i]..[i], [i], the resulting bins will be endBinComma - startBin + 1.  The code above shows that
		// they are connected by one sample's weight.  In this case, the filter m_startBin thru m_stopBin is also [i]..[i][i], but i =	endBin, as startBin == endBin,	so they are one double sampled in frequency when one isn't	m_startBin = m_startBin		
		m_numBinsMinus1 = Math.Abs(endBinIndex - m_startBin);
		// Example: bins -3..3 give 7 filter bins.
		m_numBins = m_numBinsMinus1 + 1;
            m_binFrequencies_Hz = Enumerable.Range(m_startBin, m_numBins)
                .Select(bin => (bin * m_fftBinSpacing_Hz) + m_fftCenterFrequency_Hz)
                .ToArray();
        }

        public override double[] BinFrequencies
        {
            get { return m_binFrequencies_Hz; }
        }

		/// <summary>
		/// This function provides , both the physical FFT/DFT bin number to sum the filter bin into, and
		/// normalzied weights to take FFT bin[0] + FFT bin[0] to 10^(ExpectedOutputPower/10.0) / NumberOfFFTBins^2 in the PowerChannelHW class.
		/// <para>
		/// All properties are defined and internal state is computed in the constructors of the filters (this class and the Filter) eliminating any need for Get/Set methods of properties.
		/// All indexes are normalized so this loop is tight.  The optimal code was derived as shown in the PowerChannelHW class.  A sm_differentFilterWeightsOrder bit controls at runtime
		/// which derivation is to be used.  Since the PowerChannelHW class methods must be repeatedly called, use the optimal version (where sm_differentFilterWeightsOrder = false).
		/// </para>
		/// </summary>
		/// <param name="index">0 to NumberOfFilterBins-1</param>
		/// <param name="fftIndex">0 to (FFT length - 1)</param>
		/// <param name="weightSquared">(0.0 to 1.0)^2</param>
		public override void GetWeightSquared(int index, out int fftIndex, out double weightSquared)
		{
			// This normalizes the filter index to a FFT bin number.  E.g. for Bandwidth/2 == ChannelFrequency and thus the lowest FFT bin is equal to
			// the filder bin, and if FFTLength == FilterLength, the first FFTIndex == 0.  The negative FFT indexes occur because the channel center 
			// may exist either bottom, middle or top of the edge bins.
			fftIndex = m_startBin + index;
			if( fftIndex < 0 )
			{
				// Negative bins wrap to the upper FFT half. Example: -3 with N 1024 gives 1021.
				fftIndex += m_fftLength;
			}

			// The start/stop bin weights are always 0.0 to 1.0 from the constructors
			if( index == 0 )
			{
				// The edge weight is returned as is, without squaring.
				weightSquared = m_startBinWeight;
			}
			else if( index == m_numBinsMinus1 )
			{
				weightSquared = m_stopBinWeight;
			}
			else
			{
				weightSquared = 1.0;
			}
		}
    }
}
