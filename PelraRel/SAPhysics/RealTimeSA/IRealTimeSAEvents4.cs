namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Version step after IRealTimeSAEvents3; it adds no event.
    /// </summary>
    public interface IRealTimeSAEvents4 : IRealTimeSAEvents3
    {

    }
}
