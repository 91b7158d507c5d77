namespace HADS
{
    /// <summary>
    /// Low noise preamp signal route of the front end ("LowNoiseSignalRoute"). The front end sets
    /// SwitchRoute and SignalRoute; SetupSignalRoute then drives them onto the
    /// LowNoiseInputSwitch: the switch route selects its switch position, the signal route its
    /// preamp/attenuator setting.
    /// </summary>
    public class LowNoiseSignalRoute : LogicalMeasHW
    {
        public enum LowNoiseSwitchRoute
        {
            RF,
            HiBandThru,
            HiBandPreamp,
        }

        public enum CurrentSignalRoute
        {
            RF,
            LowNoisePreamp,
            HiBandThru,
            HiBandPreamp,
            MaxSensitivity,
            MaxGain,
        }

        private LowNoiseInputSwitch m_lowNoiseInputSwitch;
        private LowNoiseSwitchRoute m_switchRoute = LowNoiseSwitchRoute.RF;
        private CurrentSignalRoute m_signalRoute = CurrentSignalRoute.RF;
        private LowNoiseInputSwitch.LowNoisePreampOnOff m_maxSensitivitySetting = LowNoiseInputSwitch.LowNoisePreampOnOff.OnMaxGain;

        /// <summary>
        /// The switch route; written to hardware by SetupSignalRoute.
        /// </summary>
        public LowNoiseSwitchRoute SwitchRoute
        {
            get { return m_switchRoute; }
            set { m_switchRoute = value; }
        }

        /// <summary>
        /// The signal route; written to hardware by SetupSignalRoute.
        /// </summary>
        public CurrentSignalRoute SignalRoute
        {
            get { return m_signalRoute; }
            set { m_signalRoute = value; }
        }

        public override void Bind(HardwareManager hardwareManager)
        {
            m_lowNoiseInputSwitch = hardwareManager.GetHardware("LowNoiseInputSwitch") as LowNoiseInputSwitch;
        }

        /// <summary>
        /// Chooses the high band preamp attenuation used by the MaxSensitivity route for a band.
        /// The lowest microwave band, where the preamp has the most gain, takes the high (20 dB)
        /// attenuation setting, the other bands the 10 dB one (chosen; nothing in the code gives
        /// the split).
        /// </summary>
        public void SetMaxSensitivityAttenSetting(MixFreqBandRouteSelectEnum mixBand)
        {
            if (mixBand == MixFreqBandRouteSelectEnum.UWBand1)
                m_maxSensitivitySetting = LowNoiseInputSwitch.LowNoisePreampOnOff.OnMaxGainHighAtten;
            else
                m_maxSensitivitySetting = LowNoiseInputSwitch.LowNoisePreampOnOff.OnMaxGain;
        }

        /// <summary>
        /// Writes the current switch and signal routes to the low noise input switch. The preamp
        /// setting is stored first, since setting the switch position writes it to hardware.
        /// </summary>
        public void SetupSignalRoute()
        {
            if (m_lowNoiseInputSwitch == null)
                return;

            switch (m_signalRoute)
            {
                case CurrentSignalRoute.LowNoisePreamp:
                    m_lowNoiseInputSwitch.LowNoisePreamp = LowNoiseInputSwitch.LowNoisePreampOnOff.On;
                    break;
                case CurrentSignalRoute.HiBandPreamp:
                    m_lowNoiseInputSwitch.LowNoisePreamp = LowNoiseInputSwitch.LowNoisePreampOnOff.OffHighBandPreampOn;
                    break;
                case CurrentSignalRoute.MaxSensitivity:
                    m_lowNoiseInputSwitch.LowNoisePreamp = m_maxSensitivitySetting;
                    break;
                case CurrentSignalRoute.MaxGain:
                    m_lowNoiseInputSwitch.LowNoisePreamp = LowNoiseInputSwitch.LowNoisePreampOnOff.OnMaxGain;
                    break;
                default:
                    m_lowNoiseInputSwitch.LowNoisePreamp = LowNoiseInputSwitch.LowNoisePreampOnOff.Off;
                    break;
            }

            switch (m_switchRoute)
            {
                case LowNoiseSwitchRoute.HiBandThru:
                    m_lowNoiseInputSwitch.SwitchPosition = LowNoiseInputSwitch.LowNoisePreampRoute.HiBandThru;
                    break;
                case LowNoiseSwitchRoute.HiBandPreamp:
                    m_lowNoiseInputSwitch.SwitchPosition = LowNoiseInputSwitch.LowNoisePreampRoute.HiBandPreamp;
                    break;
                default:
                    m_lowNoiseInputSwitch.SwitchPosition = LowNoiseInputSwitch.LowNoisePreampRoute.Rf;
                    break;
            }
        }
    }
}
