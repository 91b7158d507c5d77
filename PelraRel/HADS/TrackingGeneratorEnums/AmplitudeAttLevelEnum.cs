namespace HADS
{
    namespace TrackingGeneratorEnums
    {
        /// <summary>
        /// Tracking generator amplitude attenuator positions (attenuation levels in dB steps of the
        /// five binary-weighted switches). APosition31 opens both attenuators; it is the highest
        /// level and the reset position of TrackingGeneratorAmplitude.
        /// </summary>
        public enum AmplitudeAttLevelEnum
        {
            APosition31 = 31,
        }
    }
}
