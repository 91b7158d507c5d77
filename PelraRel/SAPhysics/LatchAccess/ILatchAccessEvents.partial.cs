namespace PelraRel.SAPhysics.LatchAccess
{
    using PelraRel.Physics;

    /// <summary>
    /// ILatchAccessEvents can be inherited by Measurements to define DML or EVM tables
    /// </summary>
    public interface ILatchAccessEvents
    {

        /// <summary>
        /// Fired when the instrument is finished Latching data.
        /// </summary>
        event CompleteEventHandler Complete;

    }

}
