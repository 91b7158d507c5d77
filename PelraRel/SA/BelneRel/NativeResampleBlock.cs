using System.Runtime.InteropServices;

namespace PelraRel.SA.BelneRel
{
    /// <summary>
    /// The native resampler state block (0x200C bytes) that a <see cref="DspResampleState"/> points at.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 0x200C)]
    internal struct NativeResampleBlock
    {
    }
}
