/*
 * Mapping result: a success flag and the resulting front-end setup, each assigned through its own
 * setter.
 */
namespace PelraRel.SAPhysics.AttenuationMapping
{
    using PelraRel.SAPhysics.PowerRanging;

    public interface ICompleteEventArgs
    {
        bool Success { get; }

        void SetSuccess(bool arg);

        AttenuationFrontEndSetup Result { get; }

        void SetResult(AttenuationFrontEndSetup arg);
    }
}
