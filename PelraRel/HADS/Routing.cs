using System;
using PelraRel.Physics.Timing;

namespace HADS
{
    // Be advised that the later defined classes SignalRouting and RoutingHandler are
    // dependent on the SpecifiedValueSwitch class.

	/// <summary>
    /// Provides operations for controlling manual signal switches.
	/// </summary>
	/// <remarks>
	/// This class is essentially the same as the BasicSwitch, so there is no need
    /// to create one unless signal connetions are serving as a single replacement block
	/// (as they are in this example).
	/// </remarks>
    public class SignalConnection : LogicalMeasHW
    {
        /// <remarks>
        /// Validity checking: Omission or malformation of the connection block
        /// will result in a compilation error in the next section of the code
        /// as any of the corresponding properties and methods should be expected 
        /// to disappear.
        /// </remarks>
        public Latch m_Switch1; //This is the one single, required latch of this class

        /// <summary>
        /// Default constructor for the SignalConnection class
        /// </summary>
        public SignalConnection()
        { }

        /// <summary>
        /// Gets or sets a bool indicating whether the switch is connected.
        /// </summary>
        public bool SignalOn
        {
            get
            {
                bool switchCondition = true;
                // Any nonzero latch value counts as connected, not just 1.
                if (m_Switch1.Value == 0)
                    switchCondition = false;
                return switchCondition;
            }
            set
            {
                //set the switch connection in hardware
                m_Switch1.Set((value ? 1 : 0), false);
            }
        }


