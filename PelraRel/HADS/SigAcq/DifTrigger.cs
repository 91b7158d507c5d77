/*
 * Drives a set of latches that select, invert and qualify the sources of the sweep trigger, sweep
 * arm, gate trigger and gate arm signals, plus two external trigger level DACs. Bind attaches each
 * latch to the hardware manager and looks up an optional burst carrier trigger. Init then writes
 * zero to the latches, so Bind must run before Init and before any setter. SetupTrigger maps a
 * SacqTriggerConfig onto a mux selection, a polarity and a level, then writes the full set of
 * sweep trigger and arm latches through per-latch setters. Those setters read the latch back and
 * write only when the value differs. Subclasses override Bind, Init, the level conversion and the
 * trigger routing.
 */
namespace HADS.SigAcq
{
	using PelraRel.Physics;
	
	public class DifTrigger : LogicalMeasHW
	{
    	/// <summary>
    	/// Trigger Configuration Option Control
    	/// </summary>
		public enum DifQualMux
		{
			/// <summary>
			/// Qualifier source selections; NoQual (0) is the value that Init and SetupTrigger
			/// write to the qualifier muxes.
			/// </summary>
			NoQual = 0,
			ExtTrig1,
			ExtTrig2
		}

    	/// <summary>
    	/// Trigger Configuration Option Control
    	/// </summary>
		public enum DifTrigMux
		{						   
			/// <summary>
			/// The numeric values 0 to 8 are written straight to the mux latches, and SetupTrigger
			/// adds 8 (the value of Settled) to a selection in the no-sync route, so the member
			/// order must not change.
			/// </summary>
			Off = 0,
			ExtTrig1,
			ExtTrig2,
			CardTrig1,
			CardTrig2,
			LineTrig,
			AnalogIfTrig,
            InterpAlignTrig,
            Settled
            
		}

    	/// <summary>
    	/// Trigger Configuration Option Control
    	/// </summary>
		public enum DifOutputSignal
		{
			SweepTrig = 0,
			SweepArm,
			GateTrig,
			GateArm
		}

    	/// <summary>
    	/// Trigger Configuration External Trigger DAC values 
    	/// </summary>
		public enum ExtTrigDac
		{
			/// <summary>
			/// These bounds match the 0x00 to 0xFF clamp in SetExtTrigLevel, though the clamp uses
			/// literals rather than these members.
			/// </summary>
			MinExtTrigDacVal = 0x00,
			MaxExtTrigDacVal = 0xFF,
		}

    	/// <summary>
    	/// Trigger External  port enumeration
    	/// </summary>
		public enum ExtTrigPort
		{
			/// <summary>
			/// The values 1 and 2 are the same numbers that SetupTrigger passes as the index to
			/// SetExtTrigger for each port.
			/// </summary>
			ExtTrig1 = 1,
			ExtTrig2,
		}


		//***************************************************************************
		// Bindings
		//***************************************************************************
		public Latch ml_ExtTrigLevel1;
		/// <summary>
		/// The per-port external level latches hold the clamped 0 to 255 count from
		/// SetExtTrigLevel; Bind and Init skip them when they are unassigned.
		/// </summary>
		public Latch ml_ExtTrigLevel2;
		public Latch ml_ExtSweepTrigMux;
		public Latch ml_ExtSweepTrigInv;
		public Latch ml_ExtSweepTrigQualMux;
		public Latch ml_ExtSweepTrigQualInv;
		public Latch ml_ExtSweepArmMux;
		public Latch ml_ExtSweepArmInv;
		public Latch ml_ExtSweepArmQualMux;
		public Latch ml_ExtSweepArmQualInv;
	
		public Latch ml_ExtGateArmMux;
		public Latch ml_ExtGateArmInv;
		public Latch ml_ExtGateArmQualMux;
		public Latch ml_ExtGateArmQualInv;

		public Latch ml_ExtGateTrigMux;
		public Latch ml_ExtGateTrigInv;
		public Latch ml_ExtGateTrigQualMux;
		public Latch ml_ExtGateTrigQualInv;
		/// <summary>
		/// Looked up by name in Bind and left null when no matching object exists; in that case the
		/// RF burst level and reset helpers do nothing.
		/// </summary>
		private SABurstCarrierTrigger m_BurstCarrierTrigger;

