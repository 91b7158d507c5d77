/*
 * APD acquisition settings, all in the Apd request category; most numeric fields default to 0.0,
 * so a request left at defaults has zero sample rate, measurement time and block size.
 */
namespace PelraRel.SAPhysics.Apd
{
    using PelraRel.Physics;

    public interface IApdParams1
    {
        /// <summary>
        /// SingleCapture starts false while ContinuousCapture starts true.
        /// </summary>
        [RequestInitString("false"), RequestCategory("Apd")]
        bool SingleCapture { get; set; }

        [RequestInitString("0.0"), RequestCategory("Apd")]
        double CenterAmptd { get; set; }

        [RequestInitString("0.0"), RequestCategory("Apd")]
        double AmptdBinRes { get; set; }

        [RequestInitString("0.0"), RequestCategory("Apd")]
        double MeasTime { get; set; }

        /// <summary>
        /// BlocksPerCapture is the one integer setting here, and it starts at 1 rather than zero.
        /// </summary>
        [RequestInitString("1"), RequestCategory("Apd")]
        int BlocksPerCapture { get; set; }

        [RequestInitString("0.0"), RequestCategory("Apd")]
        double HistogramUpdateRate { get; set; }

        [RequestInitString("0.0"), RequestCategory("Apd")]
        double SampleRate { get; set; }

        /// <summary>
        /// HistogramSize and BlockSize are declared as double.
        /// </summary>
        [RequestInitString("0.0"), RequestCategory("Apd")]
        double HistogramSize { get; set; }

        [RequestInitString("0.0"), RequestCategory("Apd")]
        double BlockSize { get; set; }

        [RequestInitString("0.0"), RequestCategory("Apd")]
        double Shift { get; set; }

        [RequestInitString("0.0"), RequestCategory("Apd")]
        double Offset { get; set; }

        /// <summary>
        /// HistogramOutOfRange defaults to true.
        /// </summary>
        [RequestInitString("true"), RequestCategory("Apd")]
        bool HistogramOutOfRange { get; set; }

        [RequestInitString("true"), RequestCategory("Apd")]
        bool ContinuousCapture { get; set; }
    }
}
