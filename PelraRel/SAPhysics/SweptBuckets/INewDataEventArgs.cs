using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// Results of a completed sweep conveyed with the NewData event.
    /// </summary>
    public interface INewDataEventArgs
    {
        /// <summary>
        /// Sweep time actually achieved by the instrument.
        /// </summary>
        double ActualSweepTime
        {
            get;
        }

        /// <summary>
        /// The properties are read-only, so each result is filled in through its paired Set method;
        /// a consumer sees only the getters.
        /// </summary>
        void SetActualSweepTime(double arg);

        /// <summary>
        /// Auto ranging mode selected for the sweep.
        /// </summary>
        string SelectedAutorangeMode
        {
            get;
        }

        void SetSelectedAutorangeMode(string arg);

        /// <summary>
        /// Dither state selected for the sweep.
        /// </summary>
        bool SelectedDitherState
        {
            get;
        }

        void SetSelectedDitherState(bool arg);

        /// <summary>
        /// Time at which the sweep was triggered.
        /// </summary>
        string TriggerTime
        {
            get;
        }

        /// <summary>
        /// The trigger time is carried as a string rather than a numeric time value, so any parsing
        /// is left to the consumer.
        /// </summary>
        void SetTriggerTime(string arg);

        /// <summary>
        /// True when the ADC was over range during the sweep.
        /// </summary>
        bool ADCOverRange
        {
            get;
        }

        void SetADCOverRange(bool arg);

        /// <summary>
        /// Maximum sweep rate in Hz per second.
        /// </summary>
        double MaximumSweepRateInHzPerSec
        {
            get;
        }

        /// <summary>
        /// This is a rate, not a time. For example, a 1 MHz span swept in 1 ms gives 1e6 / 1e-3 =
        /// 1e9 Hz per second.
        /// </summary>
        void SetMaximumSweepRateInHzPerSec(double arg);

        /// <summary>
        /// Trigger interpolator time.
        /// </summary>
        double TriggerInterpolatorTime
        {
            get;
        }

        void SetTriggerInterpolatorTime(double arg);

        /// <summary>
        /// Data of the first detector.
        /// </summary>
        double[] Data1
        {
            get;
        }

        /// <summary>
        /// Data1 to Data3 are one buffer per detector set. Their length is expected to follow the
        /// configured DataAmount, for example 1001 points by default.
        /// </summary>
        void SetData1(double[] arg);

        /// <summary>
        /// Data of the second detector.
        /// </summary>
        double[] Data2
        {
            get;
        }

        void SetData2(double[] arg);

        /// <summary>
        /// Data of the third detector.
        /// </summary>
        double[] Data3
        {
            get;
        }

        void SetData3(double[] arg);
    }

    /// <summary>
    /// Added members of type INewDataEventArgs1
    /// </summary>
    public interface INewDataEventArgs1 : INewDataEventArgs
    {
        /// <summary>
        /// True when the noise factor buckets are returned.
        /// </summary>
        bool NoiseFactorBucketsReturned
        {
            get;
        }

        /// <summary>
        /// This flag should agree with NoiseFactorBuckets. Check it before reading that array.
        /// </summary>
        void SetNoiseFactorBucketsReturned(bool arg);

        /// <summary>
        /// Noise factor buckets of the sweep.
        /// </summary>
        float[] NoiseFactorBuckets
        {
            get;
        }

        void SetNoiseFactorBuckets(float[] arg);

        /// <summary>
        /// Identifier of the sweep.
        /// </summary>
        Guid SweepIdentifier
        {
            get;
        }

        /// <summary>
        /// The Guid lets a consumer match this result to one sweep and tell repeated sweeps apart.
        /// </summary>
        void SetSweepIdentifier(Guid arg);
    }

    /// <summary>
    /// Added members of type INewDataEventArgs2
    /// </summary>
    public interface INewDataEventArgs2 : INewDataEventArgs1
    {
        /// <summary>
        /// Number of buckets in the sweep.
        /// </summary>
        int NumberOfBuckets
        {
            get;
        }

        void SetNumberOfBuckets(int arg);
    }

    /// <summary>
    /// Added members of type INewDataEventArgs3
    /// </summary>
    public interface INewDataEventArgs3 : INewDataEventArgs2
    {
        /// <summary>
        /// True when the RF preselector was overloaded.
        /// </summary>
        bool RFPreselectorOverloaded
        {
            get;
        }

        void SetRFPreselectorOverloaded(bool arg);
    }

    /// <summary>
    /// Added members of type INewDataEventArgs4
    /// </summary>
    public interface INewDataEventArgs4 : INewDataEventArgs3
    {
        /// <summary>
        /// True when the external switch box was used.
        /// </summary>
        bool ExtSwitchBoxUsed
        {
            get;
        }

        void SetExtSwitchBoxUsed(bool arg);
    }

    /// <summary>
    /// Added members of type INewDataEventArgs5
    /// </summary>
    public interface INewDataEventArgs5 : INewDataEventArgs4
    {
        /// <summary>
        /// Data of the first detector as floats.
        /// </summary>
        float[] Data1Float
        {
            get;
        }

        /// <summary>
        /// These float buffers sit alongside the double Data1 to Data3 from the base interface. Set
        /// the pair that the consumer reads.
        /// </summary>
        void SetData1Float(float[] arg);

        /// <summary>
        /// Data of the second detector as floats.
        /// </summary>
        float[] Data2Float
        {
            get;
        }

        void SetData2Float(float[] arg);

        /// <summary>
        /// Data of the third detector as floats.
        /// </summary>
        float[] Data3Float
        {
            get;
        }

        void SetData3Float(float[] arg);
    }

    /// <summary>
    /// Added members of type INewDataEventArgs7
    /// </summary>
    public interface INewDataEventArgs7 : INewDataEventArgs6, IRemotedEventArgs
    {
        /// <summary>
        /// Number of background buckets in the sweep.
        /// </summary>
        int NumberOfBackgroundBuckets
        {
            // This interface also derives from IRemotedEventArgs, so it is the first level in the
            // chain that is marshalled as remoted event data.
            get;
        }

        void SetNumberOfBackgroundBuckets(int arg);
    }

    /// <summary>
    /// Added members of type INewDataEventArgs8
    /// </summary>
    public interface INewDataEventArgs8 : INewDataEventArgs7
    {
        /// <summary>
        /// Noise bandwidth of the resolution bandwidth filter.
        /// </summary>
        double RBWNoiseBandwidth
        {
            get;
        }

        /// <summary>
        /// This is the noise bandwidth of the RBW filter, which is not the same as its nominal
        /// ResolutionBW setting.
        /// </summary>
        void SetRBWNoiseBandwidth(double arg);
    }
}
