/*
 * Configures an analog IF signal route by choosing IF and anti-alias filters from a route
 * configuration, then deriving a route state from them. SetupIFSignalPath picks the filters. The
 * AntiAliasFilter setter moves the anti-aliasing switch, then recomputes the route state and the
 * variable-gain DAC. The route state therefore reflects whatever IF filter and prefilter were set
 * before the anti-alias assignment.
 */
#region " Imported Namespaces "
using PelraRel.Physics;
#endregion

namespace HADS
{
    public class SAAifSignalRouteEconUW : SAAifSignalRouteLite
    {
        public override double CurrentIFBWInHz 
        { 
            get
            {
                return m_currentIFBWInHz;
            }
        }
        public override AifSignalRouteEnums.AntiAliasFilterSelectEnum AntiAliasFilter
        {
            get
            {
                return m_AntiAliasFilter;
            }
            set
            {
                // An unchanged value skips all updates unless Sync forces the hardware and state
                // to be reapplied.
                if ((value != m_AntiAliasFilter) ||
                    (Sync))
                {
                    // Without a switch, only the stored selection and the derived state change.
                    if (m_AntiAliasingFilterSwitch != null)
                    {
                        switch (value)
                        {
                            case AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow:
                                m_AntiAliasingFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                break;
                            case AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide:
                            default:
                                m_AntiAliasingFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                break;
                        }
                    }
                    // This is stored before SetAifSignalRouteState runs, because that method reads
                    // m_AntiAliasFilter.
                    m_AntiAliasFilter = value;
                    SetAifSignalRouteState();
                    SetAifVarGainDac();
                }
            }
        }
        public override void Init()
        {
            base.Init();
            // Closes the switch, which is the position the setter uses for the wide filter; the
            // stored selection is not changed here.
            m_AntiAliasingFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
        }
        public override void SetupIFSignalPath(IFPathSelection ifPath, AIFSignalRouteConfig aifConfig)
        {
            // The dither mode is previewed from the requested mode together with the IF bandwidth.
            AifDitherMode = m_AdcDither.PreviewDitherMode(aifConfig.DitherMode, aifConfig.IFBW);
            m_currentIFBWInHz = aifConfig.IFBW;
            SetStepGain(aifConfig.IFGain);
            // Keeps the gain the step gain did not reach; for example, a request of 13 dB with the
            // step gain settling at 12 dB leaves 1 dB.
            m_IFGainAdjust = aifConfig.IFGain - m_AifStepGain.CurrentValueInDB;
            // The wide-max path bypasses the IF filter, so the route can only become WideBandDemod
            // if the prefilter is also bypassed.
            if (GetIFWideMaxEnabled(aifConfig.IFBW, aifConfig.IFWide, aifConfig.EMCTimeDomainMode))
            {
                IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide;
            }
            else
            {
                if (aifConfig.IFACPFilter)
                {
                    IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                }
                else
                {
                    // Bandwidths up to 30 kHz use the SAW filter: 30000 Hz selects SAW, while
                    // 30001 Hz selects moderate.
                    if (aifConfig.IFBW <= 30000.0)
                        IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                    else
                        IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                }
                // If any trigger, gate or period-sync source is zero-span, a SAW filter chosen by
                // bandwidth becomes moderate; a SAW filter chosen for ACP is kept.
                if ((aifConfig.TriggerSourceSetting == TriggerSource.Zspan) ||
                    (aifConfig.GateTrigSource == GateSource.ZspanGate) ||
                    (aifConfig.PeriodTrigSyncSource == PeriodTrigSyncSource.Zspan))
                {
                    if ((IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw) &&
                        (!aifConfig.IFACPFilter))
                    {
                        IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                    }
                }
                // This is assigned last so that its setter computes the route with the final IF
                // filter.
                AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
            }
        }
        protected override void SetAifSignalRouteState()
        {
            // The route stays invalid for a wide anti-alias filter without both bypasses, or for a
            // narrow one with any IF filter other than moderate or SAW.
            m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AifSignalRouteInvalid;
            if (m_AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide)
            {
                if ((IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass) &&
                    (Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass))
                {
                    m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod;
                }
            }
            else
            {
                if (m_IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW)
                {
                    m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept4;
                }
                else if (m_IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw)
                {
                    m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept1;
                }
            }
        }
    }
}
