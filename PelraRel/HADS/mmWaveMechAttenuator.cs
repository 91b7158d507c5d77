using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;

namespace HADS
{
    /// <summary>
    /// Stepped mechanical attenuator from 0 to 70 dB in 2 dB steps. Each write counts card
    /// transitions for the wear statistics.
    /// </summary>
    public class mmWaveMechAttenuator : Gain
    {

        #region Data Members

        /// <summary>
        /// Latch bit masks of each attenuation card, used to count card transitions.
        /// </summary>
        private enum AttenLatchValue : int { atten6dB = 384, attenA2dB = 320, attenB2dB = 288, atten10dB = 257, atten30dB = 258, atten20dB = 260};

        private HardwareStatistics m_HardwareStatistics;

        // needed to properly set the attenuation when rf cal is on
        private BasicSwitch m_RFCalInputSwitch;

        #endregion // Data Members

        // <summary>
        /// Intialized object
        /// </summary>

        public mmWaveMechAttenuator()
        {
            // Valid combinations of attenuator configurations.
            InitValueMap( 70,   231, true );
            InitValueMap( 68,   199, true );
            InitValueMap( 66,   135, true );
            InitValueMap( 64,   103, true );
            InitValueMap( 62,    39, true );
            InitValueMap( 60,     7, true );
            InitValueMap( 58,   198, true );
            InitValueMap( 56,   134, true );
            InitValueMap( 54,   102, true );
            InitValueMap( 52,    38, true );
            InitValueMap( 50,     6, true );
            InitValueMap( 48,   163, true );
            InitValueMap( 46,   131, true );
            InitValueMap( 44,    99, true );
            InitValueMap( 42,    35, true );
            InitValueMap( 40,     3, true );
            InitValueMap( 38,   194, true );
            InitValueMap( 36,   130, true );
            InitValueMap( 34,    98, true );
            InitValueMap( 32,    34, true );
            InitValueMap( 30,     2, true );
            InitValueMap( 28,   164, true );
            InitValueMap( 26,   132, true );
            InitValueMap( 24,   100, true );
            InitValueMap( 22,    68, true );
            InitValueMap( 20,     4, true );
            InitValueMap( 18,   193, true );
            InitValueMap( 16,   129, true );
            InitValueMap( 14,    97, true );
            InitValueMap( 12,    33, true );
            InitValueMap( 10,     1, true );
            InitValueMap(  8,   192, true );
            InitValueMap(  6,   128, true );
            InitValueMap(  4,    96, true );
            InitValueMap(  2,    32, true );
            // Several mask values can share bits, so a single step can toggle more than one card.
            InitValueMap(  0,     0, true );

            MinValueInDB = 0;
            MaxValueInDB = 70;
            StepValueInDB = 2;
        }

