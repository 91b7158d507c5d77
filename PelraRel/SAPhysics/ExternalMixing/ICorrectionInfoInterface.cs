using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalMixing
{
	#region Interface Structure ICorrectionInfo
    /// <summary>
    /// CorrectionInfo provides the amp-cor for a single RF preselector band.
    /// Useful for calculating the RF frequency from the auxilliary IF.  The 
    /// arrays will be populated for a single auxilliary IF, over all 
    /// supported auxillary IFs (in sorts).
    /// </summary>
    [AutoGenerateClassFromInterface("CorrectionInfo")]
    public interface ICorrectionInfoInterface
    {
        /// <summary>Gets / Sets the current RF frequency (vector).</summary>
        double RfFrequency
        {
            // Only this member and Harmonic lack a RequestInitString, so both start at the type's
            // default value of 0.
            get;
            set;
        }

        /// <summary>Gets / Sets the harmonic.</summary>
        int Harmonic
        {
            get;
            set;
        }

        /// <summary>Gets / Sets the IF frequencies (vector).</summary>
        [RequestInitString("new double[0]")]
        double[] IfFrequencies
        {
            // IfFrequencies, MagnitudeCorrections and PhaseCorrections default to empty arrays,
            // not null.
            get; 
            set;
        }

        /// <summary>Gets / Sets the magnitude corrections (vector).</summary>
        [RequestInitString("new double[0]")]
        double[] MagnitudeCorrections
        {
            get;
            set;
        }

        /// <summary>Gets / Sets the phase corrections (vector).</summary>
        [RequestInitString("new double[0]")]
        double[] PhaseCorrections
        {
            get;
            set;
        }
    } // interface ICorrectionInfo Declaration
	#endregion 
}
