/*
 * Drives the RF preselector input hardware and a LISN user port through latches and switches. The
 * latches are bound to a HardwareManager in Bind, and Init then pushes a known state. Most setters
 * cache the value and write hardware only when it changes, unless the inherited m_sync flag forces
 * the write. The overload path runs in two steps: QueryRFPreselOverloadStatus reads the interrupt
 * status register into latched error flags, and ReportRFPreselOverloadStatus turns changes in
 * those flags into status reporter calls and then clears them. The Rev1 subclass takes its
 * threshold DACs from the hardware manager instead. RFPreselLISNControl maps LISN settings to
 * switches and a user port output value.
 */
using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;

namespace HADS
{
	//rfpreselinputcontrol***********************************************************************************
	public class RFPreselInputControl: LogicalMeasHW
	{
		//mandatory, except the two preamp latches	
		public Latch     CondPreampLatch;
		public Latch     RadPreampLatch;
		public Latch     NoiseSourceLatch;
		public Latch     DDSPowerUpLatch;
		public Latch     DDSResetLatch;
		public Latch     DDSControlFunction1;
		public Latch     DDSControlFunction2;
		public Latch     DDSFrequencyTuning;
		public Latch     DDSIOUpdate;
		public Latch     InterruptsStatusLatch;
		public Latch     SRQ_StatusLatch;
		public Latch     InterruptsEnableLatch;
		public Latch     SRQ_EnableLatch;
		public Latch     InterruptsClearLatch;
		public Latch     Reset_OVLD_Conducted;
		public Latch     Reset_OVLD_Radiated;  

		//optional latches, rev 1 uses DAC12Bit instead
		public Latch     ConductedOverloadDacLatch;
		public Latch     RadiatedOverloadDacLatch;
		
		/// <summary>
		/// Cached copies of the last written states; the getters return these without reading
		/// hardware, so they are only as accurate as the last write.
		/// </summary>
		protected bool				m_rfpreselPreampState;
		protected bool				m_rfpreselNoiseSourceState;
		protected bool				m_DDSPowerOn;
		protected double				m_DDSFrequency;
		protected int				m_CondOvdDac;
		protected int				m_RadOvdDac;
		/// <summary>
		/// Three flags indexed by ErrorInterruptBits. QueryRFPreselOverloadStatus only ever sets
		/// entries, and ReportRFPreselOverloadStatus compares them with the previous array to
		/// report changes, then clears them.
		/// </summary>
		protected bool[]				m_InterruptErrorRegister;
		protected bool[]				m_PreviousInterruptErrorRegister;
		protected bool				m_rfpreselectorOverloaded;
		
		public Latch					DACDCOffsetSoftwareDataReset;
		public Latch					DACDCOffsetSoftwareFullReset;
		public Latch					DACDCOffsetControl;
		public Dac12Bit				DACDCOffsetWriteUpdateDAC;
	
		public RFPreselInputControl() 
		{
			m_DDSFrequency = 0.0;
			m_StatusReporter = StatusReporter.Instance;

			// Both arrays hold one entry per ErrorInterruptBits index; Init reallocates them,
			// which drops any pending flags and previous states.
			m_InterruptErrorRegister = new bool[3];
			m_PreviousInterruptErrorRegister = new bool[3];
		}

		/// <summary>
		/// The getter reads the DAC latch back and refreshes the cache when the latch exists;
		/// otherwise it returns the cache, which stays 0 because the setter skips writes when there
		/// is no latch.
		/// </summary>
		public virtual int	RadiatedOverloadThreshold
		{
			get 
			{
				if(RadiatedOverloadDacLatch != null)
				{
					int tmp=0;
					RadiatedOverloadDacLatch.Get(ref tmp);
					m_RadOvdDac = tmp;
				}
				return m_RadOvdDac;
			}
			set 
			{
				// Writes only on a changed value with a present latch; pending interrupt status is
				// cleared before the threshold moves.
				if(m_RadOvdDac != value  && RadiatedOverloadDacLatch != null)
				{	
					InterruptStatusClear();
					RadiatedOverloadDacLatch.Set(value,false);
					m_RadOvdDac = value;
				}
			}
		}  
		
