using System;
using System.IO;

using System.Diagnostics;
using PelraRel.SAPhysics;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;	// PelraRel timing class

using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using CalFiles = PelraRel.SAPhysics.AlignData.CalFiles;

using PelraRel.SA.BackusDsp;

namespace HADS
{
	public class CalSignals : LogicalMeasHW
	{
		// DiagMux selection ADC Scaling Constants - not all of these may be used in a given environment
		private const double DiagMuxCal4800ALCVoltageScaling = 3.15;	// From schematic
		private const int DiagMuxCal4800ALCLatchValue = 21;						// Frequency Ref Board 1.04	Code (not released as of August 17, 2012)
		/// <summary>
		/// Get 4800MHzCwCalPwrMon voltage - allows for de-tverting the 4.8GHz signal
		/// Used for drift-correction, but not for cal.
		/// Return a voltage
		/// </summary>
		[AnalogDebugTestpoint("Cal4800ALCDriveVolts")]
		public virtual double Cal4800ALCDriveVoltage
		{
			get
			{
				return ReadDiagADC(DiagMuxCal4800ALCLatchValue, DiagMuxCal4800ALCVoltageScaling);
			}
		}

		private const double DiagMuxCal4800DetVoltageScaling = 0.05319;	// From schematic
		private const int DiagMuxCal4800DetLatchValue = 20;					// Frequency Ref Board 1.04 code - September 2012
		/// <summary>
		/// Get 4800MHzCwCalPwrMon voltage - used to ALC the 4.8GHz signal
		/// Return a voltage
		/// </summary>
		[AnalogDebugTestpoint("Cal4800DetVolts")]
		public virtual double Cal4800DetVoltage
		{
			get
			{
				return ReadDiagADC(DiagMuxCal4800DetLatchValue, DiagMuxCal4800DetVoltageScaling);
			}
		}

		private const double DiagMuxCal50ALCVoltageScaling = 3.15;	// From schematic
		private const int DiagMuxCal50ALCLatchValue = 18;
        
		/// <summary>
		/// Get 50MHzCwCalALC Voltage - allows for de-tverting the 50MHz signal
		/// Used for drift-correction, but not for cal.
		/// Return a voltage
		/// </summary>
		[AnalogDebugTestpoint("Cal50ALCDriveVolts")]
		public virtual double Cal50ALCDriveVoltage
		{
			get
			{                
				return ReadDiagADC(DiagMuxCal50ALCLatchValue, DiagMuxCal50ALCVoltageScaling); 
			}
		}

		private const double DiagMuxCal50DetVoltageScaling = 1.0;	// From schematic
		// Not in Frequency Ref Board 1.04 for September 2012
		private const int DiagMuxCal50DetLatchValue = 17;
		/// <summary>
		/// Get 50MHzCwCalPwrMon voltage - used to ALC the 50MHz signal
		/// Return a voltage
		/// </summary>
		[AnalogDebugTestpoint("Cal50DetVolts")]
		public virtual double Cal50DetVoltage
		{
			get
			{
				return ReadDiagADC(DiagMuxCal50DetLatchValue, DiagMuxCal50DetVoltageScaling); 
			}		
		}

		// Get DC Voltage Sense Voltage - NOTE - DO NOT APPLY ANY SCALING VALUES!!!
		private const int DiagMuxCalDCSenseLatchValue = 23;		// Frequency Ref Board 1.04 code - September 2012
		[AnalogDebugTestpoint("CalDCSenseVolts")]
		public virtual double CalDCSenseVoltage
		{
			get
			{
				// Scaling is passed as 1.0 because the offset below has to be removed from raw
				// volts before any gain is applied.
				double level = ReadDiagADC(DiagMuxCalDCSenseLatchValue, 1.0);
				// Offset first, then gain. At 3.0 V raw the result is (3.0 - 2.546) * 5.6995,
				// about 2.59 V, and a raw reading of 2.546 V gives 0.
				level -= 2.546;             // remove 2.5V ADC bias drop  
				level *= 5.6995;            // 4.33V full scale
				return level; 
			}
		}
        
