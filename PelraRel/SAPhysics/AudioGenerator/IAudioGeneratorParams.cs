/*
 * Audio generator request: play mode, output channel and wiring, gain and data range, simulation
 * chunk size, impedance, and a list of AFGenParams entries.
 */
namespace PelraRel.SAPhysics.AudioGenerator
{
    using System.Collections.Generic;
    using PelraRel.Physics;

    public interface IAudioGeneratorParams
    {
        /// <summary>
        /// PlayMode and Generators carry no init string, unlike every other property here.
        /// </summary>
        PlayMode PlayMode { get; set; }

        [RequestInitString("PelraRel.SAPhysics.AudioGenerator.OutputChannel.AudioOutput1")]
        OutputChannel OutputChannel { get; set; }

        [RequestInitString("PelraRel.SAPhysics.AudioGenerator.OutputConfig.Differential")]
        OutputConfig OutputConfig { get; set; }

        [RequestInitString("1.0")]
        double MasterGain { get; set; }

        [RequestInitString("1.0")]
        double MaxDataRange { get; set; }

        /// <summary>
        /// SimChunkSize defaults to 512, and MasterGain and MaxDataRange both default to 1.0.
        /// </summary>
        [RequestInitString("512")]
        int SimChunkSize { get; set; }

        [RequestInitString("50.0")]
        double ExternalImpedance { get; set; }

        List<AFGenParams> Generators { get; set; }
    }
}
