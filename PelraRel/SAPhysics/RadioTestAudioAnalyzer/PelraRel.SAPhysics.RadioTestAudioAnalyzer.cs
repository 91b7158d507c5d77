/*
 * Declares the contract for the radio-test audio analyzer. The parameters cover acquisition size
 * and format, input channel, type, impedance, range and coupling, trigger and loopback settings,
 * and a data source. Each parameter has an init-string default. The completion results return the
 * acquired samples and the values actually applied. IRadioTestAudioAnalyzerEvents declares four
 * events. IRadioTestAudioAnalyzerEventsAlgorithm has an add and a remove method for each of those
 * events, and each method takes a Guid alongside the delegate.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RadioTestAudioAnalyzer
{
    //_________________________________________________________________________________
    //
    public enum DataFormat
    {
        Double,
        Float
    }

    public enum InputChannel
    {
        AudioInput1,
        AudioInput2
    }

    public enum InputType
    {
        Differential,
        PseudoDifferential
    }

    public enum InputImpedance
    {
        ImpedanceHighZ,
        Impedance600Ohm,
        Impedance50Ohm
    }

    public enum TriggerType
    {
        Free
    }

    /// <summary>
    /// The type name LoolbackSourceChannel is used as written in the LoopbackSourceChannel init
    /// string, so renaming it also means changing that string.
    /// </summary>
    public enum LoolbackSourceChannel
    {
        Channel1,
        Channel2
    }

    public interface IRadioTestAudioAnalyzerParams
    {
        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { get; set; }

        /// <summary>
        /// The acquisition length defaults to 1024 points.
        /// </summary>
        [RequestInitString("1024")]
        int AcquisitionPoints { get; set; }
        [RequestInitString("DataFormat.Float")]
        DataFormat DataFormat { get; set; }
        /// <summary>
        /// 10.0e3 evaluates to 10,000.
        /// </summary>
        [RequestInitString("10.0e3")]
        double SampleRate { get; set; }

        [RequestInitString("InputChannel.AudioInput1")]
        InputChannel InputChannel { get; set; }
        [RequestInitString("InputType.Differential")]
        InputType InputType { get; set; }
        [RequestInitString("InputImpedance.Impedance50Ohm")]
        InputImpedance InputImpedance { get; set; }
        [RequestInitString("10.0")]
        double InputRange { get; set; }
        [RequestInitString("false")]
        bool DCCoupled { get; set; }

        [RequestInitString("TriggerType.Free")]
        TriggerType TriggerSource { get; set; }
        [RequestInitString("false")]
        bool LoopbackEnable { get; set; }
        [RequestInitString("LoolbackSourceChannel.Channel1")]
        LoolbackSourceChannel LoopbackSourceChannel { get; set; }

        /// <summary>
        /// The init string holds escaped quotes, so it is the C# string literal "WaveformData.txt"
        /// rather than a bare identifier.
        /// </summary>
        [RequestInitString("\"WaveformData.txt\"")]
        [RequestCategory("DataSource")]
        string DataSourceLocation { get; set; }

        [RequestInitString("LocationType.Local")]
        [RequestCategory("DataSource")]
        PelraRel.Physics.DataSource.LocationType DataSourceLocationType { get; set; }

        [RequestInitString("SimulationType.Normal")]
        [RequestCategory("DataSource")]
        PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType { get; set; }

    }

    /// <summary>
    /// The completion payload is typed as object. Handlers must cast it to the completion-args
    /// interface to read the results.
    /// </summary>
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface ICompleteEventArgs
    {
        int ActualAcquisitionPoints { get; }
        /// <summary>
        /// The setter methods here start with lowercase "set", unlike the "Set" methods in the
        /// probe-setup and RF auto-ranging files.
        /// </summary>
        void setActualAcquisitionPoints(int arg);
        double SampleInterval { get; }
        void setSampleInterval(double arg);
        /// <summary>
        /// There are two sample arrays, one double[] and one float[], which correspond to the two
        /// DataFormat members.
        /// </summary>
        double[] Data { get; }
        void setData(double[] arg);
        float[] DataFloat { get; }
        void setDataFloat(float[] arg);
        bool Overload { get; }
        void setOverload(bool arg);
        double ActualInputRange { get; }
        void setActualInputRange(double arg);
    }


	public interface IRadioTestAudioAnalyzerEvents
	{
        event CompleteEventHandler Complete;
        event WaitForTriggerEventHandler WaitForTrigger;
        /// <summary>
        /// Triggered uses the standard System.EventHandler. The other three events use their own
        /// delegate types.
        /// </summary>
        event EventHandler Triggered;
        event WaitingToArmTriggerEventHandler WaitingToArmTrigger;
    }

    /// <summary>
    /// The order of the add/remove pairs here differs from the order of the event declarations
    /// above. All four events are covered.
    /// </summary>
    public interface IRadioTestAudioAnalyzerEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void AddTriggeredEventHandler(EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void AddWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);
        void RemoveWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);


    }
}
