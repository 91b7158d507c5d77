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
                        return m_p0.ImageShiftType;
                    case 1:
                        return m_p1.ImageShiftType;
                    case 2:
                        return m_p2.ImageShiftType;
                    case 3:
                        return m_p3.ImageShiftType;
                    case 4:
                        return m_p4.ImageShiftType;
                    case 5:
                        return m_p5.ImageShiftType;
                    case 6:
                        return m_p6.ImageShiftType;
                    case 7:
                        return m_p7.ImageShiftType;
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
                        m_p0.ImageShiftType = value;
                        break;
                    case 1:
                        m_p1.ImageShiftType = value;
                        break;
                    case 2:
                        m_p2.ImageShiftType = value;
                        break;
                    case 3:
                        m_p3.ImageShiftType = value;
                        break;
                    case 4:
                        m_p4.ImageShiftType = value;
                        break;
                    case 5:
                        m_p5.ImageShiftType = value;
                        break;
                    case 6:
                        m_p6.ImageShiftType = value;
                        break;
                    case 7:
                        m_p7.ImageShiftType = value;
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
				// reaches the exception, so the only way out without an error is through m_p7.
				if (d != 7)
				{
				}
                else
				return m_p7.IncludePowerSpectrum;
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
					// The value goes only into m_p7; no other contained parameter set sees it, so
					// switching the selector later does not carry it across.
					m_p7.IncludePowerSpectrum = value;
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
				return m_p3.InputImpendance;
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
					m_p3.InputImpendance = value;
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
                        return m_p0.IOBCustomOutput;
                    case 1:
                        return m_p1.IOBCustomOutput;
                    case 2:
                        return m_p2.IOBCustomOutput;
                    case 3:
                        return m_p3.IOBCustomOutput;
                    case 4:
                        return m_p4.IOBCustomOutput;
                    case 5:
                        return m_p5.IOBCustomOutput;
                    case 6:
                        return m_p6.IOBCustomOutput;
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
                        m_p0.IOBCustomOutput = value;
                        break;
                    case 1:
                        m_p1.IOBCustomOutput = value;
                        break;
                    case 2:
                        m_p2.IOBCustomOutput = value;
                        break;
                    case 3:
                        m_p3.IOBCustomOutput = value;
                        break;
                    case 4:
                        m_p4.IOBCustomOutput = value;
                        break;
                    case 5:
                        m_p5.IOBCustomOutput = value;
                        break;
                    case 6:
                        m_p6.IOBCustomOutput = value;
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
                        return m_p0.IQAccuracyMode;
                    case 1:
                        return m_p1.IQAccuracyMode;
                    case 2:
                        return m_p2.IQAccuracyMode;
                    case 3:
                        return m_p3.IQAccuracyMode;
                    case 4:
                        return m_p4.IQAccuracyMode;
                    case 5:
                        return m_p5.IQAccuracyMode;
                    case 6:
                        return m_p6.IQAccuracyMode;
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
                        m_p0.IQAccuracyMode = value;
                        break;
                    case 1:
                        m_p1.IQAccuracyMode = value;
                        break;
                    case 2:
                        m_p2.IQAccuracyMode = value;
                        break;
                    case 3:
                        m_p3.IQAccuracyMode = value;
                        break;
                    case 4:
                        m_p4.IQAccuracyMode = value;
                        break;
                    case 5:
                        m_p5.IQAccuracyMode = value;
                        break;
                    case 6:
                        m_p6.IQAccuracyMode = value;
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
				return m_p3.IQStreaming;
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
					m_p3.IQStreaming = value;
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
                        return m_p0.LISNType;
                    case 1:
                        return m_p1.LISNType;
                    case 2:
                        return m_p2.LISNType;
                    case 3:
                        return m_p3.LISNType;
                    case 4:
                        return m_p4.LISNType;
                    case 5:
                        return m_p5.LISNType;
                    case 6:
                        return m_p6.LISNType;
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
                        m_p0.LISNType = value;
                        break;
                    case 1:
                        m_p1.LISNType = value;
                        break;
                    case 2:
                        m_p2.LISNType = value;
                        break;
                    case 3:
                        m_p3.LISNType = value;
                        break;
                    case 4:
                        m_p4.LISNType = value;
                        break;
                    case 5:
                        m_p5.LISNType = value;
                        break;
                    case 6:
                        m_p6.LISNType = value;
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
                        return m_p0.LoDithering;
                    case 1:
                        return m_p1.LoDithering;
                    case 2:
                        return m_p2.LoDithering;
                    case 3:
                        return m_p3.LoDithering;
                    case 4:
                        return m_p4.LoDithering;
                    case 5:
                        return m_p5.LoDithering;
                    case 6:
                        return m_p6.LoDithering;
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
                        m_p0.LoDithering = value;
                        break;
                    case 1:
                        m_p1.LoDithering = value;
                        break;
                    case 2:
                        m_p2.LoDithering = value;
                        break;
                    case 3:
                        m_p3.LoDithering = value;
                        break;
                    case 4:
                        m_p4.LoDithering = value;
                        break;
                    case 5:
                        m_p5.LoDithering = value;
                        break;
                    case 6:
                        m_p6.LoDithering = value;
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
                        return m_p0.LOMode;
                    case 1:
                        return m_p1.LOMode;
                    case 2:
                        return m_p2.LOMode;
                    case 3:
                        return m_p3.LOMode;
                    case 4:
                        return m_p4.LOMode;
                    case 5:
                        return m_p5.LOMode;
                    case 6:
                        return m_p6.LOMode;
                    case 7:
                        return m_p7.LOMode;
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
                        m_p0.LOMode = value;
                        break;
                    case 1:
                        m_p1.LOMode = value;
                        break;
                    case 2:
                        m_p2.LOMode = value;
                        break;
                    case 3:
                        m_p3.LOMode = value;
                        break;
                    case 4:
                        m_p4.LOMode = value;
                        break;
                    case 5:
                        m_p5.LOMode = value;
                        break;
                    case 6:
                        m_p6.LOMode = value;
                        break;
                    case 7:
                        m_p7.LOMode = value;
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
                        return m_p0.LowBandSwitchBypass;
                    case 1:
                        return m_p1.LowBandSwitchBypass;
                    case 2:
                        return m_p2.LowBandSwitchBypass;
                    case 3:
                        return m_p3.LowBandSwitchBypass;
                    case 4:
                        return m_p4.LowBandSwitchBypass;
                    case 5:
                        return m_p5.LowBandSwitchBypass;
                    case 6:
                        return m_p6.LowBandSwitchBypass;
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
                        m_p0.LowBandSwitchBypass = value;
                        break;
                    case 1:
                        m_p1.LowBandSwitchBypass = value;
                        break;
                    case 2:
                        m_p2.LowBandSwitchBypass = value;
                        break;
                    case 3:
                        m_p3.LowBandSwitchBypass = value;
                        break;
                    case 4:
                        m_p4.LowBandSwitchBypass = value;
                        break;
                    case 5:
                        m_p5.LowBandSwitchBypass = value;
                        break;
                    case 6:
                        m_p6.LowBandSwitchBypass = value;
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
				return m_p6.MeasTime;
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
					m_p6.MeasTime = value;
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
				return m_p7.MeasurementMethod;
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
					m_p7.MeasurementMethod = value;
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
                        return m_p0.MechanicalAttenuatorBypass;
                    case 1:
                        return m_p1.MechanicalAttenuatorBypass;
                    case 2:
                        return m_p2.MechanicalAttenuatorBypass;
                    case 3:
                        return m_p3.MechanicalAttenuatorBypass;
                    case 4:
                        return m_p4.MechanicalAttenuatorBypass;
                    case 5:
                        return m_p5.MechanicalAttenuatorBypass;
                    case 6:
                        return m_p6.MechanicalAttenuatorBypass;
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
                        m_p0.MechanicalAttenuatorBypass = value;
                        break;
                    case 1:
                        m_p1.MechanicalAttenuatorBypass = value;
                        break;
                    case 2:
                        m_p2.MechanicalAttenuatorBypass = value;
                        break;
                    case 3:
                        m_p3.MechanicalAttenuatorBypass = value;
                        break;
                    case 4:
                        m_p4.MechanicalAttenuatorBypass = value;
                        break;
                    case 5:
                        m_p5.MechanicalAttenuatorBypass = value;
                        break;
                    case 6:
                        m_p6.MechanicalAttenuatorBypass = value;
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
                        return m_p0.MechAttenuation;
                    case 1:
                        return m_p1.MechAttenuation;
                    case 2:
                        return m_p2.MechAttenuation;
                    case 3:
                        return m_p3.MechAttenuation;
                    case 4:
                        return m_p4.MechAttenuation;
                    case 5:
                        return m_p5.MechAttenuation;
                    case 6:
                        return m_p6.MechAttenuation;
                    case 7:
                        return m_p7.MechAttenuation;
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
                        m_p0.MechAttenuation = value;
                        break;
                    case 1:
                        m_p1.MechAttenuation = value;
                        break;
                    case 2:
                        m_p2.MechAttenuation = value;
                        break;
                    case 3:
                        m_p3.MechAttenuation = value;
                        break;
                    case 4:
                        m_p4.MechAttenuation = value;
                        break;
                    case 5:
                        m_p5.MechAttenuation = value;
                        break;
                    case 6:
                        m_p6.MechAttenuation = value;
                        break;
                    case 7:
                        m_p7.MechAttenuation = value;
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
				return m_p5.MeterBinIndex;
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
					m_p5.MeterBinIndex = value;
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
				return m_p5.MeterMeasCount;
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
					m_p5.MeterMeasCount = value;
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
                        return m_p0.MixerSetup;
                    case 1:
                        return m_p1.MixerSetup;
                    case 2:
                        return m_p2.MixerSetup;
                    case 3:
                        return m_p3.MixerSetup;
                    case 4:
                        return m_p4.MixerSetup;
                    case 5:
                        return m_p5.MixerSetup;
                    case 6:
                        return m_p6.MixerSetup;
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
                        m_p0.MixerSetup = value;
                        break;
                    case 1:
                        m_p1.MixerSetup = value;
                        break;
                    case 2:
                        m_p2.MixerSetup = value;
                        break;
                    case 3:
                        m_p3.MixerSetup = value;
                        break;
                    case 4:
                        m_p4.MixerSetup = value;
                        break;
                    case 5:
                        m_p5.MixerSetup = value;
                        break;
                    case 6:
                        m_p6.MixerSetup = value;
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
                        return m_p4.NoiseCorrectionOn;
                    case 5:
                        return m_p5.NoiseCorrectionOn;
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
                        m_p4.NoiseCorrectionOn = value;
                        break;
                    case 5:
                        m_p5.NoiseCorrectionOn = value;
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
                        return m_p4.NumberOfBinsPerRBW;
                    case 5:
                        return m_p5.NumberOfBinsPerRBW;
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
                        m_p4.NumberOfBinsPerRBW = value;
                        break;
                    case 5:
                        m_p5.NumberOfBinsPerRBW = value;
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
                        return m_p4.NumDetectors;
                    case 5:
                        return m_p5.NumDetectors;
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
                        m_p4.NumDetectors = value;
                        break;
                    case 5:
                        m_p5.NumDetectors = value;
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
                        return m_p4.NumIterations;
                    case 5:
                        return m_p5.NumIterations;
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
                        m_p4.NumIterations = value;
                        break;
                    case 5:
                        m_p5.NumIterations = value;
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
				return m_p6.Offset;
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
					m_p6.Offset = value;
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
				return m_p2.OverloadStatusPollingRate;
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
					m_p2.OverloadStatusPollingRate = value;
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
                        return m_p4.PercentOverlap;
                    case 5:
                        return m_p5.PercentOverlap;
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
                        m_p4.PercentOverlap = value;
                        break;
                    case 5:
                        m_p5.PercentOverlap = value;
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
				return m_p3.PersistenceDecayConstant;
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
					m_p3.PersistenceDecayConstant = value;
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
				return m_p7.PointsPerChannel;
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
					m_p7.PointsPerChannel = value;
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
				return m_p3.PowerTraceDetectorMode;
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
					m_p3.PowerTraceDetectorMode = value;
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
				return m_p3.PowerVsTimeOffset;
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
					m_p3.PowerVsTimeOffset = value;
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
                        return m_p0.PreAmpMode;
                    case 1:
                        return m_p1.PreAmpMode;
                    case 2:
                        return m_p2.PreAmpMode;
                    case 3:
                        return m_p3.PreAmpMode;
                    case 4:
                        return m_p4.PreAmpMode;
                    case 5:
                        return m_p5.PreAmpMode;
                    case 6:
                        return m_p6.PreAmpMode;
                    case 7:
                        return m_p7.PreAmpMode;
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
                        m_p0.PreAmpMode = value;
                        break;
                    case 1:
                        m_p1.PreAmpMode = value;
                        break;
                    case 2:
                        m_p2.PreAmpMode = value;
                        break;
                    case 3:
                        m_p3.PreAmpMode = value;
                        break;
                    case 4:
                        m_p4.PreAmpMode = value;
                        break;
                    case 5:
                        m_p5.PreAmpMode = value;
                        break;
                    case 6:
                        m_p6.PreAmpMode = value;
                        break;
                    case 7:
                        m_p7.PreAmpMode = value;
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
                        return m_p0.PreFilterBW;
                    case 1:
                        return m_p1.PreFilterBW;
                    case 2:
                        return m_p2.PreFilterBW;
                    case 3:
                        return m_p3.PreFilterBW;
                    case 4:
                        return m_p4.PreFilterBW;
                    case 5:
                        return m_p5.PreFilterBW;
                    case 6:
                        return m_p6.PreFilterBW;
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
                        m_p0.PreFilterBW = value;
                        break;
                    case 1:
                        m_p1.PreFilterBW = value;
                        break;
                    case 2:
                        m_p2.PreFilterBW = value;
                        break;
                    case 3:
                        m_p3.PreFilterBW = value;
                        break;
                    case 4:
                        m_p4.PreFilterBW = value;
                        break;
                    case 5:
                        m_p5.PreFilterBW = value;
                        break;
                    case 6:
                        m_p6.PreFilterBW = value;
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
                        return m_p0.PreFilterEnable;
                    case 1:
                        return m_p1.PreFilterEnable;
                    case 2:
                        return m_p2.PreFilterEnable;
                    case 3:
                        return m_p3.PreFilterEnable;
                    case 4:
                        return m_p4.PreFilterEnable;
                    case 5:
                        return m_p5.PreFilterEnable;
                    case 6:
                        return m_p6.PreFilterEnable;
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
                        m_p0.PreFilterEnable = value;
                        break;
                    case 1:
                        m_p1.PreFilterEnable = value;
                        break;
                    case 2:
                        m_p2.PreFilterEnable = value;
                        break;
                    case 3:
                        m_p3.PreFilterEnable = value;
                        break;
                    case 4:
                        m_p4.PreFilterEnable = value;
                        break;
                    case 5:
                        m_p5.PreFilterEnable = value;
                        break;
                    case 6:
                        m_p6.PreFilterEnable = value;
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
                        return m_p0.PreSelectorOffset;
                    case 1:
                        return m_p1.PreSelectorOffset;
                    case 2:
                        return m_p2.PreSelectorOffset;
                    case 3:
                        return m_p3.PreSelectorOffset;
                    case 4:
                        return m_p4.PreSelectorOffset;
                    case 5:
                        return m_p5.PreSelectorOffset;
                    case 6:
                        return m_p6.PreSelectorOffset;
                    case 7:
                        return m_p7.PreSelectorOffset;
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
                        m_p0.PreSelectorOffset = value;
                        break;
                    case 1:
                        m_p1.PreSelectorOffset = value;
                        break;
                    case 2:
                        m_p2.PreSelectorOffset = value;
                        break;
                    case 3:
                        m_p3.PreSelectorOffset = value;
                        break;
                    case 4:
                        m_p4.PreSelectorOffset = value;
                        break;
                    case 5:
                        m_p5.PreSelectorOffset = value;
                        break;
                    case 6:
                        m_p6.PreSelectorOffset = value;
                        break;
                    case 7:
                        m_p7.PreSelectorOffset = value;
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
                        return m_p0.ProtectiveEarthMode;
                    case 1:
                        return m_p1.ProtectiveEarthMode;
                    case 2:
                        return m_p2.ProtectiveEarthMode;
                    case 3:
                        return m_p3.ProtectiveEarthMode;
                    case 4:
                        return m_p4.ProtectiveEarthMode;
                    case 5:
                        return m_p5.ProtectiveEarthMode;
                    case 6:
                        return m_p6.ProtectiveEarthMode;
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
                        m_p0.ProtectiveEarthMode = value;
                        break;
                    case 1:
                        m_p1.ProtectiveEarthMode = value;
                        break;
                    case 2:
                        m_p2.ProtectiveEarthMode = value;
                        break;
                    case 3:
                        m_p3.ProtectiveEarthMode = value;
                        break;
                    case 4:
                        m_p4.ProtectiveEarthMode = value;
                        break;
                    case 5:
                        m_p5.ProtectiveEarthMode = value;
                        break;
                    case 6:
                        m_p6.ProtectiveEarthMode = value;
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
                        return m_p0.PxiTriggerOutput;
                    case 1:
                        return m_p1.PxiTriggerOutput;
                    case 2:
                        return m_p2.PxiTriggerOutput;
                    case 3:
                        return m_p3.PxiTriggerOutput;
                    case 4:
                        return m_p4.PxiTriggerOutput;
                    case 5:
                        return m_p5.PxiTriggerOutput;
                    case 6:
                        return m_p6.PxiTriggerOutput;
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
                        m_p0.PxiTriggerOutput = value;
                        break;
                    case 1:
                        m_p1.PxiTriggerOutput = value;
                        break;
                    case 2:
                        m_p2.PxiTriggerOutput = value;
                        break;
                    case 3:
                        m_p3.PxiTriggerOutput = value;
                        break;
                    case 4:
                        m_p4.PxiTriggerOutput = value;
                        break;
                    case 5:
                        m_p5.PxiTriggerOutput = value;
                        break;
                    case 6:
                        m_p6.PxiTriggerOutput = value;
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
                        return m_p0.PxiTriggerOutputIndex;
                    case 1:
                        return m_p1.PxiTriggerOutputIndex;
                    case 2:
                        return m_p2.PxiTriggerOutputIndex;
                    case 3:
                        return m_p3.PxiTriggerOutputIndex;
                    case 4:
                        return m_p4.PxiTriggerOutputIndex;
                    case 5:
                        return m_p5.PxiTriggerOutputIndex;
                    case 6:
                        return m_p6.PxiTriggerOutputIndex;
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
                        m_p0.PxiTriggerOutputIndex = value;
                        break;
                    case 1:
                        m_p1.PxiTriggerOutputIndex = value;
                        break;
                    case 2:
                        m_p2.PxiTriggerOutputIndex = value;
                        break;
                    case 3:
                        m_p3.PxiTriggerOutputIndex = value;
                        break;
                    case 4:
                        m_p4.PxiTriggerOutputIndex = value;
                        break;
                    case 5:
                        m_p5.PxiTriggerOutputIndex = value;
                        break;
                    case 6:
                        m_p6.PxiTriggerOutputIndex = value;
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
