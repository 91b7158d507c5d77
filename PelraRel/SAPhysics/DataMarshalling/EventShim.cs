using PelraRel.Physics;

namespace PelraRel.SAPhysics.DataMarshalling
{
    /// <summary>
    /// Event shim class to marshal event to server from physics host
    /// </summary>
    public class EventShim : PhysicsResultShim1
    {
        // DataMarshallingObject shim
        private DataConsumedEventHandler m_DataConsumedEvent;
        private EventShim(DataConsumedEventHandler dataConsumedEvent)
        {
            // Holds the single target passed to Create; no public way exists to add or remove
            // further handlers afterwards.
            m_DataConsumedEvent += dataConsumedEvent;
        }

        //DataConsumedEvent listen - a DataConsumed event has arrived
        //event shims to relay physics host events into the server
        public void DataConsumedEventShim(object sender, object outputs)
        {
            // Invoked without a null check, so Create must receive a non-null target.
            m_DataConsumedEvent(sender, outputs);
        }

        //create new instance
        public static DataConsumedEventHandler Create(DataConsumedEventHandler target)
        {
            EventShim shim = new EventShim(target);
            // The returned delegate keeps the shim instance alive for as long as it is referenced.
            return new DataConsumedEventHandler(shim.DataConsumedEventShim);
        }
    }
}
