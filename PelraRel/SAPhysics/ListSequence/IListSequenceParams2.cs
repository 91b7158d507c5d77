/*
 * Extends IListSequenceParams with one flag, UseExternalSwitchBox, whose init string is "false";
 * the inherited members are unchanged.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.LogicalHardwareAccess;
using PelraRel.SAPhysics.MMRXInputDigitizer;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.ListSequence
{
	public interface IListSequenceParams2 : IListSequenceParams
	{
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool UseExternalSwitchBox
		{
			get;
			set;
		}
	}
}
