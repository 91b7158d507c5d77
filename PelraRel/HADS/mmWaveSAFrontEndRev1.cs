/*
 * Extends the microwave front end with mixing bands 5 to 9 and a mmWave input switch that either
 * routes the input to the RF path or selects the mmWave preamp or through path. Band route codes
 * are fixed latch words, and bands 7, 8 and 9 switch to a shared variable-IF word when the first
 * IF is 322.5. Setting the band route first applies the base route and the preamp path, and then
 * positions the input switch. Every use of the input switch tolerates its absence. Mixer bias
 * calibration rows update a per-band table and also the live DAC when the row matches the current
 * band.
 */
using System;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using static HADS.FESignalRoute;

namespace HADS
{
    public class mmWaveSAFrontEndRev1 : uWaveSAFrontEnd
    {
        /// <summary>
        /// Band7, Band8 and VariableIFInput share one word, so the latch readback alone cannot tell
        /// them apart.
        /// </summary>
        protected static uint Band5 = 0x7A00; 
        protected static uint Band6 = 0x1A00; 
        protected static uint Band7 = 0x2602; 
        protected static uint Band8 = 0x2602; 
        protected static uint Band9 = 0x1201; 
        protected static uint VariableIFInput = 0x2602;
        /// <summary>
        /// Found by name in Bind and null if absent. Each method here checks it before use.
        /// </summary>
        protected mmWaveInputSwitch m_mmWaveInputSwitch = null;

        public mmWaveSAFrontEndRev1()
        {
            // no op
        }