		/// <summary>
		/// Same pattern as RadiatedOverloadThreshold, applied to the conducted DAC latch.
		/// </summary>
		public virtual int  ConductedOverloadThreshold
		{
			get 
			{
				if(ConductedOverloadDacLatch != null)
				{
			 		int tmp = 0;
					ConductedOverloadDacLatch.Get(ref tmp);
					m_CondOvdDac = tmp;
				}	
				return m_CondOvdDac;
			}
			set 
			{
				if(m_CondOvdDac != value && ConductedOverloadDacLatch != null)
				{
					InterruptStatusClear();
					ConductedOverloadDacLatch.Set(value,false);
					m_CondOvdDac = value;
				}	
			}
		}  
		
		public virtual bool RFPreselPreampState
		{
			get 
			{
				return m_rfpreselPreampState;
			}
			set 
			{
				// m_sync forces the write even when the cache already matches, which Init relies
				// on. Both optional preamp latches get the same 1 or 0, and the 20 ms wait follows
				// every write.
				if(m_rfpreselPreampState != value  ||  m_sync )
				{
					m_rfpreselPreampState = value;
				
					if(m_rfpreselPreampState)
					{
						if(CondPreampLatch != null)
							CondPreampLatch.Set(1,false);
						if(RadPreampLatch != null)
							RadPreampLatch.Set(1,false);
					}
					else
					{
						if(CondPreampLatch != null)
							CondPreampLatch.Set(0,false);
						if(RadPreampLatch != null)
							RadPreampLatch.Set(0,false);
					}
					SystemTimer.Tarry(0.020);
				}
			}
		}

		public bool RFPreselNoiseSourceState
		{
			get 
			{
				return m_rfpreselNoiseSourceState;
			}
			set 
			{
				// NoiseSourceLatch is used without a null check, so it must be assigned before
				// this setter runs.
				if(m_rfpreselNoiseSourceState != value || m_sync)
				{
					m_rfpreselNoiseSourceState = value;
					if(m_rfpreselNoiseSourceState)
						NoiseSourceLatch.Set(1,false);
					else
						NoiseSourceLatch.Set(0,false);
				}
			}
		}
		
		public virtual bool DDSPowerOn
		{
			get
			{
				return m_DDSPowerOn;
			}
			set
			{
				// Power on sets the latch, waits 300 ms, then runs ResetDDS and ConfigureDDS, so
				// the call blocks for at least 320 ms; power off only clears the latch and waits
				// 300 ms.
				if(m_DDSPowerOn != value  ||  m_sync )
				{
					m_DDSPowerOn = value;
					if(m_DDSPowerOn)
					{
						DDSPowerUpLatch.Set(1,false);
						SystemTimer.Tarry(0.3);
						ResetDDS();
						ConfigureDDS();
					}
					else
					{
						DDSPowerUpLatch.Set(0,false);
						SystemTimer.Tarry(0.3);
					}
				}	
			}
		}
		
		public double DDSFrequency
		{
			get
			{
				return m_DDSFrequency;
			}
			set
			{
				double freq;
				freq = value;
				// The requested frequency is clamped to the range 0 to 60e6 before it is
				// converted.
				if (freq > 60e6)
				{
					freq = 60e6;
				} 
				else if(freq < 0.0)
				{
					freq = 0.0;
				}
				// Tuning word = freq / 200e6 × 2^32, truncated by the cast. Example: 10e6 gives
				// 0.05 × 4294967296 = 214748364.8, which is written as 214748364. The 60e6 maximum
				// gives 1288490188, which is within int range. The clamped frequency is cached and
				// the write happens on every call.
				int ftune = (int) (freq / 200e6 * 4294967296.0);
				DDSFrequencyTuning.Set(ftune,false);
				m_DDSFrequency = freq;
				SystemTimer.Tarry(0.010);
			}
		}
		
