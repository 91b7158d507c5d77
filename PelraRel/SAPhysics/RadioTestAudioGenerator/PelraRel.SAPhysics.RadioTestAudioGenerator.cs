/*
 * Declares the contract for the radio-test audio generator. The parameters cover output channel,
 * type, impedance and on/off state, a sample rate, and waveform settings for a single sine or a
 * dual-tone signal. The completion results return the actual amplitude, frequencies and sample
 * interval. The Complete event can be subscribed directly, or through add/remove methods that take
 * a Guid.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RadioTestAudioGenerator
{
    //_________________________________________________________________________________
    //
    public enum OutputChannel
    {
        AudioOutput1,
        AudioOutput2
    }

    public enum OutputType
    {
        Differential,
        PseudoDifferential,
        Disconnect
    }

    public enum OutputImpedance
    {
        /// <summary>
        /// Impedance600Ohm is 0 and Impedance50Ohm is 1. In the analyzer's InputImpedance,
        /// Impedance50Ohm is 2, so the numeric values of the two enums are not interchangeable.
        /// </summary>
        Impedance600Ohm,
        Impedance50Ohm,
    }

    public enum WaveformType
    {
        /// <summary>
        /// Sine is 1 and Dual is 3, so default(WaveformType), which is 0, matches neither member.
        /// The init string below sets Sine explicitly.
        /// </summary>
        Sine = 1,
        Dual = 3
    }

    public interface IRadioTestAudioGeneratorParams
    {
        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { get; set; }

        [RequestInitString("10.0e3")]
        double SampleRate { get; set; }
        [RequestInitString("OutputChannel.AudioOutput1")]
        OutputChannel OutputChannel { get; set; }
        [RequestInitString("OutputType.Differential")]
        OutputType OutputType { get; set; }
        [RequestInitString("false")]
        bool OutputOn { get; set; }
        [RequestInitString("OutputImpedance.Impedance50Ohm")]
        OutputImpedance OutputImpedance { get; set; }
        [RequestInitString("5.0")]
        double Amplitude { get; set; }
        [RequestInitString("100.0")]
        double Frequency { get; set; }  
        /// <summary>
        /// The second frequency and the amplitude ratio both default to 100.0, and the waveform
        /// defaults to Sine.
        /// </summary>
        [RequestInitString("100.0")]
        double FrequencySine2 { get; set; }  
        [RequestInitString("100.0")]
        double AmplitudeRatio { get; set; }  

        [RequestInitString("WaveformType.Sine")]
        WaveformType Waveform { get; set; }
    }

    public interface ICompleteEventArgs
    {
        double SampleInterval { get; }
        void setSampleInterval(double arg);
        double ActualAmplitude { get; }
        void setActualAmplitude(double arg);
        double ActualFrequency { get; }
        void setActualFrequency(double arg);
        double ActualFrequency2 { get; }
        void setActualFrequency2(double arg);
    }

    /// <summary>
    /// This delegate has the same signature as the analyzer's CompleteEventHandler, but it is a
    /// separate type in a different namespace. A handler written for one cannot be passed where the
    /// other is expected.
    /// </summary>
    public delegate void CompleteEventHandler(object sender, object outputs);

	public interface IRadioTestAudioGeneratorEvents
	{
        event CompleteEventHandler Complete;
    }

    /// <summary>
    /// Only the Complete event has add/remove methods here, which matches the single event on
    /// IRadioTestAudioGeneratorEvents.
    /// </summary>
    public interface IRadioTestAudioGeneratorEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
