/*
 * Attenuation mapping request: an attenuation value defaulting to 0.0, and a PowerRanging
 * front-end setup that starts null.
 */
namespace PelraRel.SAPhysics.AttenuationMapping
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.PowerRanging;

    public interface IAttenuationMappingParams
    {
        [RequestInitString("0.0")]
        double Attenuation { get; set; }

        [RequestInitString("null")]
        AttenuationFrontEndSetup FrontEndSetup { get; set; }
    }
}
