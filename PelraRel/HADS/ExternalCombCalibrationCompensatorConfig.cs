/*
 * Holds the measurement settings that ExternalCombCalibrationManager and
 * ExternalCombCalibrationStateComparer check stored comb-calibration states against. It has only
 * settable properties and no logic.
 */
namespace HADS
{
    using System;
    using PelraRel.Physics;

    public class ExternalCombCalibrationCompensatorConfig
    {
        /// <summary>
        /// Each ID may name a whole correction set or a single state. GetCorrections adds every
        /// state of a set ID, and adds a state ID on its own.
        /// </summary>
        public Guid[] ActiveCorrections { get; set; }
        public IFTypes IFType { get; set; }
        public LOMode LOMode { get; set; }
        public PreampSetting PreAmp { get; set; }
        public double IFAtten { get; set; }
        public MixFreqBandRouteSelectEnum Band { get; set; }
        public double CenterFrequency { get; set; }
        public ArraySegment<double> FrequencyPoints { get; set; }
        public SignalInput Port { get; set; }
        public bool DCCouplingEnabled { get; set; }
        public bool LowBandSwitchBypassEnabled { get; set; }
        public ImageShiftFrequency ImageShiftType { get; set; }
        public double ImageShiftFrequency { get; set; }
    }
}
