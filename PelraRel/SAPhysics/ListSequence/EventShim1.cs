using System;
using System.Linq;

using PelraRel.Physics;
using PelraRel.SAPhysics.WBDIFFpgaControl;

namespace PelraRel.SAPhysics.ListSequence
{
    /// <summary>
    /// Wraps a FeldsparLibrary.IFeldsparCompleteEvent to allow any .Net delegate to be invoked.
    /// </summary>
    /// <remarks>
    /// This allows a user handler to be invoked with the blob of instances from the symbol program rather than a callback interface.
    /// </remarks>
    public class EventShim1: PhysicsResultShim1
    {
        /// <summary>
        /// Null until the constructor adds the delegate; stays null if a null target was passed in,
        /// and then invoking it throws.
        /// </summary>
        CompleteEventHandler m_CompleteEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="completeEvent">Any .Net delegate of the type : CompleteEventHandler(object sender, object outputs)</param>
        EventShim1( CompleteEventHandler completeEvent )
        {
            // The field starts null, so this addition only stores the single delegate passed in.
            m_CompleteEvent += completeEvent;
        }

        /// <summary>
        /// This is the function that is called when the physics simulation is complete
        /// </summary>
        /// <param name="sender">The Sender, this will be the wrapper interface of the physics program</param>
        /// <param name="outputs">The results of the physics simulation</param>
        public void CompleteEventShim( Object sender, Object outputs )
        {
            // No null check: a shim built from a null target throws NullReferenceException here.
            m_CompleteEvent( sender, outputs );
        }

        /// <summary>
        /// Static method to create an interface to a C# handler instance to be used by the Software control layer
        /// Use: 
        /// ConnectTo( handler.CompleteEvent += whatever; )
        /// </summary>
        /// <param name="target">Any .Net delegate of the type : CompleteEventHandler(object sender, object outputs)</param>
        public static CompleteEventHandler Create( CompleteEventHandler target )
        {
            // The constructor is private, so this factory is the only way to build the shim.
            EventShim1 handlerShim = new EventShim1( target );
            // The returned delegate keeps the shim alive, so the target lives as long as the
            // caller holds the result.
            return new CompleteEventHandler(handlerShim.CompleteEventShim);
        }
    }

}
