/*
 * Role given to an IFracN: none yet, synthesizer LO or reference LO.
 */
namespace HADS
{
	public enum FracNrole
	{
		Uninitialized,
		SynthesizerLO,
		ReferenceLO
	}

}