		public bool RFPreselectorOverloaded
		{
			get
			{
				return m_rfpreselectorOverloaded;
			}
			set
			{
				// QueryRFPreselOverloadStatus overwrites this on every query, so it follows the
				// latest register read and is not latched like m_InterruptErrorRegister.
				m_rfpreselectorOverloaded = value;
			}
		}

		public uint InterruptStatusRegister
		{
			get
			{
				uint val = 0;

				// Returns 0 when the latch is missing or unbound, which
				// QueryRFPreselOverloadStatus treats as no errors.
				if(InterruptsStatusLatch != null  &&  InterruptsStatusLatch.Bound)
				{
					InterruptsStatusLatch.Get(ref val);
				}
				return val;
			}
		}
	
		public virtual int	DCOffsetDACWriteUpdateDAC
		{
			get;
			set;
		}
		
		/// <summary>
		/// Only the two preamp latches and the two overload DAC latches are null-checked; every
		/// other latch must be assigned. DisableInterrupts and InterruptStatusClear check Bound, so
		/// calling them before Bind does nothing.
		/// </summary>
		public override void Bind(HardwareManager hwMgr) 
		{
			if(CondPreampLatch != null)
				CondPreampLatch.Bind(hwMgr);	
			if(RadPreampLatch != null)
				RadPreampLatch.Bind(hwMgr);	
			Reset_OVLD_Conducted.Bind(hwMgr);
			Reset_OVLD_Radiated.Bind(hwMgr);
			InterruptsStatusLatch.Bind(hwMgr);
			SRQ_StatusLatch.Bind(hwMgr);
			InterruptsEnableLatch.Bind(hwMgr);	
			SRQ_EnableLatch.Bind(hwMgr);	
			InterruptsClearLatch.Bind(hwMgr);	
			NoiseSourceLatch.Bind(hwMgr);
			DDSPowerUpLatch.Bind(hwMgr);
			DDSResetLatch.Bind(hwMgr);
			DDSControlFunction1.Bind(hwMgr);
			DDSControlFunction2.Bind(hwMgr);
			DDSFrequencyTuning.Bind(hwMgr);
			DDSIOUpdate.Bind(hwMgr);
			if(ConductedOverloadDacLatch != null)
				ConductedOverloadDacLatch.Bind(hwMgr);
			if(RadiatedOverloadDacLatch != null)
				RadiatedOverloadDacLatch.Bind(hwMgr);
		}	

		public override void Init() 
		{
			m_InterruptErrorRegister			= new bool[3];
			m_PreviousInterruptErrorRegister	= new bool[3];	
			// With m_sync set, each setter below writes hardware even if its cache already
			// matches. Setting DDSPowerOn to true and then false runs the full power-up, reset and
			// configure sequence before powering down, and leaves m_DDSPowerOn false. Clearing
			// m_sync at the end returns the setters to writing only on change.
			m_sync = true;
			RFPreselPreampState = false;			
			DDSPowerOn = true;
			DDSPowerOn = false;
			DisableInterrupts();
			m_sync = false;		
		}
		
		/// <summary>
		/// Entries of m_InterruptErrorRegister: RF preselector overload, bypass switch error, RF2
		/// switch error (the order ReportRFPreselOverloadStatus reads them in).
		/// </summary>
		public enum ErrorInterruptBits
		{
			/// <summary>
			/// These values index m_InterruptErrorRegister and m_PreviousInterruptErrorRegister;
			/// the last three names are aliases that share the first three indices.
			/// </summary>
			RFPreselFilterOverload = 0,
			RFPreselSwBypass = 1,
			RFPreselSwPath = 2,
			ConductedOverloadINT = RFPreselFilterOverload, // RFPreselInputControlRev3 names
			RFBypassSWErrorINT = RFPreselSwBypass,
			RF2SWErrorINT = RFPreselSwPath
		}

		/// <summary>
		/// Bit masks over InterruptStatusRegister; the conducted and radiated overload bits both
		/// map to entry 0. Example: status 0x0A holds RadiatedOverloadINT and RF2SWErrorINT, so
		/// entries 0 and 2 are set.
		/// </summary>
		public enum OverloadStatusBitsRegister{
			ConductedOverloadINT = 0x01, //data bit defines
			RadiatedOverloadINT = 0x02,
			BypassSWErrorINT = 0x04,
			RF2SWErrorINT = 0x08
		}

