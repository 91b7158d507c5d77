/*
 * Drives a front end in which one mmWave input switch carries both the RF path and the high-band
 * preamp/thru choice. Setting MixFreqBandRoute first applies the route through
 * SetMixFreqBandRoute. For RFBand0 it then turns the switch to RF; for any other band it applies
 * the stored preamp route again through SetHBPreampSwitch. GetHBPreampRoute reads the switch back.
 * With no switch bound, writes do nothing and reads report PreampBypass.
 */
using PelraRel.Physics;
using static HADS.FESignalRoute;

namespace HADS
{
    public class uWaveSAFrontEndWithmmWaveInputSwitch : uWaveSAFrontEnd
    {
        public uWaveSAFrontEndWithmmWaveInputSwitch()
        {
        }

        protected mmWaveInputSwitch m_mmWaveInputSwitch;
        
        public override MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            get
            {
                return base.MixFreqBandRoute;
            }
            set
            {
                // The checks below read m_MixFreqBandRoute after this call.
                SetMixFreqBandRoute(value);
                if(m_mmWaveInputSwitch != null)
                {
                    if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                    {
                        m_mmWaveInputSwitch.SwitchPosition = mmWaveInputSwitch.HiLowBandSwitchEnum.RF;
                    }
                }
                if (m_MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)
                {
                    // Any other m_PreampRoute value leaves the switch unchanged.
                    switch (m_PreampRoute)
                    {
                        case PreampRouteSelectEnum.Preamp:
                            SetHBPreampSwitch(true);
                            break;
                        case PreampRouteSelectEnum.PreampBypass:
                            SetHBPreampSwitch(false);
                            break;
                    }
                }
            }
        }

        public override void Bind(HardwareManager hdwMgr)
        {
            //get relevant FE hardware objects
            
            base.Bind(hdwMgr);
            // Uses "as", so a missing entry leaves the field null and both overrides below skip
            // the switch.
            m_mmWaveInputSwitch = hdwMgr.GetHardware("mmWaveInputSwitch") as mmWaveInputSwitch;
            
        }
        protected override void SetHBPreampSwitch(bool arg)
        {
            if (m_mmWaveInputSwitch != null)
            {
                if (arg)
                {
                    m_mmWaveInputSwitch.SwitchPosition = mmWaveInputSwitch.HiLowBandSwitchEnum.mmWavePreamp;
                }
                else
                {
                    m_mmWaveInputSwitch.SwitchPosition = mmWaveInputSwitch.HiLowBandSwitchEnum.mmWaveThru;
                }
            }
        }
        protected override PreampRouteSelectEnum GetHBPreampRoute()
        {
            PreampRouteSelectEnum retvalue = PreampRouteSelectEnum.PreampBypass;
            if(m_mmWaveInputSwitch != null)
            {
                // Every position other than mmWavePreamp, including RF, reports PreampBypass.
                if(m_mmWaveInputSwitch.SwitchPosition ==  mmWaveInputSwitch.HiLowBandSwitchEnum.mmWavePreamp)
                {
                    retvalue = PreampRouteSelectEnum.Preamp;
                }
                else
                {
                    retvalue = PreampRouteSelectEnum.PreampBypass;
                }
            }

            return retvalue;
        }

    }
}