        // Get DC Drive Voltage Sense Voltage - NOTE - DO NOT APPLY ANY SCALING VALUES!!!
		private const int DiagMuxCalDCDriveLatchValue = 22;		// Frequency Ref Board 1.04 code - September 2012
        [AnalogDebugTestpoint("CalDCDriveVolts")]
        public virtual double CalDCDriveVoltage
        {
            get 
            {
                // Same order as the DC sense reading. Raw 3.0 V gives (3.0 - 2.542) * 5.6529,
                // about 2.59 V.
                double level = ReadDiagADC(DiagMuxCalDCDriveLatchValue, 1.0);
                level -= 2.542;             // remove 2.5V ADC bias drop
                level *= 5.6529;
                return	level;
            }
        }

        // Get 322.5 comb drive voltage
		private const int DiagMuxCal322CombLatchValue = 19;		// Frequency Ref Board 1.04	 and later code - September 2012
		private const double DiagMuxCal322CombScaling = 0.0061929;
		[AnalogDebugTestpoint("Cal322CombDriveVolts")]
		public virtual double Cal322CombDriveVoltage
		{
			get
			{
				return (ReadDiagADC(DiagMuxCal322CombLatchValue, DiagMuxCal322CombScaling));
			}
		}

		private const double DiagADCCountToVoltScaling = 0.00122073;	// Diagnostic ADC counts to volts
		/// <summary>
		/// Reads one diagnostic channel. The mux must be set before the ADC latch is read, so two
		/// readers sharing this mux must not interleave. Result = counts * 0.00122073 *
		/// scalingValue, e.g. 2048 counts at scaling 1.0 give about 2.5 V.
		/// </summary>
		private double ReadDiagADC(int diagMuxSelection, 
			double scalingValue)
		{
			// Select Diagnostic Channel to Read
			double value = 0.0f;
			uint diagChanVoltsInCounts = 0;
			DiagMuxLatch.Set(diagMuxSelection, false);
			DiagADCChan2Latch.Get(ref diagChanVoltsInCounts);
			value  = diagChanVoltsInCounts * DiagADCCountToVoltScaling;
			value *= scalingValue;
			return value;
		}

		public virtual int Cal322CombDriveLevel
		{
			get
			{
				int level = 0;
				if( (Cal322VGADriveLevelLatch != null) && Cal322VGADriveLevelLatch.Bound )
				{   Cal322VGADriveLevelLatch.Get(ref level);   }
				return level;
			}
			// Drives the latch to 0, waits 2 microseconds, then writes the new value, so every
			// change passes through zero. When the latch is null or unbound, a write does nothing
			// and a read returns 0.
			set
			{
				if( (Cal322VGADriveLevelLatch != null) && Cal322VGADriveLevelLatch.Bound )
				{
					Cal322VGADriveLevelLatch.Set(0, false);
					SystemTimer.Tarry(2e-6);
					Cal322VGADriveLevelLatch.Set(value, false);
				}
			}
		}
		private int m_Cal322CombDriveLevelTarget;
		public virtual int Cal322CombDriveLevelTarget	
		{
			get { return m_Cal322CombDriveLevelTarget; }
		}

		// 2011 code only
		public virtual int Cal50ALCDriveLevel
		{
			get
			{
				int level = 0;
				if( (Cal50ALCDriveLevelLatch != null) && Cal50ALCDriveLevelLatch.Bound )
				{   Cal50ALCDriveLevelLatch.Get(ref level);   }
				return level;			
			}
			// Unlike the other drive levels, this write goes straight to the new value without
			// first passing through zero.
			set
			{
				if( (Cal50ALCDriveLevelLatch != null) && Cal50ALCDriveLevelLatch.Bound )
				{
					Cal50ALCDriveLevelLatch.Set(value,
												false);
				}
			}
		}
		private int m_Cal50ALCDriveLevelTarget;
		public virtual int Cal50ALCDriveLevelTarget	
		{
			get { return m_Cal50ALCDriveLevelTarget; }
		}
		private int m_Cal4800ALCDriveLevelTarget;
		public virtual int Cal4800ALCDriveLevelTarget
		{
			get { return m_Cal4800ALCDriveLevelTarget; }
		}
		public virtual int Cal4800ALCDriveLevel
		{
			get
			{
				int level = 0;
				if( (Cal4800ALCDriveLevelLatch != null) && Cal4800ALCDriveLevelLatch.Bound )
				{   Cal4800ALCDriveLevelLatch.Get(ref level);   }
				return level;
			}
			// Same zero, wait, then write sequence as the 322 comb drive level.
			set 
			{
				if( (Cal4800ALCDriveLevelLatch != null) && Cal4800ALCDriveLevelLatch.Bound )
				{
					Cal4800ALCDriveLevelLatch.Set(0,
												  false);
					SystemTimer.Tarry(2e-6);
					Cal4800ALCDriveLevelLatch.Set(value,
												  false);
				}
			}
		}