		public void DisableInterrupts() 
		{
			// A missing or unbound latch is skipped silently; writing 0 clears every enable bit.
			if(InterruptsEnableLatch != null && InterruptsEnableLatch.Bound)
			{
				InterruptsEnableLatch.Set(0u, false);
			}
		}

		public void ResetDDS()   //issues a reset to DDS
		{
			// Pulses reset high then low, then waits 10 ms before any further DDS writes.
			DDSResetLatch.Set(1,false);
			DDSResetLatch.Set(0,false);
			SystemTimer.Tarry(0.010);
		}

		public void ConfigureDDS()   //configures DDS to get ready to accept commands
		{
			DDSControlFunction1.Set(2 + 512,false);  //--- 512 = Bit 9, disables SYNC_CLK clock output, 2 = Bit 1, enable 3-wire (rather than 2-wire )
			DDSControlFunction2.Set(128 + 32, false); // 128 = Bit 7, amplitude scale factor disable, 32 = Bit 5, synchronous system update
			SystemTimer.Tarry(0.010);
			
			DDSIOUpdate.Set(1,false);
			DDSIOUpdate.Set(0,false);
			SystemTimer.Tarry(0.010);
		}  		

		public virtual void ResetHardwareOverload()  
		{                         
			// Each reset line is pulsed 1 then 0, but only if its latch exists and is bound; no
			// wait follows either pulse.
			if(Reset_OVLD_Conducted != null && Reset_OVLD_Conducted.Bound)
			{
				Reset_OVLD_Conducted.Set(1,false);
				Reset_OVLD_Conducted.Set(0,false);
			}

			if(Reset_OVLD_Radiated != null && Reset_OVLD_Radiated.Bound)
			{
				Reset_OVLD_Radiated.Set(1, false);
				Reset_OVLD_Radiated.Set(0, false);
			}
		}
		
		public void InterruptStatusClear()  //clears all Interrupt Status
		{      
			// Skipped when the latch is missing or unbound, and the status register then keeps its
			// bits.
			if(InterruptsClearLatch != null && InterruptsClearLatch.Bound)	
				InterruptsClearLatch.Set(0xFF,false);
		}

		public virtual void ReportRFPreselOverloadStatus()
		{
			// Edge detection: a Set call goes out only when an entry turns true after being false,
			// and a Clear call only when it turns false after being true, so repeated reports of
			// the same state make no calls.
			if(m_InterruptErrorRegister [0])		//checks to see if there has been an RFPresel overload
			{
				if(!m_PreviousInterruptErrorRegister [0])
				{
					m_StatusReporter.SetRFPreselOverload();
					m_PreviousInterruptErrorRegister [0] = true; 
				}
			}

			else
			{
				if(m_PreviousInterruptErrorRegister [0])   //checks to see if the overload has been cleared
				{
					m_StatusReporter.ClearRFPreselOverload();
					m_PreviousInterruptErrorRegister [0] = false; 
				}
			}

			if(m_InterruptErrorRegister [1])	 //checks to see if there has been a Bypass SW error
			{
				if(!m_PreviousInterruptErrorRegister [1])
				{
					m_StatusReporter.SetRFPreselBypassSwitchError();
					m_PreviousInterruptErrorRegister [1] = true; 
				}
			}

			else
			{
				if(m_PreviousInterruptErrorRegister [1])	//checks to see if the Bypass SW has been cleared
				{
					m_StatusReporter.ClearRFPreselBypassSwitchError();
					m_PreviousInterruptErrorRegister [1] = false; 
				}
			}

			if(m_InterruptErrorRegister [2])	//checks to see if there has been a RF2 SW error
			{
				if(!m_PreviousInterruptErrorRegister [2])
				{
					m_StatusReporter.SetRFPreselRF2SwitchError();
					m_PreviousInterruptErrorRegister [2] = true; 
				}
			}

			else
			{
				if(m_PreviousInterruptErrorRegister [2])  //checks to see if the RF2 SW has been cleared
				{
					m_StatusReporter.ClearRFPreselRF2SwitchError();	
					m_PreviousInterruptErrorRegister [2] = false; 
				}
			}

			// After reporting, the hardware status and all three flags are cleared. The next
			// report therefore sees only what a query in between sets; a report with no query in
			// between clears every active error.
			InterruptStatusClear();

			for (int ij = 0; ij < 3 ; ij++) 
			{
				m_InterruptErrorRegister [ij] = false;
			}
		}

		
		public virtual void QueryRFPreselOverloadStatus()
		{
			// Flags are set here but never cleared, so several queries before one report
			// accumulate; RFPreselectorOverloaded is overwritten on each query.
			uint interruptData = InterruptStatusRegister;

			if ((interruptData & (uint)OverloadStatusBitsRegister.ConductedOverloadINT) != 0  || 
				(interruptData & (uint)OverloadStatusBitsRegister.RadiatedOverloadINT) != 0)  //checks to see if there are bits on the overload inter reg
			{
				m_InterruptErrorRegister[0] = true;
				RFPreselectorOverloaded = true;
			}
			else
				RFPreselectorOverloaded = false;

			if ((interruptData & (uint)OverloadStatusBitsRegister.BypassSWErrorINT) != 0)	//checks to see if there are bits on the bypass SW int reg
				m_InterruptErrorRegister[1] = true;
			
			if ((interruptData & (uint)OverloadStatusBitsRegister.RF2SWErrorINT) != 0) //checks to see if there are bits on the RF2 SW int reg
				m_InterruptErrorRegister[2] = true;
		}

