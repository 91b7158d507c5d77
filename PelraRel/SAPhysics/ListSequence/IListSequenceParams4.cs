/*
 * Adds AutoFeGainMode, with init string "false", on top of IListSequenceParams3; the repeated base
 * interfaces add no further members.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.LogicalHardwareAccess;
using PelraRel.SAPhysics.MMRXInputDigitizer;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.ListSequence
{
	public interface IListSequenceParams4 : IListSequenceParams3, IListSequenceParams2, IListSequenceParams
	{
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool AutoFeGainMode
		{
			get;
			set;
		}
	}
}