		//***************************************************************************
    	///<summary>
    	/// Constructor
    	/// Initializes the burst carrier trigger to null
    	///</summary>
		//***************************************************************************
		public DifTrigger()
		{
			m_BurstCarrierTrigger = null;
		}

		//***************************************************************************
		public override void Bind
		//***************************************************************************
        (
		    HardwareManager hwMgr          // I [esp_hw_mgr.m] - hardware manager			
			)
		{	
			// The `as` cast yields null when the named hardware is missing or of another type,
			// which the burst helpers check for.
			m_BurstCarrierTrigger = hwMgr.GetHardware("BurstCarrierTrigger") as SABurstCarrierTrigger;
			// The mux, invert and qualifier latches are bound without a null check, so each must
			// be assigned before Bind; only the two level latches are optional.
			ml_ExtSweepTrigMux.Bind(hwMgr);
			ml_ExtSweepArmMux.Bind(hwMgr);                                              
            ml_ExtGateTrigMux.Bind(hwMgr);
			ml_ExtGateArmMux.Bind(hwMgr);
                                        
			ml_ExtSweepTrigInv.Bind(hwMgr);
			ml_ExtSweepArmInv.Bind(hwMgr);
            ml_ExtGateTrigInv.Bind(hwMgr);
			ml_ExtGateArmInv.Bind(hwMgr);
                                      
			if(ml_ExtTrigLevel1 != null)			
			{
			    ml_ExtTrigLevel1.Bind(hwMgr);
			}

			if(ml_ExtTrigLevel2 != null)
			{
			    ml_ExtTrigLevel2.Bind(hwMgr);
			}

			ml_ExtSweepTrigQualMux.Bind(hwMgr);
			ml_ExtSweepArmQualMux.Bind(hwMgr);

			ml_ExtGateTrigQualMux.Bind(hwMgr);
			ml_ExtGateArmQualMux.Bind(hwMgr);
                                        
			ml_ExtSweepTrigQualInv.Bind(hwMgr);
			ml_ExtSweepArmQualInv.Bind(hwMgr);
			ml_ExtGateArmQualInv.Bind(hwMgr);
			ml_ExtGateTrigQualInv.Bind(hwMgr);
		}

