namespace PelraRel.SAPhysics.ListSequence
{
    using System;

    /// <summary>
    /// Interface that will be extended and used in the AcquisitionResults of ListSequence 
    /// </summary>
    /// <remarks>This should be in the framework, not abstract the SAPhysics stuff.</remarks>
    public interface IAcquisitionResults
    {
        /// <summary>Get the CaptureID</summary>
        Guid CaptureId { get; }

        /// <summary>Set the CaptureId</summary>
        /// <param name="arg">Capturid</param>
        void SetCaptureId(Guid arg);

        /// <summary>Get the Actual Acquisition points</summary>
        int AcquisitionPoints { get; }

        /// <summary>Set the Acquisition points</summary>
        /// <param name="arg">AcquisitionPoints</param>
        void SetAcquisitionPoints(int arg);

        /// <summary>Get the ActualAcqTime</summary>
        double ActualAcqTime { get; }

        /// <summary>Set the ActualAcqTime</summary>
        /// <param name="arg">ActualAcqTime</param>
        void SetActualAcqTime(double arg);

        /// <summary>Get the Actual IF Bw</summary>
        double ActualIFBW { get; }

        /// <summary>Set the Actual IF Bw</summary>
        /// <param name="arg">ActualIFBW</param>
        void SetActualIFBW(double arg);

        /// <summary>Get the Overall Sample Interval</summary>
        double SampleInterval { get; }

        /// <summary>Set the Overall Sample Interval</summary>
        /// <param name="arg">SampleInterval</param>
        void SetSampleInterval(double arg);

        /// <summary>Get the ADCOverRange</summary>
        bool ADCOverRange { get; }

        /// <summary>Set the ADCOverRange</summary>
        /// <param name="arg">ADCOverRange</param>
        void SetADCOverRange(bool arg);

        /// <summary>Get the InterpolatorTime</summary>
        double TriggerInterpolatorTime { get; }

        /// <summary>Set the InterpolatorTime</summary>
        /// <param name="arg">InterpolatorTime</param>
        void SetTriggerInterpolatorTime(double arg);
        
        /// <summary>
        /// Get the results of a power accumulation if one, as a double.
        /// </summary>
        double[] PowerAccumulations { get; }

        /// <summary>
        /// Set the power accumulations double results.
        /// </summary>
        /// <param name="arg">The values to set.</param>
        void SetPowerAccumulations(double[] arg);

        /// <summary>
        /// Get whether a power accumulation result exceeded the ADC range.
        /// </summary>
        bool[] PwrAccADCOverRange { get; }

        /// <summary>
        /// Set whether or not the ADC is overranged.
        /// </summary>
        /// <param name="arg">If true, the overload conditions were noted during power accumulation.</param>
        void SetPwrAccADCOverRange(bool[] arg);

        /// <summary>Get the actual IFBw</summary>
        double[] ActualPwrAccIFBW { get; }

        /// <summary>Set the actual IFBw</summary>
        /// <param name="arg">Actual IFBw</param>
        void SetActualPwrAccIFBW(double[] arg);

        /// <summary>Get the actual sample interval</summary>
        double[] ActualPwrAccSampleInterval { get; }

        /// <summary>Set the actual sample interval</summary>
        /// <param name="arg">Actual sample interval</param>
        void SetActualPwrAccSampleInterval(double[] arg);

        /// <summary>Get the actual acquisition time</summary>
        double[] ActualPwrAccTime { get; }

        /// <summary>Set the actual Acquisition time</summary>
        /// <param name="arg">Double array of actual acquisition time</param>
        void SetActualPwrAccTime(double[] arg);

        /// <summary>Gives a double array of the minimum recovery time in seconds the gate control needed prior to each power acquisition before the hardware would allow an acquisition to start.</summary>
        double[] MinPwrAccRecovery { get; }

        /// <summary>Set the results of the MinPwrAccRecovery </summary>
        /// <param name="arg">Double array of minimum gate recovery time</param>
        void SetMinPwrAccRecovery(double[] arg);
        
        /// <summary>Minimum aquisition Recovery accepted</summary>
        double MinAcqRecovery { get; }

        /// <summary>Set the results of the MinAcqRecovery </summary>
        /// <param name="arg">Double value MinAcqRecovery </param>
        void SetMinAcqRecovery(double arg);

        /// <summary>Minimum Negative Trigger Delay</summary>
        double MinNegTriggerDelay { get; }

        /// <summary>Set the results of the MinNegTriggerDelay</summary>
        /// <param name="arg">double value of the MinNegTriggerDelay</param>
        void SetMinNegTriggerDelay(double arg);          
    }

    /// <summary>Contains additional response parameters</summary>
    public interface IAcquisitionResults2 : IAcquisitionResults
    {
        /// <summary>
        /// Actual Electrical attenuation defined by clamping calculation
        /// </summary>
        double ActualElecAttenuation { get; }

        /// <summary>
        /// Properly set the ActualElecAttenuation
        /// </summary>
        /// <param name="arg">The actual electrical attenuation</param>
        void SetActualElecAttenuation(double arg);

        /// <summary>
        /// Minimum Negative Trigger Delay for Power Accumulation
        /// </summary>
        double MinNegTriggerDelayForPwrAccumulation { get; }

        /// <summary>
        /// Properly set the MinNegTriggerDelay
        /// </summary>
        /// <param name="arg">A combined negative trigger delay from both PA or Acq</param>
        void SetMinNegTriggerDelayForPwrAccumulation(double arg);
    }
}
