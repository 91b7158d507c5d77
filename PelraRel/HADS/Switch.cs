using System;
using System.Runtime.CompilerServices;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	/// <summary>
    /// Manages the operation of a switch.
	/// </summary>
	/// <remarks>
	/// This class is intended mainly for mechanical signal switches for which only
	/// one control latch and one settling latch are necessary.
	/// </remarks>
    public class BasicSwitch : LogicalMeasHW
    {
        #region IncludedTypes
        /// <summary>
        /// This sub-class lists acceptable position states for a switch class.
        /// </summary>
        public enum PositionEnum
        {
            Opened = 0,
            Closed = 1,
            Zero = Opened, One = Closed, // RFPreselInputControl names
            Position0 = Opened, Position1 = Closed // RadiatedFilterControlRev1 names
        }

        /// <summary>
        /// This sub-class lists acceptable switch logic setting enumerations.
        /// </summary>
        public enum SenseEnum
        {
            Positive = 0,
            Negative = 1
        }
        #endregion IncludedTypes

        #region Members
        /// <summary>Validity checking: Omission or malformation of this latch will
        /// result in a compilation error in the next section of the code, as properties
        /// and methods here should be expected to disappear.
        ///</summary>
        /// <remarks>This is the single, required latch associated with this class.</remarks>
        public Latch             SwitchLatch;

        /// <summary>Validity checking: <see cref="SwitchLatch"/>.</summary>
        /// <remarks>This is the single, required settling latch associated with this class.</remarks>
        public Latch             SettlingLatch;
 
        /// <summary>
        /// An internal bool used to indicate whether this instance of the class is
        /// bound to hardware.
        /// </summary>
        protected bool           m_ValidHardware;

        /// <summary>
        /// An internal integer representing the hardware value which corresponds 
        /// to the mechanical switch in the open position.
        /// </summary>
        protected int            m_latchValueForOpened;

        /// <summary>
        /// An internal integer representing the hardware value which corresponds 
        /// to the mechanical switch in the closed position.
        /// </summary>
		protected int            m_latchValueForClosed;

		/// <summary>
        /// An internal <see cref="SenseEnum"/> which defines the the switch logic.
		/// </summary>
		private SenseEnum		 m_SwitchLogic;

		/// <summary>
		/// A private field containing the settling time in milliseconds.
		/// </summary>
        private double 			 m_SettlingInMilliSecs;

		/// <summary>
		/// A private field containing the period used for calculating the settling time in
		/// milliseconds.
		/// </summary>
		private double 			 m_SettlingPeriodDurationInSecs;
        #endregion Members

		/// <summary>
        /// The default constructor func for the class.
		/// </summary>
        public BasicSwitch()
		{
			// The settling period defaults to 1.6 µs per tick, which SettlingInMilliSecs uses to
			// convert milliseconds into SettlingLatch ticks.
			SettlingPeriodDurationInSecs = 0.0000016;
			SwitchLogic = SenseEnum.Positive;
		}

		#region Properties

        /// <summary>
        /// Gets or sets indication on whether switch is in the <see cref="PositionEnum.Opened"/>
        /// position or in the <see cref="PositionEnum.Closed"/> position.
        /// </summary>
        /// <value>
        /// Returns a <see cref="PositionEnum"/> member describing the switch position.
        /// </value>
        public virtual PositionEnum SwitchPosition
        {
            get
            {
                if  (m_ValidHardware)
                {
                    PositionEnum switchPosition = PositionEnum.Opened;

                    int tmpSwitchStatus = 0;

                    SwitchLatch.Get(ref tmpSwitchStatus);

                    // Only the exact opened value reads as Opened. Any other latch value,
                    // including an unexpected one, reads as Closed.
                    if (tmpSwitchStatus == m_latchValueForOpened)
                        switchPosition = PositionEnum.Opened;
                    else
                        switchPosition = PositionEnum.Closed;

                    return switchPosition;

                } // - if valid hardware//

                // Unbound hardware always reports Opened without touching the latch.
                return PositionEnum.Opened;
            }

            set
            {
                SetSwitchPosition( value, false);
            }
        }

        /// <summary>
        /// Gets or sets the switch logic which determines how the latch settings map to
        /// position states.
        /// </summary>
        /// <value>
        /// Returns an enumerated <see cref="SenseEnum"/> value.
        /// </value>
        /// <remarks>
        /// Derived classes may instantiate this parameter with a setting different than
        /// the default. For example, <see cref="UltraLowNoisePreampSwitch"/> negates this
        /// value in its constructor.
        /// </remarks>
        public SenseEnum SwitchLogic
        {
            get { return m_SwitchLogic; }
            set { m_SwitchLogic = value; }
        }

		/// <summary>
		/// Gets or sets an indication as to the time, in milliseconds, to wait after
		/// setting signal connections before performing the next operation.
		/// </summary>
		/// <value>
		/// Returns a double describing the settling duration in milliseconds.
		/// </value>
		/// <remarks>
		/// When setting this parameter is less than 5 milliseconds, the client needs to either
		/// modify class behavior or call 'SystemTimer.Tarry' directly.
		/// </remarks>
		public double SettlingInMilliSecs
		{
			get
			{
				return m_SettlingInMilliSecs;
			}

			set
			{
                m_SettlingInMilliSecs = value;

				//scale the value down from milliseconds to ticks
				if (m_ValidHardware && SettlingLatch != null && SettlingLatch.Bound)
				{
					// Milliseconds are converted to latch ticks. For example, 5 ms / 1000 /
					// 0.0000016 s = 3125 ticks. The uint cast drops any fraction.
					uint tmpValue = (uint)(m_SettlingInMilliSecs / 1000.0 / m_SettlingPeriodDurationInSecs);
					SettlingLatch.Set(tmpValue, false); //send the latch value
				}
			}
		}

		public double SettlingPeriodDurationInSecs
		{
            get
            {
                return m_SettlingPeriodDurationInSecs;
            }
            set
            {
                m_SettlingPeriodDurationInSecs = value;
            }
		}

		#endregion Properties

		/// <summary>
		/// Binds the hardware to a HardwareManager object.
        /// </summary>
		/// <param name='hwMgr'>The <see cref='HardwareManager'/> object
        /// responsible for handling the instrument's communications.</param>
		/// <remarks>This is the initialization method for hardware bindings.</remarks>
		public override void Bind(HardwareManager hwMgr)
		{
			SwitchLatch.Bind(hwMgr);

            if (SettlingLatch != null)
                SettlingLatch.Bind(hwMgr);

            // Later position and settling calls depend on this flag. If the switch latch failed to
            // bind, every write is skipped silently.
            if (SwitchLatch.Bound)
                m_ValidHardware = true;
            else
                m_ValidHardware = false;
		}


        /// <summary>
        /// Performs class initialization after successfully binding to hardware.
        /// Calling class initialization is optional.
        /// </summary>
		/// <remarks>This is the initialization method after bindings to hardware.
        /// The switch is opened after the settling in milliseconds is set.</remarks>
        public override void Init()
		{
			// Assigning the property to itself pushes the stored settling time to the
			// SettlingLatch, which may not have been bound when the value was first set.
			SettlingInMilliSecs = SettlingInMilliSecs;

			// - initialize the local variables based on the switch logic//
			if  (m_SwitchLogic == SenseEnum.Positive)
			{
				//send hardware values depending on the switch type
				m_latchValueForOpened = 0;
				m_latchValueForClosed = 1;
			}
			else //negative logic
			{
				//send hardware values depending on the switch type
				m_latchValueForOpened = 1;
				m_latchValueForClosed = 0;
			}

            // m_sync forces SetSwitchPosition to write Opened even when the latch already reads as
            // opened, so Init always drives the hardware to a known state.
            m_sync = true;
			// - this is avoid the hw lock errors//
			SwitchPosition = PositionEnum.Opened;
            m_sync = false;
		}

        /// <summary>
        /// Sets the switch position without waiting for hardware settling if
        /// settleNow is set to false.
        /// </summary>
        /// <param name="arg">value to set the switch to.  True value closes
        /// the switch (relay energized)</param>
        /// <param name="settleNow">Tells the function whether to wait around while
        /// the switch settles / changes (true).  If set to false, the function will
        /// return to the calling procedure immediately, and will not wait for settling.
        /// The HADS hardware settling algorithm will ensure that the next switch 
        /// change is triggered only after the switch has settled to its new position.</param>
        public virtual void SetSwitchPosition(PositionEnum arg, bool settleNow)
        {
            if (m_ValidHardware)
            {
                if (SwitchLatch.Lock)
                    return;

                // - get the current position  - //
                PositionEnum currentSwitchPosition = this.SwitchPosition;

                // The write is skipped when the switch is already in the requested position,
                // unless a sync pass forces it.
                if (arg != currentSwitchPosition || m_sync) // -dont do it if already there //
                {
                    if ( arg == PositionEnum.Opened)
                        Open(settleNow);
                    else
                        Close(settleNow);
                }

            }

            return;
        }

        /// <summary>
        /// Sets the switch position to <see cref="PositionEnum.Opened"/>.
        /// </summary>
        protected void Open(bool settleNow)
        {
            if  (m_ValidHardware)
            {
                //send hardware values to the latch
                SwitchLatch.Set(m_latchValueForOpened, false);

                // - wait for switch to settle  - untimed or timed out by the control//
                if (SettlingInMilliSecs > 0)
                {
                    // When a settling latch exists, the hardware times the settling itself, so the
                    // code only flushes the buffers and does not wait or queue.
                    if (SettlingLatch == null)
                    {
                        if (settleNow)
                        {
                            FlushIoBuffers();
                            SystemTimer.Tarry(SettlingInMilliSecs / 1000);
                        }
                        else
                            HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(SettlingInMilliSecs * 1000));
                    }
                    else
                        FlushIoBuffers();
                }
            }

            return;
        }


        /// <summary>
        /// Sets the switch position to <see cref="PositionEnum.Closed"/>.
        /// </summary>
        protected void Close(bool settleNow)
        {
            if (m_ValidHardware)
            {
                // - send the hardware values to the latch//
                SwitchLatch.Set(m_latchValueForClosed, false);


                // - wait for switch to settle  - untimed or timed out by the control//
                if (SettlingInMilliSecs > 0)
                {
                    if (SettlingLatch == null)
                    {
                        if (settleNow)
                        {
                            FlushIoBuffers();
                            SystemTimer.Tarry(SettlingInMilliSecs / 1000);
                        }
                        else
                            HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(SettlingInMilliSecs * 1000));
                    }
                    else
                        FlushIoBuffers();
                }
            }

            return;
        }

    }



    /// <summary>
    /// Provides operations for controlling driver switches for a DC device.
    /// </summary>
    /// <remarks>This class is essentially the same as the BasicSwitch, so there is no need
    /// to create one unless DC switches are serving as a single replacement block
    /// (as in this case).
    /// </remarks>
    public class DCSwitch: BasicSwitch 
    {
        /// <summary>
        /// Initializes a class which handles DC switches.
        /// </summary>
        public DCSwitch ()
        {
        }


        /// <summary>
        /// Associates the hardware to a HardwareManager object.
        /// </summary>
        /// <param name="hwMgr">The <see cref='HardwareManager'/> object responsible for handling this instrument's communications.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            /*************************************
             * Alignment Data Object Connections *
             *************************************/

            // - reference the MechanicalAttenuatorSettlingTime cal file//
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("MechanicalAttenuatorSettlingTime") as BasicCalFile;
            // The handler is attached only when the cal file exists and is a BasicCalFile.
            // Otherwise the configured settling time stays as it is.
            if (calFile != null)
                calFile.ItemChanged += MechanicalAttenuatorSettlingTimeRowChanged;

            
            base.Bind(hwMgr);
        }

        private void MechanicalAttenuatorSettlingTimeRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int tableIndex = e.Index;
            switch (tableIndex)
            {
                case 1:
                    double dTime = e.Value;
                    // Row 1 of the cal file holds seconds, so 0.02 becomes 20 ms. Other rows are
                    // ignored.
                    SettlingInMilliSecs = dTime * 1000;
                    break;
            }
        }
    }




    /// <summary>
    /// Manages the operations for an Ultra Low Noise Preamp, including Bypass.
    /// </summary>
    /// <remarks>
    /// This class is an expansion on the BasicSwitch class, and implements
    /// the Ultra Lown Noise Preamplifier and Bypass switch functions.
    /// </remarks>
    public class UltraLowNoisePreampSwitch : BasicSwitch
    {
        #region members
        /// <summary>Validity checking: Omission or malformation of this latch will
        /// result in a compilation error in the next section of the code, as properties
        /// and methods here should be expected to disappear.</summary>
        /// <remarks>This is the bypass status latch that dictates whether or not the
        /// bypass should be routed.</remarks>
        public Latch BypassStatus;

        /// <summary>
        /// An internal bit mask of the bypass status bits which indicate whether the
        /// ultra-low noise preamp switch is connected.
        /// </summary>
        private const ulong BypassConnected = 12;
        #endregion

        /// <summary>
        /// An internal bool used to indicate whether the ultra-low noise preamp switch
        /// is connected.
        /// </summary>
        private bool m_UltraLowNoisePreampSwitchConnected;

        /// <summary>
        /// An internal <see cref="PositionEnum"/> member used to indicate whether
        /// the ultra-low noise preamp switch is in an <see cref='PositionEnum.Opened'/>
        /// state or a <see cref='PositionEnum.Closed'/> state.
        /// </summary>
        private PositionEnum m_currentSwitchPosition;

        /// <summary>
        /// Default constructor for the UltraLowNoisePreampSwitch class.
        /// </summary>
        public UltraLowNoisePreampSwitch()
        {
            // - initialize internal variables//
            m_UltraLowNoisePreampSwitchConnected = false;
            // Negative logic makes Init map Opened to latch 1 and Closed to latch 0.
            SwitchLogic = SenseEnum.Negative;
        }

        /// <summary>
        /// Gets an indication of whether the ultra-low noise preamp is connected, as read
        /// from <see cref="BypassStatus"/> during initialization.
        /// </summary>
        public bool UltraLowNoisePreampRouted
        {
            get { return m_UltraLowNoisePreampSwitchConnected; }
        }

		/// <summary>
        /// Gets or sets indication on whether switch is in the <see cref="PositionEnum.Opened"/>
        /// position or in the <see cref="PositionEnum.Closed"/> position.
		/// </summary>
		/// <value>
        /// Returns a <see cref="PositionEnum"/> member describing the switch position.
		/// </value>
        public override PositionEnum SwitchPosition
        {
            get
            {
                return m_currentSwitchPosition;
            }

            set
            {
                this.SetSwitchPosition( value, false);
                // The position is stored again after SetSwitchPosition, so a locked or unbound
                // latch still leaves the requested position recorded here, even though the
                // hardware was not written.
                m_currentSwitchPosition = value;
            }
        }

        /// <summary>
        /// Gets an indication on whether the bypass is routed.
        /// </summary>
        public bool BypassRouted
        {
            get
            {
                bool bypassRouted = false;

                // This follows the recorded position and does not read the hardware: Opened means
                // the bypass path is in use.
                if (SwitchPosition == PositionEnum.Opened)
                    bypassRouted = true;

                return bypassRouted;
            }
        }


        /// <summary>
        /// Binds the hardware to a HardwareManager object.
        /// </summary>
        /// <param name='hdwMgr'>The hardware Manager object.</param>
        public override void Bind(HardwareManager hdwMgr)
        {
            base.Bind(hdwMgr);
            // - bind the bypass status - to be checked in init()//
            BypassStatus.Bind(hdwMgr);
        }



        /// <summary>
        /// Unlike the base Init, this does not force the switch open, so the hardware keeps
        /// whatever position it had.
        /// </summary>
        public override void Init()
        {
            uint bypassValue = 0;
            // - set the settling time in case the value does not get set by the system function/
            SettlingInMilliSecs = SettlingInMilliSecs;

            BypassStatus.Get(ref bypassValue);

            // The mask 12 tests bits 2 and 3, and either one being set counts as connected.
            if ((bypassValue & BypassConnected) != 0) // -if any bits are set//
                m_UltraLowNoisePreampSwitchConnected = true;
            else
                m_UltraLowNoisePreampSwitchConnected = false;


            // - initialize the local variables based on the switch logic//
            if (SwitchLogic == SenseEnum.Positive)
            {
                //send hardware values depending on the switch type
                m_latchValueForOpened = 0;
                m_latchValueForClosed = 1;
            }
            else //negative logic
            {
                //send hardware values depending on the switch type
                m_latchValueForOpened = 1;
                m_latchValueForClosed = 0;
            }
        }


        /// <summary>
        /// Sets the switch position without waiting for hardware settling if
        /// settleNow is set to false.
        /// </summary>
        /// <param name="arg">value to set the switch to.  True value closes
        /// the switch (relay energized)</param>
        /// <param name="settleNow">Tells the function whether to wait around while
        /// the switch settles / changes (true).  If set to false, the function will
        /// return to the calling procedure immediately, and will not wait for settling.
        /// The HADS hardware settling algorithm will ensure that the next switch 
        /// change is triggered only after the switch has settled to its new position.</param>
        public override void SetSwitchPosition(PositionEnum arg, bool settleNow)
        {
            if (m_ValidHardware)
            {
                if (SwitchLatch.Lock)
                    return;

                // The position is always written, with no "already there" check, because the
                // reported position is a stored value and not a latch read.
                if (arg == PositionEnum.Opened)
                    Open(settleNow);
                else
                    Close(settleNow);

                m_currentSwitchPosition = arg;

            }

            return;
        }



    }




    /// <summary>
    /// Encapsulates the attenuator switch functions for CAL signal distribution,
    /// and allows the settling time from the cal file to be ignored.
    /// </summary>
    /// <remarks>
    /// This was the need for an extended class.
    /// </remarks>
    public class RFCalInputSwitch : BasicSwitch
    {

        /// <summary>
        /// Initializes a class which handles RF calibration inputs.
        /// </summary>
        public RFCalInputSwitch ()
        {
        }

        public bool IgnoreCalFileSettlingValue { get; set; }

        /// <summary>
        /// Associates the hardware to a HardwareManager object.
        /// </summary>
        /// <param name="hwMgr">The <see cref='HardwareManager'/> object responsible for handling this instrument's communications.</param>
        public override void Bind(HardwareManager hwMgr)
        {

            
            // This flag must be set before Bind, because the cal file subscription happens only
            // here.
            if (!IgnoreCalFileSettlingValue)
            { 
                /*************************************
                    * Alignment Data Object Connections *
                    *************************************/

                // - reference the MechanicalAttenuatorSettlingTime cal file//
                BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("MechanicalAttenuatorSettlingTime") as BasicCalFile;
                if (calFile != null)
                    calFile.ItemChanged += MechanicalAttenuatorSettlingTimeRowChanged;
            }

            base.Bind(hwMgr);
        }

        private void MechanicalAttenuatorSettlingTimeRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int tableIndex = e.Index;
            switch (tableIndex)
            {
                case 1:
                    double dTime = e.Value;
                    // Row 1 of the cal file is taken as seconds and stored in milliseconds, the
                    // same as in DCSwitch.
                    SettlingInMilliSecs = dTime * 1000;
                    break;
            }
        }
    }

    /// <summary>
    /// Provides operations for controlling a switch which uses specific latch values to represent
    /// the open and closed states.
    /// </summary>
    /// <remarks>
    /// This class is essentially the same as the BasicSwitch, so there is no need
    /// to create one unless multiple switches must utilize latch values which are switch-specific.
    /// This class should be used in the case where the two positions of the switch differ
    /// from the standard position latch values. The default positions should be avoided when you
    /// are not sure what they are. Also note that the switch logic function in a SpecifiedValueSwitch
    /// sets defaults so any user overrides in the initialization block should be done AFTER the logic class
    /// value is set, or an unexpected result may occur.
    /// </remarks>
    public class SpecifiedValueSwitch : BasicSwitch
    {
        /// <summary>
        /// An internal bool value used to forcefully override the logic determinant of an
        /// open latch value.
        /// </summary>
        private bool m_OpenValueSpecified;

        /// <summary>
        /// An internal bool value used to forcefully override the logic determinant of a
        /// closed latch value.
        /// </summary>
        private bool m_ClosedValueSpecified;

        /// <summary>
        /// Initalizes a class which handles a switch with latch values which represent the
        /// open and closed positions.
        /// </summary>
        public SpecifiedValueSwitch()
            : base()
        {
            // - initialize internal variables//
            m_latchValueForOpened = 0;
            // These defaults match positive logic. Setting SwitchLogic to Negative changes them in
            // Init unless the values were given explicitly.
            m_latchValueForClosed = 1;

            m_OpenValueSpecified = false;
            m_ClosedValueSpecified = false;
        }

        /// <summary>
        /// Gets or sets an integer value for the latch value which maps to open.
        /// </summary>
        public int LatchOpenValue
        {
            get
            {
                return m_latchValueForOpened;
            }
            set
            {
                m_latchValueForOpened = value;
                // this flag is checked in init() to prevent
                // setting the latch value back to 1.//
                m_OpenValueSpecified = true;
            }
        }


        /// <summary>
        /// Gets or sets an integer value for the latch value which maps to closed.
        /// </summary>
        public int LatchClosedValue
        {
            get
            {
                return m_latchValueForClosed;
            }
            set
            {
                m_latchValueForClosed = value;
                // this flag is checked in init() to prevent
                // setting the latch value back to 0.//
                m_ClosedValueSpecified = true;
            }
        }


        public override void Init()
        {
            SettlingInMilliSecs = SettlingInMilliSecs;

            // - initialize the local variables based on the switch logic//
            if (SwitchLogic == SenseEnum.Negative)
            {
                // Explicit latch values set through LatchOpenValue or LatchClosedValue are never
                // overwritten by the logic defaults.
                if (m_OpenValueSpecified == false)
                    m_latchValueForOpened = 1;

                if (m_ClosedValueSpecified == false)
                    m_latchValueForClosed = 0;
            }

            // Forcing sync makes Init write Opened using the resolved latch values even if the
            // latch already matches.
            m_sync = true;
            // - avoid the hw lock errors//
            this.SwitchPosition = PositionEnum.Opened;
            m_sync = false;
        }

    }

}
