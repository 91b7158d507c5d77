/*
 * Lists the power ranging modes and declares the completion callback with its add and remove pair.
 */
using PelraRel.Physics;
using System;
using System.Diagnostics.CodeAnalysis;

namespace PelraRel.SAPhysics.PowerRanging
{
    public enum PowerRangingMode
    {
        NoiseFloor,
        WcdmaAclr,
        MixerPowerTarget,
        Manual,
        /// <summary>
        /// These aliases share values with NoiseFloor and MixerPowerTarget, so a switch cannot list
        /// both names of one value, and ToString on that value may return either name.
        /// </summary>
        MinimizeNoise = NoiseFloor, MaximizeDynamicRange = MixerPowerTarget, // names SweptBucketsPolicy/SignalPathRole use
    }

    public delegate void CompleteEventHandler(Object sender, Object outputs);

    public interface IPowerRangingEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