        /// <summary>
        /// Associates the hardware to a HardwareManager object.
        /// </summary>
        /// <param name="hwMgr">The <see cref='HardwareManager'/> object responsible for handling the instrument's communications.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            m_Switch1.Bind(hwMgr);
        }

    }//end of class SignalConnection


    /// <summary>
    /// Provides operations for controlling automated signal switching, in which
    /// there is a requirement to route RF signals selectively to more than one
    /// destination.
    /// </summary>
    /// <remarks>
    /// To create a replacement block, specify the connection type by entering a switch
    /// designation for the first parameter. Select the switch settlement period
    /// in milliseconds for the second parameter. The next set of parameters
    /// cover the external switches of the signal routing group and the
    /// bottom set of parameters is the list of internal routed switches
    /// that comprise the signal component.
    /// </remarks>
    public class SignalRouting : LogicalMeasHW
    {
        /// <remarks>
        /// Validity checking: Omission or malformation of the connection block
        /// will probably result in a compilation error in the next section of 
        /// the code as one or more of the corresponding properties and methods 
        /// should be expected to disappear, causing run-time failures if not 
        /// outright compilation errors.
        /// </remarks>
        public SpecifiedValueSwitch[] RouteSwitches; //This is the array of required external switches  of this class
        /// <summary>
        /// Both arrays start empty in the constructor, so Bind, Init and EnableRoute loop zero
        /// times until they are configured.
        /// </summary>
        public RoutingHandler[] RouteHandlers;


        /// <summary>
        /// Gets or sets a flag used to enable sequential switch settling.
        /// </summary>
        /// <value>
        /// Returns <b>true</b> if each switch and routing handler settles individually, otherwise
        /// <b>false</b>.
        /// </value>
        public bool SettleIndividually = false;

        /// <summary>
        /// Gets or sets the time, in milliseconds, to wait for external switches to settle.
        /// </summary>
        /// <value>
        /// Returns a double indicating the external settling time in milliseconds.
        /// </value>
        /// <remarks>
        /// Use this setting to establish how long to wait after taking action and before moving on. 
        /// For settlements of a few milliseconds or less, the user should call 'Tarry' instead.
        /// </remarks>
        public int SettlingInMillisecs = 0;

        /// <summary>
        /// Default constructor for the SignalRouting class
        /// </summary>
        public SignalRouting()
        {
            // - initialize any conviniences//----------------
            RouteSwitches = new SpecifiedValueSwitch[0];
            RouteHandlers = new RoutingHandler[0];
        }


        /// <summary>
        /// Binds the hardware to a HardwareManager object.
        /// </summary>
        /// <param name="hwMgr">The <see cref='HardwareManager'/> object responsible for handling this instrument's communications.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // - These run a loop through all the control switches that comprise this unit//
            int i;

            // Switches bind before handlers, and a handler's Bind throws on a missing type, method
            // or required hardware. A failure part-way leaves the earlier items bound.
            for (i = 0; i < RouteSwitches.Length; i++)
            {
                RouteSwitches[i].Bind(hwMgr);
            }

            for (i = 0; i < RouteHandlers.Length; i++)
            {
                RouteHandlers[i].Bind(hwMgr);
            }
        }


        public override void Init()
        {
            // - These run a loop through all the init switches that comprise this unit //
            int i;

            for (i = 0; i < RouteSwitches.Length; i++)
            {
                RouteSwitches[i].Init();
            }

            for (i = 0; i < RouteHandlers.Length; i++)
            {
                RouteHandlers[i].Init();
            }
        }


        /// <summary>
        /// Enables or disables the connection of the RF signal path between input and 
        /// output nodes of a SignalRouting group.
        /// </summary>
        /// <param name='arg'> A Boolean value used to enable (<b>True</b>) or disable (<b>False</b>) the route operation.</param>
		/// <remarks>
		/// Using <b>True</b>, this method closes the switch and enables the connection of
		/// input and output nodes through the SignalRouting group.
		/// Using <b>False</b>, this method opens the switch and disables the connection
        /// of input and output nodes through the SignalRouting group.
        /// </remarks>
        public void EnableRoute(bool arg)
        {
            EnableRoute(arg, false);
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
        public void EnableRoute(bool arg, bool settleNow)
        {
            // Every external switch gets the same position: Closed for true and Opened for false.
            BasicSwitch.PositionEnum switchPosition = BasicSwitch.PositionEnum.Closed;
            if (arg == false)
                switchPosition = BasicSwitch.PositionEnum.Opened;

            int i;

            for (i = 0; i < RouteSwitches.Length; i++)
            {
                // With individual settling, each switch waits out its own time before the next one
                // is set. Otherwise settling is only queued and the loop moves straight on.
                if (SettleIndividually)
                {
                    RouteSwitches[i].SetSwitchPosition(switchPosition, true);
                }
                else
                {
                    RouteSwitches[i].SetSwitchPosition(switchPosition, false);
                }
            }

            // - Call each handler to alter the routing specified by the handler//
            for (i = 0; i < RouteHandlers.Length; i++)
            {
                // Handlers run after all switches have been set, so routed devices change only
                // once the external switches have been commanded.
                RouteHandlers[i].EnableRoute(arg);

                // - result collection forced if individual settling enabled     //
                if (SettleIndividually)
                {
                    FlushIoBuffers();
                    // The integer millisecond value is divided by 1000.0, not 1000, so 5 ms gives
                    // 0.005 s and not 0 from integer division.
                    SystemTimer.Tarry((double)(RouteHandlers[i].SettlingInMillisecs / 1000.0));
                }
            }

            // The group settling wait happens once at the end and adds to any individual waits
            // already taken. A value of 0 calls Tarry with 0.
            if (settleNow)
            {
                FlushIoBuffers();
                SystemTimer.Tarry((double)(SettlingInMillisecs / 1000.0));
            }

            return;
        }


    }//end of class SignalRouting



    /// <summary>
    /// Encapsulates the functionality to process a change in routing configuration of
	/// the enclosing SignalRouting group.
	/// </summary>
    public class RoutingHandler : LogicalMeasHW
    {
        // - Name of the class to route(eg. Switch)///
        public string RouteType;

        // - Name of the instance of the class to route (eg. Reference//
        public string HardwareName;

        // - Function to call to route the object
        public string SetFunction;


        // - enabled value of the switch - can use Number  - Switch.Closed(1)|
		public string EnabledValue;

        // - disabled value - can use Number  - Switch.Opened(0)//
		public string DisabledValue;

        // - Time to settle path individually//
        public int SettlingInMillisecs = 0;



        // - Optional hardware component, assume that hardware may be optional//
        public bool Optional = false;




        // - Member data//
        private System.Type m_RouteTypeObject;
        private System.Reflection.MethodInfo m_SetMethod;
        private Object m_RoutingObject;
        private int m_EnabledNumber;
        private int m_DisabledNumber;
        // - end member data//



        /// <summary>
        /// Binds the hardware to a HardwareManager object.
        /// </summary>
        /// <param name="hwMgr">The <see cref='HardwareManager'/> object responsible for handling this instrument's communications.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // - find the class to route...//
            m_RouteTypeObject = Type.GetType(RouteType, false, true);
            // The type name is tried first as given, case-insensitive. It is then tried again
            // qualified with the PelraRel.Physics.LogicalHardware assembly, for names that do not
            // load from the default lookup.
            m_RouteTypeObject = (m_RouteTypeObject == null) ? Type.GetType(RouteType + ", PelraRel.Physics.LogicalHardware", false, true) : m_RouteTypeObject;


            //get the set function//

            m_SetMethod = m_RouteTypeObject.GetMethod(SetFunction);

            // GetMethod returns null when the name is absent. It throws AmbiguousMatchException
            // when the name is overloaded, so SetFunction must name a single public method.
            if (m_SetMethod == null)
            {
                string Message = "RoutingHandler: " + Name + " - Failed to get SetFunction: " + SetFunction;
                throw new Exception(Message);
            }

            // -find the object //
            m_RoutingObject = hwMgr.GetHardware(HardwareName);

            // When Optional is set and the hardware is missing, binding goes on and EnableRoute
            // later does nothing for this handler.
            if (m_RoutingObject == null)
            {
                if (Optional == false)
                {
                    string Message = "RoutingHandler: " + Name + " - Failed to get " + HardwareName + " hardware";
                    throw new Exception(Message);
                }
            }

            // - get the values from the enumerations....////

            if (int.TryParse(EnabledValue, out m_EnabledNumber) != true)
            {
                // A value that is not an integer must have the form "TypeName.Field". The text
                // before the last dot is the enum type and the text after it is the field. With no
                // dot, LastIndexOf gives -1 and Substring throws.
                string EnumName = EnabledValue.Substring(0, EnabledValue.LastIndexOf('.'));

                Type Enum = Type.GetType(EnumName, false, true);
                Enum = (Enum == null) ? Type.GetType(EnumName + ", PelraRel.Physics.LogicalHardware", false, true) : Enum;

                if (Enum == null)
                {
                    string Message = "RoutingHandler: " + Name + " - Unable to get enum type " + EnumName + " for EnabledValue: " + EnabledValue;
                    throw new Exception(Message);
                }

                // - get the value of the field from the enumeration//
                System.Reflection.FieldInfo fieldInfo = Enum.GetField(EnabledValue.Substring(EnabledValue.LastIndexOf('.') + 1));

                if (fieldInfo == null)
                {
                    string Message = "RoutingHandler: " + Name + " - Undefined enum field for EnabledValue: " + EnabledValue;
                    throw new Exception(Message);
                }

                // GetRawConstantValue reads the enum field's underlying constant, so
                // "BasicSwitch+PositionEnum.Closed" gives 1. A nested type needs the '+' form for
                // Type.GetType to find it.
                m_EnabledNumber = Convert.ToInt32(fieldInfo.GetRawConstantValue());
            } // - end try parse//

            // - do the disabled value//
            if (int.TryParse(DisabledValue, out m_DisabledNumber) != true)
            {
                // This resolves the disabled value by the same rules as the enabled value. Each is
                // parsed on its own, so one may be a number and the other an enum name.
                string EnumName = DisabledValue.Substring(0, DisabledValue.LastIndexOf('.'));

                Type Enum = Type.GetType(EnumName, false, true);
                Enum = (Enum == null) ? Type.GetType(EnumName + ", PelraRel.Physics.LogicalHardware", false, true) : Enum;

                if (Enum == null)
                {
                    string Message = "RoutingHandler: " + Name + " - Unable to get enum type for DisabledValue: " + DisabledValue;
                    throw new Exception(Message);
                }

                // - get the value of the field from the enumeration//
                System.Reflection.FieldInfo fieldInfo = Enum.GetField(DisabledValue.Substring(DisabledValue.LastIndexOf('.') + 1));

                if (fieldInfo == null)
                {
                    string Message = "RoutingHandler: " + Name + " - Undefined enum field for DisabledValue: " + DisabledValue;
                    throw new Exception(Message);
                }

                m_DisabledNumber = Convert.ToInt32(fieldInfo.GetRawConstantValue());
            }
        }


        public override void Init()
        {
        }

        // - member functions//

        /// <summary>
        /// Configures the RF signal path according to the EnableRoute setting.
        /// </summary>
        /// <param name='arg'>Specify <i>True</i> to establish a valid signal connection, 
        /// or <i>False</i> to disconnect the path.</param>
        public void EnableRoute(bool arg)
        {
            // The null checks skip routing when optional hardware was not found, or when Bind has
            // not run.
            if (m_SetMethod != null && m_RoutingObject != null)
            {
                if (arg)
                {
                    // - invoke the routing with the enabled number for the first param//
                    m_SetMethod.Invoke(m_RoutingObject, new object[] { m_EnabledNumber });
                }
                else
                {
                    // - invoke the routing with the diabled number for the first param//
                    m_SetMethod.Invoke(m_RoutingObject, new object[] { m_DisabledNumber });
                }
            }
        }




    }//end of Routing Handler//

}
