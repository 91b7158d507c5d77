/*
 * Exposes a settable array of phase correction values, with nothing else.
 */
namespace HADS
{
    public interface IExtAmpCorrPhaseCompensator
    {
        double[] ExtAmpCorrPhase { get; set; }
    }
}
