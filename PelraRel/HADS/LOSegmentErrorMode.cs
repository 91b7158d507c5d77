using System;

namespace HADS
{	
	/// <summary>
	/// Bit flags, so a lock error and a timeout can both be set.
	/// </summary>
	[Flags]
		/// <summary>
		/// Enumeration that defines though if synthesizer has detected a possible error.
		/// </summary>
	public enum LOSegmentErrorMode
	{
        /// <summary>
        /// Synthesizer has no error.
        /// </summary>
		None = 0,
        /// <summary>
        /// Synthesizer loss of lock detected.
        /// </summary>
        LockError = 0x1,
        /// <summary>
        /// Synthesizer lock timed out.
        /// </summary>
		UnlockTimer = 0x2,
        UnlockedReason = LockError, Warn = LockError, // DDSSynthesizerRev0, DoubleVCOSynthesizerCubeRev0: report a loss of lock
        LOUnlockBlanking = 0x4, // DoubleVCOBaseSynthesizer: hold the stop frequency on unlock; nothing above means it, value chosen
	} // LOSegmentErrorMode
}
