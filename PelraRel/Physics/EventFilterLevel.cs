namespace PelraRel.Physics
{
    /// <summary>
    /// Broadcast has the value 0, so it is the value of an unset field.
    /// </summary>
    public enum EventFilterLevel
    {
        /// <summary>
        /// Global filtering of all Alignment and Physical Adjustment Request Events
        /// </summary>
        Broadcast,
        /// <summary>
        /// Limited filtering of all Alignment and Physical Adjustment Request Events
        /// Only events from registered clients will be broadcast by the server
        /// </summary>
        RequestOnly
    };
}
