namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// Computes the sample rate of an acquisition of acqPoints points at centerFreq through the
    /// given IF (extended: the requested bandwidth is above the wide IF's cutoff). ifbw is the
    /// requested IF bandwidth on entry and the bandwidth actually used on return.
    /// </summary>
    public delegate double GetSampleRateDelegate(double centerFreq, int acqPoints, PelraRel.Physics.IFTypes ifType,
        bool extended, ref double ifbw, bool arbitrarySampleRate);
}
