namespace PelraRel.Physics
{
    using PelraRel.Basics;
    using PelraRel.Basics.Fundamentals;
    using PelraRel.Basics.StarGrid;
    using PelraRel.Physics;
    using PelraRel.Physics.SA;
    using PelraRel.Physics.Materials.Interfaces;
    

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
