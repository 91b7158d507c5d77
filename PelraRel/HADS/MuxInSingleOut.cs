namespace HADS
{
    /// <summary>
    /// A mux with one input routed through a single output.
    /// </summary>
    public class MuxInSingleOut : BasicMux
    {
        /// <summary>
        /// Enable latch that decides whether the mux is routed. When it is null, MuxRouted is
        /// always false and CurrentMuxValue always reads as MuxNotRoutedFlag.
        /// </summary>
        public Latch InputOutputLatch;

        protected int m_InputEnabledLatchValue;
        protected int m_OutputEnabledLatchValue;
        protected int m_MuxNotRoutedLatchValue;
        protected int m_MuxNotRoutedFlag;

        public MuxInSingleOut()
        {
            m_InputEnabledLatchValue = 0;
            m_OutputEnabledLatchValue = 0;
            m_MuxNotRoutedLatchValue = 0;
            // The default of -1 is the select value that means "not routed". Every other value is
            // treated as a real input selection.
            m_MuxNotRoutedFlag = -1;
        }

        public bool MuxRouted
        {
            get
            {
                bool muxRouted = false;
                if (InputOutputLatch != null)
                {
                    int latchVal = 0;
                    InputOutputLatch.Get(ref latchVal);
                    // The mux counts as routed only when the enable latch holds exactly
                    // InputEnabledLatchValue. Any other value, including OutputEnabledLatchValue,
                    // reads as not routed.
                    muxRouted = (latchVal == m_InputEnabledLatchValue);
                }
                return muxRouted;
            }
        }

        public int InputEnabledLatchValue
        {
            get { return m_InputEnabledLatchValue; }
            set { m_InputEnabledLatchValue = value; }
        }

        public int OutputEnabledLatchValue
        {
            get { return m_OutputEnabledLatchValue; }
            set { m_OutputEnabledLatchValue = value; }
        }

        public int MuxNotRoutedLatchValue
        {
            get { return m_MuxNotRoutedLatchValue; }
            set { m_MuxNotRoutedLatchValue = value; }
        }

        /// <summary>
        /// Get/Set the latch value of the mux.  Setting this value does not change the route
        /// through the mux, but setting the value via SetCurrentMuxValue() DOES change the route.
        /// </summary>
        public override int CurrentMuxValue
        {
            get
            {
                // Reads back as MuxNotRoutedFlag whenever the enable latch does not show the
                // routed state, whatever the select latch holds.
                int latchVal = m_MuxNotRoutedFlag;
                if (MuxRouted && (MuxSelectLatch != null))
                {
                    MuxSelectLatch.Get(ref latchVal);
                }
                return latchVal;
            }
            set { SetCurrentMuxValue(value, false); }
        }

        /// <summary>
        /// The "off" value for the mux.  When the mux is set to this value then we:
        /// 1. DO NOT change the MuxSelectLatch value from its current setting, and
        /// 2. Output Disable the mux.
        /// This value is usually set to -1.
        /// </summary>
        public int MuxNotRoutedFlag
        {
            get { return m_MuxNotRoutedFlag; }
            set { m_MuxNotRoutedFlag = value; }
        }

        public override void Bind(HardwareManager hardwareManager)
        {
            base.Bind(hardwareManager);
            if (InputOutputLatch != null)
            {
                InputOutputLatch.Bind(hardwareManager);
            }
        }

        /// <summary>
        /// Set the mux latch value.  This also sets the input/output "enable" latch
        /// to either the input enabled or output enabled value.
        /// </summary>
        public override void SetCurrentMuxValue(int value, bool settleNow)
        {
            // The not-routed flag is never written to the select latch itself.
            // MuxNotRoutedLatchValue is written to the select latch instead, and the enable latch
            // is set to the output-enabled value.
            if (value == m_MuxNotRoutedFlag)
            {
                //Don't change the select latch.  Just output Disable the mux
                base.SetCurrentMuxValue(m_MuxNotRoutedLatchValue, settleNow);
                SetInputOutputLatch(m_OutputEnabledLatchValue);
            }
            else
            {
                // The select latch is written before the enable latch, so the new input is chosen
                // before the path is re-enabled.
                base.SetCurrentMuxValue(value, settleNow);
                SetInputOutputLatch(m_InputEnabledLatchValue);
            }
        }

        private void SetInputOutputLatch(int value)
        {
            if (InputOutputLatch != null)
            {
                int latchVal = 0;
                InputOutputLatch.Get(ref latchVal);
                // A write happens only when the value differs, so repeated routing to the same
                // state causes no bus traffic.
                if (latchVal != value)
                {
                    InputOutputLatch.Set(value, false);
                }
            }
        }
    }
}
