/*
 * Defines the completion callback shape, the result contract it carries, and the Guid-keyed
 * registration surface for the input digitizer's events.
 */
using System;

namespace PelraRel.SAPhysics.MMRXInputDigitizer
{
    /// <summary>
    /// EventShim1 casts outputs to ICompleteEventArgs without a check, so handlers passed through
    /// it must receive that type.
    /// </summary>
    public delegate void CompleteEventHandler(object sender, object outputs);

    /// <summary>
    /// Each read-only property is paired with a setX method, which lets a handler such as
    /// EventShim1 replace Data or DataFloat with a reassembled buffer.
    /// </summary>
    public interface ICompleteEventArgs
    {
        double[] Data { get;}
        void setData(double[] arg);
        float[] DataFloat { get;}
        void setDataFloat(float[] arg);
        int ActualDecimation { get; }
        void setActualDecimation(int arg);
        int AcquisitionPoints { get;}
        void setAcquisitionPoints(int arg);
        double MeasuredVrms { get;}
        void setMeasuredVrms(double arg);
        double MeasuredDcOffset { get;}
        void setMeasuredDcOffset(double arg);
        double EstimatedFreq { get; }
        void setEstimatedFreq(double arg);
        bool ADCOverRange { get; }
        void setADCOverRange(bool arg);
        bool FIROverRange { get; }
        void setFIROverRange(bool arg);
        bool AcquisitionSigLow { get; }
        void setAcquisitionSigLow(bool arg);
        /// <summary>
        /// In EventShim1, a ChunkCount above 1 marks chunked data, while ChunkCount -1 with
        /// ChunkIndex -1 or -2 marks a result held in the shared memory pool.
        /// </summary>
        int ChunkIndex { get; }
        int ChunkCount { get; }
        void setChunkIndex(int chunkIndex);
        void setChunkCount(int chunkCount);
    }

    /// <summary>
    /// Every handler registration and removal here also takes a Guid.
    /// </summary>
    public interface IMMRXInputDigitizerEventsAlgorithm
    {
        void AddWaitForTriggerEventHandler(PelraRel.Physics.WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(PelraRel.Physics.WaitForTriggerEventHandler d, Guid guid);
        void AddTriggeredEventHandler(System.EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(System.EventHandler d, Guid guid);
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
