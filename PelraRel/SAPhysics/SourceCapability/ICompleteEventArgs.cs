/*
 * Describes the result a source capability request hands its client: the frequency and amplitude
 * limits and resolutions of an external source and which step sweep, list sweep and trigger modes
 * it supports. Each read-only getter is paired with a setter, so the algorithm can fill the object
 * before Complete is raised.
 */
namespace PelraRel.SAPhysics.SourceCapability
{
    using System;
    using System.Runtime.Serialization;
    using PelraRel.Physics;

    /// <summary>
    /// Results of a finished source capability request: the frequency and amplitude range and resolution of the source and which sweeps and triggers it can do.
    /// </summary>
    public interface ICompleteEventArgs
    {
        double FrequencyMinimum { get; }
        double FrequencyMaximum { get; }
        double FrequencyResolution { get; }
        double AmplitudeMinimum { get; }
        double AmplitudeMaximum { get; }
        double AmplitudeResolution { get; }
        bool StepSweepCapable { get; }
        int StepSweepPointsMaximum { get; }
        bool StepSweepLogCapable { get; }
        bool SweepReverseCapable { get; }
        bool ListSweepCapable { get; }
        int ListSweepPointsMaximum { get; }
        bool BusTriggerCapable { get; }
        bool ExtTriggerCapable { get; }
        /// <summary>
        /// Each setter mirrors one getter above. SourceCapabilityAlgorithm.ReadCapability calls all
        /// fourteen, in this order, when the source is approved; on an error it calls none.
        /// </summary>
        void SetFrequencyMinimum(double arg);
        void SetFrequencyMaximum(double arg);
        void SetFrequencyResolution(double arg);
        void SetAmplitudeMinimum(double arg);
        void SetAmplitudeMaximum(double arg);
        void SetAmplitudeResolution(double arg);
        void SetStepSweepCapable(bool arg);
        void SetStepSweepPointsMaximum(int arg);
        void SetStepSweepLogCapable(bool arg);
        void SetSweepReverseCapable(bool arg);
        void SetListSweepCapable(bool arg);
        void SetListSweepPointsMaximum(int arg);
        void SetBusTriggerCapable(bool arg);
        void SetExtTriggerCapable(bool arg);
    }
}
