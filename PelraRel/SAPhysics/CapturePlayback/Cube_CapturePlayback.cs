/*
 * Declares a request that reads back stored capture data, identified by ID or by name, for one
 * channel over an offset and a length. DataFormat sets how the data is returned and defaults to
 * Float. The numbered params interfaces add a marshalling object and a shared-memory flag.
 */
using System;
using PelraRel.Physics;

using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.CapturePlayback;

namespace PelraRel.SAPhysics.CapturePlayback
{
    // Enums
    
    public enum DataFormatEnum
    {
        Double = 0,
        Float = 1,
        ClientSideBuffer = 2,
        // Data returned flat in Data (doubles), or structured in the DataMarshallingObject's
        // ClientSideBuffer; complex data is asked for through the ClientSideBuffer.
        FlatDataSet = Double,
        /// <summary>
        /// The aliases share numbers. FlatDataSet equals Double (0), and StructuredDataSet and
        /// ftComplex equal ClientSideBuffer (2). A switch therefore cannot list both an alias and
        /// its target, and ToString on the value 2 may return any of those three names.
        /// </summary>
        StructuredDataSet = ClientSideBuffer,
        ftComplex = ClientSideBuffer
    }

    public interface ICapturePlaybackEvents
    {
        /// <summary>
        /// Unlike the Complete events of the other requests here, this one carries
        /// AddAutoResetEvent and CustomTransparentProxy attributes.
        /// </summary>
        [AddAutoResetEvent(true)]
        [CustomTransparentProxy("InvokeCompleteData")]
        event CompleteEventHandler Complete;
    }

    public interface ICapturePlaybackParams
    {
        [RequestInitString("System.Guid.Empty")]
        Guid CaptureID { get; set; }

        [RequestInitString("\"\"")]
        string CaptureName { get; set; }

        [RequestInitString("DataFormatEnum.Float")]
        DataFormatEnum DataFormat { get; set; }

        [RequestInitString("OperationEnum.ReadData")]
        OperationEnum Operation { get; set; }

        [RequestInitString("0")]
        int Channel { get; set; }

        /// <summary>
        /// Offset and Length are long, so they can address positions beyond the range of int. Both
        /// default to 0.
        /// </summary>
        [RequestInitString("0")]
        long Offset { get; set; }

        [RequestInitString("0")]
        long Length { get; set; }

        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { get; set; }
    }

    public interface ICapturePlaybackParams2 : ICapturePlaybackParams
    {
        [Equality(false)]
        [RequestInitString("new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject()")]
        PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject { get; set; }
    }

    public interface ICapturePlaybackParams3 : ICapturePlaybackParams2, ICapturePlaybackParams
    {
        /// <summary>
        /// This is the only parameter in this file without a RequestInitString.
        /// </summary>
        bool UsePortInSharedMemoryMap { get; set; }
    }
}
