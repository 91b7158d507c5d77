/*
 * Declares the request and completion contracts for changing the contents of an arbitrary-waveform
 * memory. A request names an Operation and an ID, and carries a waveform, marker or sequence
 * payload whose kind DataType gives; DataType defaults to EncryptedWaveform. The completion args
 * report bytes written, free bytes, deleted IDs, the current content keyed by string, and an error
 * flag, each through a getter plus a Set method.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.Physics.DataSource;
using PelraRel.SAPhysics.CRFSArbMemoryConfigure;

namespace PelraRel.SAPhysics.CRFSArbMemoryConfigure
{
    // Enums
    
    public enum DataType
    {
        EncryptedWaveform = 0,
        UnencryptedWaveform = 1,
        Sequence = 2
    }
    
    public enum Operation
    {
        Initiate = 0,
        Load = 1,
        Delete = 2,
        DeleteAll = 3
    }

    public interface ICRFSArbMemoryConfigureEvents
    {
        event CompleteEventHandler Complete;
    }

    public interface ICRFSArbMemoryConfigureParams
    {
        [RequestInitString("\"\"")]
        string ID { get; set; }

        /// <summary>
        /// The marker, waveform and sequence payloads all default to null rather than to empty
        /// collections, so code reading them must allow for null.
        /// </summary>
        [RequestInitString("null")]
        byte[] MarkerData { get; set; }

        [RequestInitString("null")]
        byte[] WaveformData { get; set; }

        [RequestInitString("null")]
        List<SequenceRecord> SequenceData { get; set; }

        [RequestInitString("0")]
        ulong NumberOfSamples { get; set; }

        [RequestInitString("PelraRel.SAPhysics.CRFSArbMemoryConfigure.DataType.EncryptedWaveform")]
        DataType DataType { get; set; }

        [RequestInitString("PelraRel.SAPhysics.CRFSArbMemoryConfigure.Operation.Initiate")]
        Operation Operation { get; set; }

        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { get; set; }
    }

    public interface ICRFSArbMemoryConfigureParams2 : ICRFSArbMemoryConfigureParams
    {
        [RequestInitString("0.0")]
        double SampleRate { get; set; }
    }

    public interface ICompleteEventArgs
    {
        ulong BytesWrittenToArbMemory { get; }
        void SetBytesWrittenToArbMemory(ulong arg);

        ulong FreeBytesInArbMemory { get; }
        void SetFreeBytesInArbMemory(ulong arg);

        string[] DeletedIDs { get; }
        void SetDeletedIDs(string[] arg);

        Dictionary<string, ulong> CurrentMemoryContent { get; }
        void SetCurrentMemoryContent(Dictionary<string, ulong> arg);

        bool Error { get; }
        void SetError(bool arg);
    }
}
