/*
 * Defines the request parameters and completion results for probe setup. The parameters are
 * per-element arrays for attenuation, coupling, offset, a setup flag and a clear-calibration flag,
 * plus a resource handle. The completion results return the applied values along with probe
 * identity and calibration details. Completion is reported through a Complete event on
 * IProbeSetupEvents.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ProbeSetup
{
    public enum ProbeCouplingEnum
    {
        None,
        DC,
        LFR1,
        LFR2
    }//ProbeCoupling

    //_________________________________________________________________________________
    //
    public interface IProbeSetupParams
    {
        /// <summary>
        /// Every array default in this interface has exactly four entries. A request built from
        /// these init strings therefore carries four elements for each per-element setting.
        /// </summary>
        [RequestInitString("new double[] {1.0, 1.0, 1.0, 1.0}")]
        double[] Attenuation { set; get; }
        [RequestInitString("new ProbeCouplingEnum[] {ProbeCouplingEnum.None, ProbeCouplingEnum.None, ProbeCouplingEnum.None, ProbeCouplingEnum.None}")]
        ProbeCouplingEnum[] Coupling { set; get; }
        [RequestInitString("new double[] {0.0, 0.0, 0.0, 0.0}")]
        double[] Offset { set; get; }

        [RequestInitString("new bool[] {false, false, false, false}")]
        bool[] SetupProbe { set; get; }
        [RequestInitString("new bool[] {false, false, false, false}")]
        bool[] ClearCalibratioData { set; get; }
        /// <summary>
        /// The init string defaults the handle to Guid.Empty, the all-zero Guid.
        /// </summary>
        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { set; get; }
    }

    /// <summary>
    /// Each result is exposed as a read-only property with a separate Set method. Consumers can
    /// read the results, and the producer fills them through the methods.
    /// </summary>
    public interface ICompleteEventArgs
    {
        double[] Attenuation { get; }
        void SetAttenuation(double[] arg);
        bool[] CalibrationAvailable { get; }
        void SetCalibrationAvailable(bool[] arg);
        double[] CalibrationDate { get; }
        void SetCalibrationDate(double[] arg);
        ProbeCouplingEnum[] Coupling { get; }
        void SetCoupling(ProbeCouplingEnum[] arg);
        bool[] Differential { get; }
        void SetDifferential(bool[] arg);
        double[] Impedance { get; }
        void SetImpedance(double[] arg);
        /// <summary>
        /// Offset is the only property in this interface without a matching Set method.
        /// </summary>
        double[] Offset { get; }
        string[] ProbeModel { get; }
        void SetProbeModel(string[] arg);
        string[] ProbeSerialNumber { get; }
        void SetProbeSerialNumber(string[] arg);
        /// <summary>
        /// This is an untyped ArrayList, so its element type is not fixed by this interface.
        /// </summary>
        System.Collections.ArrayList SupportedParameters { get; }
        void SetSupportedParameters(System.Collections.ArrayList arg);
    }

    public interface IProbeSetupEvents
    {
        event CompleteEventHandler Complete;
    }

}
