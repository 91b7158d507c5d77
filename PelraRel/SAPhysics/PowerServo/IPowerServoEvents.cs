using System;
using System.Xml.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerServo;

namespace PelraRel.SAPhysics.PowerServo
{
    /// <summary>
    /// Power servo interface events.
    /// </summary>
    public interface IPowerServoEvents
    {
        #region Events

        /// <summary>
        /// The complete event of PowerServo.
        /// </summary>
        event CompleteEventHandler Complete;

        /// <summary>
        /// Beginning in A.04.50, instruments with option 2FP support this event.
        /// This event rerurns when the PowerServo measurement is ready to arm its trigger system.
        /// </summary>
        event WaitForTriggerEventHandler WaitForTrigger;

        /// <summary>
        /// The receive the trigger event from VSA.
        /// </summary>
        event EventHandler Triggered;

        /// <summary>
        /// Beginning in A.04.50, instruments with option 2FP support this event.
        /// Occurs when the servothe loop was sent a packet from the VSG. The event is followed by the ArmingTrigger event.
        /// </summary>
        event WaitingToArmTriggerEventHandler WaitingToArmTrigger;

        #endregion
    }
}
