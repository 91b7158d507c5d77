/*
 * Tracks progress through an acquisition loop where averages are the inner count and chunks the
 * outer, both counted from 1; the default constructor sets up a single chunk with a single
 * average.
 */
namespace Antic
{
    public class StepProgress
    {
        public int NumChunks { get; private set; }
        public int NumAverages { get; private set; }
        public int TotalAcqs { get; private set; }

        public int CurChunk { get; private set; }
        public int CurAvg { get; private set; }

        public StepProgress() {
            NumChunks = NumAverages = TotalAcqs = 1;
            CurChunk = CurAvg = 1;
        }

        /// <summary>
        /// Resets both counters to 1; call before the loop since Advance and Done rely on them.
        /// </summary>
        public void Setup(int numChunks, int numAverages) {
            this.NumChunks = numChunks;
            this.NumAverages = numAverages;
            TotalAcqs = numChunks * numAverages;
            CurAvg = 1;
            CurChunk = 1;
        }

        /// <summary>
        /// With 3 averages, CurAvg going from 3 to 4 wraps to 1, bumps CurChunk and returns true,
        /// marking a finished chunk.
        /// </summary>
        public bool Advance() {
            CurAvg++;
            if (CurAvg > NumAverages) {
                CurChunk++;
                CurAvg = 1;
                return true;
            } else return false;
        }

        /// <summary>
        /// Becomes true after the Advance that completes the last chunk pushes CurChunk past
        /// NumChunks.
        /// </summary>
        public bool Done() {
            return CurChunk > NumChunks;
        }
    }
}
