namespace HADS
{
    /// <summary>
    /// Attenuation plan choices for the Aif255 path.
    /// </summary>
    public enum Aif255AttenuationPlans
    {
        NoPlan = 0,                             //This is the default.  No change below to the systems capability to make RF.  Basically disables plan.
        Full = 3,                               //The actual plan thats given back to the caller.  Actual full planing is in query are check below.
        MinRangeTo50Db = 4,                     //The caller wants no more than 50dB uncalibrated.
        MinRangeNoLimit = 5,                    //The caller wants to be limited to accptable limits to make signal without an alignment.
        NinetyPercentCalibratonLimits = 6,      //The caller wants to be limited to the worse case acceptance limit between preselector capabilities and systems ability to make signal.
        NoHardStopAvailable = 7,                //Soft stops only, no attenuation range limitation enforcement.
    }
}