		public virtual void ConfigureDCOffsetDAC()
		{			
		}

		public virtual void SetDCOffsetDACAlign(bool doAlign)
		{
		}
	}
	
	//rfpreselinputcontrol rev 1***********************************************************************************
	public class RFPreselInputControlRev1: RFPreselInputControl
	{
		/// <summary>
		/// Rev 1 threshold DACs, looked up by name in Bind; each is null when the hardware manager
		/// has no matching Dac12Bit.
		/// </summary>
		Dac12Bit	m_conductedOverloadDacLatch;
		Dac12Bit	m_radiatedOverloadDacLatch;

		public RFPreselInputControlRev1() 
		{
		}
	
		/// <summary>
		/// The getter returns the cache without reading hardware. The setter writes on every call,
		/// even for an unchanged value, as long as the DAC was found.
		/// </summary>
		public override int	RadiatedOverloadThreshold
		{
			get 
			{		
				return m_RadOvdDac;
			}
			set 
			{
				if(m_radiatedOverloadDacLatch != null)
				{	
					InterruptStatusClear();
					m_radiatedOverloadDacLatch.CurrentDacValue = value;
					m_RadOvdDac = value;
				}
			}
		}  
		
		public override int  ConductedOverloadThreshold
		{
			get 
			{
				return m_CondOvdDac;
			}
			set 
			{
				if(m_conductedOverloadDacLatch != null)
				{
					InterruptStatusClear();
					m_conductedOverloadDacLatch.CurrentDacValue = value;
					m_CondOvdDac = value;
				}	
			}
		}  
		
		public override void Bind(HardwareManager hwMgr) 
		{
			base.Bind(hwMgr);

			// The as casts give null for a missing or differently typed entry, and that turns the
			// threshold setters into no-ops.
			m_conductedOverloadDacLatch = hwMgr.GetHardware("ConductedOverloadDacLatch") as Dac12Bit;
			m_radiatedOverloadDacLatch = hwMgr.GetHardware("RadiatedOverloadDacLatch") as Dac12Bit;
		}	

		/// <summary>
		/// Matches the base Init except that the preamp state is not written.
		/// </summary>
		public override void Init() 
		{
			m_InterruptErrorRegister			= new bool[3];
			m_PreviousInterruptErrorRegister	= new bool[3];	
			m_sync = true;			
			DDSPowerOn = true;
			DDSPowerOn = false;
			DisableInterrupts();
			m_sync = false;		
		}
	}

