using PelraRel.Physics;
using PelraRel.Physics.Timing;

namespace HADS
{
    /// <summary>
    /// Provides operations for controlling multiplexers and multiplexed devices.
    /// </summary>
    public class BasicMux : LogicalMeasHW
    {
        /// <remarks>This is the single, required latch associated with this class.</remarks>
        public Latch MuxSelectLatch;

        /// <summary>
        /// An internal field for storing the minimum valid value of the multiplexer.
        /// </summary>
        protected int m_MinMuxValue;

        /// <summary>
        /// An internal field for storing the maximum valid value of the multiplexer.
        /// </summary>
        protected int m_MaxMuxValue;

        /// <summary>
        /// A field used to hold the time, in milliseconds, to wait after executing 
        /// an action such as setting the multiplexer's value before continuing.
        /// </summary>
        protected double m_SettlingInMilliSecs;

        /// <summary>
        /// Default Mux constructor for the Mux class
        /// </summary>
        public BasicMux()
        {
            // The default range 0..3 gives four positions until the limits are configured.
            m_MinMuxValue = 0;
            m_MaxMuxValue = 3;
        }

        /// <summary>
        /// Gets or sets the current mux value. Derived classes may ignore this parameter 
        /// and replace it with their own (self-decoding) interface.
        /// </summary>
        /// <value>
        /// Returns an integer representing the current mux position.
        /// </value>
        /// <exception cref="HADS.NotBoundException" accessor="set">Thrown when the Mux has not been bound.</exception>
        public virtual int CurrentMuxValue
        {
            // This reads the latch each time, so the value reflects the hardware latch and not a
            // cached field.
            get
            {
                int tmpMux = 0;
                MuxSelectLatch.Get(ref tmpMux);
                return tmpMux;
            }
            set
            {
                SetCurrentMuxValue(value, false);
            }
        }

        /// <summary>
        /// Gets or sets an integer value representing the minimum valid value of the multiplexer.
        /// </summary>
        public int MinMuxValue
        {
            get
            {
                return m_MinMuxValue;
            }
            set
            {
                // While Sync is set, an equal value is still stored, so initialization passes
                // always take the assignment path.
                if ((value != m_MinMuxValue) || (Sync))
                {
                    m_MinMuxValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets an integer value representing the maximum value of the multiplexer.
        /// </summary>
        public int MaxMuxValue
        {
            get
            {
                return m_MaxMuxValue;
            }
            set
            {
                if ((value != m_MaxMuxValue) || (Sync))
                {
                    m_MaxMuxValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a double value representing the time, in milliseconds, to wait after executing 
        /// an action such as setting the multiplexer's value.
        /// </summary>
        public double SettlingInMilliSecs
        {
            get
            {
                return m_SettlingInMilliSecs;
            }
            set
            {
                if ((value != m_SettlingInMilliSecs) || (Sync))
                {
                    m_SettlingInMilliSecs = value;
                }
            }
        }


        /// <summary>
        /// Binds the hardware to a HardwareManager object.
        /// </summary>
        /// <param name="hardwareManager">The <see cref='HardwareManager'/> object responsible for handling this instrument's communications.</param>
        public override void Bind(HardwareManager hardwareManager)
        {
            MuxSelectLatch.Bind(hardwareManager);
        }


        /// <summary>
        /// Sets the current mux value without waiting for hardware settling if
        /// settleNow is set to false.
        /// </summary>
        /// <param name="value">An integer value setting the Mux position. Values outside the
        /// valid range are saturated at the minimum or maximum.</param>
        /// <param name="settleNow">A boolean value indicating whether to wait for settling of the
        /// Mux before returning from this method.</param>
        /// <exception cref="HADS.NotBoundException">Thrown when the multiplexer has not been bound.</exception>
        public virtual void SetCurrentMuxValue(int value, bool settleNow)
        {
            // A locked select latch makes the whole call a no-op: the value is neither clamped nor
            // written, and no settling is queued.
            if (MuxSelectLatch.Lock)
                return;

            //check the limits and saturate the variables at the max and min
            if (value > m_MaxMuxValue)
                value = m_MaxMuxValue;
            // The minimum check runs second, so if the limits are inverted (min above max) the
            // result is the minimum. For example, with min 5 and max 3, a request of 4 becomes 3
            // and then 5.
            if (value < m_MinMuxValue)
                value = m_MinMuxValue;

            int tmpMux = 0;
            MuxSelectLatch.Get(ref tmpMux);

            // Writing only on a change means a repeated request costs no hardware access and no
            // settling time.
            if (tmpMux != value)
            {
                MuxSelectLatch.Set(value, false); //set the Mux position

                if (SettlingInMilliSecs > 0)
                {
                    if (settleNow)
                    {
                        FlushIoBuffers();
                        // Tarry takes seconds, so the millisecond setting is divided by 1000. For
                        // example, 20 ms waits 0.02 s.
                        SystemTimer.Tarry(SettlingInMilliSecs / 1000);
                    }
                    else
                        m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)(SettlingInMilliSecs * 1000));
                }
            }//end if (tmpMux != value)

            return;
        }

    }//end of class BasicMux
}
