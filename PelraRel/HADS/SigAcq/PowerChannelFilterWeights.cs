using System;
using System.Linq;
using System.Diagnostics;
using PelraRel.Physics;

namespace HADS.SigAcq
{
	/// <summary>
	/// <para>The computed gains are compensated by the offset_dB parameter.</para>
	/// <para>The FFT bins are center-of-bin based and the following equation embodies this, The bin frequency = (FftBin * fftBinSpacing_Hz) + fftCenterFrequency_Hz.</para>
	/// </summary>
    public abstract class PowerChannelFilterWeights
    {
        /// <summary>
        /// Base for channel-power FFT bin weights; bin frequency = bin * spacing + FFT centre.
        /// </summary>
        protected Double m_fftBinSpacing_Hz;
        protected int m_startBin;
        protected int m_numBins;

        private Double[] m_flatnessSquaredCompensations = null;

        /// <summary>
        /// Frequency in Hz of each filter bin.
        /// </summary>
        public abstract double[] BinFrequencies { get; }

        /// <summary>
        /// Returns the FFT bin index and the squared weight of the filter bin at index.
        /// </summary>
        public abstract void GetWeightSquared(int index, out int fftIndex, out double weightSquared);

        /// <summary>
        /// Throws NotSupportedException for filter types other than BoxCar and RootRaisedCosine.
        /// </summary>
        public static PowerChannelFilterWeights GenerateChannelFilterWeights(SacqPowerChannelConfig channelParameters, int fftLength, Double fftBinSpacing_Hz, double fftCenterFrequency, Double offset_dB)
        {
            switch (channelParameters.FilterType)
            {
                case PowerChannelFilterType.IntegrationBandwidth:
                    return new BoxCarChannelFilterWeights(channelParameters, fftLength, fftBinSpacing_Hz, fftCenterFrequency, offset_dB);

                case PowerChannelFilterType.RootRaisedCosineWeighted:
                    return new RootRaisedCosineFilterWeights(channelParameters, fftLength, fftBinSpacing_Hz, fftCenterFrequency, offset_dB);

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// <para>This does not generate any filter weights.  That was done in the derived classes constructors.</para>
        /// <para>
        /// The calling routine computes a single dB offset to be applied to all the FFT bins for a signal transform.  Any
        /// offset due to Q10 or \ADC input gain is not included as that accuracy loss is insignificant.  The compensation
        /// is suppied to this class as \sqrt(10^(SignalTransformCompensation_dB/10)).
        /// </para>
        /// The 's' in m_gainCompensationSquared is to indicate a squared normalized filter value instead of a filter value which is a ratio of (bin_i_squared_value/number_of_bins_squared).
        /// <para>
        /// The m_gainCompensationSquared value because it is the square of an dB value does not have to be computed a double squares (^2).
        /// The constructor argument is the offset only and not the compensation_dB - offset_dB as much of the compensation_dB is an offset_dB but the resutl
        /// would not be the same as in the SacqPowerChannelConfig * SacqPowerChannelConfig case.  Thus, this offset_dB is added to any flatness compensation that
        /// the filter makes which means there is two double squares in that case.
        /// </para>
        /// </summary>
        /// <param name="offset_dB">offset_dB component of the compensation_dB that the filter applies to its weight value</param>
        public PowerChannelFilterWeights(Double offset_dB)
        {
            // The 's' in m_gainCompensationSquared is to indicate a squared normalized filter value instead of a filter value which is a ratio of (bin_i_squared_value/number_of_bins_squared)
            m_gainCompensationSquared = Math.Pow(10.0, offset_dB / 10.0);  
        }

        public Double FftBinSpacing_Hz
        {
            get { return m_fftBinSpacing_Hz; }
        }

        /// <summary>
        /// This is the FFT bin number of the first overlapping filter bin.  There will be a fractional bin weight if the application specified channel width is not an integral number of FFT bin widths.  Please iterate from 
        /// StartBin till StartBin + NumBins - 1 as all bin indexes are normalized to be optimal when fed into the filter.
        /// </summary>
        public int StartBin
        {
            get { return m_startBin; }
        }

        /// <summary>
        /// This is the number of FFT bins that overlap the filter frequencies.
        /// </summary>
        public int NumBins
        {
            get { return m_numBins; }
            set { m_numBins = value; }
        }

        /// <summary>
        /// The array contains flatness (\sqrt(10^(flatness/10))) values in dB  Each element corresponds to and must be the same size as PowerChannelHW.m_NumberOfFilterBinsSquared.ToArray() and IQRADIME Lite PowerChannelHW.SimulatePowerChannel().
        /// </summary>
        public void SetFlatnessCompensations(ArraySegment<Double> flatnessCompensation_dB)
        {
            // Only a debug check; in release a short segment throws IndexOutOfRangeException in
            // the loop below.
            Debug.Assert(flatnessCompensation_dB.Count == m_numBins);

            m_flatnessSquaredCompensations = new Double[m_numBins];

            for (int i = 0; i < m_numBins; i++)
            {
                Double temp_dB = flatnessCompensation_dB.Array[i + flatnessCompensation_dB.Offset];
                // Power ratio from dB. Example: 3 dB gives about 1.995.
                Double tempSquared = Math.Pow(10.0, temp_dB / 10.0);
                m_flatnessSquaredCompensations[i] = tempSquared;
            }
        }

        /// <summary>
        /// <para>This method returns the double squared value of the compensation for this bin.  The incorporation of the offset in the constructor is for ease at
        /// construction as the offset value would otherwise need to be propagated to each derived class.</para>
        /// <para>
        /// The value of the compensation is just the squared compensation value as measured in dB via the characterization
        /// programs or computationally.  This value is multiplied by the m_gainCompensationSquared vaule so this compensation_dB value should be the offset_dB suppiled to the constructor.
        /// This is a separate member function in case a calling class wants to control when the offset_dB is applied during its FFT bin processing.
        /// </para>
        /// </summary>
        /// <param name="index">array index of the filter bin that is being applied</param>
        /// <returns>0.0 to 1.0</returns>
        public double GetCompensationSquared(int index)
        {
            // if no flatness measurements are done, upon each call to the flatness method, then this vector will be null and the compensation returned is the 10^(offset_dB/10) value once
            Double compensationSquared = m_gainCompensationSquared;

            if (m_flatnessSquaredCompensations != null)
            {
                // Flatness multiplies the base gain, so offset_dB 3 plus flatness 1 dB gives
                // 10^0.4 = 2.51.
                compensationSquared *= m_flatnessSquaredCompensations[index];
            }

            return compensationSquared;
        }

        /// <summary>
        /// This is a double squared (\sqrt(10^(dB/10))^2) value for the collective compensation for an FFT bin.  If the FFT bins are flatness compensated, this variable
        /// does not have the flatness compensation, so a working vector with the flatness (\sqrt(10^(flatness/10))) values must be kept.  The wording around this means
        /// this property and the flatness compensation actually are stored in different data structures.  This will provide an efficient in place compensation for each
        /// bin - one multiplication per bin.
        /// </summary>
        private Double m_gainCompensationSquared = 1.0;
    }
}
