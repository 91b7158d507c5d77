/*
 * Drives the calibration signal path by writing hardware latches. Turning CalSignalState on or off
 * calls enableCalSignal or disableCalSignal for the current CalSignalSelection. Those dispatch to
 * per-signal control methods that set the 50 MHz output latch, the 50/22.5 MHz switch latch and
 * the alignment sequence generator, and then a settling delay is queued. Bind must run first: it
 * binds the latches, finds the sequence generator and subscribes to the 50 MHz and 22.5 MHz
 * calibrator-level cal files, whose row changes update drive levels and amplitude targets. The 50
 * MHz ALC drive and detector are read back through a diagnostic mux and ADC, and unsupported
 * signals report -1.
 */
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System;

namespace HADS
{
    public class CalSignalsLite : CalSignals
    {
        #region Member Variables

        /// <summary>
        /// These public latch fields are assigned from outside this class. Bind calls Bind on most
        /// of them without a null check, so they must be set before Bind runs. The drive-level
        /// accessors, by contrast, test for null and Bound before touching hardware.
        /// </summary>
        public Latch Cal22pt5ALCDriveLevelLatch;
        public Latch Cal50or22pt5SwitchLatch;
        public Latch Cal50OutputLatch;
        public Latch DiagADCChan3Latch;
        public Latch DiagADCChan0Latch;

        /// <summary>
        /// Cached on/off state; the CalSignalState setter compares against it to skip redundant
        /// switching unless m_sync is set.
        /// </summary>
        private bool m_CalSignalState = false;
        /// <summary>
        /// Set only by the 50 MHz cal-file handler from row 1. It stays 0 until that row is
        /// reported, so assigning Cal50ALCDriveLevelTarget to the drive level before then writes 0.
        /// </summary>
        private int m_Cal50ALCDriveLevelTarget;
        /// <summary>
        /// Milliseconds queued with HadsHardwareSettling after each switch. The control methods
        /// here reset it to 8, and the CalNoSignal case sets it to 0.
        /// </summary>
        private uint m_CalSwitchSettlingTimeInMilliSecs;
        private double m_Cal50MHzAmplitudeTarget;
        private double m_Cal22Pt5MHzAmplitudeTarget;
        protected AlignmentSequenceGenerator m_alignmentSequenceGenerator = null;

        // Diag mux values
        private const double DiagMuxCal50ALCVoltageScaling = 0.00122073;
        /// <summary>
        /// Mux selection and scale factor pairs passed to ReadDiagADC. The reading is the raw count
        /// times the scale, e.g. a raw 1000 gives 1000 × 0.00122073 = 1.22073.
        /// </summary>
        private const int DiagMuxCal50ALCLatchValue = 31;
        private const double DiagMuxCal50DetVoltageScaling = 0.00122073;
        private const int DiagMuxCal50DetLatchValue = 27;

        /// <summary>
        /// Rows of the CalibratorLevel50MHz cal file, the same layout as
        /// CalibratorLevel50MHzFile.eCalLevel50MHz (row 1 the ALC drive DAC, row 2 the amplitude).
        /// </summary>
        protected enum CalibratorLevel50MHzCalFileIndex
        {
            /// <summary>
            /// These values are compared with the e.Index reported by the cal file's ItemChanged
            /// event.
            /// </summary>
            eFreqDACIndex = 1,
            eAmpLevelIndex = 2,
        }

        /// <summary>
        /// Rows of the CalibratorLevel22Pt5MHz cal file, laid out as the 50 MHz one.
        /// </summary>
        protected enum CalibratorLevel22pt5MHzCalFileIndex
        {
            eFreqDACIndex = 1,
            eAmpDACIndex = 2,
        }
        #endregion

        #region CalSignals Overrides
        /// <summary>
        /// Defaults are 8 ms settling and 45.00 for both amplitude targets. The 50 MHz drive-level
        /// target stays 0 until the cal file reports it.
        /// </summary>
        public CalSignalsLite()
		{
			m_CalSwitchSettlingTimeInMilliSecs = 8;
			m_Cal50MHzAmplitudeTarget = 45.00;
			m_Cal22Pt5MHzAmplitudeTarget = 45.00;
		}
		#region Settings

