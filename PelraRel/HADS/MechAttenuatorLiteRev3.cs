using System.Threading;

namespace HADS
{
    /*Mechanical Attenuator in SL350 Rev 4 uses 5 latches. LSB latch is electronic attenuator latch
     * Bit 0 = attenuator value 2dB mech latch, Bit 1 = 4 dB mech latch, Bit 2 = 8 mech latch, Bit 3 = 16 dB mech latch,
     * Bit 4 = 20 dB mech latch. All settling times, except for 16 dB attenuator are instant.
     */
    public class MechAttenuatorLiteRev3 : MechAttenuatorLiteRev2
    {
        /// <summary>
        /// The m_ mech attenuator2 lite
        /// </summary>
        public MechAttenuator2Lite m_MechAttenuator2Lite;
        /// <summary>
        /// The m_ mech attenuator4 lite
        /// </summary>
        public MechAttenuator4Lite m_MechAttenuator4Lite;
        /// <summary>
        /// The m_ mech attenuator8 lite
        /// </summary>
        public MechAttenuator8Lite m_MechAttenuator8Lite;
        /// <summary>
        /// The m_ mech attenuator16 lite
        /// </summary>
        public MechAttenuator16Lite m_MechAttenuator16Lite;
        /// <summary>
        /// The m_ mech attenuator20 lite
        /// </summary>
        public MechAttenuator20Lite m_MechAttenuator20Lite;

        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuatorLiteRev3"/> class.
        /// </summary>
        public MechAttenuatorLiteRev3()
        {
            // Only even values are mapped here; this map no longer drives hardware in the setters
            // below, which set each section directly.
            InitValueMap(50, 62, true);
            InitValueMap(48, 60, true);
            InitValueMap(46, 58, true);
            InitValueMap(44, 56, true);
            InitValueMap(42, 54, true);
            InitValueMap(40, 52, true);
            InitValueMap(38, 50, true);
            InitValueMap(36, 48, true);
            InitValueMap(34, 46, true);
            InitValueMap(32, 44, true);
            InitValueMap(30, 42, true);
            InitValueMap(28, 40, true);
            InitValueMap(26, 38, true);
            InitValueMap(24, 36, true);
            InitValueMap(22, 34, true);
            InitValueMap(20, 32, true);
            InitValueMap(18, 18, true);
            InitValueMap(16, 16, true);
            InitValueMap(14, 14, true);
            InitValueMap(12, 12, true);
            InitValueMap(10, 10, true);
            InitValueMap(8, 8, true);
            InitValueMap(6, 6, true);
            InitValueMap(4, 4, true);
            InitValueMap(2, 2, true);
            InitValueMap(0, 0, true);
            m_sync = true;
            MaxValueInDB = 50;
            MinValueInDB = 0;
            StepValueInDB = 2;
            m_sync = false;
        }

        /// <summary>
        /// Gets or sets the current value in dB
        /// </summary>
        /// <value>The current value in dB.</value>
        public override double CurrentValueInDB
        {
            get
            {
                return m_CurrentValueInDB;
            }
            set
            {
                // The 50 dB clamp applies to the mechanical part alone before the electronic value
                // is added.
                if (value > 50)
                {
                    value = 50;
                }

                m_CurrentValueInDB = value;
                // The electronic stage's current value is added so the sections carry the total.
                // Example: 30 dB mechanical plus 4 dB electronic gives 34, split as 20 + 8 + 4 +
                // 2. This needs Bind to have set m_ElecAttenLite.
                value += m_ElecAttenLite.CurrentValueInDB;
                this.AllValueInDB = value;
            }
        }