	//rfpreselLISN***********************************************************************************
	public class RFPreselLISNControl: LogicalMeasHW
	{
		private bool					m_DiagMode = false;                                           
		private LISNType				m_LISNType = LISNType.NONE;
		private bool					m_CustomUserPortEnabled = false;
		private LISNUserPortDirection	m_UserPort1Direction = LISNUserPortDirection.ELECTRICAL;
		private LISNUserPortDirection	m_UserPort2Direction = LISNUserPortDirection.ELECTRICAL;
		private LISNTransceiverMode		m_Transceiver1Mode = LISNTransceiverMode.CM_INJECTION;
		private LISNTransceiverMode		m_Transceiver2Mode = LISNTransceiverMode.CM_INJECTION;
		private UserPortLine			m_UserPortLine = UserPortLine.NONE;
		private LISNPEarth				m_ProtectiveEarthMode = LISNPEarth.EMI_FILTER;
		private bool					m_HighPassFilterMode = false;
		private int						m_CustomOutput = 0;
		private int						m_LastInput = 0;
		
		// Optionals
		private bool					m_Rf210dbBypassed = false;
		private bool					m_Rf2InputLED = false;

		public Latch					UserPortWriteLatch;
		public Latch					UserPortReadLatch;
		
		/// <summary>
		/// Switch handles found by name in Bind. Only the two RF2 switches are null-checked in
		/// their setters, so the others must exist before their properties are set.
		/// </summary>
		private BasicSwitch				m_UserPort1DirectionSwitch;
		private BasicSwitch				m_UserPort1ModeSwitch;
		private BasicSwitch				m_UserPort2DirectionSwitch;
		private BasicSwitch				m_UserPort2ModeSwitch;
		private BasicSwitch				m_DiagModeSwitch;
		private BasicSwitch				m_RF210DBThruSwitch;
		private BasicSwitch				m_RF2InputLEDSwitch;

		/// <summary>
		/// True only when the user port 1 direction switch was found; Init does nothing otherwise,
		/// but the other switches are not checked.
		/// </summary>
		private bool					m_ValidHardware = false;

		public RFPreselLISNControl()
		{
			PhysicsTrace.Trace(TraceEventType.Information, "Constructing RFPreselIOB object");
		}
		public bool ValidHardware
		{
			get
			{
				return m_ValidHardware;
			}
		}
		public  bool DiagnosticMode
		{
			get { return m_DiagMode; }

			set 
			{
				if (m_DiagMode != value || m_sync)
				{
					m_DiagMode = value;
					m_DiagModeSwitch.SwitchPosition = value ? BasicSwitch.PositionEnum.One : BasicSwitch.PositionEnum.Zero;
				}
			}
		}
		
		public  LISNType LISNType
		{
			get { return m_LISNType; }

			set { m_LISNType = value; }
		}
		
		public  bool CustomUserPortEnabled
		{
			get { return m_CustomUserPortEnabled; }

			set { m_CustomUserPortEnabled = value; }
		}
		
		public  bool HighPassFilterMode
		{
			get { return m_HighPassFilterMode; }

			set { m_HighPassFilterMode = value; }
		}

		public  LISNPEarth ProtectiveEarthMode
		{
			get { return m_ProtectiveEarthMode; }

			set { m_ProtectiveEarthMode = value; }
		}

		public  LISNUserPortDirection UserPort1Direction
		{
			get 
			{ 
				return m_UserPort1Direction; 
			}

			set 
			{
				if (m_UserPort1Direction != value || m_sync)
				{
					m_UserPort1Direction = value;
					// ELECTRICAL maps to position One, and any other direction maps to Zero.
					m_UserPort1DirectionSwitch.SwitchPosition = value == LISNUserPortDirection.ELECTRICAL ? BasicSwitch.PositionEnum.One : BasicSwitch.PositionEnum.Zero;
				}
			}
		}
		