		/// <summary>
		/// use this property to turn on or off calibration signal routing
		/// </summary>
		public override bool CalSignalState
		{
			get
			{
				return m_CalSignalState;
			}

			set
			{
				// Proceeds when the state changes or when m_sync is set, so synchronising code can
				// force the hardware writes even if the cached state already matches.
				if (m_CalSignalState != value || m_sync)
				{
					m_CalSignalState = value;
					if(m_CalSignalState)
					{
						// The enable/disable call runs before the settling time is queued because
						// the control methods rewrite CalSwitchSettlingTimeInMilliSecs (8 ms for
						// the 50 MHz and comb paths here, 0 for CalNoSignal). The queued delay
						// therefore reflects the path just selected.
						enableCalSignal(CalSignalSelection);
						HadsHardwareSettling.Instance.QueueSettlingTimemSec(CalSwitchSettlingTimeInMilliSecs);
					}
					else
					{
						disableCalSignal(CalSignalSelection);
						HadsHardwareSettling.Instance.QueueSettlingTimemSec(CalSwitchSettlingTimeInMilliSecs);
					}
				}
			}
		}

        /// <summary>
        /// use this property to control the output level of the variable comb
        /// or 22.5 MHz ALC drive level. Unused in LP2, so keep it general and 
        /// make the derived class really set it.
        /// </summary>
        public virtual int Cal22pt5CombDriveLevel
        {
            get
            {
                // Returns 0 when the latch is missing or unbound rather than throwing.
                int value = 0;
                if (this.Cal22pt5ALCDriveLevelLatch != null
                    && this.Cal22pt5ALCDriveLevelLatch.Bound)
                {
                    this.Cal22pt5ALCDriveLevelLatch.Get(ref value);
                }
                return value;
            }

            set
            {
                // The latch is driven to 0, held for SystemTimer.Tarry(2E-6), then written with
                // the new value, so every write passes through zero first. With no bound latch the
                // value is dropped.
                if (this.Cal22pt5ALCDriveLevelLatch != null
                    && this.Cal22pt5ALCDriveLevelLatch.Bound)
                {
                    this.Cal22pt5ALCDriveLevelLatch.Set(0, false);
                    SystemTimer.Tarry(2E-6);
                    this.Cal22pt5ALCDriveLevelLatch.Set(value, false);
                }
            }
        }

        /// <summary>
        /// Plain backing-field property. The control methods overwrite it each time they switch the
        /// path, so a value set here lasts only until the next switch.
        /// </summary>
        public override uint CalSwitchSettlingTimeInMilliSecs
        {
            get
            {
                return m_CalSwitchSettlingTimeInMilliSecs;
            }
            set
            {
                m_CalSwitchSettlingTimeInMilliSecs = value;
            }
        }
        #endregion

        #region Readbacks

        /// <summary>
        /// reads back the drive level setting of the 50 MHz or the 300 MHZ ALC controller
        /// </summary>
        public override int Cal50ALCDriveLevel
        {
            get
            {
                int value = 0;
                // With an unset or unbound latch, reads give 0 and writes are silently ignored.
                if (this.Cal50ALCDriveLevelLatch != null && this.Cal50ALCDriveLevelLatch.Bound)
                {
                    this.Cal50ALCDriveLevelLatch.Get(ref value);
                }
                return value;
            }
            set
            {
                if (this.Cal50ALCDriveLevelLatch != null && this.Cal50ALCDriveLevelLatch.Bound)
                {
                    this.Cal50ALCDriveLevelLatch.Set(value, false);
                }
            }
        }

        /// <summary>
        /// Read-only view of the target last reported by row 1 of the CalibratorLevel50MHz cal
        /// file; only that handler changes it.
        /// </summary>
        public override int Cal50ALCDriveLevelTarget
        {
            get
            {
                return m_Cal50ALCDriveLevelTarget;
            }
        }

        /// <summary>
        /// Fixed -1 with no hardware access. The other -1 readbacks, setpoints and targets below
        /// behave the same way, and their setters discard the value.
        /// </summary>
        public override double Cal322CombDriveVoltage
        {
            get
            {
                return -1;
            }
        }

        public override double Cal4800ALCDriveVoltage
        {
            get
            {
                return -1;
            }
        }