		public virtual int CalDCDriveLevel
		{
			get
			{
				int level = 0;
				if( (CalDCDriveLevelLatch != null) && CalDCDriveLevelLatch.Bound )
				{   CalDCDriveLevelLatch.Get(ref level);   }
				return level;			
			}
			set
			{
				if( (CalDCDriveLevelLatch != null) && CalDCDriveLevelLatch.Bound )
				{
					// reset to zero just in case before you update to a new value
					CalDCDriveLevelLatch.Set(0, false);
					SystemTimer.Tarry(2e-6);
					CalDCDriveLevelLatch.Set(value, false);
				}
			}
		}
		private int m_CalDCDriveLevelTarget;
		public virtual int CalDCDriveLevelTarget	
		{	
			get { return m_CalDCDriveLevelTarget; }
		}
		
		#region CalSignal
		/////////////////////////////////////////////////////////////////////////////////
		//	CalSignal State (on/off) and Frequency
		public enum CalSignalTypes
		{
			CalNoSignal,					
			CalDC,							
			Cal50MHzCw,						
			Cal322MHzComb,					
			Cal4800MHzCw,					
			Cal50MHzCwECal,					
			Cal322MHzCombECal,				
			Cal322MHzCombForAlign,	
			CalWideBandNoiseSource,			
			CalWideBandNoiseSourceECal,		
			Cal4800Comb,					
			CalWideBandStepCal,				
			Cal300MHzCw,					
			Cal22pt5MHzComb,				
			CalToronado2StepCal,			
			CalWideBandCw,
			Cal300MHzCwEcal,	// 3600MHz/8400MHz tracking high-band accuracy check signal
   Wideband, Narrowband, Combined, Combined1, Combined2, Combined3, FW350MHZUWQDRIVE, // cal signals SignalPathRole selects; nothing above means them
   Off = CalNoSignal, // names SignalPathRole uses
  }
		private bool m_CalSignalState = false;
		private CalSignalTypes m_CalSignalSelection = CalSignalTypes.CalNoSignal;
		public CalSignalTypes CalSignalSelection
		{
			get	{	return m_CalSignalSelection;	}
			// The hardware is touched only when the signal is on. With the signal off, only the
			// selection is stored, and it takes effect on the next CalSignalState = true. m_sync
			// forces a hardware write even when the value is unchanged.
			set
			{	if( (m_CalSignalSelection != value) || (m_sync == true) )
				{	// if the state is already turned on, bring down both the old signal and turn on the new 
					if( CalSignalState == true ) 
					{	disableCalSignal(m_CalSignalSelection); 
						m_CalSignalSelection = value;
						enableCalSignal(m_CalSignalSelection);
						// The settling time queued is whatever the last control method stored in
						// CalSwitchSettlingTimeInMilliSecs, so it belongs to the signal just
						// enabled.
						HadsHardwareSettling.Instance.QueueSettlingTimemSec(CalSwitchSettlingTimeInMilliSecs );
					}
					else m_CalSignalSelection = value;
				}
			}
		}
		public virtual bool CalSignalState
		{	get	{	return m_CalSignalState;	}
			set
			{	if( (m_CalSignalState != value) ||  (m_sync == true)  )
				{	if( (m_CalSignalState = value) == true )
					{	enableCalSignal(CalSignalSelection); 
						HadsHardwareSettling.Instance.QueueSettlingTimemSec(CalSwitchSettlingTimeInMilliSecs );
					}
					else
					{	disableCalSignal(CalSignalSelection); 
						HadsHardwareSettling.Instance.QueueSettlingTimemSec(CalSwitchSettlingTimeInMilliSecs );
					}
				}
			}
		}