        /// <summary>
        /// When latch readback is enabled and the latch is bound, the band is decoded from the
        /// hardware. Otherwise the cached route is returned.
        /// </summary>
        public override MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            get
            {
                if (ReadLatchValue && SwitchControlAllLatch != null
                    && SwitchControlAllLatch.Bound)
                {
                    uint latchValue = 0;
                    SwitchControlAllLatch.Get(ref latchValue);
                    // Attenuator bits are masked off first, so only the route bits are compared
                    // with the band words.
                    latchValue &= m_clearAttenBits;
                    if (latchValue == Band5)
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand5;
                    }
                    else if (latchValue == Band6)
                    {
                        m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand6;
                    }
                    else
                    {
                        // Only Band5 and Band6 are matched here. Every other word, including
                        // Band9's, goes to the base getter, whose result is also cached.
                        m_MixFreqBandRoute = base.MixFreqBandRoute;
                    }
                }
                return m_MixFreqBandRoute;
            }
            set
            {
                // The base route is set first and the preamp path after it, because the switch
                // logic below reads both m_MixFreqBandRoute and m_PreampRoute.
                SetMixFreqBandRoute(value);
                SetLowNoisePreampPath(); // initialize m_PreampRoute

                if (m_mmWaveInputSwitch != null)
                {
                    // If LO extender is selected, we don't care where the input switch is set.
                    if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                    {
                        // For RFBand0 the input switch goes to RF, and the preamp switch below is
                        // left alone.
                        m_mmWaveInputSwitch.SwitchPosition = mmWaveInputSwitch.HiLowBandSwitchEnum.RF;
                    }
                }
                // For every other band, the high-band preamp follows the preamp route. Routes not
                // listed leave the switch as it is.
                if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)
                {
                    switch (m_PreampRoute)
                    {
                    case PreampRouteSelectEnum.Preamp:
                    case PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp:
                    case PreampRouteSelectEnum.MaxGain:
                        SetHBPreampSwitch(true);
                        break;
                    case PreampRouteSelectEnum.PreampBypass:
                    case PreampRouteSelectEnum.LowNoisePreamp:
                        SetHBPreampSwitch(false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Calls SABaseBind, subscribes the mixer-bias and band-break calibration files, and then
        /// looks up the input switch.
        /// </summary>
        public override void Bind(HardwareManager hdwMgr)
        {
           
            SABaseBind(hdwMgr);
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile bcf = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("mmWaveMixerBias") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (bcf != null)
            {
                bcf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(this.mmWaveMixerBiasRowChanged);
            }
            bcf = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("MixingBandBreakExtension") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (bcf != null)
            {
                bcf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(this.MixingBandBreakExtensionRowChanged);
            }
            m_mmWaveInputSwitch = hdwMgr.GetHardware("mmWaveInputSwitch") as mmWaveInputSwitch;
        }

        /// <summary>
        /// Builds the route word for the given band without touching the cached route. Bands 5 to 9
        /// use this class's words, and all other bands defer to the base.
        /// </summary>
        public override uint GetFERouteLatchSetting(ECalRouteSelectEnum eCalRoute,
            PreampRouteSelectEnum preampRoute, ElecAttenRouteSelectEnum eAttenRoute,
            MixFreqBandRouteSelectEnum mixBand)
        {
            uint val;
            switch (mixBand)
            {
            case MixFreqBandRouteSelectEnum.UWBand5:
                val = Band5;
                break;
            case MixFreqBandRouteSelectEnum.UWBand6:
                val = Band6;
                break;
            // Band7 does not test the variable-IF route here, unlike the parameterless overload,
            // but Band7 and VariableIFInput are the same word, so the result matches.
            case MixFreqBandRouteSelectEnum.UWBand7:
                val = Band7;
                break;
            case MixFreqBandRouteSelectEnum.UWBand8:
                if (m_variableIFRoute == VariableIFRoutingEnum.FirstIFEqual322pt5)
                {
                    val = VariableIFInput;
                }
                else
                {
                    val = Band8;
                }
                break;
            case MixFreqBandRouteSelectEnum.UWBand9:
                if (m_variableIFRoute == VariableIFRoutingEnum.FirstIFEqual322pt5)
                {
                    val = VariableIFInput;
                }
                else
                {
                    val = Band9;
                }
                break;
            default:
                val = base.GetFERouteLatchSetting(eCalRoute, preampRoute,
                    eAttenRoute, mixBand);
                break;
            }
            return val;
        }

        /// <summary>
        /// true selects the mmWave preamp and false selects the through path. With no switch,
        /// nothing happens.
        /// </summary>
        protected override void SetHBPreampSwitch(bool arg)
        {
            if (m_mmWaveInputSwitch != null)
            {
                if (arg) // enable high band preamp
                {
                    m_mmWaveInputSwitch.SwitchPosition = mmWaveInputSwitch.HiLowBandSwitchEnum.mmWavePreamp;
                }
                else // bypass preamp
                {
                    m_mmWaveInputSwitch.SwitchPosition = mmWaveInputSwitch.HiLowBandSwitchEnum.mmWaveThru;
                }
            }
        }

        /// <summary>
        /// Reports Preamp only when the switch is at mmWavePreamp. Any other position, including RF
        /// or no switch at all, reports PreampBypass.
        /// </summary>
        protected override PreampRouteSelectEnum GetHBPreampRoute()
        {
            PreampRouteSelectEnum hbRoute = PreampRouteSelectEnum.PreampBypass;
            if (m_mmWaveInputSwitch != null)
            {
                if (m_mmWaveInputSwitch.SwitchPosition == mmWaveInputSwitch.HiLowBandSwitchEnum.mmWavePreamp)
                {
                    hbRoute = PreampRouteSelectEnum.Preamp;
                }
                else
                {
                    hbRoute = PreampRouteSelectEnum.PreampBypass;
                }
            }
            return hbRoute;
        }

        /// <summary>
        /// Same mapping as the four-argument overload, but driven by the cached band route instead
        /// of a parameter.
        /// </summary>
        protected override uint GetFERouteLatchSetting()
        {
            uint val;

            switch (m_MixFreqBandRoute)
            {
            case MixFreqBandRouteSelectEnum.UWBand5:
                val = Band5;
                break;
            case MixFreqBandRouteSelectEnum.UWBand6:
                val = Band6;
                break;
            case MixFreqBandRouteSelectEnum.UWBand7:
                if (m_variableIFRoute == VariableIFRoutingEnum.FirstIFEqual322pt5)
                {
                    val = VariableIFInput;
                }
                else
                {
                    val = Band7;
                }
                break;
            case MixFreqBandRouteSelectEnum.UWBand8:
                if (m_variableIFRoute == VariableIFRoutingEnum.FirstIFEqual322pt5)
                {
                    val = VariableIFInput;
                }
                else
                {
                    val = Band8;
                }
                break;
            case MixFreqBandRouteSelectEnum.UWBand9:
                if (m_variableIFRoute == VariableIFRoutingEnum.FirstIFEqual322pt5)
                {
                    val = VariableIFInput;
                }
                else
                {
                    val = Band9;
                }
                break;
            default:
                val = base.GetFERouteLatchSetting();
                break;
            }
            return val;
        }

        /// <summary>
        /// Calibration row n (1-based) is the bias for the band whose enum value is n-1. For
        /// example, row 1 applies when the route's underlying value is 0.
        /// </summary>
        protected void mmWaveMixerBiasRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int idx = e.Index;

            if (idx <= 0)
            {
                return;
            }
            --idx;

            double val = e.Value;
            // Rows beyond the bias table are ignored.
            if (idx < m_mixerBiasDac.Length)
            {
                m_mixerBiasDac[idx] = (int)val;
                // Reading MixFreqBandRoute may reread the latch. The live bias DAC is written only
                // when the changed row belongs to the band currently selected.
                if (this.MixFreqBandRoute == (MixFreqBandRouteSelectEnum)idx)
                {
                    if (this.m_MixerBiasDac != null)
                    {
                        m_MixerBiasDac.CurrentDacValue = m_mixerBiasDac[idx];
                    }
                }
            }
        }
    }
}
