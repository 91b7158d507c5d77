namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the streaming notifications.
    /// </summary>
    public interface IRealTimeSAEvents6 : IRealTimeSAEvents5
    {
        event StreamingEventHandler Streaming;
    }
}