        //***************************************************************************
		public override  void Init()
		//***************************************************************************
        {				
			// Zero is DifTrigMux.Off for the four source muxes, so after Init no sweep or gate
			// source is selected.
			ml_ExtSweepTrigMux.Set((ushort)0, false);
			ml_ExtSweepArmMux.Set((ushort)0, false);
                                      
            ml_ExtGateTrigMux.Set((ushort)0, false);
            ml_ExtGateArmMux.Set((ushort)0, false);
                                          
			ml_ExtSweepTrigInv.Set((byte)0, false);
			ml_ExtSweepArmInv.Set((byte)0, false);
                                              
            ml_ExtGateTrigInv.Set((byte)0, false);
            ml_ExtGateArmInv.Set((byte)0, false);
                                                                                                    
			if(ml_ExtTrigLevel1 != null)
			{
			    ml_ExtTrigLevel1.Set((ushort)0, false);
			}
			if(ml_ExtTrigLevel2 != null)
			{
			    ml_ExtTrigLevel2.Set((ushort)0, false);
			}
                       
			// Zero here is DifQualMux.NoQual, leaving all four signals unqualified.
			ml_ExtSweepTrigQualMux.Set((ushort)0, false);
			ml_ExtSweepArmQualMux.Set((ushort)0, false);
                      
			ml_ExtGateTrigQualMux.Set((ushort)0, false);
			ml_ExtGateArmQualMux.Set((ushort)0, false);
                                                
			ml_ExtSweepTrigQualInv.Set((byte)0, false);
			ml_ExtSweepArmQualInv.Set((byte)0, false);
			ml_ExtGateTrigQualInv.Set((byte)0, false);
			ml_ExtGateArmQualInv.Set((byte)0, false);
		}

	
		//***************************************************************************
		public virtual bool SetupTrigger
		//***************************************************************************
		(
			SacqTriggerConfig trigger 
		)
		{
			// Returns false only for a TriggerType the switch does not handle; even then the latch
			// writes after the switch still run, with the sweep trigger mux left at Off.
			bool rv = true;		// Return value
			// The arm mux stays Off unless a settled request routes it to Settled below.
			DifTrigMux sweepArmMux = DifTrigMux.Off;
			DifTrigMux sweepTrigMux = DifTrigMux.Off;

			// The burst carrier DAC is reset for every source except analog IF, whose level is
			// written in the switch. DemodAlign with an analog IF sync mode is not part of this
			// test, so for it the DAC is reset and then set again.
			if((trigger.TriggerType == TriggerSource.AnalogIfTrigger) || ((trigger.TriggerType == TriggerSource.FrameSync) && (trigger.FrameSyncMode == PeriodTrigSyncSource.AnalogIfTrigger)))
			{
				// Do not reset burst trigger, it is set up below
			}
			else
			{
				ResetRFBCT();
			}
			// Each case picks the sweep trigger mux source and its polarity; the external sources
			// also load their level DAC, and analog IF inverts the requested slope.
			switch(trigger.TriggerType)
			{		
				case TriggerSource.Freerun:
					// we'll use the internal line trigger
					sweepTrigMux = DifTrigMux.LineTrig;
					// Freerun needs no level or port setup; only the polarity is applied.
					SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
				break;

				case TriggerSource.ExternalTrigger2:
					sweepTrigMux = DifTrigMux.ExtTrig2;
					SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
					SetExtTrigLevel(ExtTrigPort.ExtTrig2, trigger.TriggerLevel);
					// The port number is passed as the index, with enable and termination both 0.
					// The base SetExtTrigger is empty, so only subclasses act on this call.
					SetExtTrigger(2, 0, 0);
				break;

				case TriggerSource.ExternalTrigger1:		
					sweepTrigMux = DifTrigMux.ExtTrig1;
					SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
					SetExtTrigLevel(ExtTrigPort.ExtTrig1, trigger.TriggerLevel);
					SetExtTrigger(1, 0, 0);
				break;
			
				case TriggerSource.AnalogIfTrigger:				
					sweepTrigMux = DifTrigMux.AnalogIfTrig;
					// The analog IF path writes the opposite of TriggerSlopeInvert, so false here
					// writes 1 to the invert latch.
					SetSweepTriggerPolarity(!trigger.TriggerSlopeInvert);
					SetRFBurstTrigLevel(trigger.TriggerLevel);
				break;

				
				case TriggerSource.FrameSync:
                case TriggerSource.DemodAlign:
					// A FrameSyncMode not listed below leaves the mux at Off while the method
					// still returns true.
					switch(trigger.FrameSyncMode)
					{
						// Frame sync from an external input loads the level, but unlike the direct
						// external cases it does not call SetExtTrigger.
						case PeriodTrigSyncSource.ExternalTrigger2:								
							sweepTrigMux = DifTrigMux.ExtTrig2;
							SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
							SetExtTrigLevel(ExtTrigPort.ExtTrig2, trigger.TriggerLevel);
						break;

						case PeriodTrigSyncSource.ExternalTrigger1:						
							sweepTrigMux = DifTrigMux.ExtTrig1;
							SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
							SetExtTrigLevel(ExtTrigPort.ExtTrig1, trigger.TriggerLevel);
						break;
					
						case PeriodTrigSyncSource.AnalogIfTrigger:						
							sweepTrigMux = DifTrigMux.AnalogIfTrig;
							SetSweepTriggerPolarity(!trigger.TriggerSlopeInvert);
							SetRFBurstTrigLevel(trigger.TriggerLevel);
						break;

						case PeriodTrigSyncSource.CurrentCardCage:
							// The shared card cage value maps None, or any value it does not
							// handle, to Off.
							sweepTrigMux = GetSharedTrigger(trigger.CurrentCardCageTrigger);
							SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
							break;
					}
				break;
				
				// MidscanAlign keeps the mux at Off and still returns true.
				case TriggerSource.MidscanAlign:
					// do nothing
				break;
					
				case TriggerSource.CardTrig1:
					// The card trigger sources set only the mux and the polarity.
					sweepTrigMux = DifTrigMux.CardTrig1;
					SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);				
				break;
					
				case TriggerSource.CardTrig2:
					sweepTrigMux = DifTrigMux.CardTrig2;
					SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
				break;

				default:
				rv = false;
				break;
			}