        private double m_CurrentTemperature;
        public virtual double CurrentTemperature		
        {	get	{	return m_CurrentTemperature;}	
            set
            {   if( m_CurrentTemperature != value )
                {   m_CurrentTemperature = value;    }
            }
        }
        private double m_Cal4800MHzAmplitudeTarget;
        public virtual double Cal4800MHzAmplitudeTarget	
        {	get	{	return (m_Cal4800MHzAmplitudeTarget + Cal4800TempCompensation);	}	
            set
            {   if( m_Cal4800MHzAmplitudeTarget != value )
                {   m_Cal4800MHzAmplitudeTarget = value;    }
            }
        }
        private double m_Cal50MHzAmplitudeTarget;
        public virtual double Cal50MHzAmplitudeTarget	
        {	get	{	return (m_Cal50MHzAmplitudeTarget);	}	
            set
            {   if( m_Cal50MHzAmplitudeTarget != value )
                {   m_Cal50MHzAmplitudeTarget = value;    }
            }
        }

        // for MCA 
		public double MeasuredDivideByNCalPower { get; set; }

		/// <summary>
		/// This is the 50 MHz target plus the nominal RFIO gain. When RFIOControl is not bound, no
		/// gain is added.
		/// </summary>
		public double Cal50MHzECalAmplitudeTarget	
        {	
			get	
			{	
					double val = Cal50MHzAmplitudeTarget;
					if( m_RFIOControl != null )
						val += m_RFIOControl.NominalRfioGainIndB;
					return val;
			}	
        }

        private double m_Cal4800TempAtTimeOfCal;
        public virtual double Cal4800Temperature		
        {	get	{	return m_Cal4800TempAtTimeOfCal;}	}
        private double m_Cal4800TempDrift;
        public virtual double Cal4800DriftDBperDegC
        {	get	{	return m_Cal4800TempDrift;}
            set
            {   if( m_Cal4800TempDrift != value )
                {   m_Cal4800TempDrift = value;    }
            }
        }
        /// <summary>
        /// This is (current - cal temp) * -drift. With current 50, cal temp 40 and drift 0.01
        /// dB/degC, the result is -0.1 dB.
        /// </summary>
        public virtual double Cal4800TempCompensation
        {	get	{	return ((this.CurrentTemperature - m_Cal4800TempAtTimeOfCal) * (-1.0 * this.Cal4800DriftDBperDegC));	}   }

        private double m_Cal50MHzTempAtTimeOfCal;
        public virtual double Cal50MHzTemperature         
        {	get	{	return m_Cal50MHzTempAtTimeOfCal;}	}
        private double m_Cal50MHzTempDrift; // dB per deg C
        public virtual double Cal50MHzDriftDBperDegC
        {	get	{	return m_Cal50MHzTempDrift;}
            set	{	m_Cal50MHzTempDrift = value; }
        }

		public CalSignals()
		{
			m_Cal4800MHzAmplitudeTarget = 45.0;
			m_Cal50MHzAmplitudeTarget = -25;	// After adding HM2607 by default, there is no need to add 3.7dB.  -28 is what we had + 3.7dB
			m_Cal4800TempDrift = 0;
			m_Cal4800TempAtTimeOfCal = 0;
			// The first drift assignment below is overwritten by the later one, so -0.00031 is the
			// value that holds.
			m_Cal50MHzTempAtTimeOfCal = 45.0; 
			m_Cal50MHzTempDrift = 0.0f; // dB per deg C
            m_Cal50ALCDriveLevelTarget = 2675;
			m_Cal50MHzTempDrift = -0.00031; // dB per deg C - temp compensation for RFIO Amp Gain and LO Feed Thru
			// Each control method overwrites this value, so it only lasts until the first enable
			// or disable call.
			m_CalSwitchSettlingTimeInMilliSecs = 8;	// 8ms settling time
		} // CalSignals::CalSignals

