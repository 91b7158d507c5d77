/*
 * Declares the callback signature that DataMarshallingObject uses for its DataConsumed event.
 */
namespace PelraRel.SAPhysics.DataMarshalling
{
    public delegate void DataConsumedEventHandler(object sender, object e);
}
