using System;


namespace HADS
{
    /// <summary>
    /// The millimeter-wave input switch: routes the input to the RF (low band) path or to the
    /// high band path, through the mm-wave preamp or around it.
    /// </summary>
    public class mmWaveInputSwitch : LogicalMeasHW
    {
        /// <summary>
        /// Switch positions; the values are the switch latch values.
        /// </summary>
        public enum HiLowBandSwitchEnum
        {
            RF = 0,
            mmWaveThru = 1,
            mmWavePreamp = 2
        }

        public Latch SwitchLatch;

        private HiLowBandSwitchEnum m_SwitchPosition = HiLowBandSwitchEnum.RF;

        /// <summary>
        /// Nominal gain of the mm-wave preamp in dB.
        /// </summary>
        private double m_PreampNominalGain = 25;

        public mmWaveInputSwitch() : base() { }

        public override void Bind(HardwareManager hardwareManager)
        {
            SwitchLatch.Bind(hardwareManager);
        }

        public override void Init()
        {
            SwitchLatch.Set((int)m_SwitchPosition, true);
        }

        /// <summary>
        /// Writes the latch only when the position changes.
        /// </summary>
        public virtual HiLowBandSwitchEnum SwitchPosition
        {
            get { return m_SwitchPosition; }
            set
            {
                if (value != m_SwitchPosition)
                {
                    m_SwitchPosition = value;
                    SwitchLatch.Set((int)m_SwitchPosition, false);
                }
            }
        }

        public double PreampNominalGain
        {
            get { return m_PreampNominalGain; }
            set { m_PreampNominalGain = value; }
        }

        /// <summary>
        /// The preamp gain of the present route: the nominal gain through the preamp, else 0 dB.
        /// </summary>
        public virtual double PreampRouteGain
        {
            get { return (m_SwitchPosition == HiLowBandSwitchEnum.mmWavePreamp) ? m_PreampNominalGain : 0.0; }
        }
    }
}
