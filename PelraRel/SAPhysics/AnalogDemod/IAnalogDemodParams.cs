/*
 * Analog demodulation request settings, each given a default as C# source text in
 * RequestInitString; the flags start false and most numeric fields start at 0.0.
 */
namespace PelraRel.SAPhysics.AnalogDemod
{
    using PelraRel.Physics;

    public interface IAnalogDemodParams
    {
        [RequestInitString("DemodType.AM")]
        DemodType DemodType { get; set; }

        [RequestInitString("DemodState.ON")]
        DemodState DemodState { get; set; }

        /// <summary>
        /// DemodTime defaults to 0.5, the only non-zero default in this interface apart from
        /// ResolutionBW.
        /// </summary>
        [RequestInitString("0.5")]
        double DemodTime { get; set; }

        [RequestInitString("false")]
        bool DeEmphasisEnable { get; set; }

        [RequestInitString("0.0")]
        double DeEmphasis { get; set; }

        /// <summary>
        /// The literal 30.0e3 equals 30000.
        /// </summary>
        [RequestInitString("30.0e3")]
        double ResolutionBW { get; set; }

        [RequestInitString("0.0")]
        double CenterFrequency { get; set; }

        [RequestInitString("false")]
        bool AudioEnable { get; set; }

        /// <summary>
        /// HPF.OFF and LPF.OFF are both zero, the same values as their None and Bypassed aliases.
        /// </summary>
        [RequestInitString("HPF.OFF")]
        HPF HPF { get; set; }

        [RequestInitString("LPF.OFF")]
        LPF LPF { get; set; }
    }
}
