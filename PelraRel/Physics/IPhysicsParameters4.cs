/*
 * Combines the earlier physics parameter interfaces with ICloneable and adds a read-write
 * ClientName string for implementers to supply.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace PelraRel.Physics
{
    public interface IPhysicsParameters4 : IPhysicsParameters3,
                                           IPhysicsParameters2,
                                           IPhysicsParameters,
                                           ICloneable
    {
        string ClientName { get; set; }
    }
}
