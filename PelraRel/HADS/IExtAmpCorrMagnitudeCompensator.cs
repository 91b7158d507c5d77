/*
 * Exposes a settable magnitude correction array plus a spectral inversion flag.
 */
namespace HADS
{
    public interface IExtAmpCorrMagnitudeCompensator
    {
        double[] ExtAmpCorrMagnitude { get; set; }
        bool SpectralInversion { get; set; }
    }
}
