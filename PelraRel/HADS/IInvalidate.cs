/*
 * Single-method contract for objects whose state can be invalidated.
 */
namespace HADS
{
    public interface IInvalidate
	{
		void Invalidate();
	}
}
