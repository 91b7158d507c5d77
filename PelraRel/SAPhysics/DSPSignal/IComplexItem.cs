/*
 * A single complex sample whose real and imaginary parts are read and written separately.
 */
namespace PelraRel.SAPhysics.DSPSignal
{
	public interface IComplexItem<T> where T : struct
	{
		T Real { get; set; }
		T Imag { get; set; }
	}
}
