using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain 
{
    #region interface IEMCTimeDomainParams1 Declaration
    
    /// <summary>Defines the interface for EMC time domain parameters - part 1 of two.</summary>
    public interface IEMCTimeDomainParams1
    {
        #region Public Properties

        /// <summary>FFT size</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("128")]
        int FFTSize 
        {
            // Default is 128 points. With PercentOverlap at 87.5, successive windows advance 128 ×
            // (1 − 0.875) = 16 samples.
            get; 
            set;
        }

        /// <summary>Resolution bandwidth in Hz.</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("120000")]
        double RBW
        {
            // The default is 120000 Hz. With NumberOfBinsPerRBW at 2, bins are spaced 120000 / 2 =
            // 60000 Hz apart.
            get; 
            set;
        }

        /// <summary>Percentages of overlapping in window.</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("87.5")]
        double PercentOverlap
        {
            // This is a percentage, not a fraction. 87.5 means seven eighths of each window is
            // shared with the next one.
            get; 
            set;
        }

        /// <summary>Number of bins per RBW.</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("2")]
        int NumberOfBinsPerRBW
        {
            // This sets how finely each RBW is sampled in frequency. See the RBW example: 2 bins
            // give a 60 kHz spacing.
            get; 
            set;
        }

        /// <summary>Detector mode (Peak, Negative, Quasi peak, or RMS)</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("EMIDetector.Peak")]
        EMIDetector DetectorMode1
        {
            // Each DetectorMode slot starts at Peak. Presumably only the first NumDetectors slots
            // are meant to matter, but that rule is not enforced here.
            get; 
            set;
        }

        /// <summary>Detector mode (Peak, Negative, Quasi peak, or RMS)</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("EMIDetector.Peak")]
        EMIDetector DetectorMode2
        {
            get; 
            set;
        }

        /// <summary>Detector mode (Peak, Negative, Quasi peak, or RMS)</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("EMIDetector.Peak")]
        EMIDetector DetectorMode3
        {
            get; 
            set;
        }

        /// <summary>Detector mode (Peak, Negative, Quasi peak, or RMS)</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("EMIDetector.Peak")]
        EMIDetector DetectorMode4
        {
            get; 
            set;
        }

        /// <summary>Number of detectors.</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("1")]
        int NumDetectors
        {
            // The default of 1 means only DetectorMode1 is in play by default.
            get; 
            set;
        }

        /// <summary>EMI time chunk for each detector, this is the dwell</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("50.0e-3")]
        double DwellTime
        {
            // This value is in seconds. 50.0e-3 is a 50 ms dwell for each detector chunk.
            get; 
            set;
        }

        /// <summary>Maximum bandwidth of IF in hardware.</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("10.0e6")]
        double AvailableIFBW
        {
            // This value is in Hz. 10.0e6 is a 10 MHz IF bandwidth.
            get; 
            set;
        }

        /// <summary>[INTERNAL]  Turns on EMC noise correction when true, off when false (default).</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("false")]
        bool NoiseCorrectionOn
        { 
            // The default is off, so noise correction only applies when a request sets this to
            // true.
            get; 
            set;
        }
        
        #endregion
    }
    #endregion  // interface IEMCTimeDomainParams1 declaration
}
