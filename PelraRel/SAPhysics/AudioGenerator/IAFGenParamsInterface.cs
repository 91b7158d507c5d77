/*
 * Settings for one audio generator entry; the attribute names AFGenParams as the class built from
 * this interface, the type that IAudioGeneratorParams.Generators lists.
 */
namespace PelraRel.SAPhysics.AudioGenerator
{
    using PelraRel.Physics;

    [AutoGenerateClassFromInterface("AFGenParams")]
    public interface IAFGenParamsInterface
    {
        /// <summary>
        /// Duration defaults to -1, while Frequency, AfGenType and ArbData carry no init string.
        /// </summary>
        [RequestInitString("-1")]
        double Duration { get; set; }

        [RequestInitString("0.0")]
        double StartDelay { get; set; }

        [RequestInitString("1.0")]
        double Amplitude { get; set; }

        double Frequency { get; set; }

        [RequestInitString("\"\"")]
        string FileName { get; set; }

        AfGenType AfGenType { get; set; }

        float[] ArbData { get; set; }
    }
}
