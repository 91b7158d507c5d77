/*
 * Adds UsePreselector to IListSequenceParams2. Naming IListSequenceParams again as a base adds
 * nothing, because IListSequenceParams2 already extends it.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.LogicalHardwareAccess;
using PelraRel.SAPhysics.MMRXInputDigitizer;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.ListSequence
{
	public interface IListSequenceParams3 : IListSequenceParams2, IListSequenceParams
	{
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool UsePreselector
		{
			get;
			set;
		}
	}
}
