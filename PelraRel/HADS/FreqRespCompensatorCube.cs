/*
 * Overrides the reference system-gain temperature lookup to ask the gain compensator directly for
 * the current band's temperature. The key and reference-band arguments are not passed on.
 */
namespace HADS
{
    using PelraRel.SAPhysics.AlignData;

    /// <summary>
    /// this class implements the system gain and freq resp compensation.
    /// </summary>    
    public class FreqRespCompensatorCube : FreqRespCompensatorLite
    {
        public override double ConfigureRefSystGainTemp(FlatnessSignalRouteConfig flatnessSignalPathConfig, 
            MixFreqBandRouteSelectEnum curBand, string key, MixFreqBandRouteSelectEnum refBandRoute,
            bool Preamp, bool preselectorState, bool preselectorAbsentState)
        {
            return m_GainComp.GetTemperatureOfSystemGain(flatnessSignalPathConfig, curBand, Preamp, preselectorState, preselectorAbsentState);
        }
    }
}