        public override double Cal4800DetVoltage
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// reads back the drive voltage of the 50 MHz or 300 MHZ ALC controller
        /// </summary>
        [PelraRel.SAPhysics.AnalogDebugTestpoint("Cal50ALCDriveVolts")]
        public override double Cal50ALCDriveVoltage
        {
            get
            {
                // Selects mux input DiagMuxCal50ALCLatchValue and scales the raw ADC count;
                // ReadDiagADC sets the mux before reading.
                return ReadDiagADC(DiagMuxCal50ALCLatchValue, DiagMuxCal50ALCVoltageScaling);
            }
        }

        /// <summary>
        /// reads back the voltage of the 50 MHz or 300 MHz ALC detectors
        /// </summary>
        [PelraRel.SAPhysics.AnalogDebugTestpoint("Cal50DetVolts")]
        public override double Cal50DetVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxCal50DetLatchValue, DiagMuxCal50DetVoltageScaling);
            }
        }

        public override double CalDCDriveVoltage
        {
            get
            {
                return -1;
            }
        }

        public override double CalDCSenseVoltage
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Virtual so a derived class can supply a real reading; here it is fixed at -1.
        /// </summary>
        [PelraRel.SAPhysics.AnalogDebugTestpoint("Cal22pt5DetVolts")]
        public virtual double Cal22pt5DetVoltage
        {
            get
            {
                return -1;
            }
        }
        #endregion

        #region Setpoints
        public override int Cal322CombDriveLevel
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        public override int Cal4800ALCDriveLevel
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        public override int CalDCDriveLevel
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }
        #endregion

        #region Target Calibration
        public override int Cal322CombDriveLevelTarget
        {
            get
            {
                return -1;
            }
        }

        public override int Cal4800ALCDriveLevelTarget
        {
            get
            {
                return -1;
            }
        }

        public override int CalDCDriveLevelTarget
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Temperature and drift members are inert in this class: reads give -1 and writes are
        /// dropped.
        /// </summary>
        public override double CurrentTemperature
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        public override double Cal4800DriftDBperDegC
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        public override double Cal4800TempCompensation
        {
            get
            {
                return -1;
            }
        }

        public override double Cal4800MHzAmplitudeTarget
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        /// <summary>
        /// Alignment Target Amplitdue of the 50 MHz Cal signal
        /// critical for factory and manual alignment; do not change this
        /// unless you have verified/proven it will not introduce a BER
        /// alignment error
        /// </summary>
        public override double Cal50MHzAmplitudeTarget
        {
            get
            {
                return m_Cal50MHzAmplitudeTarget;
            }
            set
            {
                // Assigns only on change and touches no hardware; the value is simply stored for
                // readers of the target.
                if (m_Cal50MHzAmplitudeTarget != value)
                {
                    m_Cal50MHzAmplitudeTarget = value;
                }
            }
        }

        /// <summary>
        /// Alignment target voltage of the 22.5 MHz (Comb) Cal signal
        /// critical for factory and manual alignment; do not change this
        /// unless you have verified/proven it will not introduce a BER 
        /// alignment error
        /// </summary>
        public virtual double Cal22Pt5MHzAmplitudeTarget
        {
            get
            {
                return m_Cal22Pt5MHzAmplitudeTarget;
            }
            set
            {
                // The 22.5 MHz cal-file handler passes an int, so file values reach this target
                // with their fraction truncated, e.g. 44.7 becomes 44.0.
                if (m_Cal22Pt5MHzAmplitudeTarget != value)
                {
                    m_Cal22Pt5MHzAmplitudeTarget = value;
                }
            }
        }

        #endregion

        #region member functions

        /// <summary>
        /// Must run before any signal control. It binds the latches below, including DiagMuxLatch
        /// used by ReadDiagADC. It subscribes the row-changed handlers of both calibrator-level cal
        /// files, skipping any file the factory does not return as a BasicCalFile. It also looks up
        /// the sequence generator.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            this.Cal50ALCDriveLevelLatch.Bind(hwMgr);
            this.Cal22pt5ALCDriveLevelLatch.Bind(hwMgr);
            this.Cal50or22pt5SwitchLatch.Bind(hwMgr);
            this.Cal50OutputLatch.Bind(hwMgr);
            this.DiagMuxLatch.Bind(hwMgr);
            this.DiagADCChan0Latch.Bind(hwMgr);

            BasicCalFile file = AlignDataFactory.Instance.GetCalFile("CalibratorLevel50MHz") as BasicCalFile;
            if (file != null)
            {
                file.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CalibratorLevel50MHzRowChanged);
            }

            file = AlignDataFactory.Instance.GetCalFile("CalibratorLevel22Pt5MHz") as BasicCalFile;
            if (file != null)
            {
                file.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CalibratorLevel22Pt5MHzRowChanged);
            }

            // The as-cast leaves null when the hardware is missing or of another type; every
            // control method checks for null before using it.
            m_alignmentSequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
        }

		public override void Init()
		{
			// m_sync is raised only around these assignments, so setters that honour it, such as
			// CalSignalState here, act even when cached state matches. The drive latch is also
			// loaded with the current target during this window.
			m_sync = true;
			CalSignalSelection = CalSignalTypes.CalNoSignal;
			this.Cal50ALCDriveLevel = this.Cal50ALCDriveLevelTarget;
			m_sync = false;
		}
        #endregion
        #endregion

        #region Private Member Functions
        /// <summary>
        /// 50 MHz signal selection method
        /// </summary>
        /// <param name="state"></param>
        protected virtual void cal50MHzControl(bool state)
        {
            if (state)
            {
                // The 50 MHz output latch is written without a null check, unlike the switch latch
                // below.
                this.Cal50OutputLatch.Set(1, false);
            }
            else
            {
                this.Cal50OutputLatch.Set(0, false);
            }

			if (this.Cal50or22pt5SwitchLatch != null)
			{
				// Switch value 0 is written here for both on and off; the comb methods write 1
				// when enabling and 0 when disabling.
				this.Cal50or22pt5SwitchLatch.Set(0, false);
			}
            // Every 50 MHz switch in this class resets the settling delay to 8 ms, overriding any
            // value set through the property.
            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Comb reference signal selection method
        /// </summary>
        /// <param name="state"></param>
        protected virtual void cal22pt5MHzCombControl(bool state)
        {
            #region Command the signal path

            if (state)
            {
                //AlignmentTOH
                if (m_alignmentSequenceGenerator != null)
                {
                    // Selects DefaultAlignmentSeq before enabling. The ForAlign variant below
                    // enables without choosing a sequence, so it runs whatever sequence was last
                    // selected.
                    m_alignmentSequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.DefaultAlignmentSeq;
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                if (this.Cal50or22pt5SwitchLatch != null)
                {
                    this.Cal50or22pt5SwitchLatch.Set(1, false);
                }
            }
            else
            {
                //Restore AlignmentTOH value to FactoryDefault value
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }
                if (this.Cal50or22pt5SwitchLatch != null)
                {
                    this.Cal50or22pt5SwitchLatch.Set(0, false);
                }
            }
            #endregion Command the signal path

            // always turn off 50MHz
            this.Cal50OutputLatch.Set(0, false);

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// 22.5 MHz windowed calibration signal selection method
        /// </summary>
        /// <param name="state"></param>
        protected virtual void cal22pt5MHzCombForAlignControl(bool state)
        {
            #region Command the signal path

            if (state)
            {
                //AlignmentTOH
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                if (this.Cal50or22pt5SwitchLatch != null)
                {
                    this.Cal50or22pt5SwitchLatch.Set(1, false);
                }
            }
            else
            {
                //Restore AlignmentTOH value to FactoryDefault value
                if (m_alignmentSequenceGenerator != null)
                {
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }
                if (this.Cal50or22pt5SwitchLatch != null)
                {
                    this.Cal50or22pt5SwitchLatch.Set(0, false);
                }
            }
            #endregion Command the signal path

            // always turn off 50MHz
            this.Cal50OutputLatch.Set(0, false);

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        #region Enable/Disable CAL Signal
        /// <summary>
        /// enables the underlying hardware configuration necessary for
        /// signal selected
        /// </summary>
        /// <param name="whichCalSignal"></param>
        protected override void enableCalSignal(CalSignalTypes whichCalSignal)
        {
            // CalNoSignal only sets a 0 ms settling time. Both 50 MHz CW cases share
            // cal50MHzControl, and both 322 MHz comb cases share cal22pt5MHzCombForAlignControl.
            // CalDC, Cal322MHzComb and Cal4800MHzCw do nothing, and a value with no case also does
            // nothing.
            switch (whichCalSignal)
            {
                case CalSignalTypes.CalNoSignal:
			CalSwitchSettlingTimeInMilliSecs = 0;
                    break;

                case CalSignalTypes.Cal50MHzCw:
                    cal50MHzControl(true);
                    break;

                case CalSignalTypes.Cal22pt5MHzComb:
                    cal22pt5MHzCombControl(true);
                    break;

                case CalSignalTypes.Cal50MHzCwECal:
                    cal50MHzControl(true);
                    break;

                case CalSignalTypes.Cal322MHzCombForAlign:
                    cal22pt5MHzCombForAlignControl(true);
                    break;

                case CalSignalTypes.Cal322MHzCombECal:
                    cal22pt5MHzCombForAlignControl(true);
                    break;

                case CalSignalTypes.CalDC:
                    break;

                case CalSignalTypes.Cal322MHzComb:
                    break;

                case CalSignalTypes.Cal4800MHzCw:
                    break;
            }
        }

        /// <summary>
        /// disables the underlying hardware configuration necessary for
        /// signal selected
        /// </summary>
        /// <param name="whichCalSignal"></param>
        protected override void disableCalSignal(CalSignalTypes whichCalSignal)
        {
            // Mirrors enableCalSignal with state false, so the same selection must be passed on
            // disable as on enable to undo the same hardware.
            switch (whichCalSignal)
            {
                case CalSignalTypes.CalNoSignal:
			CalSwitchSettlingTimeInMilliSecs = 0;
			break;

                case CalSignalTypes.Cal50MHzCw:
                    cal50MHzControl(false);
                    break;

                case CalSignalTypes.Cal22pt5MHzComb:
                    cal22pt5MHzCombControl(false);
                    break;

                case CalSignalTypes.Cal322MHzCombECal:
                    cal22pt5MHzCombForAlignControl(false);
                    break;

                case CalSignalTypes.Cal322MHzCombForAlign:
                    cal22pt5MHzCombForAlignControl(false);
                    break;

                case CalSignalTypes.Cal50MHzCwECal:
                    cal50MHzControl(false);
                    break;

                case CalSignalTypes.CalDC:
                    break;

                case CalSignalTypes.Cal322MHzComb:
                    break;

                case CalSignalTypes.Cal4800MHzCw:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Writes the mux selection first so the following read of ADC channel 0 samples that
        /// input. The result is the raw unsigned count times scalingValue, e.g. raw 2048 ×
        /// 0.00122073 ≈ 2.50006.
        /// </summary>
        protected virtual double ReadDiagADC(int diagMuxSelection, double scalingValue)
        {
            double diagADCValue = 0.0;
            uint rawADCValue = 0;
            // Select the Diagnostic Mux value
            DiagMuxLatch.Set(diagMuxSelection, false);
            DiagADCChan0Latch.Get(ref rawADCValue);
            diagADCValue = rawADCValue * scalingValue;
            return diagADCValue;
        }

        /// <summary>
        /// Row 1 becomes the 50 MHz drive target, truncated by the int cast (e.g. 1234.9 → 1234),
        /// and is written to the drive latch at once. Row 2 becomes the amplitude target, and any
        /// other row is ignored.
        /// </summary>
        private void CalibratorLevel50MHzRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int eIndex = e.Index;
            double result = e.Value;
            if (eIndex == (int)CalibratorLevel50MHzCalFileIndex.eFreqDACIndex)
            {
                m_Cal50ALCDriveLevelTarget = (int)result;
                this.Cal50ALCDriveLevel = m_Cal50ALCDriveLevelTarget;
            }
            else if (eIndex == (int)CalibratorLevel50MHzCalFileIndex.eAmpLevelIndex)
            {
                Cal50MHzAmplitudeTarget = result;
            }
            else
            {
            }
        }

        /// <summary>
        /// Values are cast to int before dispatch. Row 1 goes to the drive latch through
        /// Cal22pt5CombDriveLevel, with its zero-then-value write, and row 2 to the amplitude
        /// target; other rows are ignored.
        /// </summary>
        private void CalibratorLevel22Pt5MHzRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int eIndex = e.Index;
            int result = (int)e.Value;
            if (eIndex == (int)CalibratorLevel22pt5MHzCalFileIndex.eFreqDACIndex)
            {
                Cal22pt5CombDriveLevel = result;
            }
            else if (eIndex == (int)CalibratorLevel22pt5MHzCalFileIndex.eAmpDACIndex)
            {
                Cal22Pt5MHzAmplitudeTarget = result;
            }
            else
            {
            }
        }
        #endregion
    }
}
