using System;
using System.Text;

using HADS;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.Roles;

namespace PelraRel.SAPhysics.Alignment
{
    /// <summary>
    /// Base of the RF preselector amplitude alignments. At each reference frequency the calibrator
    /// signal is measured twice through the physics server's own IQ pairs acquisition: once on the
    /// through path the derived class sets up, once through the preselector filter path of that
    /// frequency. The filter-minus-through delta (dB) must lie within the limits; when all do, the
    /// derived class stores the deltas and the time and temperature of the alignment.
    /// </summary>
    public abstract class RFPreselAmplitudeAlgorithmRev4 : AlignmentAlgorithm
    {
        /// <summary>
        /// The signal source the reference frequencies come from.
        /// </summary>
        public enum RFPreselCalibratorFreqEnum
        {
            WBSynthesizer,
        }

        #region Fields
        protected RFPreselCalibratorFreqEnum m_CalibratorFreq;

        /// <summary>Number of reference frequencies; every array below has this length.</summary>
        protected int m_totalReferenceFreq;
        protected Double[] m_filterReferenceFreq;
        /// <summary>Preselector filter path (band lock) of each reference frequency.</summary>
        protected int[] m_rfpAlignmentfilterPath;

        /// <summary>Measured levels (dB) on the through path and through the filter path.</summary>
        protected Double[] m_inputThroughMeasured;
        protected Double[] m_filterMeasured;
        /// <summary>Filter minus through (dB).</summary>
        protected Double[] m_deltaCalculated;

        protected Double[] m_deltaSystemGainLimitMin;
        protected Double[] m_deltaSystemGainLimitMax;

        /// <summary>Index (ThermometerSet.ThermometerNames) of the thermometer this alignment follows.</summary>
        protected int m_AlignmentThermometer;
        #endregion

        protected RFPreselAmplitudeAlgorithmRev4(PhysicsServer server, RFPreselCalibratorFreqEnum calibratorFreq)
            : base(server)
        {
            m_CalibratorFreq = calibratorFreq;
            DateTimeAndTempOfLastAlignment.Temperature = new double[ThermometerSet.Count];
        }

        #region Set up by the derived alignment

        /// <summary>
        /// Sets the request to the through path of the alignment (preamp, IF bandwidth, band lock,
        /// cal path, acquisition time).
        /// </summary>
        protected abstract void SetupRFPreselAlignmentPath(PelraRel.SAPhysics.IQPairs.IQPairsRequest iqPairsRequest);

        /// <summary>
        /// Writes m_deltaCalculated to the alignment's cal file.
        /// </summary>
        protected abstract void SetRFPreselAlignmentCalFileValues();

        #endregion

        #region Helpers

        /// <summary>
        /// Reads the delta limits: the limits file holds, from entry 1 on, a (min, max) pair per
        /// reference frequency: entry 1 + 2i is the minimum and 2 + 2i the maximum of frequency i
        /// (layout chosen; nothing in the tree writes these files).
        /// </summary>
        protected void GetCalFileLimitsData(string calFileName, Double[] limitMin, Double[] limitMax)
        {
            BasicCalFile limits = AlignDataFactory.Instance.GetCalFile(calFileName) as BasicCalFile;
            for (int i = 0; i < limitMin.Length; i++)
            {
                limitMin[i] = limits[1 + 2 * i];
                limitMax[i] = limits[2 + 2 * i];
            }
        }

        /// <summary>
        /// A cal file time entry as a DateTime; 0 (never written) is DateTime.MinValue, i.e. never aligned.
        /// </summary>
        protected DateTime CalFileEntryToDateTime(double entry)
        {
            if (entry == 0)
                return DateTime.MinValue;
            return CalFileTimeConverter.CalFileEntryToDateTime(entry);
        }

        /// <summary>
        /// A DateTime in the form cal files store times (the form CalFileTimeConverter reads back).
        /// </summary>
        protected double FormatDateTimeForCalFiles(DateTime time)
        {
            return time.ToOADate();
        }

        /// <summary>
        /// Temperature (deg C) of the alignment thermometer at the last alignment.
        /// </summary>
        protected double TempOfLastAlignmentInDegC
        {
            get { return DateTimeAndTempOfLastAlignment.Temperature[m_AlignmentThermometer]; }
        }

        #endregion

        #region Execution

