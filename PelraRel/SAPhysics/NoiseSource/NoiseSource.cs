/*
 * Declares a completion callback taking a sender and untyped outputs, plus an interface that adds
 * or removes such callbacks with a Guid.
 */
using System;

namespace PelraRel.SAPhysics.NoiseSource
{
    public delegate void CompleteEventHandler(object sender, object outputs);
    public interface INoiseSourceEventsAlgorithm 
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
