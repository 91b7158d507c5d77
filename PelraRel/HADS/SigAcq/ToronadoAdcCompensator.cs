/*
 * Copies raw 32-bit FIFO words into an ADCSignal's Int32 buffer, marking the signal packed and
 * storing the scale factor on it. ScaleAndCopy keeps only the upper 16 bits of each word as one
 * sample, while ScaleAndCopyShort splits each word into two 16-bit samples, low half first.
 */
using System;
using System.Linq;
using PelraRel.Common.MemoryManager;
using PelraRel.Common;
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Physics;

namespace HADS.SigAcq
{
    public class ToronadoAdcCompensator : ToronadoCompensator
    {
        #region IAdcCompensator Members

        public bool ScaleAndCopy(ArraySegmentEx<Int32> source, Int32 sourceOffset, Int32 count, ADCSignal destination, Int32 destinationOffset, double scaleFactor)
        {
            destination.ScaleValue = scaleFactor;
            destination.Packed = true;

            // The destination buffer must hold Int32; count samples are written starting at the
            // segment offset plus destinationOffset.
            Int32[] destData = (Int32[])destination.Data.Buffer;
            Int32 destStart = destination.Data.Offset + destinationOffset;

            //We are copying signed I samples from Q14 top to Q... destination buffer. Different shifting is required
            for(Int32 i = 0; i < count; i++)
                destData[destStart + i] = source[i + sourceOffset] >> 16;        // Preserve sign
            
            return true;
        }

        public bool ScaleAndCopyShort(ArraySegmentEx<Int32> source, Int32 sourceOffset, Int32 count, ADCSignal destination, Int32 destinationOffset, double scaleFactor)
        {
            destination.ScaleValue = scaleFactor;
            destination.Packed = true;

            Int32[] destData = (Int32[])destination.Data.Buffer;
            Int32   destStart = destination.Data.Offset + destinationOffset;

            for (Int32 i = 0; i < count; i++)
            {
                // Sample index i + sourceOffset maps to word index/2, and odd indices take the
                // high half. Example: index 5 reads word 2, upper 16 bits.
                int         fifoIndex = (i + sourceOffset) / 2;             // Get FIFO sample
                bool        wordSent = (i + sourceOffset) % 2 == 1;         // Top 16 bits
                Int32       sample = source[fifoIndex];

                // The (short) cast sign-extends each 16-bit half, so a half of 0xFFFF is stored as
                // -1.
                destData[destStart + i] = (short)(wordSent ? ((sample & 0xffff0000) >> 16) : (sample & 0x0000ffff));
            }

            return true;
        }

        #endregion
    }
}