        /// <summary>
        /// Gets or sets the electronic value in DB.
        /// </summary>
        /// <value>The electronic value in DB.</value>
        public override double ElecValueInDB
        {
            set
            {
                if (value > 50)
                {
                    value = 50;
                }

                // Odd values are rounded down to even, for example 15 becomes 14; this setter does
                // not update m_CurrentValueInDB.
                if ((int)value % 2 != 0)
                {
                    this.AllValueInDB = value - 1;
                }
                else
                {
                    this.AllValueInDB = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value, in DB, of all attenuator wires
        /// </summary>
        /// <value>all value in dB.</value>
        public virtual double AllValueInDB
        {
            set
            {
                // The value is split greedily over the 20, 16, 8, 4 and 2 dB sections. Example: 46
                // becomes 20 + 16 + 8 + 2, remainder 0. Anything below 2 dB left over, such as a
                // fraction, is dropped.
                int attValue4 = 0, attValue8 = 0, attValue16 = 0, attValue20 = 0, attValue2 = 0;
                int changeValue = 0;
                double originalValue = value;

                // The clamp is applied to the total; originalValue keeps the unclamped request for
                // the 200 ms rule below.
                if (value > 50)
                {
                    value = 50;
                }

                // atten value for 20 dB bit is based on new input value.
                if (value >= 20)
                {
                    attValue20 = 1;
                    value = value - 20;
                }
                else
                {
                    attValue20 = 0;
                }

                // atten value for 16 dB bit is based on new input value.
                if (value >= 16)
                {
                    attValue16 = 1;
                    value = value - 16;
                }
                else
                {
                    attValue16 = 0;
                }

                // atten value for 8 dB bit is based on new input value.
                if (value >= 8)
                {
                    attValue8 = 1;
                    value = value - 8;
                }
                else
                {
                    attValue8 = 0;
                }

                // atten value for 4 dB bit is based on new input value.
                if (value >= 4)
                {
                    attValue4 = 1;
                    value = value - 4;
                }
                else
                {
                    attValue4 = 0;
                }

                // atten value for 2 dB bit is based on new input value.
                if (value >= 2)
                {
                    attValue2 = 1;
                    value = value - 2;
                }
                else
                {
                    attValue2 = 0;
                }

                // if the 20 dB atten differs from the new value then we need to change it, otherwise leave it alone
                if (attValue20 == 1)
                {
                    if (m_MechAttenuator20Lite.CurrentValueInDB != 20.0)
                    {
                        m_MechAttenuator20Lite.CurrentValueInDB = 20;
                        m_hardwareStatistics.IncrementFixedAtten();
                    }
                }
                else
                {
                    if (m_MechAttenuator20Lite.CurrentValueInDB != 0)
                    {
                        m_MechAttenuator20Lite.CurrentValueInDB = 0;
                        m_hardwareStatistics.IncrementFixedAtten();
                    }
                }

                // look at the new attValue8 to see if it has changed, if it has set the 16 dB settle time to 30 ms instead of 500 like usual.
                if (attValue8 == 1)
                {
                    if (m_MechAttenuator8Lite.CurrentValueInDB != 8.0)
                    {
                        changeValue = 1;
                    }
                }
                else
                {
                    if (m_MechAttenuator8Lite.CurrentValueInDB != 0)
                    {
                        changeValue = 1;
                    }
                }

                // Settling time is set before CurrentValueInDB because the base setter queues or
                // waits on it during the write.
                if (changeValue == 1)   // the 8 dB value changes, so use a fast settling time (30 ms) for the 16 dB atten
                {
                    if (attValue16 == 1)
                    {
                        if (m_MechAttenuator16Lite.CurrentValueInDB != 16.0)
                        {
                            m_MechAttenuator16Lite.SettlingInMilliSecs = 30;
                            m_MechAttenuator16Lite.CurrentValueInDB = 16;
                        }
                    }
                    else
                    {
                        if (m_MechAttenuator16Lite.CurrentValueInDB != 0)
                        {
                            m_MechAttenuator16Lite.SettlingInMilliSecs = 30;
                            m_MechAttenuator16Lite.CurrentValueInDB = 0;
                        }
                    }
                }
                else       // if the 8 dB atten doesn't change, then use slow settling time (500 ms)
                {
                    if (attValue16 == 1)
                    {
                        if (m_MechAttenuator16Lite.CurrentValueInDB != 16.0)
                        {
                            m_MechAttenuator16Lite.SettlingInMilliSecs = 500;
                            m_MechAttenuator16Lite.CurrentValueInDB = 16;
                        }
                    }
                    else
                    {
                        if (m_MechAttenuator16Lite.CurrentValueInDB != 0)
                        {
                            m_MechAttenuator16Lite.SettlingInMilliSecs = 500;
                            m_MechAttenuator16Lite.CurrentValueInDB = 0;
                        }
                    }
                }

                // The smaller sections use whatever settling time their own objects hold.
                if (attValue8 == 1)
                {
                    if (m_MechAttenuator8Lite.CurrentValueInDB != 8.0)
                    {
                        m_MechAttenuator8Lite.CurrentValueInDB = 8;
                    }
                }
                else
                {
                    if (m_MechAttenuator8Lite.CurrentValueInDB != 0)
                    {
                        m_MechAttenuator8Lite.CurrentValueInDB = 0;
                    }
                }

                if (attValue4 == 1)
                {
                    if (m_MechAttenuator4Lite.CurrentValueInDB != 4.0)
                    {
                        m_MechAttenuator4Lite.CurrentValueInDB = 4;
                    }
                }
                else
                {
                    if (m_MechAttenuator4Lite.CurrentValueInDB != 0)
                    {
                        m_MechAttenuator4Lite.CurrentValueInDB = 0;
                    }
                }

                if (attValue2 == 1)
                {
                    if (m_MechAttenuator2Lite.CurrentValueInDB != 2.0)
                    {
                        m_MechAttenuator2Lite.CurrentValueInDB = 2;
                    }
                }
                else
                {
                    if (m_MechAttenuator2Lite.CurrentValueInDB != 0)
                    {
                        m_MechAttenuator2Lite.CurrentValueInDB = 0;
                    }
                }

                // requested 40 dB or more, so wait 200 ms to let it settle.
                if (originalValue >= 40)
                {
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Binds to hardware manager.
        /// </summary>
        /// <param name="hwMgr">The hardware manager.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Every section must be registered under these names; any of them being null makes
            // AllValueInDB throw.
            m_MechAttenuator2Lite = hwMgr.GetHardware("MechAttenuator2") as MechAttenuator2Lite;
            m_MechAttenuator4Lite = hwMgr.GetHardware("MechAttenuator4") as MechAttenuator4Lite;
            m_MechAttenuator8Lite = hwMgr.GetHardware("MechAttenuator8") as MechAttenuator8Lite;
            m_MechAttenuator16Lite = hwMgr.GetHardware("MechAttenuator16") as MechAttenuator16Lite;
            m_MechAttenuator20Lite = hwMgr.GetHardware("MechAttenuator20") as MechAttenuator20Lite;
            m_ElecAttenLite = hwMgr.GetHardware("ElecAttenuator") as ElecAttenuatorLiteRev3;
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;
            BindBaseLatches(hwMgr);
        }
    }
}
