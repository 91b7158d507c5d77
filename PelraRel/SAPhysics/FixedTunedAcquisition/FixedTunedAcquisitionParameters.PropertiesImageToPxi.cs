///-------------------------------------------------------------------------------------------------
/// File:	.\FixedTunedAcquisitionParameters.cs
///
/// Summary:	Implements the fixed tuned acquisition parameters class

using System;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.Apd;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.Power;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    /// <summary>
    /// The FixedTunedAcquisitionParameters class defines the variable parameters for a Fixed Tuned Spectrum Acquisition. These settings are used to construct an
    /// IQPairs, IQPairsStream, RealTimeSA, EMCTimeDomain, EMCMonitorSpectrum, APDCompliance or PowerMeasurement spectrum acquisition.
    /// </summary>
    public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface, IPhysicsParameters4, IPhysicsParameters3, IPhysicsParameters2, IPhysicsParameters, ICloneable
    {
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets ImageShiftType.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
		/// call the 
        /// proper Imagehift. If the 
		/// Imageshift is not defined,
        /// then a exception is thrown.
        /// </remarks>
        /// <value> Type of the image shift. </value>
        public ImageShiftFrequency ImageShiftType
        {
            get
            {
                // All eight selectors, 0 to 7, hold the image shift type, so this throws only for
                // a selector outside that range.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ImageShiftType;
                    case 1:
                        return m_HardwareFFTParameters.ImageShiftType;
                    case 2:
                        return m_IQPairsStreamParameters.ImageShiftType;
                    case 3:
                        return m_RealTimeSAParameters.ImageShiftType;
                    case 4:
                        return m_EMCTimeDomainParameters.ImageShiftType;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ImageShiftType;
                    case 6:
                        return m_ApdParameters.ImageShiftType;
                    case 7:
                        return m_PowerParameters.ImageShiftType;
                    default:
                        // Reached only when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Each value is written only to the contained set picked by the selector; the
                // other seven keep their own copies, so changing the selector afterwards exposes a
                // different value.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ImageShiftType = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ImageShiftType = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ImageShiftType = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ImageShiftType = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ImageShiftType = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ImageShiftType = value;
                        break;
                    case 6:
                        m_ApdParameters.ImageShiftType = value;
                        break;
                    case 7:
                        m_PowerParameters.ImageShiftType = value;
                        break;
                    default:
                        // Nothing is stored when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPowerParameters Members

        /// <summary>
        /// Gets and Sets IncludePowerSpectrum.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the PowerSpectrum. 
        /// If the PowerSpectrum
		/// is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> true if the power spectrum is included in power measurement. </value>
        public bool IncludePowerSpectrum
        {
            get
            {
				// Only selector 7 holds this setting; every other selector, including values
				// outside 0 to 7, falls through to the throw below.
				int d;
				int i = m_selector;
				d = i;
				// The empty branch is intentional: a selector other than 7 skips the return and
				// reaches the exception, so the only way out without an error is through m_PowerParameters.
				if (d != 7)
				{
				}
                else
				return m_PowerParameters.IncludePowerSpectrum;
				// Reached for every selector except 7, so callers must check or catch before
				// reading this setting on any other capture kind.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// The setter follows the same rule as the getter: only selector 7 stores the
				// value.
				int d;
				int i = m_selector;
				d = i;
				if (d != 7)
				{
				}
                else
				{
					// The value goes only into m_PowerParameters; no other contained parameter set sees it, so
					// switching the selector later does not carry it across.
					m_PowerParameters.IncludePowerSpectrum = value;
					// This return is what keeps a successful write from reaching the throw below;
					// removing it would make every valid write raise an error.
					return;
				}
				// A write under any selector other than 7 throws before anything is stored, so a
				// failed set leaves every contained value unchanged.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IRealTimeParameters Members

        /// <summary>
        /// Gets and Sets InputImpendance.
        /// </summary>
        /// <remarks>
        /// This method provides the necessary logic to
        /// call the proper Impendance. 
        /// If the Impendance is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The input impendance. </value>
        public double InputImpendance
        {
            get
            {
				// Only selector 3 holds the input impedance; every other selector reaches the
				// throw.
				int d;
				int i = m_selector;
				d = i;
				// The empty branch sends every selector except 3 past the return to the exception.
				if (d != 3)
				{
				}
                else
				return m_RealTimeSAParameters.InputImpendance;
				// Reached whenever the selector is not 3, including out-of-range values.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes follow the same rule as reads: only selector 3 accepts the value.
				int d;
				int i = m_selector;
				d = i;
				if (d != 3)
				{
				}
                else
				{
					m_RealTimeSAParameters.InputImpendance = value;
					// Without this return a successful write would fall through and throw.
					return;
				}
				// Nothing is stored when the selector is not 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets IOBCustomOutput.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
        /// call the proper sample. If 
		/// the sample is not defined
        /// then a exception is thrown.
        /// </remarks>
        /// <value> The iob custom output. </value>
        public int IOBCustomOutput
        {
            get
            {
                // Selectors 0 to 6 hold this output; selector 7 throws along with out-of-range
                // values.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.IOBCustomOutput;
                    case 1:
                        return m_HardwareFFTParameters.IOBCustomOutput;
                    case 2:
                        return m_IQPairsStreamParameters.IOBCustomOutput;
                    case 3:
                        return m_RealTimeSAParameters.IOBCustomOutput;
                    case 4:
                        return m_EMCTimeDomainParameters.IOBCustomOutput;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.IOBCustomOutput;
                    case 6:
                        return m_ApdParameters.IOBCustomOutput;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.IOBCustomOutput = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.IOBCustomOutput = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.IOBCustomOutput = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.IOBCustomOutput = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.IOBCustomOutput = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.IOBCustomOutput = value;
                        break;
                    case 6:
                        m_ApdParameters.IOBCustomOutput = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets IQAccuracyMode.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
        /// call the IQ Accuracy mode. 
        /// If the IQAccuracyMode is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> true if it is IQ accuracy mode. </value>
        public bool IQAccuracyMode
        {
            get
            {
                // Selectors 0 to 6 hold the IQ accuracy mode; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.IQAccuracyMode;
                    case 1:
                        return m_HardwareFFTParameters.IQAccuracyMode;
                    case 2:
                        return m_IQPairsStreamParameters.IQAccuracyMode;
                    case 3:
                        return m_RealTimeSAParameters.IQAccuracyMode;
                    case 4:
                        return m_EMCTimeDomainParameters.IQAccuracyMode;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.IQAccuracyMode;
                    case 6:
                        return m_ApdParameters.IQAccuracyMode;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.IQAccuracyMode = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.IQAccuracyMode = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.IQAccuracyMode = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.IQAccuracyMode = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.IQAccuracyMode = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.IQAccuracyMode = value;
                        break;
                    case 6:
                        m_ApdParameters.IQAccuracyMode = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IRealTimeParameters Members

        /// <summary>
        /// Gets and Sets IQStreaming.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the proper IQStreaming State. 
		/// If the IQStreamingState is not defined, 
        /// then a exception is thrown.
        /// </remarks>
        /// <value> State of the iq streaming. </value>
        public IQStreamingState IQStreaming
        {
            get
            {
				// Only selector 3 holds the streaming state; the pattern matches InputImpendance.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 3 skips the return and falls through to the exception.
				if (d != 3)
				{
				}
                else
				return m_RealTimeSAParameters.IQStreaming;
				// Reached for every selector except 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes, like reads, are accepted only under selector 3.
				int d;
				int i = m_selector;
				d = i;
				if (d != 3)
				{
				}
                else
				{
					m_RealTimeSAParameters.IQStreaming = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets LISNType.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
		/// call the 
        /// proper LISNType. If the 
		/// LISNType is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> Type of the lisn. </value>
        public LISNType LISNType
        {
            get
            {
                // Selectors 0 to 6 hold the LISN type; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.LISNType;
                    case 1:
                        return m_HardwareFFTParameters.LISNType;
                    case 2:
                        return m_IQPairsStreamParameters.LISNType;
                    case 3:
                        return m_RealTimeSAParameters.LISNType;
                    case 4:
                        return m_EMCTimeDomainParameters.LISNType;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.LISNType;
                    case 6:
                        return m_ApdParameters.LISNType;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.LISNType = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.LISNType = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.LISNType = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.LISNType = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.LISNType = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.LISNType = value;
                        break;
                    case 6:
                        m_ApdParameters.LISNType = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets LoDithering.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
        /// call the
        /// LoDithering. If the
        /// LoDithering is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> true if lo dithering is on, false if not. </value>
        public bool LoDithering
        {
            get
            {
                // Selectors 0 to 6 hold LO dithering; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.LoDithering;
                    case 1:
                        return m_HardwareFFTParameters.LoDithering;
                    case 2:
                        return m_IQPairsStreamParameters.LoDithering;
                    case 3:
                        return m_RealTimeSAParameters.LoDithering;
                    case 4:
                        return m_EMCTimeDomainParameters.LoDithering;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.LoDithering;
                    case 6:
                        return m_ApdParameters.LoDithering;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.LoDithering = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.LoDithering = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.LoDithering = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.LoDithering = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.LoDithering = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.LoDithering = value;
                        break;
                    case 6:
                        m_ApdParameters.LoDithering = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets LOMode.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
        /// call the LOMode. 
        /// If the LOMode is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The lo mode. </value>
        public LOMode LOMode
        {
            get
            {
                // All eight selectors hold the LO mode, unlike LoDithering which stops at 6.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.LOMode;
                    case 1:
                        return m_HardwareFFTParameters.LOMode;
                    case 2:
                        return m_IQPairsStreamParameters.LOMode;
                    case 3:
                        return m_RealTimeSAParameters.LOMode;
                    case 4:
                        return m_EMCTimeDomainParameters.LOMode;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.LOMode;
                    case 6:
                        return m_ApdParameters.LOMode;
                    case 7:
                        return m_PowerParameters.LOMode;
                    default:
                        // Reached only when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.LOMode = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.LOMode = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.LOMode = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.LOMode = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.LOMode = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.LOMode = value;
                        break;
                    case 6:
                        m_ApdParameters.LOMode = value;
                        break;
                    case 7:
                        m_PowerParameters.LOMode = value;
                        break;
                    default:
                        // Nothing is stored when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets LowBandSwitchBypass.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call LowBandSwitch Bypass. 
        /// If the LowBandSwitch Bypass is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> true if low band switch bypass is on, false if not. </value>
        public bool LowBandSwitchBypass
        {
            get
            {
                // Selectors 0 to 6 hold the low band switch bypass; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.LowBandSwitchBypass;
                    case 1:
                        return m_HardwareFFTParameters.LowBandSwitchBypass;
                    case 2:
                        return m_IQPairsStreamParameters.LowBandSwitchBypass;
                    case 3:
                        return m_RealTimeSAParameters.LowBandSwitchBypass;
                    case 4:
                        return m_EMCTimeDomainParameters.LowBandSwitchBypass;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.LowBandSwitchBypass;
                    case 6:
                        return m_ApdParameters.LowBandSwitchBypass;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.LowBandSwitchBypass = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.LowBandSwitchBypass = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.LowBandSwitchBypass = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.LowBandSwitchBypass = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.LowBandSwitchBypass = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.LowBandSwitchBypass = value;
                        break;
                    case 6:
                        m_ApdParameters.LowBandSwitchBypass = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IApdParameters Members

        /// <summary>
        /// Gets and Sets MeasTime.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
		/// call the
        /// MeasTime. If
        /// the MeasTime is not defined, 
        /// then a exception is thrown.
        /// </remarks>
        /// <value> The measurement time. </value>
        public double MeasTime
        {
            get
            {
				// Only selector 6 holds the measurement time.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 6 skips the return and reaches the exception.
				if (d != 6)
				{
				}
                else
				return m_ApdParameters.MeasTime;
				// Reached for every selector except 6.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 6, matching the getter.
				int d;
				int i = m_selector;
				d = i;
				if (d != 6)
				{
				}
                else
				{
					m_ApdParameters.MeasTime = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 6.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IPowerParameters Members

        /// <summary>
        /// Gets and Sets MeasurementMethod.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
		/// call the
        /// proper MeasurementMethod. 
        /// If the MeasurementMethod
		/// is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The measurement method type. </value>
        public PowerMeasurementMethod MeasurementMethod
        {
            get
            {
				// Only selector 7 holds the measurement method, as with IncludePowerSpectrum and
				// PointsPerChannel.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 7 skips the return and reaches the exception.
				if (d != 7)
				{
				}
                else
				return m_PowerParameters.MeasurementMethod;
				// Reached for every selector except 7.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 7.
				int d;
				int i = m_selector;
				d = i;
				if (d != 7)
				{
				}
                else
				{
					m_PowerParameters.MeasurementMethod = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 7.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets MechanicalAttenuatorBypass.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
		/// call the
        /// MechanicalAttenuatorBypass. 
        /// If the MechanicalAttenuatorBypass is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> true if mechanical attenuator bypass is on, false if not. </value>
        public bool MechanicalAttenuatorBypass
        {
            get
            {
                // Selectors 0 to 6 hold the mechanical attenuator bypass; selector 7 throws even
                // though it holds MechAttenuation.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.MechanicalAttenuatorBypass;
                    case 1:
                        return m_HardwareFFTParameters.MechanicalAttenuatorBypass;
                    case 2:
                        return m_IQPairsStreamParameters.MechanicalAttenuatorBypass;
                    case 3:
                        return m_RealTimeSAParameters.MechanicalAttenuatorBypass;
                    case 4:
                        return m_EMCTimeDomainParameters.MechanicalAttenuatorBypass;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.MechanicalAttenuatorBypass;
                    case 6:
                        return m_ApdParameters.MechanicalAttenuatorBypass;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.MechanicalAttenuatorBypass = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.MechanicalAttenuatorBypass = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.MechanicalAttenuatorBypass = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.MechanicalAttenuatorBypass = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.MechanicalAttenuatorBypass = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.MechanicalAttenuatorBypass = value;
                        break;
                    case 6:
                        m_ApdParameters.MechanicalAttenuatorBypass = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets MechAttenuation.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the type of MechAttenuation. 
        /// If the MechAttenuation is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The mech attenuation. </value>
        public double MechAttenuation
        {
            get
            {
                // All eight selectors hold the mechanical attenuation.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.MechAttenuation;
                    case 1:
                        return m_HardwareFFTParameters.MechAttenuation;
                    case 2:
                        return m_IQPairsStreamParameters.MechAttenuation;
                    case 3:
                        return m_RealTimeSAParameters.MechAttenuation;
                    case 4:
                        return m_EMCTimeDomainParameters.MechAttenuation;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.MechAttenuation;
                    case 6:
                        return m_ApdParameters.MechAttenuation;
                    case 7:
                        return m_PowerParameters.MechAttenuation;
                    default:
                        // Reached only when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.MechAttenuation = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.MechAttenuation = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.MechAttenuation = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.MechAttenuation = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.MechAttenuation = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.MechAttenuation = value;
                        break;
                    case 6:
                        m_ApdParameters.MechAttenuation = value;
                        break;
                    case 7:
                        m_PowerParameters.MechAttenuation = value;
                        break;
                    default:
                        // Nothing is stored when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IEmcMonitorSpectrumParameters Members

        /// <summary>
        /// Gets and Sets MeterBinIndex.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the proper MeterBinIndex. 
        /// If the MeterBinIndex is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> Zero-based index of the meter bin. </value>
        public int MeterBinIndex
        {
            get
            {
				// Only selector 5 holds the meter bin index; MeterMeasCount follows the same rule.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 5 skips the return and reaches the exception.
				if (d != 5)
				{
				}
                else
				return m_EMCMonitorSpectrumParameters.MeterBinIndex;
				// Reached for every selector except 5.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 5.
				int d;
				int i = m_selector;
				d = i;
				if (d != 5)
				{
				}
                else
				{
					m_EMCMonitorSpectrumParameters.MeterBinIndex = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 5.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IEmcMonitorSpectrumParameters Members

        /// <summary>
        /// Gets and Sets MeterMeasCount.
        /// </summary>
        /// <remarks>
        /// This method provides the 
		/// necessary logic to
        /// call the MeterMeasCount type.
        /// If the MeterMeasCount is not defined, 
		/// then a exception is thrown.
        /// </remarks>
        /// <value> Number of meter measurements. </value>
        public int MeterMeasCount
        {
            get
            {
				// Only selector 5 holds the meter measurement count.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 5 skips the return and reaches the exception.
				if (d != 5)
				{
				}
                else
				return m_EMCMonitorSpectrumParameters.MeterMeasCount;
				// Reached for every selector except 5.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 5.
				int d;
				int i = m_selector;
				d = i;
				if (d != 5)
				{
				}
                else
				{
					m_EMCMonitorSpectrumParameters.MeterMeasCount = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 5.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets MixerSetup.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
		/// call the proper mixer 
		/// setup. If the mixer setup is not defined, 
        /// then a exception is thrown.
        /// </remarks>
        /// <value> The mixer setup. </value>
        public MixerSetup MixerSetup
        {
            get
            {
                // Selectors 0 to 6 hold the mixer setup; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.MixerSetup;
                    case 1:
                        return m_HardwareFFTParameters.MixerSetup;
                    case 2:
                        return m_IQPairsStreamParameters.MixerSetup;
                    case 3:
                        return m_RealTimeSAParameters.MixerSetup;
                    case 4:
                        return m_EMCTimeDomainParameters.MixerSetup;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.MixerSetup;
                    case 6:
                        return m_ApdParameters.MixerSetup;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated; the value is passed on
                // as given.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.MixerSetup = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.MixerSetup = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.MixerSetup = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.MixerSetup = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.MixerSetup = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.MixerSetup = value;
                        break;
                    case 6:
                        m_ApdParameters.MixerSetup = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IEmcTimeDomainParameters Members

        /// <summary>
        /// Gets and Sets NoiseCorrectionOn.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
		/// call noise 
        /// correction. 
		/// If the NoiseCorrection is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> true if noise correction is enabled, false if not. </value>
        public bool NoiseCorrectionOn
        {
            get
            {
                // Only selectors 4 and 5 hold noise correction; both contained sets expose the
                // same member, so either one answers.
                switch (m_selector)
                {
                    case 4:
                        return m_EMCTimeDomainParameters.NoiseCorrectionOn;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.NoiseCorrectionOn;
                    default:
                        // Selectors 0 to 3, 6, 7 and any out-of-range value throw here.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Writes go only to the set picked by the selector; the other of 4 and 5 keeps its
                // own value.
                switch (m_selector)
                {
                    case 4:
                        m_EMCTimeDomainParameters.NoiseCorrectionOn = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.NoiseCorrectionOn = value;
                        break;
                    default:
                        // Nothing is stored for selectors other than 4 and 5.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IEmcTimeDomainParameters Members

        /// <summary>
        /// Gets and Sets NumberOfBinsPerRBW.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the 
		/// type for the NumberOfBinsPerRBW. If the 
		/// NumberOfBinsPerRBW is not defined,
        /// then a exception is thrown.
        /// </remarks>
        /// <value> The number of resolution bandwidth bins. </value>
        public int NumberOfBinsPerRBW
        {
            get
            {
                // Only selectors 4 and 5 hold the number of bins per RBW.
                switch (m_selector)
                {
                    case 4:
                        return m_EMCTimeDomainParameters.NumberOfBinsPerRBW;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.NumberOfBinsPerRBW;
                    default:
                        // Every other selector throws.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated; the other keeps its
                // value.
                switch (m_selector)
                {
                    case 4:
                        m_EMCTimeDomainParameters.NumberOfBinsPerRBW = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.NumberOfBinsPerRBW = value;
                        break;
                    default:
                        // Nothing is stored for selectors other than 4 and 5.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IEmcTimeDomainParameters Members

        /// <summary>
        /// Gets and Sets NumDetectors.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
        /// call the
        /// proper type for the number of Detectors. 
        /// If the number of Detectors is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The number detectors. </value>
        public int NumDetectors
        {
            get
            {
                // Only selectors 4 and 5 hold the detector count.
                switch (m_selector)
                {
                    case 4:
                        return m_EMCTimeDomainParameters.NumDetectors;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.NumDetectors;
                    default:
                        // Every other selector throws.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 4:
                        m_EMCTimeDomainParameters.NumDetectors = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.NumDetectors = value;
                        break;
                    default:
                        // Nothing is stored for selectors other than 4 and 5.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IEmcTimeDomainParameters Members

        /// <summary>
        /// Gets and Sets NumIterations.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the proper 
		/// type for the number of Iterations. 
        /// If the number of Iterations
		/// is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The number iterations. </value>
        public int NumIterations
        {
            get
            {
                // Only selectors 4 and 5 hold the iteration count.
                switch (m_selector)
                {
                    case 4:
                        return m_EMCTimeDomainParameters.NumIterations;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.NumIterations;
                    default:
                        // Every other selector throws.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 4:
                        m_EMCTimeDomainParameters.NumIterations = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.NumIterations = value;
                        break;
                    default:
                        // Nothing is stored for selectors other than 4 and 5.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IApdParameters Members

        /// <summary>
        /// Gets and Sets Offset.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the proper
        ///  Apd Offset. If the
        /// Apd Offset is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The offset. </value>
        public double Offset
        {
            get
            {
				// Only selector 6 holds this offset, the same selector as MeasTime.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 6 skips the return and reaches the exception.
				if (d != 6)
				{
				}
                else
				return m_ApdParameters.Offset;
				// Reached for every selector except 6.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 6.
				int d;
				int i = m_selector;
				d = i;
				if (d != 6)
				{
				}
                else
				{
					m_ApdParameters.Offset = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 6.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IRealTimeParameters Members

        /// <summary>
        /// Gets and Sets OverloadStatusPollingRate.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the proper OverloadStatus Polling rate. 
        /// If the OverloadStatus Polling rate is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The overload status polling rate. </value>
        public double OverloadStatusPollingRate
        {
            get
            {
				// Only selector 2 holds the overload status polling rate; it is the only property
				// in this part that is bound to selector 2 alone.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 2 skips the return and reaches the exception.
				if (d != 2)
				{
				}
                else
				return m_IQPairsStreamParameters.OverloadStatusPollingRate;
				// Reached for every selector except 2.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 2.
				int d;
				int i = m_selector;
				d = i;
				if (d != 2)
				{
				}
                else
				{
					m_IQPairsStreamParameters.OverloadStatusPollingRate = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 2.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IEmcTimeDomainParameters Members

        /// <summary>
        /// Gets and Sets PercentOverlap.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the
        /// PercentOverlap type. 
        /// If the PercentOverlap is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The percent overlap. </value>
        public double PercentOverlap
        {
            get
            {
                // Only selectors 4 and 5 hold the percent overlap.
                switch (m_selector)
                {
                    case 4:
                        return m_EMCTimeDomainParameters.PercentOverlap;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.PercentOverlap;
                    default:
                        // Every other selector throws.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 4:
                        m_EMCTimeDomainParameters.PercentOverlap = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.PercentOverlap = value;
                        break;
                    default:
                        // Nothing is stored for selectors other than 4 and 5.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IRealTimeParameters Members

        /// <summary>
        /// Gets and Sets PersistenceDecayConstant.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the 
        /// PersistenceDecayConstant type.
        /// If the PersistenceDecayConstant is not defined,
        /// then a exception is thrown.
        /// </remarks>
        /// <value> The persistence decay constant. </value>
        public double PersistenceDecayConstant
        {
            get
            {
				// Only selector 3 holds the persistence decay constant.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 3 skips the return and reaches the exception.
				if (d != 3)
				{
				}
                else
				return m_RealTimeSAParameters.PersistenceDecayConstant;
				// Reached for every selector except 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 3.
				int d;
				int i = m_selector;
				d = i;
				if (d != 3)
				{
				}
                else
				{
					m_RealTimeSAParameters.PersistenceDecayConstant = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IPowerParameters Members

        /// <summary>
        /// Gets and Sets PointsPerChannel.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the proper points 
        /// per channel type.
        /// If the PointsPerChannel is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The points per channel. </value>
        public int PointsPerChannel
        {
            get
            {
				// Only selector 7 holds the points per channel.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 7 skips the return and reaches the exception.
				if (d != 7)
				{
				}
                else
				return m_PowerParameters.PointsPerChannel;
				// Reached for every selector except 7.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 7.
				int d;
				int i = m_selector;
				d = i;
				if (d != 7)
				{
				}
                else
				{
					m_PowerParameters.PointsPerChannel = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 7.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IRealTimeParameters Members

        /// <summary>
        /// Gets and Sets PowerTraceDetectorMode.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the proper PowerTraceDetectorMode. 
        /// If the PowerTraceDetectorMode is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The power trace detector mode. </value>
        public DetectorMode PowerTraceDetectorMode
        {
            get
            {
				// Only selector 3 holds the power trace detector mode.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 3 skips the return and reaches the exception.
				if (d != 3)
				{
				}
                else
				return m_RealTimeSAParameters.PowerTraceDetectorMode;
				// Reached for every selector except 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 3.
				int d;
				int i = m_selector;
				d = i;
				if (d != 3)
				{
				}
                else
				{
					m_RealTimeSAParameters.PowerTraceDetectorMode = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IRealTimeParameters Members

        /// <summary>
        /// Gets and Sets PowerVsTimeOffset.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to 
		/// call the proper 
		/// power versus (vs.) time offset type.
        /// If the PowerVsTimeOffset is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The power vs time offset. </value>
        public uint PowerVsTimeOffset
        {
            get
            {
				// Only selector 3 holds the power versus time offset, which is unsigned, so a
				// caller cannot pass a negative value.
				int d;
				int i = m_selector;
				d = i;
				// Any selector other than 3 skips the return and reaches the exception.
				if (d != 3)
				{
				}
                else
				return m_RealTimeSAParameters.PowerVsTimeOffset;
				// Reached for every selector except 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
            set
            {
				// Writes are accepted only under selector 3.
				int d;
				int i = m_selector;
				d = i;
				if (d != 3)
				{
				}
                else
				{
					m_RealTimeSAParameters.PowerVsTimeOffset = value;
					// This return keeps a successful write from reaching the throw.
					return;
				}
				// Nothing is stored when the selector is not 3.
				throw new InvalidOperationException("Contained type does not implement");
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets PreAmpMode.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
		/// call the proper 
        /// PreAmpMode type.
        /// If the PreAmpMode is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The pre amp mode. </value>
        public PreAmpMode PreAmpMode
        {
            get
            {
                // All eight selectors hold the pre-amp mode.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.PreAmpMode;
                    case 1:
                        return m_HardwareFFTParameters.PreAmpMode;
                    case 2:
                        return m_IQPairsStreamParameters.PreAmpMode;
                    case 3:
                        return m_RealTimeSAParameters.PreAmpMode;
                    case 4:
                        return m_EMCTimeDomainParameters.PreAmpMode;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.PreAmpMode;
                    case 6:
                        return m_ApdParameters.PreAmpMode;
                    case 7:
                        return m_PowerParameters.PreAmpMode;
                    default:
                        // Reached only when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.PreAmpMode = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.PreAmpMode = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.PreAmpMode = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.PreAmpMode = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.PreAmpMode = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.PreAmpMode = value;
                        break;
                    case 6:
                        m_ApdParameters.PreAmpMode = value;
                        break;
                    case 7:
                        m_PowerParameters.PreAmpMode = value;
                        break;
                    default:
                        // Nothing is stored when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets PreFilterBW.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
		/// call the
        /// proper PreFilterBW type. 
		/// If the PreFilterBW is not
        /// defined, then a exception is thrown.
        /// </remarks>
        /// <value> The pre filter bw. </value>
        public double PreFilterBW
        {
            get
            {
                // Selectors 0 to 6 hold the pre-filter bandwidth; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.PreFilterBW;
                    case 1:
                        return m_HardwareFFTParameters.PreFilterBW;
                    case 2:
                        return m_IQPairsStreamParameters.PreFilterBW;
                    case 3:
                        return m_RealTimeSAParameters.PreFilterBW;
                    case 4:
                        return m_EMCTimeDomainParameters.PreFilterBW;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.PreFilterBW;
                    case 6:
                        return m_ApdParameters.PreFilterBW;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.PreFilterBW = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.PreFilterBW = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.PreFilterBW = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.PreFilterBW = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.PreFilterBW = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.PreFilterBW = value;
                        break;
                    case 6:
                        m_ApdParameters.PreFilterBW = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets PreFilterEnable.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the
        /// proper PreFilterEnable type. 
        /// If the PreFilterEnable is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The pre filter enable. </value>
        public PreFilterEnable PreFilterEnable
        {
            get
            {
                // Selectors 0 to 6 hold the pre-filter enable; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.PreFilterEnable;
                    case 1:
                        return m_HardwareFFTParameters.PreFilterEnable;
                    case 2:
                        return m_IQPairsStreamParameters.PreFilterEnable;
                    case 3:
                        return m_RealTimeSAParameters.PreFilterEnable;
                    case 4:
                        return m_EMCTimeDomainParameters.PreFilterEnable;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.PreFilterEnable;
                    case 6:
                        return m_ApdParameters.PreFilterEnable;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.PreFilterEnable = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.PreFilterEnable = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.PreFilterEnable = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.PreFilterEnable = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.PreFilterEnable = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.PreFilterEnable = value;
                        break;
                    case 6:
                        m_ApdParameters.PreFilterEnable = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets PreSelectorOffset.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call
        /// the PreSelectorOffset type. 
        /// If the PreSelectorOffset is not defined, 
		/// then a exception is thrown.
        /// </remarks>
        /// <value> The pre selector offset. </value>
        public double PreSelectorOffset
        {
            get
            {
                // All eight selectors hold the preselector offset.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.PreSelectorOffset;
                    case 1:
                        return m_HardwareFFTParameters.PreSelectorOffset;
                    case 2:
                        return m_IQPairsStreamParameters.PreSelectorOffset;
                    case 3:
                        return m_RealTimeSAParameters.PreSelectorOffset;
                    case 4:
                        return m_EMCTimeDomainParameters.PreSelectorOffset;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.PreSelectorOffset;
                    case 6:
                        return m_ApdParameters.PreSelectorOffset;
                    case 7:
                        return m_PowerParameters.PreSelectorOffset;
                    default:
                        // Reached only when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.PreSelectorOffset = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.PreSelectorOffset = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.PreSelectorOffset = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.PreSelectorOffset = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.PreSelectorOffset = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.PreSelectorOffset = value;
                        break;
                    case 6:
                        m_ApdParameters.PreSelectorOffset = value;
                        break;
                    case 7:
                        m_PowerParameters.PreSelectorOffset = value;
                        break;
                    default:
                        // Nothing is stored when the selector is outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets ProtectiveEarthMode.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the
        /// ProtectiveEarthMode. 
        /// If the ProtectiveEarthMode is not defined, then a exception is thrown.
        /// </remarks>
        /// <value> The protective earth mode. </value>
        public LISNPEarth ProtectiveEarthMode
        {
            get
            {
                // Selectors 0 to 6 hold the protective earth mode; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ProtectiveEarthMode;
                    case 1:
                        return m_HardwareFFTParameters.ProtectiveEarthMode;
                    case 2:
                        return m_IQPairsStreamParameters.ProtectiveEarthMode;
                    case 3:
                        return m_RealTimeSAParameters.ProtectiveEarthMode;
                    case 4:
                        return m_EMCTimeDomainParameters.ProtectiveEarthMode;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ProtectiveEarthMode;
                    case 6:
                        return m_ApdParameters.ProtectiveEarthMode;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ProtectiveEarthMode = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ProtectiveEarthMode = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ProtectiveEarthMode = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ProtectiveEarthMode = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ProtectiveEarthMode = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ProtectiveEarthMode = value;
                        break;
                    case 6:
                        m_ApdParameters.ProtectiveEarthMode = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets PxiTriggerOutput.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the
        /// proper PxiTriggerOutput type. If the PxiTriggerOutput is not defined, 
        /// then a exception is thrown.
        /// </remarks>
        /// <value> The pxi trigger output. </value>
        public TriggerOutType PxiTriggerOutput
        {
            get
            {
                // Selectors 0 to 6 hold the trigger output type; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.PxiTriggerOutput;
                    case 1:
                        return m_HardwareFFTParameters.PxiTriggerOutput;
                    case 2:
                        return m_IQPairsStreamParameters.PxiTriggerOutput;
                    case 3:
                        return m_RealTimeSAParameters.PxiTriggerOutput;
                    case 4:
                        return m_EMCTimeDomainParameters.PxiTriggerOutput;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.PxiTriggerOutput;
                    case 6:
                        return m_ApdParameters.PxiTriggerOutput;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated; PxiTriggerOutputIndex
                // is set separately.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.PxiTriggerOutput = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.PxiTriggerOutput = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.PxiTriggerOutput = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.PxiTriggerOutput = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.PxiTriggerOutput = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.PxiTriggerOutput = value;
                        break;
                    case 6:
                        m_ApdParameters.PxiTriggerOutput = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
        #region IPhysicsParameters Members

        /// <summary>
        /// Gets and Sets PxiTriggerOutputIndex.
        /// </summary>
        /// <remarks>
        /// This method provides the
        /// necessary logic to
        /// call the
        /// PxiTriggerOutputIndex type. 
        /// If the PxiTriggerOutputIndex is not defined, 
		/// then a exception is thrown.
        /// </remarks>
        /// <value> Zero-based index of the pxi trigger output. </value>
        public int PxiTriggerOutputIndex
        {
            get
            {
                // Selectors 0 to 6 hold the trigger output index; selector 7 throws.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.PxiTriggerOutputIndex;
                    case 1:
                        return m_HardwareFFTParameters.PxiTriggerOutputIndex;
                    case 2:
                        return m_IQPairsStreamParameters.PxiTriggerOutputIndex;
                    case 3:
                        return m_RealTimeSAParameters.PxiTriggerOutputIndex;
                    case 4:
                        return m_EMCTimeDomainParameters.PxiTriggerOutputIndex;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.PxiTriggerOutputIndex;
                    case 6:
                        return m_ApdParameters.PxiTriggerOutputIndex;
                    default:
                        // Reached for selector 7 and for any value outside 0 to 7.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // Only the contained set picked by the selector is updated; the index is passed on
                // as given.
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.PxiTriggerOutputIndex = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.PxiTriggerOutputIndex = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.PxiTriggerOutputIndex = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.PxiTriggerOutputIndex = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.PxiTriggerOutputIndex = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.PxiTriggerOutputIndex = value;
                        break;
                    case 6:
                        m_ApdParameters.PxiTriggerOutputIndex = value;
                        break;
                    default:
                        // Nothing is stored for selector 7 or out-of-range selectors.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
    }
}