        // <summary>
        /// Binds latches with hardware managers
        /// </summary>
        /// <param name="hardwareManager"></param>
        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);
            m_HardwareStatistics = hardwareManager.GetHardware("HardwareStatistics") as HardwareStatistics;
            // This is a switch used during calibration. If cal is on,
            // then we have to be careful of setting the proper latch value
            // since cal adds attenuation to the path
            m_RFCalInputSwitch = hardwareManager.GetHardware("RFCalInputSwitch") as BasicSwitch;
        }
        public override void Init()
        {
            Sync = true;
            // Start-up uses maximum attenuation.
            CurrentValueInDB = 70; // 70dB attenuation
            Sync = false;
        }

        /// <summary>
        /// Latch and settling writes are skipped when the masked current value already matches, so
        /// no statistic is counted for a no-op.
        /// </summary>
        public override void SetCurrentValueInDB(double valueInDB, bool settleNow)
        {
            // First we read the current latch value.
            int currentLatchValue = GetLatchValue();

            // filter out the bits we don't care 
            currentLatchValue &= 0xfef;

            // get the data we want to write based on the requested attenuation value.
            int latchData = GetLatchMapping(valueInDB);

            // if they are equal we don't have to change them.
            if (currentLatchValue != latchData)
            {
                // Need to handle the case of mm wave switch closed since this attenuator
                // acts as a redundant code to ensure measurements are not performed at
                // high power when the protection switch (using a different mechanism) is closed.
                // This attenuator need to be set to minimum attenuation since the
                // cal attenutation is added to this mechanical attenuation

                if (m_RFCalInputSwitch.SwitchPosition == BasicSwitch.PositionEnum.Closed)
                    latchData |= 16;

                ValueLatch.Set(latchData, false); // don't flush it yet

                // determine if we need to call the hardware settling handler as well as
                // delays.
                if (SettlingInMilliSecs > 0)
                {
                    if (SettlingLatch == null)
                    {
                        if (settleNow)
                        {
                            // let's flush the buffer now
                            FlushIoBuffers();
                            // and then delay so that the attenuation has time to settle
                            SystemTimer.Tarry(SettlingInMilliSecs / 1000);
                        }
                        else
                        {
                            // this will either pend on the latch before the next IO,
                            // and/or tack on a delay onto the timeout of the current queue
                            // of IOs to be flushed.
                            m_HadsHardwareSettling.QueueSettlingTimeuSec((uint)(SettlingInMilliSecs * 1000));
                        }
                    }
                    else // settle latch not null
                    {
                        // Let's just flush the IO buffers.
                        FlushIoBuffers();
                    }
                }// end if settling
                
                #region Check Atten Cards
                // This code works by looking at the difference between e current attenuation card settings
                // and the value we are just about to set.  Every change of an attenuation card's state
                // adds a step to the lifetime count of that card.

                // check the 2dB Atten Card A state
                if (CheckAttenCards(currentLatchValue, latchData, (int)AttenLatchValue.attenA2dB))
                    m_HardwareStatistics.Increment2dBAttenA();

                // check the 2dB Atten Card B state
                if (CheckAttenCards(currentLatchValue, latchData, (int)AttenLatchValue.attenB2dB))
                    m_HardwareStatistics.Increment2dBAttenB();

                // check the 2 * (3dB) Atten Card state
                if (CheckAttenCards(currentLatchValue, latchData, (int)AttenLatchValue.atten6dB))
                    m_HardwareStatistics.Increment6dBAtten();

                // check the 10dB Atten Card state
                if (CheckAttenCards(currentLatchValue, latchData, (int)AttenLatchValue.atten10dB))
                    m_HardwareStatistics.Increment10dBAtten();

                // check the 2 * (10dB) Atten Card state
                if (CheckAttenCards(currentLatchValue, latchData, (int)AttenLatchValue.atten20dB))
                    m_HardwareStatistics.Increment20dBAtten();

                // check the 30dB Atten card state
                if (CheckAttenCards(currentLatchValue, latchData, (int)AttenLatchValue.atten30dB))
                    m_HardwareStatistics.Increment30dBAtten();               

                #endregion

            }// end if latch values are not equal
        }

        /// <summary>
        /// only used when latch values are read back for synchronization
        /// </summary>
        protected override int MaskOutDontCareBits(int latchValue)
        {
            int retVal = 0;
            // 0xe7 keeps bits 0 to 2 and 5 to 7 and drops bits 3 and 4, which differs from the
            // 0xfef mask used when writing.
            retVal = latchValue & 0xe7;

            return retVal;
        }

        #region Private Methods
        
        /// <summary>
        /// Returns true when any bit under the mask goes from all-zero to non-zero or the other
        /// way. A change between two non-zero patterns does not count.
        /// </summary>
        private bool CheckAttenCards(int currentLatchValue, int newLatchValue, int attenLatchValue)
        {
            int currentLatchValueMasked = currentLatchValue & attenLatchValue;
            int newLatchValueMasked = newLatchValue & attenLatchValue;

            // if the atten card state changes in either direction,
            // increment the lifetime counter.
            if ((currentLatchValueMasked != 0) && (newLatchValueMasked == 0))
            {
                return true;
            }
            else if ((currentLatchValueMasked == 0) && (newLatchValueMasked != 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        #endregion //Private Methods

    }
}