			// If trigger type is toronado and we are apply a settled or H/W startup, route Settled signal to toronado's frame syncTrigger
			ushort sweepTrigMuxSettled = (ushort) sweepTrigMux;

			// In the no-sync route, a settled request is folded into the trigger mux value by
			// adding 8 and the arm mux stays Off; for example, ExtTrig1 (1) becomes 9 and LineTrig
			// (5) becomes 13. In every other route the arm mux is set to Settled instead.
			if(trigger.TriggerControlRoute == SacqTriggerConfig.TriggerControlRouteType.ToronadoTriggerNoSync)
			{
				if(trigger.UseSettled == true)
				{
					sweepTrigMuxSettled += 8;
				}
			}
			else
			{
				if(trigger.UseSettled == true)
				{
					sweepArmMux = DifTrigMux.Settled;
				}
			}

			// All seven sweep latches are written on every call, with the qualifiers and the arm
			// inversion cleared to 0, so earlier values in these latches do not survive a new
			// setup.
			SetSweepTrigMux(sweepTrigMuxSettled);
			SetSweepTrigQualMux(0); 
			SetSweepTrigQualInv(0);
			SetSweepArmMux((ushort)sweepArmMux);
			SetSweepArmInv(0);                 
			SetSweepArmQualMux(0);
			SetSweepArmQualInv(0);

			return rv;
		}

		//***************************************************************************
		public virtual void ReleaseInvertedSettled
		//***************************************************************************

		(

		)
		{
			// Clears only the sweep trigger qualifier invert latch, to the same 0 that
			// SetupTrigger writes.
			SetSweepTrigQualInv(0);
		}


		//***************************************************************************
		public virtual void SetupGateArmSignal
		//***************************************************************************
		(
			ushort sigSel,
			byte   sigInv, 
			ushort qualSel, 
			byte   qualInv 
		)
		{
			
			// The values go straight to the four gate arm latches without range checks, and each
			// setter skips its write when the latch already holds the value.
			SetGateArmMux(sigSel);
			SetGateArmInv(sigInv);
			SetGateArmQualMux(qualSel);
			SetGateArmQualInv(qualInv);
		}
		
		//***************************************************************************
		public virtual void SetupGateTrigSignal
		//***************************************************************************
		(
			ushort sigSel, 
			byte   sigInv, 
			ushort qualSel, 
			byte   qualInv 
		)
		{
			// Same pattern as the gate arm setup, applied to the four gate trigger latches.
			SetGateTrigMux(sigSel);
			SetGateTrigInv(sigInv);
			SetGateTrigQualMux(qualSel);
			SetGateTrigQualInv(qualInv);
		}				    

		//***************************************************************************
		public virtual void SetExtTrigLevel
		//***************************************************************************
		(
			ExtTrigPort port,
			double      Volts
		)
		{
			ushort trigLevel = 0;
			// Worked example with the base conversion: 1.0 V gives 25.5 + 127.5 + 0.5 = 153.5,
			// truncated to 153. Results outside 0 to 255 are clamped, so -10 V gives -127, which
			// becomes 0.
			int dacVal = VoltsToExtTrigDacVal(Volts);  // convert Volts to Dac value

			if(dacVal < 0 )
				dacVal = 0;
			else if(dacVal > 0xff)
				dacVal = 0xff;
            
			// A port value other than the two members writes nothing; the chosen level latch is
			// read first and written only when the count changes.
			switch(port)
			{
				case ExtTrigPort.ExtTrig1:
					ml_ExtTrigLevel1.Get(ref trigLevel); 			
					if(trigLevel != (ushort)dacVal)
						ml_ExtTrigLevel1.Set((ushort)(dacVal), false);
					break;

				case ExtTrigPort.ExtTrig2:
					ml_ExtTrigLevel2.Get(ref trigLevel);			
					if(trigLevel != (ushort)dacVal)
						ml_ExtTrigLevel2.Set((ushort)(dacVal), false);
					break;
			}
		}