		public  LISNUserPortDirection UserPort2Direction
		{
			get { return m_UserPort2Direction; }

			set 
			{
				if (m_UserPort2Direction != value ||  m_sync)
				{
					m_UserPort2Direction = value;
					m_UserPort2DirectionSwitch.SwitchPosition = value == LISNUserPortDirection.ELECTRICAL ? BasicSwitch.PositionEnum.One : BasicSwitch.PositionEnum.Zero;
				}
			}
		}
		
		public  LISNTransceiverMode Transceiver1Mode
		{
			get { return m_Transceiver1Mode; }

			set 
			{
				if (m_Transceiver1Mode != value || m_sync)
				{
					m_Transceiver1Mode = value;
					// CM_MEASUREMENT maps to position One, and any other mode maps to Zero.
					m_UserPort1ModeSwitch.SwitchPosition = value == LISNTransceiverMode.CM_MEASUREMENT ? BasicSwitch.PositionEnum.One : BasicSwitch.PositionEnum.Zero;
				}
			}
		}
		
		public  LISNTransceiverMode Transceiver2Mode
		{
			get { return m_Transceiver2Mode; }

			set 
			{
				if (m_Transceiver2Mode != value || m_sync)
				{
					m_Transceiver2Mode = value;
					m_UserPort2ModeSwitch.SwitchPosition = value == LISNTransceiverMode.CM_MEASUREMENT ? BasicSwitch.PositionEnum.One : BasicSwitch.PositionEnum.Zero;
				}
			}
		}

		public  UserPortLine UserPortLine
		{
			get { return m_UserPortLine; }
			set { m_UserPortLine = value; }
		}

		// Only valid if custom user port is enabled
		public  int CustomOutput
		{
			get { return m_CustomOutput; }
			set { m_CustomOutput = value; }
		}

		public  int Input
		{
			get 
			{
				int tmp = 0;
				UserPortReadLatch.Get(ref tmp);
				// Each read queries the latch and stores the result in m_LastInput.
				return m_LastInput=tmp;
			}
		}
		
		public bool Rf210dbBypassed
		{
			get { return m_Rf210dbBypassed; }
			
			set
			{ 
				// When the switch is absent the cache is not updated either, so the getter keeps
				// returning false.
				if(m_Rf210dbBypassed != value || m_sync)
				{
					if(m_RF210DBThruSwitch != null)
					{
						m_Rf210dbBypassed = value;
						m_RF210DBThruSwitch.SwitchPosition = value ? BasicSwitch.PositionEnum.One : BasicSwitch.PositionEnum.Zero;
					}
				}
			}
		}

		public  bool Rf2InputLED
		{
			get { return m_Rf2InputLED; }
			
			set
			{ 
				if(m_Rf2InputLED != value || m_sync)
				{
					if(m_RF2InputLEDSwitch != null)
					{
						m_Rf2InputLED = value;
						// Inverted mapping: true selects position Zero and false selects position
						// One.
						m_RF2InputLEDSwitch.SwitchPosition = value ? BasicSwitch.PositionEnum.Zero : BasicSwitch.PositionEnum.One;
					}
				}
			}
		}

		public override void Bind(HardwareManager hwMgr) 
		{
			UserPortWriteLatch.Bind(hwMgr);
			UserPortReadLatch.Bind(hwMgr);
			
			m_UserPort1DirectionSwitch = hwMgr.GetHardware("IOBUserPort1DirectionSwitch") as BasicSwitch;
			m_UserPort1ModeSwitch = hwMgr.GetHardware("IOBUserPort1ModeSwitch") as BasicSwitch;
			m_UserPort2DirectionSwitch = hwMgr.GetHardware("IOBUserPort2DirectionSwitch") as BasicSwitch;
			m_UserPort2ModeSwitch = hwMgr.GetHardware("IOBUserPort2ModeSwitch") as BasicSwitch;
			m_DiagModeSwitch = hwMgr.GetHardware("IOBDiagnosticModeSwitch") as BasicSwitch;
			m_RF210DBThruSwitch = hwMgr.GetHardware("ELBRF210DBThruSwitch") as BasicSwitch;
			m_RF2InputLEDSwitch = hwMgr.GetHardware("ELBRF2InputLEDSwitch") as BasicSwitch;

			m_ValidHardware = (m_UserPort1DirectionSwitch != null);
		}

