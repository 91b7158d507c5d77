/*
 * Result of a power acquisition. It holds a per-channel result array, the actual measurement time
 * and RBW, and optional spectrum traces for single and dual acquisitions, with their start and
 * step frequencies. SetNumChannels sizes the channel array. copyFrom copies from another
 * SacqPowerResult, building new channel entries and new dBm arrays, while sharing the mW arrays
 * and each channel's PowerArray.
 */
using System;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    public class SacqPowerResult : SacqIQResult
    {
        // Result from SACQ_Pwr_Single
        public class SacqChannelResult
        {
            public double Power { get; set; }
            /// <summary>
            /// With PowerArrayOffset and PowerArrayLength this describes a slice of the array.
            /// copyFrom shares the array reference, so copies point into the same buffer.
            /// </summary>
            public float[] PowerArray { get; set; }
            public int PowerArrayOffset { get; set; }
            public int PowerArrayLength { get; set; }
            public double ActualAcquisitionTime { get; set; }
            public double SampleRate { get; set; }
            public PowerRequestFunction Function { get; set; }
            public double FunctionValue { get; set; }
            

            /// <summary>
            /// The copy is shallow for PowerArray; the other members are value types or an enum. A
            /// null argument throws.
            /// </summary>
            public void copyFrom(SacqChannelResult channelResult)
            {
                this.Power = channelResult.Power;
                this.PowerArray = channelResult.PowerArray;
                this.PowerArrayOffset = channelResult.PowerArrayOffset;
                this.PowerArrayLength = channelResult.PowerArrayLength;
                this.ActualAcquisitionTime = channelResult.ActualAcquisitionTime;
                this.SampleRate = channelResult.SampleRate;
                this.Function = channelResult.Function;
                this.FunctionValue = channelResult.FunctionValue;
            }
        }

        public SacqPowerResult()
            : base()
        {
        }

        // One set of results for each channel specified in SacqPowerConfig
        public SacqChannelResult[] SacqChannelResults { get; set; }

        public double ActualMeasurementTime_s { get; set; }
        public double ActualResolutionBandwidth_Hz { get; set; }

        public double[] SpectrumPowerData_dBm { get; set;}
        public double[] SpectrumPowerData_mW { get; set; }

        // adding properties to hold the spectrum data for the dual channel power acquisition
        public double[] SpectrumPowerData1_dBm { get; set; }
        public double[] SpectrumPowerData1_mW { get; set; }
        public double[] SpectrumPowerData2_dBm { get; set; }
        public double[] SpectrumPowerData2_mW { get; set; }

        public double SpectrumStartFreq_Hz { get; set; }
        public double SpectrumStepFreq_Hz { get; set; }

        /// <summary>
        /// The array is reallocated only when it is null or its length differs. Example: resizing 2
        /// to 2 keeps the existing entries and their values, while 2 to 3 replaces them with three
        /// fresh results.
        /// </summary>
        public void SetNumChannels(int numChannels)
        {
            if (SacqChannelResults == null || SacqChannelResults.Length != numChannels)
            {
                SacqChannelResults = new SacqChannelResult[numChannels];
                for (int ii = 0; ii < numChannels; ++ii)
                {
                    SacqChannelResults[ii] = new SacqChannelResult();
                }
            }
        }

        public override void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {

            SacqPowerResult sourcec = source as SacqPowerResult;
            // When the source is not a SacqPowerResult, nothing is copied and base.copyFrom is not
            // called.
            if (sourcec != null)
            {
                this.ActualMeasurementTime_s = sourcec.ActualMeasurementTime_s;
                ActualResolutionBandwidth_Hz = sourcec.ActualResolutionBandwidth_Hz;

                this.ActualResolutionBandwidth_Hz = sourcec.ActualResolutionBandwidth_Hz;
                // A null source array clears this result's channels instead of leaving them in
                // place.
                if (sourcec.SacqChannelResults == null)
                {
                    this.SacqChannelResults = null;
                }
                else
                {
                    this.SacqChannelResults = new SacqChannelResult[sourcec.SacqChannelResults.Length];
                    for (int ii = 0; ii < sourcec.SacqChannelResults.Length; ++ii)
                    {
                        this.SacqChannelResults[ii] = new SacqChannelResult();
                        this.SacqChannelResults[ii].copyFrom(sourcec.SacqChannelResults[ii]);
                    }
                }
                // A null source dBm trace leaves this result's existing trace untouched, unlike
                // the channel array above.
                if (sourcec.SpectrumPowerData_dBm != null)
                {
                    this.SpectrumPowerData_dBm = new double[sourcec.SpectrumPowerData_dBm.Length];
                    // The length comes from the newly allocated array, which matches the source
                    // length, so the whole trace is copied.
                    Array.Copy(sourcec.SpectrumPowerData_dBm, SpectrumPowerData_dBm, SpectrumPowerData_dBm.Length);
                }
                // copying data buffers for the dual channel power acquisition
                if (sourcec.SpectrumPowerData1_dBm != null)
                {
                    this.SpectrumPowerData1_dBm = new double[sourcec.SpectrumPowerData1_dBm.Length];
                    Array.Copy(sourcec.SpectrumPowerData1_dBm, SpectrumPowerData1_dBm, SpectrumPowerData1_dBm.Length);
                }
                if (sourcec.SpectrumPowerData2_dBm != null)
                {
                    this.SpectrumPowerData2_dBm = new double[sourcec.SpectrumPowerData2_dBm.Length];
                    Array.Copy(sourcec.SpectrumPowerData2_dBm, SpectrumPowerData2_dBm, SpectrumPowerData2_dBm.Length);
                }
                this.SpectrumStartFreq_Hz = sourcec.SpectrumStartFreq_Hz;
                this.SpectrumStepFreq_Hz = sourcec.SpectrumStepFreq_Hz;
                // The mW traces are assigned by reference, including null, so both results share
                // these arrays.
                this.SpectrumPowerData_mW = sourcec.SpectrumPowerData_mW;
                this.SpectrumPowerData1_mW = sourcec.SpectrumPowerData1_mW;
                this.SpectrumPowerData2_mW = sourcec.SpectrumPowerData2_mW;

                // copy parent's data
                base.copyFrom(source, copyType);
            }
        }
    }
}
