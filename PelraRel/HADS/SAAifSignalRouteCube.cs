/*
 * Controls one analyzer variant's IF signal route through hardware latches: the input route
 * switch, the IF and anti-alias filter switches, the third LO synthesizer word latch and an analog
 * mux for temperature. Bind must run first; it binds every latch, forces the prefilter to bypass
 * and looks up optional companion hardware by name. Init then powers up and programs the third LO
 * and sets default attenuation and gain. The route and filter setters write hardware only when the
 * value changes or a sync flag is set. The filter setters also reprogram the variable-gain DAC,
 * whose per-filter values AifMainGainAdjustDacRowChanged updates from calibration file rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class SAAifSignalRouteCube : SAAifSignalRoute
    {
        #region Contants
            protected const double ATT_STEP = 0.25;
        #endregion
        #region Bindable components
            /// <summary>
            /// Bind binds every one of these latches without a null check, so each must be assigned
            /// before Bind runs or a NullReferenceException follows.
            /// </summary>
            public Latch AnalogMuxLatch;
            public Latch LO3rdLatch;
            public Latch AttenuatorRegister0Latch;
            public Latch AttenuatorRegister1Latch;
            public Latch SW1_2;
            public Latch SW5_6;
            public Latch AIF_HMC1060EN;
            public Latch ATT_SW_P1;

            public Latch ATT_U7_1;
            public Latch ATT_U7_2;
            public Latch ATT_U7_3;

            public Latch ATT_U8_1;
            public Latch ATT_U8_2;
            public Latch ATT_U8_3;
            public Latch ATT_U8_4;
        #endregion
        /// <summary>
        /// Writes only on a change or while Sync is true. The constructor sets Sync, so the first
        /// assignment always reaches hardware, and this setter clears it. ATT_SW_P1 goes to 0 for
        /// user input and to 1 for every other route; each value is written twice, with a 5 ms
        /// pause before each write. Only the 22.5 MHz calibration route enables the default
        /// alignment sequence; every other route disables it.
        /// </summary>
        public override AifSignalRouteEnums.IFInputRouteSelectEnum IFInputRoute
        {
            get { return m_IFInputRoute; }
            set
            {
                if(value != m_IFInputRoute || Sync)
                {
                    switch(value)
                    {
                        case AifSignalRouteEnums.IFInputRouteSelectEnum.UserInput:
                            Thread.Sleep(5);
                            ATT_SW_P1.Set(0);//Set back to default
                            Thread.Sleep(5);
                            ATT_SW_P1.Set(0);//Set back to default
                            break;
                        case AifSignalRouteEnums.IFInputRouteSelectEnum.IF22pt5MHzCWCal:
                        default:
                            Thread.Sleep(5);
                            ATT_SW_P1.Set(1);
                            Thread.Sleep(5);
                            ATT_SW_P1.Set(1);
                            break;
                    }
                    switch (value)
                    {
                        case AifSignalRouteEnums.IFInputRouteSelectEnum.IF22pt5MHzCWCal:
                            m_SequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.DefaultAlignmentSeq;
                            m_SequenceGenerator.EnableAlignmentSequence = true;
                            break;
                        case AifSignalRouteEnums.IFInputRouteSelectEnum.IF50MHzCWCal:
                            m_SequenceGenerator.EnableAlignmentSequence = false;
                            break;
                        default:
                            m_SequenceGenerator.EnableAlignmentSequence = false;
                            break;
                    }

                    // The cached route is stored and Sync cleared only after both switches are
                    // driven. If a latch write throws part-way, the old value and Sync stay as
                    // they were and the next assignment retries.
                    m_IFInputRoute = value;
                    Sync = false;
                }
            }
        }

        /// <summary>
        /// Reports 15 dB when no AifVarAttenuator was found in Bind, and setting then has no
        /// effect.
        /// </summary>
        public override double AifVarAttenInDB
        {
            get
            {
                double val = 15;
                if(m_AifStepAtt != null)
                {
                    val = m_AifStepAtt.CurrentValueInDB;
                }
                return val;
            }
            set
            {
                if(m_AifStepAtt != null)
                {
                    m_AifStepAtt.CurrentValueInDB = value;
                }
            }
        }

        /// <summary>
        /// Reports 0 dB when no AifVarGain was found in Bind, and setting then has no effect.
        /// </summary>
        public override double AifVarGainInDB
        {
            get
            {
                double val = 0;
                if (m_AifVarGainAtt != null)
                {
                    val = m_AifVarGainAtt.CurrentValueInDB;
                }
                return val;
            }
            set
            {
                if (m_AifVarGainAtt != null)
                {
                    m_AifVarGainAtt.CurrentValueInDB = value;
                }
            }
        }
        #region Overrides
            /// <summary>
            /// Both start true so the first IFFilter and AntiAliasFilter assignment writes hardware
            /// even if the new value equals the field's current one. Each setter clears its own
            /// flag on first use.
            /// </summary>
            private bool m_bAntiAliasFilterSync = true;
            private bool m_bIFFilterSync = true;

            public override AifSignalRouteEnums.IFFilterSelectEnum IFFilter
            {
                // Re-reads SW1_2 when it is present and casts the raw switch value straight to the
                // enum, updating the cache. The enum's numeric values must therefore match the
                // codes the setter writes as (byte).
                get
                {
                    if(SW1_2 != null)
                    {
                        int read = 0;
                        SW1_2.Get(ref read);
                        m_IFFilter = (AifSignalRouteEnums.IFFilterSelectEnum)read;
                    }
                    return m_IFFilter;
                }
                set
                {
                    if (value != m_IFFilter || m_bIFFilterSync)
                    {
                        m_bIFFilterSync = false;
                        m_IFFilter = value;

                        if (SW1_2 != null)
                        {
                            SW1_2.Set((byte)m_IFFilter);
                        }

                        // After the switch write, the route settling time is queued and the
                        // variable-gain DAC is reprogrammed for the new filter combination. Both
                        // steps run even when SW1_2 is absent.
                        HadsHardwareSettling.Instance.QueueSettlingTimemSec((uint)m_AifRouteSettlingTimeInMilliSecs);
                        SetAifVarGainDac();
                    }
                }
            }

            /// <summary>
            /// The getter returns the cached selection and does not read hardware. The setter
            /// drives SW5_6 to 1 for the narrow filter and to 0 for wide or any other value.
            /// Without SW5_6 it still updates the cache and the gain DAC.
            /// </summary>
            public override AifSignalRouteEnums.AntiAliasFilterSelectEnum AntiAliasFilter
            {
                get
                {
                    return m_AntiAliasFilter;
                }
                set
                {
                    if(value != m_AntiAliasFilter || m_bAntiAliasFilterSync)
                    {
                        m_bAntiAliasFilterSync = false;
                        if(SW5_6 != null)
                        {
                            switch (value)
                            {
                                case AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow:
                                    SW5_6.Set(1);
                                    break;
                                case AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide:
                                default:
                                    SW5_6.Set(0);
                                    break;
                            }
                        }
                        m_AntiAliasFilter = value;
                        SetAifVarGainDac();
                    }
                }
            }

            /// <summary>
            /// Maps a route onto an IF, prefilter and anti-alias filter combination. The two
            /// narrow-band routes use the moderate-bandwidth IF filter with the narrow anti-alias
            /// filter. ACPR bypass uses the SAW filter with the narrow anti-alias filter, and
            /// wideband demod or any other value bypasses the IF filter with the wide anti-alias
            /// filter. Each filter setter skips its own unchanged writes, and this setter reads
            /// Sync but does not clear it.
            /// </summary>
            public override AifSignalRouteEnums.AifSignalRouteSelectEnum AifSignalRoute
            {
                get
                {
                    return m_AifSignalRoute;
                }
                set
                {
                    if(value != m_AifSignalRoute || Sync)
                    {
                        switch (value)
                        {
                            case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3:
                            case AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod:
                                IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                                Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                                AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                                break;
                            case AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprBypass:
                                IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw;
                                Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                                AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                                break;
                            case AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod:
                            default:
                                IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                                Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                                AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide;
                                break;
                        }
                        m_AifSignalRoute = value;
                    }
                }
            }

            /// <summary>
            /// Cached copies used when CalSignals hardware is missing; in that case the setters
            /// force the state to false and the selection to CalNoSignal.
            /// </summary>
            private bool m_CalSignalState = false;
            public CalSignals.CalSignalTypes m_CalSignalSelection = CalSignals.CalSignalTypes.CalNoSignal;

            /// <summary>
            /// With CalSignals present, the getter refreshes the cache from hardware. It therefore
            /// also reflects writes made directly on m_CalSignals, such as those in SetSignalInput.
            /// </summary>
            public  override bool CalSignalState
            {
                get
                {
                    if(m_CalSignals != null)
                    {
                        m_CalSignalState = m_CalSignals.CalSignalState;
                    }
                    return m_CalSignalState;
                }
                set
                {
                    if (m_CalSignals != null)
                    {
                        m_CalSignals.CalSignalState = value;
                        m_CalSignalState = value;
                    }
                    else
                    {
                        m_CalSignalState = false;
                    }
                }
            }

            public override CalSignals.CalSignalTypes CalSignalSelection
            {
                get
                {
                    if (m_CalSignals != null)
                    {
                        m_CalSignalSelection = m_CalSignals.CalSignalSelection;
                    }
                    return m_CalSignalSelection;
                }
                set
                {
                    if (m_CalSignals != null)
                    {
                        m_CalSignals.CalSignalSelection = value;
                        m_CalSignalSelection = value;
                    }
                    else
                    {
                        m_CalSignalSelection = CalSignals.CalSignalTypes.CalNoSignal;
                    }
                }
            }
        #endregion
        #region Feature code
            /// <summary>
            /// Returns 0 when the thermometer or the mux latch is missing. Otherwise it selects mux
            /// channel 1 before the reading, writing the latch only if its value differs. Init also
            /// leaves the mux at 1.
            /// </summary>
            public double Temperature
            {
                get 
                { 
                    double reading = 0;
                    if(m_AifAnalogThermometer != null && AnalogMuxLatch != null)
                    {
                        if(AnalogMuxLatch.Value != 1)
                        {
                            AnalogMuxLatch.Set(1);
                        }
                        reading = m_AifAnalogThermometer.TemperatureReading;
                    }
                    return reading;
                }
            }
        #endregion

        #region Local either HW or feature based
            /// <summary>
            /// Optional companions looked up by name in Bind and left null if absent or of another
            /// type. The property wrappers check for null, but Init dereferences both gain controls
            /// and SetSignalInput dereferences m_CalSignals and m_RF directly, so those paths need
            /// them bound.
            /// </summary>
            private FESignalRoute m_RF = null;
            private CalSignals m_CalSignals = null;
            private AifAnalogThermometer m_AifAnalogThermometer = null;
            private Gain m_AifStepAtt = null;
            private Gain m_AifVarGainAtt = null;
        #endregion
        /// <summary>
        /// Scratch set of 32-bit third-LO synthesizer words, filled and emptied during Init.
        /// Because it is a set, a word added twice is written only once.
        /// </summary>
        private HashSet<int> m_LO3rd_Map = null;
        /// <summary>
        /// Pairs of register address and data that Init combines into additional synthesizer words.
        /// </summary>
        private Dictionary<byte, ushort> m_LO3rd_VCO_Map = null;
        /// <summary>
        /// Sync starts true so the first IFInputRoute assignment writes hardware even when the
        /// value equals the default.
        /// </summary>
        public SAAifSignalRouteCube() : base()
        {
            this.Sync = true;
        }
        #region Overrides
            /// <summary>
            /// Base Bind runs first, then every latch is bound. The prefilter is forced to bypass
            /// before the optional lookups, which use fixed hardware names.
            /// </summary>
            public override void Bind(HardwareManager hwMgr)
            {
                base.Bind(hwMgr);
                
                AnalogMuxLatch.Bind(hwMgr);
                LO3rdLatch.Bind(hwMgr);
                AttenuatorRegister0Latch.Bind(hwMgr);
                AttenuatorRegister1Latch.Bind(hwMgr);

                SW1_2.Bind(hwMgr);
                SW5_6.Bind(hwMgr);

                AIF_HMC1060EN.Bind(hwMgr);
                ATT_SW_P1.Bind(hwMgr);

                ATT_U7_1.Bind(hwMgr);
                ATT_U7_2.Bind(hwMgr);
                ATT_U7_3.Bind(hwMgr);

                ATT_U8_1.Bind(hwMgr);
                ATT_U8_2.Bind(hwMgr);
                ATT_U8_3.Bind(hwMgr);
                ATT_U8_4.Bind(hwMgr);
                //
                //Disable pre-filter switch by default
                //
                Prefilter = AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass;
                //
                //Bind other components that are required, if some are not bound, keep null
                //
                    m_CalSignals = hwMgr.GetHardware("CalSignals") as CalSignals;
                    m_RF = hwMgr.GetHardware("FESignalRoute") as FESignalRoute;
                    m_AifStepAtt = hwMgr.GetHardware("AifVarAttenuator") as Gain;
                    m_AifVarGainAtt = hwMgr.GetHardware("AifVarGain") as Gain;
                    m_AifAnalogThermometer = hwMgr.GetHardware("AifThermometer") as AifAnalogThermometer;
            }
            
            /// <summary>
            /// Powers up and programs the third LO, sleeping about 3.5 s in total. The HMC1060
            /// enable latch is cycled off and then on, with 1 s and 2 s waits. The initial word set
            /// plus the VCO words are written to LO3rdLatch, and after 500 ms one more word
            /// follows. Must run after Bind, since every latch and both gain controls are used
            /// without null checks.
            /// </summary>
            public override void Init()
            {
                //
                //Clear constants with default values on bootup
                //
                ATT_SW_P1.Set(0);

                AnalogMuxLatch.Set(1);
                

                AIF_HMC1060EN.Set(0);
                //required settling period by HMC1060LP3E
                Thread.Sleep(1000);

                AIF_HMC1060EN.Set(1);
                //required to get to steady state LO
                Thread.Sleep(2000);

                m_LO3rd_Map = new HashSet<int>()
                {
                    0x1000002,
                    0x2000001,
                    0x60307CA,
                    0x70020CD,
                    0x801BEFF,
                    0x9003FFF,
                    0xA002045,
                    0xB07C061,
                    0xc000000,
                    0xF000081
                };
                m_LO3rd_VCO_Map = new Dictionary<byte, ushort>()
                {
                    { 0x1, 0x1f },
                    { 0x2, 0xc4 },
                    { 0x3, 0x11 },
                    { 0x4, 0xc1 },
                    { 0x5, 0x2c },
                    { 0x6, 0xff },
                    { 0x0, 0x00 }
                };

                // Each VCO entry becomes a word with the chip ID from bit 24, the register address
                // from bit 3 and its data from bit 7. For example {0x2, 0xc4} gives 0xc4 << 7 =
                // 0x6200, 0x2 << 3 = 0x10 and 5 << 24 = 0x5000000, so the word is 0x5006210. After
                // the shift below it reaches the latch as 0xA00C420.
                int HMC702_ID = 5;
                //(1) Program HMC702 and the outputs are disabled.
                foreach (KeyValuePair<byte, ushort> entry in m_LO3rd_VCO_Map)
                {
                    int LO_VCO_bits = entry.Value << 7;
                    LO_VCO_bits |= entry.Key << 3;
                    int val = HMC702_ID << 24 | LO_VCO_bits;
                    m_LO3rd_Map.Add(val);
                }

                // Every word is shifted left one bit before the latch write.
                foreach (var val in m_LO3rd_Map)
                {
                    LO3rdLatch.Set(val << 1);
                }
                // Cleared so that the same set carries only the enable word in the second pass.
                m_LO3rd_Map.Clear();
            
                //(2) Switch STSEL2-0 to 3rd LO, and after a delay turn on power for the 3rdLO 
                //(3) Wait for settling.
                Thread.Sleep(500);
                //(4) Enable LO Synth
                m_LO3rd_Map.Add(0x3000018);

                foreach (var val in m_LO3rd_Map)
                {
                    LO3rdLatch.Set(val << 1);
                }

                // Default step attenuation of 4 dB; both gain objects must have been found in
                // Bind.
                m_AifStepAtt.CurrentValueInDB = 4;
                //
                //Default var gain to max
                //
                m_AifVarGainAtt.CurrentValueInDB = 14;
            }
            
            /// <summary>
            /// Sets the IF input route and the matching calibration source for the requested input,
            /// then always passes the input on to the front end. The 50 MHz IF and RF cases share
            /// one branch and set the calibration source before the IF route; the other branches
            /// set the route first. Every handled case points the front-end ECal route at FEInput,
            /// and any other input reaches only the final cascade.
            /// </summary>
            public override void SetSignalInput(SignalInput input)
            {
                switch (input)
                {
                    case SignalInput.UserInput:
                        IFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.UserInput;
                        m_CalSignals.CalSignalState = false;
                        m_CalSignals.CalSignalSelection = CalSignals.CalSignalTypes.CalNoSignal;
                        m_RF.ECalRoute = FESignalRoute.ECalRouteSelectEnum.FEInput;
                        break;
                    case SignalInput.IF22pt5MHzCWCal:
                        IFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.IF22pt5MHzCWCal;
                        m_CalSignals.CalSignalState = true;
                        m_CalSignals.CalSignalSelection = CalSignals.CalSignalTypes.Cal22pt5MHzComb;
                        m_RF.ECalRoute = FESignalRoute.ECalRouteSelectEnum.FEInput;
                        break;
                    case SignalInput.IF50MHzCWCal:
                    case SignalInput.RF50MHzCWCal:
                        m_CalSignals.CalSignalState = true;
                        m_CalSignals.CalSignalSelection = CalSignals.CalSignalTypes.Cal50MHzCw;
                        IFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.IF50MHzCWCal;
                        m_RF.ECalRoute = FESignalRoute.ECalRouteSelectEnum.FEInput;
                        break;
                }
                m_RF.SignalInput = input;//cascade call to RF
            }

            /// <summary>
            /// Stores the IF bandwidth and lets the dither object cancel a dither mode that is not
            /// valid for it, then chooses filters. The wide path (IF bypass with the wide
            /// anti-alias filter) is taken for baseband EMC, or when GetIFWideMaxEnabled is true
            /// and the IF type is not differential EMC. Every other case gets the narrow anti-alias
            /// and moderate-bandwidth IF filters. The route enum is then derived from the chosen
            /// filters rather than set through AifSignalRoute.
            /// </summary>
            public override void SetupIFSignalPath(IFPathSelection ifPath, AIFSignalRouteConfig aifConfig)
            {
                m_currentIFBWInHz = aifConfig.IFBW;

                //use Preview to cancel dither if it is not valid
                AifDitherMode = m_AdcDither.PreviewDitherMode(aifConfig.DitherMode, aifConfig.IFBW);
                //--------Cube specific filter selection logic-----------
                var emc = GetIFWideMaxEnabled(aifConfig.IFBW, aifConfig.IFWide, aifConfig.EMCTimeDomainMode);

                if ((emc && aifConfig.IFType != IFTypes.DifferentialEMC) || aifConfig.IFType == IFTypes.BasebandEMC)
                {
                    IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass;
                    AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide;
                }
                else
                {
                    AntiAliasFilter = AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow;
                    IFFilter = AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW;
                }
                //----------------------

                SetAifSignalRouteState();
            }

            /// <summary>
            /// Updates one cached variable-gain DAC value when a calibration column changes. The
            /// DAC is reprogrammed only if that column's filter combination is the one currently
            /// selected.
            /// </summary>
            public override void AifMainGainAdjustDacRowChanged(object sender, CalFileChangedEventArgs e)
            {
                bool bUpdateGainSettings = false;
                // Index 0 is the column default, not a DAC value. Columns 1–3 feed the auto-dither map
                // and columns 4–6 the high-dither map. Columns n and n+3 share the same filter
                // key.
                var Index= e.Index;//Column header with index offset by one
                if (Index <= 0)
                {
                    //Column default value as opposed to a dac value
                    return;
                }
                var attInDB = e.Value;//double value

                var mapKey = 0;
                switch (Index)
                {
                    case 1:
                    case 4:
                        mapKey = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW,
                                                       AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                       AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                        if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW &&
                            Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass &&
                            AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                        {
                            bUpdateGainSettings = true;
                        }
                        break;
                    case 2:
                    case 5:
                        mapKey = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw,
                                                       AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                       AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow);

                        if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw &&
                            Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass &&
                            AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterNarrow)
                        {
                            bUpdateGainSettings = true;
                        }
                        break;
                    case 3:
                    case 6:
                        mapKey = AssembleVarGainMapKey(AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass,
                                                       AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass,
                                                       AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide);

                        if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass &&
                            Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass &&
                            AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide)
                        {
                            bUpdateGainSettings = true;
                        }
                        break;
                    default:
                        break;
                }

                // The int cast truncates toward zero, so 12.7 is stored as 12. For example, index
                // 5 keys the SAW combination and writes the high-dither map. Indices above 6 reach
                // the default case, leave mapKey at 0 and change neither map.
                if (Index >= 1 && Index <= 3)
                {
                    m_DitherAutoVariableGainDacMap[mapKey] = (int) attInDB;
                }
                else if (Index >= 4 && Index <= 6)
                {
                    m_DitherHighVariableGainDacMap[mapKey] = (int) attInDB;
                }

                if (bUpdateGainSettings)
                {
                    SetAifVarGainDac();
                }
            }

            /// <summary>
            /// Derives the route enum from the filter state and falls back to Invalid when no known
            /// combination matches. The wide branch also requires IF and prefilter bypass, and
            /// reads IFFilter through its getter, which re-reads SW1_2 when present. The narrow
            /// branch uses the cached m_IFFilter and ignores the prefilter. Only WideBandDemod,
            /// NarrowBandDemod and AcprBypass can result here.
            /// </summary>
            protected override void SetAifSignalRouteState()
            {
                m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AifSignalRouteInvalid;
                if (m_AntiAliasFilter == AifSignalRouteEnums.AntiAliasFilterSelectEnum.AAFilterWide )
                {
                    if (IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterBypass &&
                        Prefilter == AifSignalRouteEnums.PrefilterSelectEnum.PrefilterBypass)
                    {
                        m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.WideBandDemod;
                    }
                }
                else
                {
                    if (m_IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterModerateBW)
                    {
                        m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod;
                    }
                    else if (m_IFFilter == AifSignalRouteEnums.IFFilterSelectEnum.IFFilterSaw)
                    {
                        m_AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.AcprBypass;
                    }
                }
            }
        #endregion
    }
}
