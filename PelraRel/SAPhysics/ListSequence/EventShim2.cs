/*
 * Wraps a caller's AcquisitionCompleteEventHandler in a shim object and returns a new delegate
 * bound to that shim's forwarding method. Create is the only member that builds the shim, since
 * the constructor is private. Each call through the returned delegate passes the same sender and
 * outputs on to the stored target.
 */
using System;

using PelraRel;

using PelraRel.Physics;




namespace PelraRel.SAPhysics.ListSequence
{
    #region EventShim2

    public class EventShim2 : PhysicsResultShim1
    {
        private AcquisitionCompleteEventHandler              m_AcquisitionCompleteEvent;

        //==========================================================================
        // Private constructor to ensure use of the factory also guarantees
        // correct cleanup.
        //--------------------------------------------------------------------------
        private EventShim2(AcquisitionCompleteEventHandler acquisitionCompleteEvent)
        {
            // The field starts out null, so this just stores the target. A null target leaves the
            // field null, and calling the shim then throws NullReferenceException.
            m_AcquisitionCompleteEvent += acquisitionCompleteEvent;
        }

        //==========================================================================
        // Shim event handler.
        //--------------------------------------------------------------------------
        public void AcquisitionCompleteEventShim(Object sender, Object outputs)
        {
            m_AcquisitionCompleteEvent(sender, outputs);
        }

        //==========================================================================
        // Factory method for returning a security protected event delegate.
        //--------------------------------------------------------------------------
        public static AcquisitionCompleteEventHandler Create(AcquisitionCompleteEventHandler target)
        {
            EventShim2 eventShim = new EventShim2(target);

            // This delegate holds a reference to the shim instance, which keeps the shim and its
            // target alive for as long as the delegate is referenced.
            return new AcquisitionCompleteEventHandler(eventShim.AcquisitionCompleteEventShim);
        }
    }

    #endregion
}
