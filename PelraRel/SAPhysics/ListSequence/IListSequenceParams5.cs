/*
 * Adds the LOMode property, with init string "LOMode.SLN". An implementer of IListSequenceParams5
 * must supply every list-sequence member from the whole chain.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.LogicalHardwareAccess;
using PelraRel.SAPhysics.MMRXInputDigitizer;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.ListSequence
{
	public interface IListSequenceParams5 : IListSequenceParams4, IListSequenceParams3, IListSequenceParams2, IListSequenceParams
	{
		[PelraRel.Physics.RequestInitStringAttribute("LOMode.SLN")]
		PelraRel.Physics.LOMode LOMode
		{
			get;
			set;
		}
	}
}
