/*
 * Adds a span-flag latch to the Rev3 tracking generator. Bind binds the latch before the remaining
 * hardware, Init clears it to 0 before base initialization, and each full sweep sets the latch
 * from the first segment's sweep state.
 */
namespace HADS
{
    public class TrackingGeneratorLiteRev4 : TrackingGeneratorLiteRev3
    {
        #region members
        public Latch TGSpanFlagLatch;
        #endregion members
        #region hardware

        public TrackingGeneratorLiteRev4()
        {
        }

        public override void Init()
        {
            TGSpanFlagLatch.Set(0, false);
            base.Init();
        }
        #endregion hardware

        #region init and conditioning

        #region bind

        public override void Bind(HardwareManager hwMgr)
        {
            TGSpanFlagLatch.Bind(hwMgr);
            base.Bind(hwMgr);
        }

        #endregion bind

        /// <summary>
        /// Initialize the sweeps
        /// </summary>
        /// <param name="segments"></param>
        public override void InitializeFullSweep(System.Collections.Generic.IList<SweepSegmentInfo> segments)
        {
            SweepSegmentInfo sweepSeg = segments[0];
            InternalTGSegment tgSegment = (InternalTGSegment)sweepSeg.InternalTGSegments[0];
            // The latch is set to 1 when the first internal TG segment's sweep state is true and 0
            // otherwise, before the Rev3 sweep initialization runs.
            TGSpanFlagLatch.Set((tgSegment.InternalTGFrequencySweepState == true) ? 1 : 0, false);
            base.InitializeFullSweep(segments);
        }
        #endregion init and conditioning

        #region sweep
        #endregion sweep
    }
}