		//***************************************************************************
		public virtual void SetSweepTriggerPolarity 
		//***************************************************************************
		(
			bool invert   // I (FALSE) NON-INVERT to SweepTrig,  
						  //	(TRUE) INVERT to SweepTrig
		)
		{
			byte      Invert;
			
			if(invert == true)
				Invert = 1;
			else
				Invert = 0;
			
			// Goes through SetSweepTrigInv, so an unchanged polarity causes no latch write.
			SetSweepTrigInv(Invert);		
		}


		//***************************************************************************
		public virtual void SetGateTriggerPolarity
		//***************************************************************************
		(
			bool invert   // I TRUE  = INVERT to GateTrig,  
						  //  FALSE = NON-INVERT to GateTrig
		)
		{
			byte      Invert;
			
			if(invert == true)
				Invert = 1;
			else
				Invert = 0;
			
			SetGateTrigInv(Invert);		
		}

		#region latch variables
		//***************************************************************************
		public virtual void SetSweepTrigMux
		//***************************************************************************
		(
			ushort value
		)
		{
			// Reads the latch into a zero-initialised local and writes only when the requested
			// value differs. Every setter in this region follows this pattern, which relies on Get
			// reporting the current latch content.
			ushort trigMux = 0;
			ml_ExtSweepTrigMux.Get(ref trigMux);
			if(trigMux != value)
				ml_ExtSweepTrigMux.Set(value,false);
		}


		//***************************************************************************
		public virtual void SetSweepTrigInv
		//***************************************************************************
		(
			byte value
		)
		{
			byte trigInv = 0;
			ml_ExtSweepTrigInv.Get(ref trigInv);
			if(trigInv != value)
				ml_ExtSweepTrigInv.Set(value,false);	
		}

		//***************************************************************************
		public virtual void SetSweepTrigQualMux
		//***************************************************************************
		(
			ushort value
		)
		{   
			ushort qualMux = 0;
			ml_ExtSweepTrigQualMux.Get(ref qualMux);
			if(qualMux != value)
				ml_ExtSweepTrigQualMux.Set(value,false);
		}

		//***************************************************************************
		public virtual void SetSweepTrigQualInv
		//***************************************************************************
		(
			byte value
		)
		{
			byte qualInv = 0;
			ml_ExtSweepTrigQualInv.Get(ref qualInv);
			if(qualInv != value)
				ml_ExtSweepTrigQualInv.Set(value,false);
		}

