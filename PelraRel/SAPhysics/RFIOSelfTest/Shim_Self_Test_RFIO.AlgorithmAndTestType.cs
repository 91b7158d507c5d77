/*
 * Declares adding and removing RF I/O self-test completion callbacks, each with a Guid, and the
 * self-test types a caller can choose from.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.RFIOSelfTest;

namespace PelraRel.SAPhysics.RFIOSelfTest
{
	public interface IRFIOSelfTestEventsAlgorithm
	{
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
	}
}

namespace PelraRel.Physics
{
	public enum RFIOSelfTestType
    {
        TestAll,

        Communication,

        PowerLevel,

        Loopback,

        ListSequence
    }
}
