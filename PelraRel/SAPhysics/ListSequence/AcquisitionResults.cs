/*
 * Holds the results as read-only properties of IAcquisitionResults2, each paired with a Set method
 * that only stores its argument. Nothing is checked or computed, so every value keeps its default
 * (Guid.Empty, 0, false or a null array) until its setter runs.
 */
using System;

namespace PelraRel.SAPhysics.ListSequence
{
    /// <summary>
    /// The results of one acquisition of a list sequence (IAcquisitionResults2): its capture,
    /// points, timing, IF bandwidth and overrange, and the power accumulations taken with it.
    /// Setters store the arrays by reference.
    /// </summary>
    [Serializable]
    public class AcquisitionResults : IAcquisitionResults2
    {
        /// <summary>
        /// Serializable covers every private field, so any field added here must be of a
        /// serializable type, and renaming a field changes the serialized form.
        /// </summary>
        private Guid m_CaptureId;
        private int m_AcquisitionPoints;
        private double m_ActualAcqTime;
        private double m_ActualIFBW;
        private double m_SampleInterval;
        private bool m_ADCOverRange;
        private double m_TriggerInterpolatorTime;
        /// <summary>
        /// The power accumulation arrays from here to MinPwrAccRecovery are set one by one, and
        /// nothing here ties their lengths to each other, so check each length before indexing them
        /// together.
        /// </summary>
        private double[] m_PowerAccumulations;
        private bool[] m_PwrAccADCOverRange;
        private double[] m_ActualPwrAccIFBW;
        private double[] m_ActualPwrAccSampleInterval;
        private double[] m_ActualPwrAccTime;
        private double[] m_MinPwrAccRecovery;
        private double m_MinAcqRecovery;
        private double m_MinNegTriggerDelay;
        private double m_ActualElecAttenuation;
        private double m_MinNegTriggerDelayForPwrAccumulation;

        public Guid CaptureId { get { return m_CaptureId; } }
        /// <summary>
        /// Each setter overwrites its field, so a second call keeps only the last value.
        /// </summary>
        public void SetCaptureId(Guid arg) { m_CaptureId = arg; }
        public int AcquisitionPoints { get { return m_AcquisitionPoints; } }
        public void SetAcquisitionPoints(int arg) { m_AcquisitionPoints = arg; }
        public double ActualAcqTime { get { return m_ActualAcqTime; } }
        public void SetActualAcqTime(double arg) { m_ActualAcqTime = arg; }
        public double ActualIFBW { get { return m_ActualIFBW; } }
        public void SetActualIFBW(double arg) { m_ActualIFBW = arg; }
        public double SampleInterval { get { return m_SampleInterval; } }
        public void SetSampleInterval(double arg) { m_SampleInterval = arg; }
        /// <summary>
        /// ADCOverRange is a single flag held apart from the PwrAccADCOverRange array, and setting
        /// either one leaves the other unchanged.
        /// </summary>
        public bool ADCOverRange { get { return m_ADCOverRange; } }
        public void SetADCOverRange(bool arg) { m_ADCOverRange = arg; }
        public double TriggerInterpolatorTime { get { return m_TriggerInterpolatorTime; } }
        public void SetTriggerInterpolatorTime(double arg) { m_TriggerInterpolatorTime = arg; }
        /// <summary>
        /// The getter hands out the stored array itself, so writing an element through it changes
        /// what every later reader of this object sees, and a null array stays null.
        /// </summary>
        public double[] PowerAccumulations { get { return m_PowerAccumulations; } }
        public void SetPowerAccumulations(double[] arg) { m_PowerAccumulations = arg; }
        public bool[] PwrAccADCOverRange { get { return m_PwrAccADCOverRange; } }
        public void SetPwrAccADCOverRange(bool[] arg) { m_PwrAccADCOverRange = arg; }
        public double[] ActualPwrAccIFBW { get { return m_ActualPwrAccIFBW; } }
        public void SetActualPwrAccIFBW(double[] arg) { m_ActualPwrAccIFBW = arg; }
        public double[] ActualPwrAccSampleInterval { get { return m_ActualPwrAccSampleInterval; } }
        public void SetActualPwrAccSampleInterval(double[] arg) { m_ActualPwrAccSampleInterval = arg; }
        public double[] ActualPwrAccTime { get { return m_ActualPwrAccTime; } }
        public void SetActualPwrAccTime(double[] arg) { m_ActualPwrAccTime = arg; }
        public double[] MinPwrAccRecovery { get { return m_MinPwrAccRecovery; } }
        public void SetMinPwrAccRecovery(double[] arg) { m_MinPwrAccRecovery = arg; }
        public double MinAcqRecovery { get { return m_MinAcqRecovery; } }
        public void SetMinAcqRecovery(double arg) { m_MinAcqRecovery = arg; }
        /// <summary>
        /// MinNegTriggerDelay and MinNegTriggerDelayForPwrAccumulation are separate fields, and
        /// setting one leaves the other as it was.
        /// </summary>
        public double MinNegTriggerDelay { get { return m_MinNegTriggerDelay; } }
        public void SetMinNegTriggerDelay(double arg) { m_MinNegTriggerDelay = arg; }
        public double ActualElecAttenuation { get { return m_ActualElecAttenuation; } }
        public void SetActualElecAttenuation(double arg) { m_ActualElecAttenuation = arg; }
        public double MinNegTriggerDelayForPwrAccumulation { get { return m_MinNegTriggerDelayForPwrAccumulation; } }
        public void SetMinNegTriggerDelayForPwrAccumulation(double arg) { m_MinNegTriggerDelayForPwrAccumulation = arg; }
    }
}
