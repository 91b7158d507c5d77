namespace Roles
{
    /// <summary>
    /// The parts of the signal path a SignalPathConfiguration asks the SignalPathRole to set up,
    /// in the order they are listed.
    /// </summary>
    public enum SignalPathComponents
    {
        SignalPathDependencies,
        ExternalMixing,
        FrontEnd,
        BbiqFrontEnd,
        If,
        Preselector,
        RfPreselector,
        LISNControl,
        FrequencyReference,
        CalibrationSignals,
        RfInputPort,
        TriggerOutputs,
        BandLocking,
        MMRXInputDigitizer,
        MUL
    }
}
