/*
 * Passes shift and mask requests straight to the inherited internal latch.
 */
using System;

namespace HADS
{
	public class PackLatch :Latch
	{
		public void GetShiftAndMask(out UInt64 ulMask, out UInt32 uShift)
		{
            m_InternalLatch.GetShiftAndMask ( out ulMask, out uShift ) ;
        }

    }
}
