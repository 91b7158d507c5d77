/*
 * Adds the filter shape, defaulting to RBWType.FlatTop, to the demodulation request.
 */
namespace PelraRel.SAPhysics.AnalogDemod
{
    using PelraRel.Physics;

    public interface IAnalogDemodParams2 : IAnalogDemodParams
    {
        [RequestInitString("RBWType.FlatTop")]
        RBWType FilterShape { get; set; }
    }
}
