/*
 * Optional port that lets event args name which shared-memory server to read.
 */
using System;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.CapturePlayback
{
	public interface IRemotedEventArgs2
	{
		[RequestInitString( "-1" )]
		Int32 ServerPort { get; set; }
	}
}
