/*
 * Defines the option sets for power-servo configuration: trigger input termination, a choice
 * between speed and performance, the behaviour when a trigger wait times out, the Vsg IQ
 * modulation width, where a trigger is routed, and the steps of the Vsg and Vsa peer-to-peer
 * calls. No member has an explicit value, so each one's value is its position, counting from zero.
 */
namespace PelraRel.SAPhysics.PowerServo
{
    //_________________________________________________________________________________
    //
    public enum TriggerTermination
    {
        HighImpedance,
        LowImpedance
    }

    //_________________________________________________________________________________
    //
    public enum WorkOptimization
    {
        Speed,
        Performance
    }

    //_________________________________________________________________________________
    //
    public enum TriggerTimeoutMode
    {
        WaitInfinite,
        TimeoutAbort,
        AutoTriggerOnTimeout
    }

    //_________________________________________________________________________________
    //
    public enum VsgModulationType
    {
        VsgModulationTypeIQ32,
        VsgModulationTypeIQ64
    }

    //_________________________________________________________________________________
    //
    public enum TriggerRouteDestination
    {
        /// <summary>
        /// NONE is 0, so it is the default of any TriggerRouteDestination field. FrontPanel is 1,
        /// PXI0 is 2 and PXI7 is 9.
        /// </summary>
        NONE,
        FrontPanel,
        PXI0,
        PXI1,
        PXI2,
        PXI3,
        PXI4,
        PXI5,
        PXI6,
        PXI7,
    }

    //_________________________________________________________________________________
    //
    public enum VsgPeerToPeerMethodEnum
    {
        PrepareMaster,
        PrepareSlave,
        StartAsync,
        Stop,
        Wait
    }

    /// <summary>
    /// This enum has no PrepareSlave member, so equal names do not have equal values in the two
    /// enums. Stop is 3 in VsgPeerToPeerMethodEnum but 2 here.
    /// </summary>
    public enum VsaPeerToPeerMethodEnum
    {
        PrepareMaster,
        Async,
        Stop,
        Wait
    }
}
