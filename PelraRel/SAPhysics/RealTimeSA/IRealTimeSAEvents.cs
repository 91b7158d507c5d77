namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// The events a RealTimeSA request raises: trigger progress, completion and the persistence,
    /// spectrum and spectrogram results.
    /// </summary>
    public interface IRealTimeSAEvents
    {
        event WaitForTriggerEventHandler WaitForTrigger;
        event EventHandler Triggered;
        event CompleteEventHandler Complete;
        event NewPersistenceDataEventHandler NewPersistenceData;
        event NewSpectrumDataEventHandler NewSpectrumData;
        event NewSpectrogramDataEventHandler NewSpectrogramData;
    }
}
