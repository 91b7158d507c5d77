using System;
using System.Linq;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Adds YIG heater setup to the base filter assembly. The heater values come from the
    /// CobaltBiasBoardConfig cal file and the front end controller specs.
    /// </summary>
    public class CobaltYigFilterAssyRev1: CobaltYigFilterAssy
    {
        #region LatchValues

        /// <summary>
        /// This latch chooses which of the two bias boards to be used.
        /// </summary>
        public Latch YtfBiasBoardSelect;

        /// <summary>
        /// This latch indiciates the onboard temperature if available.
        /// </summary>
        public Latch YtfThermistor;

        /// <summary>
        /// This latch enables heater power, and selects the method for power-up, either NORMAL for 
        /// fast power-up with overshoot, or SOFT for slower power-up with no overshoot.
        /// </summary>
        public Latch YtfHeaterEnable;

        /// <summary>
        /// This latch controls the duration of the heater power-up pulse.
        /// </summary>
        public Latch YtfHeaterPulseWidth;

        /// <summary>
        /// This latch controls the heater's temperature dithering, in binary fractions of 0.1C.
        /// </summary>
        public Latch YtfHeaterDitherLevel;

        /// <summary>
        /// This latch contains the ratio of the Heater On Power to the Total Power Capability of the 
        /// YIG heater coil, and also controls gain slope compensation for temperature.
        /// This latch is loaded on EDGE_ENABLE, and has no effect when clocked.
        /// </summary>
        public Latch YtfHeaterOnPowerRatio;

        /// <summary>
        /// This latch contains the ratio of the Target Power to the Total Power Capability of the 
        /// YIG heater coil.
        /// </summary>
        public Latch YtfHeaterTargetPower;

        /// <summary>
        /// This latch determines the temperature compensation slope of the YTF.  When set to 0,
        /// the compensation slope is for the room temperature YTF.  As it is written to higher
        /// values, the slope will decrease, until eventually the slope of the heated YTF is
        /// reached.
        ///  
        /// This latch is loaded on EDGE_ENABLE, and has no effect when clocked
        /// </summary>
        public Latch YtfTempCompSlope;

        /// <summary>
        /// The HeaterTempCoefficient represents the ramp of the heater power control system at a
        /// constant ambient.  The heater power systems temporarily limits the heater power to
        /// 7.8125% when the prescribed target temperature for the heater is reached.  From
        /// thereon, the heater passes through a power-up phase to reach the target temperature,
        /// whereby from then on, it stabilizes at the target temperature.
        ///  
        /// This latch is loaded on EDGE_ENABLE, and has no effect when clocked
        /// </summary>
        public Latch YtfHeaterTempCoefficient;

        #endregion

        #region Private Members

        private FecSpecs m_FecSpecification;

        /// <summary>
        /// Stays false until Init has run, so that cal file changes before then only store values
        /// and do not write the latches.
        /// </summary>
        private Boolean m_heaterConfigInitialized;

        private int m_biasBoardSelect;

        private int m_heaterEnable;

        private double m_heaterPulseWidthInSeconds;

        private double m_heaterDitherLevel;

        private double m_coilResistance;

        private double m_heaterMaxCoilCurrent;

        private double m_heaterOnVoltage;

        private double m_heaterOnResistance;

        private double m_heaterCoilTotalTargetPower;

        private double m_heaterTempCoefficient;

        private double m_maxCoilPowerInWatts;

        private double m_heaterOnPowerInWatts;

        private double m_ytfTempCompSlopeInMHzPerDegC;

        #endregion



        #region Public Functions


        public CobaltYigFilterAssyRev1()
        {
            m_heaterConfigInitialized = false;
        }

        /// <summary>
        /// Accessor for the amount of power in Watts that the YIG coil is capable of running.
        /// Calculated from the FEC core current and the YIG coil resistance.
        /// </summary>
        public double MaxCoilPowerInWatts
        {
            get
            {
                return m_maxCoilPowerInWatts;
            }
        }

        /// <summary>
        /// Accessor for the heater on power in watts to be used in calculations of the YTF heater.
        /// Calculated from the heater on voltage and heater on resistance.
        /// </summary>
        public double HeaterOnPowerInWatts
        {
            get
            {
                return m_heaterOnPowerInWatts;
            }
        }

        /// <summary>
        /// Accessor for the heater on resistance.
        /// </summary>
        public double HeaterOnResistance
        {
            get
            {
                return m_heaterOnResistance;
            }
        }

        /// <summary>
        /// Accessor for the target power in watts to be used in the calculations of the YTF
        /// heater.  Target power = Thermal Conductivity * (Target Temp - Heater Cold Temp).
        /// </summary>
        public double TargetPowerInWatts
        {
            get
            {
                return m_heaterCoilTotalTargetPower;
            }
        }

        /// <summary>
        /// Accessor for the heater's temperature coefficient.  Provided in the align data file
        /// for tunability.
        /// </summary>
        public double HeaterTempCoefficient
        {
            get
            {
                return m_heaterTempCoefficient;
            }
        }

        /// <summary>
        /// Accessor/Mutator for the YIG temperature compensation slope, in MHZ per degree C.
        /// </summary>
        public double YtfTempCompSlopeInMHzPerDegC
        {
            get
            {
                return m_ytfTempCompSlopeInMHzPerDegC;
            }
            set
            {
                if ((YtfTempCompSlope != null) &&
                    (YtfTempCompSlope.Bound == true))
                {
                    Int16 val = 0;

                    // The slope is scaled to a signed 16-bit register value using the max coil
                    // current in amps times 1000 and 2^27. The result is truncated to Int16, and
                    // the max current must be nonzero.
                    val = (Int16)(-1.0 * value * 54000000000.0
                        / 50000000000.0
                        / (m_heaterMaxCoilCurrent * 1000.0)
                        / 82.0
                        * Math.Pow(2.0, 27.0));

                    YtfTempCompSlope.Set(val);
                    // The stored value changes only when the latch is bound. An unbound latch
                    // leaves both the register and the cached slope as they were.
                    m_ytfTempCompSlopeInMHzPerDegC = value;
                }
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Selects which bias board to use on the YIG heater
        /// </summary>
        private Int32 BiasBoardSelect
        {
            get
            {
                return m_biasBoardSelect;
            }
            set
            {
                if ((YtfBiasBoardSelect != null) && (YtfBiasBoardSelect.Bound == true))
                {
                    YtfBiasBoardSelect.Set(value);
                    m_biasBoardSelect = value;
                }
            }
        }

        /// <summary>
        /// Sets the heater enable to be soft (0) or normal (1)
        /// </summary>
        private Int32 HeaterEnable
        {
            get
            {
                return m_heaterEnable;
            }
            set
            {
                if ((YtfHeaterEnable != null) && (YtfHeaterEnable.Bound == true))
                {
                    YtfHeaterEnable.Set(value);
                    m_heaterEnable = value;
                }
            }
        }

        /// <summary>
        /// Accessor/Mutator for the heater's pulse width in seconds
        /// </summary>
        private Double HeaterPulseWidthInSeconds
        {
            get
            {
                return m_heaterPulseWidthInSeconds;
            }
            set
            {
                if ((YtfHeaterPulseWidth != null) && (YtfHeaterPulseWidth.Bound == true))
                {
                    m_heaterPulseWidthInSeconds = value;

                    // 10 MHz reference, convert to reg value
                    UInt32 val = (UInt32)(value / 0.0000001 - 1.0);
                    YtfHeaterPulseWidth.Set(val);
                }
            }
        }

        /// <summary>
        /// Accessor/Mutator for the heater's dither level.
        /// </summary>
        private Double HeaterDitherLevel
        {
            get
            {
                return m_heaterDitherLevel;
            }
            set
            {
                if ((YtfHeaterDitherLevel != null) && (YtfHeaterDitherLevel.Bound == true))
                {
                    // The register takes the exponent. The cached level is (2^n - 1) * 1e-7; for
                    // example, n = 3 gives 7 * 1e-7 = 7e-7.
                    m_heaterDitherLevel = ((Math.Pow(2, value) - 1) * (0.0000001));
                    YtfHeaterDitherLevel.Set((UInt32)value);
                }
            }
        }

        #endregion

        #region Public Members, from LogicalMeasHW

        /// <summary>
        /// \copydoc LogicalHW::Bind
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            // This may be null if the specs hardware is missing. In that case Init leaves the max
            // coil current at 0.
            m_FecSpecification = hwMgr.GetHardware("FrontEndControllerSpecs") as FecSpecs;

            YtfBiasBoardSelect.Bind(hwMgr);
            YtfThermistor.Bind(hwMgr);
            YtfHeaterEnable.Bind(hwMgr);
            YtfHeaterPulseWidth.Bind(hwMgr);
            YtfHeaterDitherLevel.Bind(hwMgr);
            YtfHeaterOnPowerRatio.Bind(hwMgr);
            YtfHeaterTargetPower.Bind(hwMgr);
            YtfTempCompSlope.Bind(hwMgr);
            YtfHeaterTempCoefficient.Bind(hwMgr);

            // Row changes in the bias board config file drive the heater setup from here on. If
            // the file is absent, the heater values stay at 0.
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile(
                "CobaltBiasBoardConfig") as BasicCalFile;

            if (calFile != null)
            {
                calFile.ItemChanged +=
                    new BasicCalFile.ItemChangedEventHandler(
                        CobaltBiasBoardConfigRowChanged);
            }
        }

        /// <summary>
        /// \copydoc LogicalHW::Init
        /// </summary>
        public override void Init()
        {
            base.Init();

            // Bias board 1 is always selected at Init; it is not read from the cal file.
            BiasBoardSelect = 1;

            if (m_FecSpecification != null)
            {
                // The max coil current must be known before the power and slope calculations
                // below, since all of them depend on it.
                m_heaterMaxCoilCurrent = m_FecSpecification.MaxPreselectorCurrent;
            }

            CalculateMaxCoilPowerInWatts();

            CalculateHeaterOnPowerInWatts();

            InitializeHeaterPower();

            // This is set last, so row changes arriving during Init do not run the heater setup
            // against partly computed values.
            m_heaterConfigInitialized = true;
        }

        #endregion

        #region Private Functions, From LogicalMeasHW

        private void InitializeHeaterPower()
        {
            if ((YtfHeaterOnPowerRatio != null) && (YtfHeaterOnPowerRatio.Bound == true))
            {
                // Powers are written as a fraction of max coil power in 1/65536 units. For
                // example, 2 W / 8 W * 65536 = 16384. Max coil power must be nonzero.
                UInt32 val = (UInt32)Math.Round((m_heaterOnPowerInWatts /
                    m_maxCoilPowerInWatts) * 65536.0);
                YtfHeaterOnPowerRatio.Set(val);
            }
            if ((YtfHeaterTargetPower != null) && (YtfHeaterTargetPower.Bound == true))
            {
                UInt32 val = (UInt32)Math.Round((m_heaterCoilTotalTargetPower /
                    m_maxCoilPowerInWatts) * 65536.0);
                YtfHeaterTargetPower.Set(val);
            }
            
            if ((YtfHeaterTempCoefficient != null) && (YtfHeaterTempCoefficient.Bound == true))
            {
                // This is the heater power change across a 32-step coefficient, scaled by 2^17 and
                // normalised by the square of the max coil current.
                UInt32 val = (UInt32)(Math.Pow(2.0, 17.0) * m_heaterOnPowerInWatts
                    / Math.Pow(m_heaterMaxCoilCurrent, 2.0) * (1.0 /
                        m_coilResistance - 1.0 / (m_coilResistance *
                            (1.0 + m_heaterTempCoefficient * 32.0))));
                YtfHeaterTempCoefficient.Set(val);
            }
            // Re-setting the cached slope writes the register again with the current max coil
            // current.
            YtfTempCompSlopeInMHzPerDegC = YtfTempCompSlopeInMHzPerDegC;
        }

        private void SetupHeaterPower()
        {
            // Before Init this does nothing. The values are only stored, and Init applies them all
            // at once.
            if (m_heaterConfigInitialized)
            {
                CalculateMaxCoilPowerInWatts();
                CalculateHeaterOnPowerInWatts();
                InitializeHeaterPower();
            }
        }

        private void CalculateMaxCoilPowerInWatts()
        {
            m_maxCoilPowerInWatts = m_heaterMaxCoilCurrent *
                                    m_heaterMaxCoilCurrent *
                                    m_coilResistance;
        }

        private void CalculateHeaterOnPowerInWatts()
        {
            // The on power is V squared over R. A zero heater on resistance yields infinity.
            m_heaterOnPowerInWatts = m_heaterOnVoltage * m_heaterOnVoltage / m_heaterOnResistance;
        }

        private void CobaltBiasBoardConfigRowChanged(object sender,
            CalFileChangedEventArgs e)
        {
            int index = e.Index;
            // Row 0 is ignored, as are rows 5, 9 and any row above 11.
            if (index <= 0)
            {
                return;
            }
            double value = e.Value;

            switch (index)
            {
                // Enable, pulse width and dither write their latches at once, even before Init.
                case 1: HeaterEnable = (int)value;
                    break;
                case 2: HeaterPulseWidthInSeconds = value;
                    break;
                case 3: HeaterDitherLevel = value;
                    break;
                // Rows that feed the power calculations store the value and then rerun the heater
                // setup. That setup only acts after Init.
                case 4: m_coilResistance = value;
                    SetupHeaterPower();
                    break;
                case 5:
                    // YIG maximum core current already captured from FEC specs file.
                    break;
                case 6: m_heaterOnVoltage = value;
                    SetupHeaterPower();
                    break;
                case 7: m_heaterOnResistance = value;
                    SetupHeaterPower();
                    break;
                case 8: m_heaterCoilTotalTargetPower = value;
                    SetupHeaterPower();
                    break;
                // The slope is written at once, using whatever max coil current is current at that
                // moment.
                case 10: YtfTempCompSlopeInMHzPerDegC = value;
                    break;
                case 11: m_heaterTempCoefficient = value;
                    SetupHeaterPower();
                    break;
            }
        }

        #endregion

  
    }
}
