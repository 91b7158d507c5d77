namespace PelraRel.SAPhysics.DataMarshalling
{
    /// <summary>
    /// Functionality for the DataMarshallingObject
    /// </summary>
    /// <remarks>
    /// This object is used to control the addition and removal of ClientSideBuffers from a set
    /// DataMarshalled object. Inherited ClientSideBuffers may not have their functionality changed.
    /// </remarks>
    public interface IDataMarshallingObject
    {
        // add a buffer
        bool AddBuffer(ClientSideBuffer clientBuffer);

        // remove a buffer
        bool RemoveBuffer(int whichOne);

        // clear the DataMarshallingObject of all buffers
        void ClearBuffers();

        // get the buffer in question
        ClientSideBuffer GetBuffer(int whichOne);

        // control the event subscriber
        event DataConsumedEventHandler DataConsumed;
    }
}