		private uint m_CalSwitchSettlingTimeInMilliSecs;
		public virtual uint CalSwitchSettlingTimeInMilliSecs
		{
			get { return m_CalSwitchSettlingTimeInMilliSecs; }
			set	{ m_CalSwitchSettlingTimeInMilliSecs = value; }
		}

		#endregion
		///////////////////////////////////////////////// turn individual signals off or on /////////////////////////////////////////////
		#region Cal Signal Control Methods 
		/// <summary>
		/// Provides the functionality for turning a Cal Signal on or off, depending on the value of the "state" argument
		/// </summary>
		/// <param name="state">true means Turn On the Signal, false means Turn Off the Signal</param>
		protected virtual void cal50MHzCwControl(bool state) 
		{   // this latch sets dedicated switch to route 50 MHz source into the instrument. 
			// For wideband options, this latch is used to route out a 22.5 MHz Square Wave comb
			if (state) Cal50Or322SwitchLatch.Set(1, false);
			else       Cal50Or322SwitchLatch.Set(0, false);
			CalSwitchSettlingTimeInMilliSecs = 8;
		}
		public Latch Cal4800AmpPwrLatch;
		public Latch Cal4800Switch0Latch;
		public Latch Cal4800Switch1Latch;
		public Latch Cal4800ALCDriveLevelLatch;
		public Latch DiagMuxLatch;					
		public Latch DiagADCChan2Latch;
		public Latch Cal50ALCDriveLevelLatch;
		public Latch Cal322VGADriveLevelLatch;		
		public Latch Cal50Or322SwitchLatch;
		public Latch CalDCDriveLevelLatch;
		protected BasicSwitch m_ECalSwitch = null;		// initialized in Bind(HardwareManager hwMgr)
		protected BasicSwitch m_Cal322AmpSwitch = null;	// initialized in Bind(HardwareManager hwMgr)
		protected RFIOControl m_RFIOControl = null;	// initialized in Bind(HardwareManager hwMgr)
		protected SignalRouting m_Ecal50MhzCwSignal = null; // initialized in Bind(HardwareManager hwMgr)
		protected virtual void cal300MHzCwControl(bool state) 
		{
			if( state ) 
			{	if( m_Cal322AmpSwitch != null )
					m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
				Cal322CombDriveLevel = 0x800;
			}
			else
			{	if( m_Cal322AmpSwitch != null )
					m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
				Cal322CombDriveLevel = 0;
			}
			CalSwitchSettlingTimeInMilliSecs = 8;
		}

		// In Q420 1.5GHz Path to ECal via Aput2 Switch0 
		protected virtual void cal300MHzCwEcalControl(bool state) 
		{   PhysicsTrace.Trace(TraceEventType.Critical, "CalSignals::cal300MHzCwEcalControl: Please upgrade your Reference board"); }

		// 322MHzComb is in 'standard' cals slot 1379MHz, on front panel
		protected virtual void cal322MHzCombControl(bool state) 
		{
			if( state ) 
			{	if( m_Cal322AmpSwitch != null )
					m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
				Cal322CombDriveLevel = 0x800;
			}
			else
			{	if( m_Cal322AmpSwitch != null )
					m_Cal322AmpSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
				Cal322CombDriveLevel = 0;
			}
			CalSwitchSettlingTimeInMilliSecs = 8;
		}
		// The following 4 control methods are different in hardware, so use hardware 'switch'

		// the 4800MHz lives in 'standard' cals slot, on CalSourceSwitch PCB
		protected virtual void cal4800MHzCwControl(bool state) 
		{
			if( state ) 
			{   Cal4800AmpPwrLatch.Set(1, false);
				Cal4800Switch0Latch.Set(1, false);
				Cal4800Switch1Latch.Set(1, false);
			}
			else
			{   Cal4800AmpPwrLatch.Set(0, false);
				Cal4800Switch0Latch.Set(0, false);
				Cal4800Switch1Latch.Set(0, false);
			}
            // The 4800 MHz path gets 100 ms of settling, against 8 ms for the others.
            CalSwitchSettlingTimeInMilliSecs = 100;
		}

