/*
 * Adds a scale factor, defaulting to 1.0, to the demodulation request.
 */
namespace PelraRel.SAPhysics.AnalogDemod
{
    using PelraRel.Physics;

    public interface IAnalogDemodParams4 : IAnalogDemodParams3, IAnalogDemodParams2, IAnalogDemodParams
    {
        [RequestInitString("1.0")]
        double ScaleFactor { get; set; }
    }
}
