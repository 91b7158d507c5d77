/*
 * Declares how callers add and remove FEC self-test completion callbacks, each paired with a Guid,
 * and the kinds of self-test available.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.FECSelfTest;

namespace PelraRel.SAPhysics.FECSelfTest
{
	public interface IFECSelfTestEventsAlgorithm
	{
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
	}
}

namespace PelraRel.Physics
{
	public enum FECSelfTestType
	{
		TestAll,

		Communication,
		PowerSupply,
	}
}
