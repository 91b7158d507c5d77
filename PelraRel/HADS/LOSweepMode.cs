using System;

namespace HADS
{
	/// <summary>
	/// Bit flags; 0x8 is ListMode, declared after the others, and Tune is 0x10.
	/// </summary>
	[Flags]
		/// <summary>
		/// Enumeration that defines the LO sweep configuration.
		/// </summary>
	public enum LOSweepMode
	{
        /// <summary>
        /// Synthesiser has swept modesegment configuration.
        /// </summary>
		Swept = 0x1,
        /// <summary>
        /// Synthesiser has stepped modesegment configuration
        /// </summary>
		Stepped = 0x2,
        /// <summary>
        /// Synthesiser has zero span modesegment configuration
        /// </summary>
		ZeroSpan = 0x4,
        /// <summary>
        /// Synthesiser has tune modesegment configuration
        /// </summary>
		Tune = 0x10,
        ListMode = 0x8, // list sweep: the free flag bit, value chosen (SignalPathRole)
    } // LOSweepMode
}