		// In Q420 falls back into the cal1GHz slot, on front panel
		protected virtual void cal322MHzCombECalControl(bool state) 
		{   PhysicsTrace.Trace(TraceEventType.Critical, "CalSignals::cal322MHzCombECalControl: FreqRef P1 does not support routing 322.5 MHz Comb to ECal port"); }

		// In Q420 falls back into the cal300MHz slot, on front panel
		protected virtual void cal322MHzCombForAlignControl(bool state) 
		{   PhysicsTrace.Trace(TraceEventType.Critical, "CalSignals::cal322MHzCombForAlignControl: FreqRef P1 does not support routing 322.5 MHz Comb to ECal port"); }

		// Wideband Options Control methods 
		protected virtual void calWideBandStepCalControl(bool state)    // Wideband option signal
		{   PhysicsTrace.Trace(TraceEventType.Critical, "CalSignals::calWideBandStepCalControl: Please upgrade your Reference board"); }

		protected virtual void calToronado2StepCalControl(bool state)   // Wideband option signal
		{   PhysicsTrace.Trace(TraceEventType.Critical, "CalSignals::calToronado2StepCalControl: Please upgrade your Reference board"); }

		protected virtual void calWideBandCwControl(bool state)         // Wideband option signal
		{   PhysicsTrace.Trace(TraceEventType.Critical, "CalSignals::calWideBandCwControl: Please upgrade your Reference board"); }
		#endregion	//Cal Signal Control Methods

		#region Initialization and Drift traces
		/// <summary>
		/// Each branch sets CalSwitchSettlingTimeInMilliSecs, and CalNoSignal sets it to 0. Types
		/// with no case here, such as CalDC, leave the previous value in place.
		/// </summary>
		protected virtual void enableCalSignal(CalSignalTypes whichCalSignal)
		{
			switch(whichCalSignal)
			{
				case CalSignalTypes.CalNoSignal	:
					CalSwitchSettlingTimeInMilliSecs = 0;
					break;
				case CalSignalTypes.Cal50MHzCw :
					cal50MHzCwControl(true);		
					break;

				case CalSignalTypes.Cal300MHzCw:
					cal300MHzCwControl(true);
					break;

				case CalSignalTypes.Cal322MHzComb:
					cal322MHzCombControl(true);
					break;

				case CalSignalTypes.Cal4800MHzCw	:
					cal4800MHzCwControl(true);		
					break;

				case CalSignalTypes.Cal322MHzCombECal:
					cal322MHzCombECalControl(true);
					break;

				case CalSignalTypes.Cal50MHzCwECal:
					// m_Ecal50MhzCwSignal comes from Bind, and this case does nothing when it is
					// null.
					if( m_Ecal50MhzCwSignal != null )
					{	m_Ecal50MhzCwSignal.EnableRoute(true);
						CalSwitchSettlingTimeInMilliSecs = (uint)m_Ecal50MhzCwSignal.SettlingInMillisecs;
					}
					break;

				case CalSignalTypes.Cal322MHzCombForAlign:
					cal322MHzCombForAlignControl(true);
					break;

				case CalSignalTypes.CalWideBandStepCal:
					calWideBandStepCalControl(true);
					break;

				case CalSignalTypes.CalToronado2StepCal:
					calToronado2StepCalControl(true);
					break;

				case CalSignalTypes.CalWideBandCw:
					calWideBandCwControl(true);
					break;

				case CalSignalTypes.Cal300MHzCwEcal:
					cal300MHzCwEcalControl(true);
					break;
			}
		}

