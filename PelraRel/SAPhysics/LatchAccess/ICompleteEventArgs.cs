namespace PelraRel.SAPhysics.LatchAccess
{
    using System.Collections;

    /// <summary>
    /// Interface to be used on every MeasurementOutput Event in the implementation of ILatchAccessEvents
    /// </summary>
    /// <remarks>This should be in the framework not abstract the SAPhysics stuff.</remarks>
    public interface ICompleteEventArgs
    {
        /// <summary>
        /// Get the table of values, returned in the ReadValueArrayList
        /// </summary>
        Hashtable Values { get; }

        /// <summary>
        /// Get the table of lockStates, returned in the ReadLockStateArrayList
        /// </summary>
        Hashtable LockStates { get; }

        /// <summary>
        /// Set the Values
        /// </summary>
        /// <param name="arg">The Values</param>
        void SetValues(Hashtable arg);

        /// <summary>
        /// Set the Lock States
        /// </summary>
        /// <param name="arg">The Lock States</param>
        void SetLockStates(Hashtable arg);
    }
}