		public override void Init()
		{
			if(!m_ValidHardware)
				return;

			// Saves m_sync and forces writes while the defaults are applied, then restores it
			// before ProcessOutput. The final output write therefore happens only if the latch
			// differs, unless m_sync was already set by the caller.
			bool synState = m_sync;
			m_sync = true;
			DiagnosticMode = false;
			LISNType = LISNType.NONE;                       
			CustomUserPortEnabled = false;
			UserPort1Direction = LISNUserPortDirection.ELECTRICAL;
			UserPort2Direction = LISNUserPortDirection.ELECTRICAL;
			Transceiver1Mode = LISNTransceiverMode.CM_INJECTION;
			Transceiver2Mode = LISNTransceiverMode.CM_INJECTION;
			UserPortLine = UserPortLine.NONE;
			ProtectiveEarthMode = LISNPEarth.EMI_FILTER;
			HighPassFilterMode = false;
			// Assigned to the field directly; it takes effect only once CustomUserPortEnabled is
			// true, and Init turns that off just above.
			m_CustomOutput = 0xFF;
			Rf210dbBypassed = false;
			Rf2InputLED = false;

			m_sync = synState;

			ProcessOutput();
		}

		public void ProcessOutput()
		{
			// Custom mode writes m_CustomOutput unchanged; otherwise the value comes from the LISN
			// settings.
			WriteOutput(CustomUserPortEnabled ? m_CustomOutput : DetermineOutputValue());
		}

		private void WriteOutput(int arg)
		{
			int tmp=-1;
			// The current latch value is read back so an unchanged output is not rewritten; m_sync
			// overrides this check.
			UserPortWriteLatch.Get(ref tmp);
			if(tmp != arg || m_sync)
			{
				UserPortWriteLatch.Set(arg, false);
				SystemTimer.Tarry(0.005);

				// A connected LISN takes a little while to switch over
				if(LISNType!=LISNType.NONE  &&  !CustomUserPortEnabled)
				{
					// This extra wait applies only to derived output with a LISN type set, so each
					// such change costs at least 105 ms.
					SystemTimer.Tarry(0.100);
				}
			}
		}

		private int DetermineOutputValue()
		{
			// Side effects: every derived-output call forces diagnostic mode off and both user
			// ports to ELECTRICAL, which drives their switches if they change.
			DiagnosticMode			= false;
			UserPort1Direction		= LISNUserPortDirection.ELECTRICAL;
			UserPort2Direction		= LISNUserPortDirection.ELECTRICAL;

			// Example: IEEE_L1_L2 with LINE_2 gives 13 with the high pass filter on and 29 with it
			// off. Any other LISN type with LINE_3 gives 11 with EMI_FILTER earth and 27
			// otherwise.
			if(LISNType==LISNType.NONE)
			{
				return 31;
			}
			else if (LISNType==LISNType.IEEE_L1_L2)
			{
				// Only LINE_1 and LINE_2 are mapped here; LINE_3 and LINE_4 fall to the default
				// case, the same as NONE.
				switch (UserPortLine)
				{
					case UserPortLine.LINE_1: return HighPassFilterMode ? 14 : 30;
					case UserPortLine.LINE_2: return HighPassFilterMode ? 13 : 29;	
					case UserPortLine.NONE:
					default:                  return HighPassFilterMode ? 15 : 31;
				}
			}
			else
			{
				bool emiFilter = (ProtectiveEarthMode == LISNPEarth.EMI_FILTER);
				switch (UserPortLine)
				{
					case UserPortLine.LINE_1: return emiFilter ? 14 : 30;
					case UserPortLine.LINE_2: return emiFilter ? 13 : 29;
					case UserPortLine.LINE_3: return emiFilter ? 11 : 27;
					case UserPortLine.LINE_4: return emiFilter ? 7 : 23;
				}
				// Reached for NONE or any line outside LINE_1 to LINE_4.
				return emiFilter ? 15 : 31;
			}
		}
	}
}
