/*
 * Programs a single switch-control latch that picks a signal route for each sweep segment. Bands
 * outside UWBand7 and UWBand8 share one route; inside them, one of three routes is chosen by image
 * shift or software preselection. Bind attaches the latch and looks up the shared hop RAM, and
 * Init puts the latch on the default route. SetupMoMuxSignalRoute writes the route unless the hop
 * RAM is enabled and already handles that segment in a Hyrax band. PreviewMoMuxSignalRoute returns
 * the code the same mapping would pick, without writing it or consulting the hop RAM.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics;


namespace HADS
{
    public class MoMuxSignalRoute : LogicalMeasHW
    {
        #region Private Constants

        // The signal route switch on the RIB
        private const uint nonHyraxBandSignalRoute = 323;

        // Signal paths for X40 band
        private const uint VWBandSignalRoute = 332;
        private const uint VWBand322IFSignalRoute = 292;
        private const uint VWBand99225IFSignalRoute = 272;
        #endregion

        #region Hardware

        //Message description of Control register read back format
        // [15:8] - Sig Route RIB select setting
        // [7:5]  - Last Sig Route RIB select setting
        // [4:3]  - Reserved
        // [2:0]  - Signal Control setting
        public Latch SwitchControl;

        /// <summary>
        /// Found by name in Bind with "as", so it is null when no such object exists; then every
        /// segment is routed through SwitchControl.
        /// </summary>
        private VWCarrierHopRam m_VWHopRam;
        #endregion

        public MoMuxSignalRoute()
       {
       }
        
        public override void Bind(HardwareManager hardwareManager)
        {
            SwitchControl.Bind(hardwareManager);
            m_VWHopRam = hardwareManager.GetHardware("VWHopRam") as VWCarrierHopRam;
        }

        public override void Init()
        {
            if ((SwitchControl != null) && (SwitchControl.Bound))
                SwitchControl.Set(nonHyraxBandSignalRoute, false);
        }
        
        public void SetupMoMuxSignalRoute(SweepSegmentInfo segment)
        {
            // When VW Hops through these bands, we use the Hop RAM to set signal routes - in Hyrax bands
            // only; VWBand99225IFSignalRoute, VWBand322IFSignalRoute, VWBandSignalRoute are used to set signal routes.
            if ((m_VWHopRam != null) && (m_VWHopRam.HopRamEnabled == true))
            {
                // All three tests must pass to skip the write. A segment the hop RAM handles
                // outside a Hyrax band still gets its route set below.
                if (m_VWHopRam.IsHandledByHopRam(segment))
                {
                    if (segment.IsHyraxBand()== true)
                        return;
                }
            }

            if ((SwitchControl != null) && (SwitchControl.Bound))
            {
                // Writes are skipped silently when the latch is unbound.
                switch (segment.MixFreqBandRoute)
                {
                    case MixFreqBandRouteSelectEnum.UWBand7:    // X40 Traces
                    case MixFreqBandRouteSelectEnum.UWBand8:
                        // The ImageShift_3_225GHz test comes first. A segment matching both
                        // conditions, such as ImageShift_99_225GHz with the Alternate3225Segment
                        // state, therefore gets route 292.
                        if ((segment.ImageShiftType == ImageShiftFrequency.ImageShift_3_225GHz) ||
                            (segment.SoftwarePreselectionState == SoftwarePreselectionType.Alternate3225Segment))
                        {
                            SwitchControl.Set(VWBand322IFSignalRoute, false);
                        }
                        else if ((segment.ImageShiftType == ImageShiftFrequency.ImageShift_99_225GHz) ||
                            (segment.SoftwarePreselectionState == SoftwarePreselectionType.Alternate99225Segment))
                        {
                            SwitchControl.Set(VWBand99225IFSignalRoute, false);
                        }
                        else
                            SwitchControl.Set(VWBandSignalRoute, false);
                        break;
                        default:
                        SwitchControl.Set(nonHyraxBandSignalRoute, false);
                        break;
                }
            }
        }

        public int PreviewMoMuxSignalRoute(SweepSegmentInfo segment)
        {
            // Equals the default route, so an unbound latch previews 323. The hop RAM is not
            // consulted here, so a Hyrax segment the hop RAM handles still previews a route that
            // SetupMoMuxSignalRoute would not write.
            int previewInt = 323;
            if ((SwitchControl != null) && (SwitchControl.Bound))
            {
                switch (segment.MixFreqBandRoute)
                {
                    case MixFreqBandRouteSelectEnum.UWBand7:    // X40 Traces
                    case MixFreqBandRouteSelectEnum.UWBand8:
                        if ((segment.ImageShiftType == ImageShiftFrequency.ImageShift_3_225GHz) ||
                            (segment.SoftwarePreselectionState == SoftwarePreselectionType.Alternate3225Segment))
                        {
                            previewInt = (int)VWBand322IFSignalRoute;
                        }
                        else if ((segment.ImageShiftType == ImageShiftFrequency.ImageShift_99_225GHz) ||
                            (segment.SoftwarePreselectionState == SoftwarePreselectionType.Alternate99225Segment))
                        {
                            previewInt = (int)VWBand99225IFSignalRoute;
                        }
                        else
                            previewInt = (int)VWBandSignalRoute;
                        break;
                    default:
                        previewInt = (int)nonHyraxBandSignalRoute;
                        break;
                }
            }
            return previewInt;
        }
    }
}
