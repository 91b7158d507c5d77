/*
 * Gives indexed access to complex samples, each one a real and imaginary item.
 */
using System;

namespace PelraRel.SAPhysics.DSPSignal
{
	public interface IComplexData<T> where T : struct
	{
		IComplexItem<T> this[Int32 index] { get; }
	}
}