        public override void Execute()
        {
            if (RunBegin())
            {
                try
                {
                    IPhysicsAlgorithm iqPairs = m_server.InitializeAlgorithmForInternalUse("IQPairs");
                    if (iqPairs == null)
                        throw new Exception("no IQPairs algorithm in the physics server");

                    // One request for the whole run (building a request takes seconds): set to the alignment path
                    // once, then each measurement sets its frequency and band lock.
                    PelraRel.SAPhysics.IQPairs.IQPairsRequest request = new PelraRel.SAPhysics.IQPairs.IQPairsRequest(iqPairs);
                    SetupRFPreselAlignmentPath(request);
                    RFPresel_BandLockEnum throughPath = request.RFPresel_BandLock;

                    bool withinLimits = true;
                    StringBuilder report = new StringBuilder();
                    for (int i = 0; i < m_totalReferenceFreq; i++)
                    {
                        if (m_currentAbortHandler.abortRequested())
                            return;

                        double freq = m_filterReferenceFreq[i];
                        m_inputThroughMeasured[i] = MeasureLevel(iqPairs, request, freq, throughPath);
                        m_filterMeasured[i] = MeasureLevel(iqPairs, request, freq, (RFPresel_BandLockEnum)m_rfpAlignmentfilterPath[i]);
                        m_deltaCalculated[i] = m_filterMeasured[i] - m_inputThroughMeasured[i];

                        report.Append(Environment.NewLine);
                        report.AppendFormat("\tfreq = {0}, through = {1:F3}, filter path {2} = {3:F3}, delta = {4:F3}",
                                            freq, m_inputThroughMeasured[i], m_rfpAlignmentfilterPath[i], m_filterMeasured[i], m_deltaCalculated[i]);
                        if (!(m_deltaCalculated[i] >= m_deltaSystemGainLimitMin[i] && m_deltaCalculated[i] <= m_deltaSystemGainLimitMax[i]))
                        {
                            withinLimits = false;
                            report.AppendFormat(" out of limits [{0}, {1}]", m_deltaSystemGainLimitMin[i], m_deltaSystemGainLimitMax[i]);
                        }
                    }

                    if (withinLimits)
                    {
                        double temperature = CurrentTemperature();
                        if (!Double.IsNaN(temperature))
                            DateTimeAndTempOfLastAlignment.Temperature[m_AlignmentThermometer] = temperature;
                        SetRFPreselAlignmentCalFileValues();
                        this.UpdateDateTimeAndTempOfLastAlignment();
                        insertError(ReportEnumType.ALIGNMENT_ALGORITHM, report.ToString());
                    }
                    else
                    {
                        insertError(ReportEnumType.ALIGNMENT_ALGORITHM_ERROR, this.GetType().ToString() + ": delta out of limits" + report.ToString());
                    }
                }
                catch (Exception ex)
                {
                    insertError(ReportEnumType.ALIGNMENT_ALGORITHM_ERROR, this.GetType().ToString() + ": General Exception - " + ex.Message);
                }
                finally
                {
                    RunEnd();
                }
            }
            else
            {
                RunEnd();
            }
        }

        /// <summary>
        /// One IQ acquisition at freq through the request set to the alignment path, on the given
        /// band lock (the through path or a filter path); returns the mean power of the IQ pairs in
        /// dB. The scale of the pairs cancels in the filter-minus-through delta.
        /// </summary>
        private double MeasureLevel(IPhysicsAlgorithm iqPairs, PelraRel.SAPhysics.IQPairs.IQPairsRequest request, double freq, RFPresel_BandLockEnum bandLock)
        {
            request.CenterFrequency = freq;
            request.RFPresel_BandLock = bandLock;

            PelraRel.SAPhysics.IQPairs.CompleteEventArgs result =
                ((PhysicsAlgorithm)iqPairs).InternalExecute(request.PhysicsParameters, m_currentAbortHandler) as PelraRel.SAPhysics.IQPairs.CompleteEventArgs;
            if (result == null)
                throw new Exception("no IQ data at " + freq.ToString());

            double sum = 0;
            int pairs = 0;
            if (result.Data != null)
            {
                double[] data = result.Data;
                for (int k = 0; k + 1 < data.Length; k += 2, pairs++)
                    sum += data[k] * data[k] + data[k + 1] * data[k + 1];
            }
            else if (result.DataFloat != null)
            {
                float[] data = result.DataFloat;
                for (int k = 0; k + 1 < data.Length; k += 2, pairs++)
                    sum += (double)data[k] * data[k] + (double)data[k + 1] * data[k + 1];
            }
            if (pairs == 0)
                throw new Exception("no IQ data at " + freq.ToString());
            return 10.0 * Math.Log10(sum / pairs);
        }

        /// <summary>
        /// The instrument temperature (deg C): entry 1 of the SystemTemperature cal file, the
        /// reading the RF preselector compensation uses; NaN when there is none (the temperature
        /// of the last alignment is then kept).
        /// </summary>
        private double CurrentTemperature()
        {
            BasicCalFile temps = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as BasicCalFile;
            return temps != null ? temps.GetValue(1) : double.NaN;
        }

        #endregion
    }
}
