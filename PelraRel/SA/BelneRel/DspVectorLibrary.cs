using System;

namespace PelraRel.SA.BelneRel
{
    /// <summary>
    /// Library-wide settings of the DSP vectors: the optional thread acceleration (block time and
    /// maximum thread count) and the library version. Setters return a negative value when they reject
    /// a value and 0 on success.
    /// </summary>
    internal static class DspVectorLibrary
    {
        private static readonly object SyncRoot = new object();
        private static int threadBlockTime;
        private static int maximumThreads;

        internal static int ThreadBlockTime { get { lock (SyncRoot) return threadBlockTime; } }

        internal static int MaximumThreads { get { lock (SyncRoot) return maximumThreads; } }

        /// <summary>
        /// Brings the library to its initial state; runs when the first vector is registered.
        /// </summary>
        internal static int VectorInitialize()
        {
            ClearAllVectorSettings();
            return ClearAllThreadAccelerationSettings();
        }

        internal static int SetNewVectorOptionalThreadBlockTime(int blockTime)
        {
            if (blockTime < 0) return -1;
            lock (SyncRoot) threadBlockTime = blockTime;
            return 0;
        }

        internal static int SetNewVectorOptionalMaximumThreads(int threads)
        {
            if (threads < 0) return -1;
            lock (SyncRoot) maximumThreads = threads;
            return 0;
        }

        /// <summary>
        /// Vectors keep no intermediate buffers between calls, so there is nothing left to clear.
        /// </summary>
        internal static int ClearAllVectorSettings()
        {
            return 0;
        }

        internal static int ClearAllThreadAccelerationSettings()
        {
            lock (SyncRoot)
            {
                threadBlockTime = 0;
                maximumThreads = 0;
            }
            return 0;
        }

        /// <summary>
        /// Version of the library as major * 100 + minor.
        /// </summary>
        internal static int Misc_Version()
        {
            Version version = typeof(DspVectorLibrary).Assembly.GetName().Version;
            return version.Major * 100 + version.Minor;
        }
    }
}
