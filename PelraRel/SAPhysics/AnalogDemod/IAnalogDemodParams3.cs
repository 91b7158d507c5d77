/*
 * Adds the signal input, defaulting to FpMainRf; an external mixer setup that starts as a new
 * MixerSetup in the ExternalMixing category; and a preselector flag defaulting to false.
 */
namespace PelraRel.SAPhysics.AnalogDemod
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.ExternalMixing;

    public interface IAnalogDemodParams3 : IAnalogDemodParams2, IAnalogDemodParams
    {
        [RequestInitString("SignalInput.FpMainRf")]
        SignalInput SignalInput { get; set; }

        [RequestInitString("new PelraRel.SAPhysics.ExternalMixing.MixerSetup()"), RequestCategory("ExternalMixing")]
        MixerSetup MixerSetup { get; set; }

        [RequestInitString("false")]
        bool UseRFPreselector { get; set; }
    }
}