		//***************************************************************************
		public virtual void SetSweepArmMux
		//***************************************************************************
		(
			ushort value
		)
		{
			ushort armMux = 0;
			ml_ExtSweepArmMux.Get(ref armMux);
			if(armMux != value)
				ml_ExtSweepArmMux.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetSweepArmInv
		//***************************************************************************
		(
			byte value
		)
		{
			byte armInv = 0;
			ml_ExtSweepArmInv.Get(ref armInv);
			if(armInv != value)
				ml_ExtSweepArmInv.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetSweepArmQualMux
		//***************************************************************************
		(
			ushort value
		)
		{
			ushort qualMux = 0;
			ml_ExtSweepArmQualMux.Get(ref qualMux);
			if(qualMux != value)
				ml_ExtSweepArmQualMux.Set(value, false);
		}


		//***************************************************************************
		public virtual void SetSweepArmQualInv
		//***************************************************************************
		(
			byte value
		)
		{
			byte qualInv = 0;
			ml_ExtSweepArmQualInv.Get(ref qualInv);
			if(qualInv != value)
				ml_ExtSweepArmQualInv.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetGateTrigMux
		//***************************************************************************
		(
			ushort value
		)
		{
			ushort gateTrigMux = 0;
			ml_ExtGateTrigMux.Get(ref gateTrigMux);
			if(gateTrigMux != value)
				ml_ExtGateTrigMux.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetGateTrigInv
		//***************************************************************************
		(
			byte value
		)
		{
			byte gateTrigInv = 0;
			ml_ExtGateTrigInv.Get(ref gateTrigInv);
			if(gateTrigInv != value)
				ml_ExtGateTrigInv.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetGateTrigQualMux
		//***************************************************************************
		(
			ushort value
		)
		{
			ushort gateTrigQualMux = 0;
			ml_ExtGateTrigQualMux.Get(ref gateTrigQualMux);
			if(gateTrigQualMux != value)
				ml_ExtGateTrigQualMux.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetGateTrigQualInv
		//***************************************************************************
		(
			byte value
		)
		{
			byte gateTrigQualInv = 0;
			ml_ExtGateTrigQualInv.Get(ref gateTrigQualInv);
			if(gateTrigQualInv != value)
				ml_ExtGateTrigQualInv.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetGateArmMux
		//***************************************************************************
		(
			ushort value
		)
		{
			ushort gateArmMux = 0;
			ml_ExtGateArmMux.Get(ref gateArmMux);
			if(gateArmMux != value)
				ml_ExtGateArmMux.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetGateArmInv
		//***************************************************************************
		(
			byte value
		)
		{
			byte gateArmInv = 0;
			ml_ExtGateArmInv.Get(ref gateArmInv);
			if(gateArmInv != value)
				ml_ExtGateArmInv.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetGateArmQualMux
		//***************************************************************************
		(
			ushort value
		)
		{
			ushort gateArmQualMux = 0;
			ml_ExtGateArmQualMux.Get(ref gateArmQualMux);
			if(gateArmQualMux != value)
				ml_ExtGateArmQualMux.Set(value, false);
		}

		//***************************************************************************
		public virtual void SetGateArmQualInv
		//***************************************************************************
		(
			byte value
		)
		{
			byte gateArmQualInv = 0;
			ml_ExtGateArmQualInv.Get(ref gateArmQualInv);
			if(gateArmQualInv != value)
				ml_ExtGateArmQualInv.Set(value, false);
		}

		#endregion

		//***************************************************************************
		protected virtual void SetRFBurstTrigLevel
		//***************************************************************************
		(
			double dbm                  // I level
		)
		{
			// Does nothing when Bind found no burst carrier trigger; otherwise the level is passed
			// on unconverted.
			if(m_BurstCarrierTrigger != null)
			{
				m_BurstCarrierTrigger.SetBurstCarrierTriggerDac(dbm);
			}
		}

		//***************************************************************************
		protected virtual void ResetRFBCT
		//***************************************************************************
		(
		)
		{
			// Without a burst carrier trigger this is a no-op; SetupTrigger calls it for every
			// source other than analog IF.
			if(m_BurstCarrierTrigger != null)
			{	
				m_BurstCarrierTrigger.ResetBurstCarrierTriggerDac();
			}
		}

		//***************************************************************************
		protected virtual int VoltsToExtTrigDacVal
		//***************************************************************************
		(
			double level
		)
		{
			// Maps volts linearly at 25.5 counts per volt around a midpoint of 127.5, and the
			// added 0.5 makes the int cast round non-negative results. For example, 0 V gives
			// 128.0 and 5 V gives 255.5, which truncates to 255. Negative sums are truncated
			// toward zero and then clamped by the caller.
			return (int)((level * 25.5) + 127.5 + 0.5);
		}

		//***************************************************************************
		protected DifTrigMux GetSharedTrigger
		//***************************************************************************
		(
			SharedCardCageTrigger triggerValue
		)
		{
			// Any value outside the three handled members falls back to Off.
			DifTrigMux rv = DifTrigMux.Off;
			switch(triggerValue)
			{
				case SharedCardCageTrigger.None:
					rv = DifTrigMux.Off;
				break;

				case SharedCardCageTrigger.CardTrig1:
					rv = DifTrigMux.CardTrig1;
				break;
				
				case SharedCardCageTrigger.CardTrig2:
					rv = DifTrigMux.CardTrig2;
				break;
			}
			return rv;
		}

		//***************************************************************************
		public virtual void SetPxiTrigOutSel(int m_pxiTrigOutIndex, bool turnOn)
		//***************************************************************************
		{
		}

		//***************************************************************************
		public virtual void SetExtTrigger(int index, int en, int term)
		//***************************************************************************
		{
		}
	}

}	// End of namespace