		protected virtual void disableCalSignal(CalSignalTypes whichCalSignal)
		{
			switch(whichCalSignal)
			{
				case CalSignalTypes.CalNoSignal	:
					CalSwitchSettlingTimeInMilliSecs = 0;
					break;
				case CalSignalTypes.Cal50MHzCw :
					cal50MHzCwControl(false);	
					break;

				case CalSignalTypes.Cal300MHzCw:
					cal300MHzCwControl(false);
					break;

				case CalSignalTypes.Cal322MHzComb:
					cal322MHzCombControl(false);
					break;
				case CalSignalTypes.Cal4800MHzCw	:
					cal4800MHzCwControl(false);	
					break;
		
				case CalSignalTypes.Cal322MHzCombECal:
					cal322MHzCombECalControl(false);
					break;

				case CalSignalTypes.Cal50MHzCwECal:
					if( m_Ecal50MhzCwSignal != null )
					{	m_Ecal50MhzCwSignal.EnableRoute(false);
						CalSwitchSettlingTimeInMilliSecs = (uint)m_Ecal50MhzCwSignal.SettlingInMillisecs;
					}
					break;
		
				case CalSignalTypes.Cal322MHzCombForAlign:
					cal322MHzCombForAlignControl(false);
					break;

				case CalSignalTypes.CalWideBandStepCal:
					calWideBandStepCalControl(false);	
					break;
		
				case CalSignalTypes.CalToronado2StepCal:
					calToronado2StepCalControl(false);	
					break;
		
				case CalSignalTypes.CalWideBandCw:
					calWideBandCwControl(false);
					break;

				case CalSignalTypes.Cal300MHzCwEcal:
					cal300MHzCwEcalControl(false);
					break;
			}
		}
		#endregion

		#region Hardware binding
		/// <summary>
		/// All the latch fields must already be assigned before this runs, because each one is
		/// bound here. The hardware lookups use "as", so a missing or wrong-typed item leaves its
		/// field null.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{   // bind latches
			Cal4800AmpPwrLatch.Bind(hwMgr);
			Cal4800Switch0Latch.Bind(hwMgr);
			Cal4800Switch1Latch.Bind(hwMgr);
			Cal4800ALCDriveLevelLatch.Bind(hwMgr);
			DiagMuxLatch.Bind(hwMgr);
			DiagADCChan2Latch.Bind(hwMgr);
			Cal50ALCDriveLevelLatch.Bind(hwMgr);			
			Cal322VGADriveLevelLatch.Bind(hwMgr);			
			Cal50Or322SwitchLatch.Bind(hwMgr);
		
			CalDCDriveLevelLatch.Bind(hwMgr);

			m_ECalSwitch = hwMgr.GetHardware("ECalSwitch") as BasicSwitch;
			m_Cal322AmpSwitch = hwMgr.GetHardware("Cal322AmpSwitch") as BasicSwitch;
			m_RFIOControl = hwMgr.GetHardware("RFIOControl") as RFIOControl;
			m_Ecal50MhzCwSignal = hwMgr.GetHardware("ECal50MHzCwSignal") as SignalRouting;

			// CalibratorLevel50MHz file
			{	var file = AlignDataFactory.Instance.GetCalFile("CalibratorLevel50MHz") as BasicCalFile;
				if (file != null) file.ItemChanged += CalibratorLevel50MHzRowChanged;
			}
			// CalibratorLevel4800MHz file
			{	var file = AlignDataFactory.Instance.GetCalFile("CalibratorLevel4800MHz") as BasicCalFile;
				if (file != null) file.ItemChanged += CalibratorLevel4800MHzRowChanged;
			}
			// ReferenceMiscellaneous file
			{	var file = AlignDataFactory.Instance.GetCalFile("ReferenceMiscellaneous") as BasicCalFile;
				if (file != null) file.ItemChanged += ReferenceMiscellaneousRowChanged;
			}
			// CalibratorTempDrift file 4800 MHz
			{	var file = AlignDataFactory.Instance.GetCalFile("CalibratorTempDrift4800MHz") as BasicCalFile;
				if (file != null) file.ItemChanged += CalibratorTempDrift4800MHzRowChanged;
			}
			// CalibratorTempDrift file 50 MHz
			{	var file = AlignDataFactory.Instance.GetCalFile("CalibratorTempDrift50MHz") as BasicCalFile;
				if (file != null) file.ItemChanged += CalibratorTempDrift50MHzRowChanged;
			}
			// SystemTemperature file 
			{	var file = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as BasicCalFile;
				if (file != null) file.ItemChanged += SystemTemperatureRowChanged;
			}
		} //CalSignals::Bind

