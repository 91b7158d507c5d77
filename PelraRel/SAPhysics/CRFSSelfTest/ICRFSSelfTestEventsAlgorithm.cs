/*
 * Declares the completion callback signature and a contract for attaching and detaching such
 * callbacks, each paired with a Guid.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CRFSSelfTest
{
	public delegate void CompleteEventHandler(object sender, object outputs);


    public interface ICRFSSelfTestEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
