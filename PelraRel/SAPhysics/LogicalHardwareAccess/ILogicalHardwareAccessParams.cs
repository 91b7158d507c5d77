/*
 * Carries a logical hardware access request: a CommandEnum choosing List, Read or Serialize
 * (implicitly 0, 1 and 2; init string List) and a hardware name.
 */
using System;
using System.Collections.Generic;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.LogicalHardwareAccess
{
	public interface ILogicalHardwareAccessParams
	{
		[PelraRel.Physics.RequestInitStringAttribute("CommandEnum.List")]
		CommandEnum Command
		{
			get;
			set;
		}

		String LogicalHardwareName
		{
			get;
			set;
		}
	}

	public enum CommandEnum
	{
		List,
		Read,
		Serialize
	}
}