		public override void Init()
		{
			// m_sync forces each setter below to write to the hardware even when the stored value
			// already matches. It must be cleared again afterwards.
			m_sync = true;
			CalSignalSelection = CalSignalTypes.CalNoSignal;
			Cal322CombDriveLevel = 0;			// latch it, since we know we're talking to the hardware properly
			Cal50ALCDriveLevel = Cal50ALCDriveLevelTarget;
			Cal4800ALCDriveLevel = Cal4800ALCDriveLevelTarget;
			CalDCDriveLevel = CalDCDriveLevelTarget;
			m_sync = false;
		}
		#endregion hardware binding

		#region Align File handling
		private void CalibratorLevel50MHzRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int row = e.Index;
			double val = e.Value;
			switch(row)
			{
				case (int)CalFiles.CalibratorLevel50MHzFile.eCalLevel50MHz.ALCDriveLevel:
					// This stores the target and also writes it to the hardware right away.
					m_Cal50ALCDriveLevelTarget = (int)val;
					Cal50ALCDriveLevel = m_Cal50ALCDriveLevelTarget;
					break;
				case (int)CalFiles.CalibratorLevel50MHzFile.eCalLevel50MHz.Amplitude:
					Cal50MHzAmplitudeTarget = val;
					break;
				case (int)CalFiles.CalibratorLevel50MHzFile.eCalLevel50MHz.Temperature:
					m_Cal50MHzTempAtTimeOfCal = val;
					break;
			}
		}

		private void CalibratorLevel4800MHzRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int row = e.Index;
			double val = e.Value;
			switch(row)
			{
				case (int)CalFiles.CalibratorLevel4800MHzFile.eCalLevel4800MHz.ALCDriveLevel:
					m_Cal4800ALCDriveLevelTarget = (int)val;
					Cal4800ALCDriveLevel = m_Cal4800ALCDriveLevelTarget;
					break;
				case (int)CalFiles.CalibratorLevel4800MHzFile.eCalLevel4800MHz.Amplitude:
					Cal4800MHzAmplitudeTarget = val;
					break;
				case (int)CalFiles.CalibratorLevel4800MHzFile.eCalLevel4800MHz.Temperature:
					m_Cal4800TempAtTimeOfCal = val;
					break;
			}
		}

        private void ReferenceMiscellaneousRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int row = e.Index;
            // The value is truncated to int before it is used as a drive level.
            int value = (int)e.Value;
            switch (row)
            {
                case (int)CalFiles.ReferenceMiscellaneousFile.eReferenceMiscellaneous.DC322Level:
                    m_CalDCDriveLevelTarget = value;
                    CalDCDriveLevel = m_CalDCDriveLevelTarget;
                    break;
                case (int)CalFiles.ReferenceMiscellaneousFile.eReferenceMiscellaneous.Comb322Level:
                    m_Cal322CombDriveLevelTarget = value;
                    Cal322CombDriveLevel = m_Cal322CombDriveLevelTarget;
                    break;
            }
        }	// ReferenceMiscellaneousRowChanged

		private void CalibratorTempDrift4800MHzRowChanged(object send, CalFileChangedEventArgs e)
		{
			int row = e.Index;
			switch(row)
			{
				case (int)CalFiles.CalibratorTempDrift4800MHzFile.eCalTempDrift4800MHz.Drift:
					Cal4800DriftDBperDegC = (double)e.Value;	
					break;
			}
		}	// CalibratorTempDrift4800MHzRowChanged

		private void CalibratorTempDrift50MHzRowChanged(object send, CalFileChangedEventArgs e)
		{
			int row = e.Index;
			switch(row)
			{
				case (int)CalFiles.CalibratorTempDrift50MHzFile.eCalTempDrift50MHz.Drift:
					Cal50MHzDriftDBperDegC = (double)e.Value;	
					break;
			}
		}	// CalibratorTempDrift50MHzRowChanged

        private void SystemTemperatureRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int row = e.Index;
            double val = e.Value;
            switch( row )
            {
                case (int)CalFiles.SystemTemperatureFile.eSystemTemperature.LocalTemperature:
                    // Setting this changes Cal4800MHzAmplitudeTarget through the temperature
                    // compensation.
                    CurrentTemperature = val;
                    break;
            }
        }	// SystemTemperatureRowChanged
		#endregion align file finder	
	} // CalSignals
}// HADS
