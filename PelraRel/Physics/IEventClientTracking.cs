namespace PelraRel.Physics
{
    using PelraRel.Physics;
    

    /// <summary>
    /// Interface for stuff that has a client event support.
    /// </summary>
    public interface IEventClientTracking
    {
        /// <summary>
        /// Retrieves a reference to the current ClientEvent object.
        /// </summary>
        [Equality(false)]
        ClientEventSupport EventClient { get; }

        /// <summary>
        /// Sets the event client object.
        /// </summary>
        void SetEventClient(ClientEventSupport clientEvent);
    }
}
