/*
 * Declares the RF auto-ranging contract. A request holds a ranging mode, an acquisition count, and
 * peak power and center frequency arrays. The completion results return per-element front-end
 * gain, preamp state, noise floor and success flags. The Complete event on IRFAutoRangingEvents
 * delivers them.
 */
namespace PelraRel.SAPhysics.RFAutoRanging
{
    //_________________________________________________________________________________
    //
    public interface IRFAutoRangingParams
    {
        PelraRel.Physics.AutoRangingMode RFRangingMode { get;  set; }
        int NumAcquisitions { get;  set; }
        double[] PeakPower{ get;  set; }
        double[] CenterFrequency { get;  set; }
    }

    public interface ICompleteEventArgs
    {
        double[] AutoFeGain { get; }
        void SetAutoFeGain(double[] arg);
        bool[] MPARxPreampOn { get; }
        void SetMPARxPreampOn(bool[] arg);
        double[] NoiseFloor { get; }
        void SetNoiseFloor(double[] arg);
        /// <summary>
        /// Success is an array, so a result is reported per element rather than as one overall
        /// outcome.
        /// </summary>
        bool[] Success { get; }
        void SetSuccess(bool[] arg);
    }

    public interface IRFAutoRangingEvents
    {
        event CompleteEventHandler Complete;
    }
}
