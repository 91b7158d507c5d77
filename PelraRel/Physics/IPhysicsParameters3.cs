using System;

namespace PelraRel.Physics
{
    /// <summary>
    /// Adds the ID of the request the parameters belong to, which the server hands back with the
    /// Complete and AbortComplete events.
    /// </summary>
    public interface IPhysicsParameters3 : IPhysicsParameters2
    {
        /// <summary>
        /// The ID of the request these parameters belong to.
        /// </summary>
        Guid RequestID { get; set; }
    }
}
