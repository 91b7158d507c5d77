using System;


namespace HADS
{
	public class SecondLOPLLController : SecondLOLite
   {
		public SecondLOPLLController()
		{

		}

		/// <summary>
		/// Number of commands in the list
		/// </summary>
		private const int m_CommandListLength = 17;
	    private double m_SecondLOFreqInHz;

		public double SecondLOFreqInHz
		{
			get { return m_SecondLOFreqInHz; }		
			set { m_SecondLOFreqInHz = value; }
		}

		public override void Init()
		{
			m_sync = true;
			m_SecondLOFreqInHz = 0;
			this.SetupSecondLOFreq( 4.0e9 );
			m_sync = false;
		}

		private readonly uint[] VcoCommandListFor3995M =
		{
			0x2000004,
			0x4000002,
			0x9E66666,
			0xC0016F4,
			0x600004E,
			0xA00000A,
			0xE00009A,
			0x10037DFE,
			0x137FFFFE,
			0x1400C78C,
			0x160F00EA,
			0x18000000,
			0x1E000102,
			0x20000020,
			0x220FFFFE,
			0x24000004,
			0x260024B2
		};

		private readonly uint[]	VcoCommandListFor4000M =
		{
			0x2000004,
			0x4000002,
			0x6000050,
			0x8000000,
			0xA00000A,
			0xC000794,
			0xE00009A,
			0x10037DFE,
			0x133FFFFE,
			0x1400C78C,
			0x160F00EA,
			0x18000000,
			0x1E000102,
			0x20000020,
			0x220FFFFE,
			0x24000004,
			0x260024B2
		};

		/// <summary>
		/// Only 4.0e9 and 3.995e9 load settings; any other frequency returns without writing the
		/// PLL and leaves SecondLOFreqInHz unchanged.
		/// </summary>
		public override void	SetupSecondLOFreq(double secondLOFreq)
		{
			// FilterMarginFlag forces the 3.995 GHz settings once, whatever frequency was asked
			// for, and is cleared so the next call honours the request.
			if ( this.FilterMarginFlag )
			{
				FilterMarginFlag = false;
				secondLOFreq = 3.995e9;
			}
			
			// A request equal to the stored frequency writes nothing. Init clears the stored value
			// first so its call always loads the 4.0 GHz list.
			if ( System.Math.Abs(secondLOFreq - m_SecondLOFreqInHz) < 1e-6 )
			{
				return;
			}
			else if ( System.Math.Abs(secondLOFreq - 4.0e9) < 1e-6 )
			{
				// All 17 words are written in array order; both arrays must hold at least
				// m_CommandListLength entries.
				for ( int i = 0; i < m_CommandListLength; i++ )	
				{
					RFSecondLOPLLCommandLatch.Set(VcoCommandListFor4000M[i], false);
				}
				m_SecondLOFreqInHz = secondLOFreq;
			}
			else if ( System.Math.Abs(secondLOFreq - 3.995e9) < 1e-6 )
			{
				for ( int i = 0; i < m_CommandListLength; i++ )	
				{
					RFSecondLOPLLCommandLatch.Set(VcoCommandListFor3995M[i], false);
				}
				m_SecondLOFreqInHz = secondLOFreq;
			}
		}
	}


	public class SecondLOPLLControllerP2 : SecondLOPLLController
	{
		/// <summary>
		/// Time between successive polls of the lock status
		/// </summary>
		private const double LockWaitPeriod = 0.2;

		//====================================================
		// LATCH DEFINITIONS
		//====================================================
		public Latch            InterruptsStatusLatch;
		public Latch            SRQ_StatusLatch;

		public Latch InterruptsEnableLatch;
		public Latch SRQ_EnableLatch;
		public Latch Unlock_EnableLatch;
		public Latch Relock_EnableLatch;
		public Latch InterruptsClearLatch;
        public Latch SecondLOStatusLatch;

		//====================================================
		// Other Variables
		//====================================================
		private System.EventHandler		m_EventHandler	=	null;
		private ILBControl              m_BusCtrl		=   null;
		private ushort					m_FE_SRQnMask	=	0;

		protected ushort FEInterruptEnableMask
		{
			get { return m_FE_SRQnMask; }
			// SRQ is held off while the per-interrupt enables are rewritten so no request is
			// raised from a half-updated set.
			set
			{
				// Turn off FE SRQn while masks are being changed
				SRQ_EnableLatch.Set((ushort) 0);

				// Clear all reserved bits.
				value = (ushort) (value & (ushort) FEInterrupts.MaskUnusedIntBits);

				// Make sure FE SRQn can not be unmasked here.
				ushort tmp = m_FE_SRQnMask = (ushort) (value & ~ (ushort) FEInterrupts.SRQEnable);

				// Processor SRQn has to always be enabled
				if (0 != tmp)
				{
					tmp |= (ushort) FEInterrupts.SRQEnable;
				}

				if (0 != (tmp & (ushort) FEInterrupts.SRQEnable))
				{
					SRQ_EnableLatch.Set((ushort) 1);
				}
				else
				{
					SRQ_EnableLatch.Set((ushort) 0);
				}

				if (0 != (tmp & (ushort) FEInterrupts.SecondLOUnlocked))
				{
					Unlock_EnableLatch.Set((ushort) 1);
				}
				else
				{
					Unlock_EnableLatch.Set((ushort) 0);
				}

				if (0 != (tmp & (ushort) FEInterrupts.SecondLORelocked))
				{
					Relock_EnableLatch.Set((ushort) 1);
				}
				else
				{
					Relock_EnableLatch.Set((ushort) 0);
				}
			}
		}

		protected ushort FEInterruptRegister
		{
			get
			{
				ushort interruptStatus = 0;
				InterruptsStatusLatch.Get(ref interruptStatus);
				// Only the unlock and relock bits are returned; other status bits are dropped.
				interruptStatus = (ushort) (interruptStatus & (ushort) (FEInterrupts.SecondLOUnlocked | FEInterrupts.SecondLORelocked));
				return interruptStatus;
			}
		}

		protected ushort SRQStatus
		{
			get
			{
				ushort srqStatus = 0;
				SRQ_StatusLatch.Get(ref srqStatus);
				return srqStatus;
			}
		}

		protected ushort FEInterruptClear
		{
			set
			{
				// SRQEnable is never passed to the clear latch.
				value = (ushort) (value & ~(ushort) FEInterrupts.SRQEnable);

				// If register is to be cleared
				if (0 == value)
				{
					// Get current value
					value = (ushort) (this.FEInterruptRegister & ~(ushort) FEInterrupts.SRQEnable);

					value = (ushort) (value & (ushort) (FEInterrupts.SecondLOUnlocked | FEInterrupts.SecondLORelocked));
					if (0 != value)
					{
						InterruptsClearLatch.Set(value);
					}
				}
				else
				{
					value = (ushort) (value & (ushort) (FEInterrupts.SecondLOUnlocked | FEInterrupts.SecondLORelocked));
					InterruptsClearLatch.Set(value);
				}
			}
		}

		public SecondLOPLLControllerP2()
		{
			this.SecondLOFreqInHz = 0.0;
			m_StatusReporter = StatusReporter.Instance;
		}

		private enum FEInterrupts
		{
			// Interrupt Enable Register bits
			SRQEnable            = 0x0001,
			SecondLOUnlocked    = 0x0002,
			SecondLORelocked   = 0x0004,

			// Mask to clear reserved bits (Interrupt Enable Register only)
			MaskUnusedIntBits  = 0x0006
		}

		//====================
		//  Bind
		//====================
		public override void Bind(HardwareManager hwMgr)
		{
			//Base class
			base.Bind(hwMgr);

			//Bind latches
			//----------------------------
			InterruptsStatusLatch.Bind(hwMgr);
			SRQ_StatusLatch.Bind(hwMgr);
			InterruptsEnableLatch.Bind(hwMgr);
			SRQ_EnableLatch.Bind(hwMgr);
			Unlock_EnableLatch.Bind(hwMgr);
			Relock_EnableLatch.Bind(hwMgr);
			InterruptsClearLatch.Bind(hwMgr);
			SecondLOStatusLatch.Bind(hwMgr);

			// Without a bus controller, no interrupt handler is attached and lock changes after
			// Init are not reported.
			m_BusCtrl = hwMgr.GetIlbController(this.Suffix) as ILBControl;
			if (m_BusCtrl != null)
			{
				//Subscribe to the SRQn interrupt
				m_BusCtrl.SRQnInterrupt += m_EventHandler = new System.EventHandler(this.StatusInterrupt);
			}
		}

		public override void Init()
		{
			m_sync = true;
			this.Init2LOAndSetupInterruptRegisters();
			m_sync = false;
		}

		public virtual void Init2LOAndSetupInterruptRegisters()
		{
			uint setting = 0;
			
			// LO is set up to 4.8 GHz after attenuator calibration
			// Here the PLL is configured for 4.0 and a lock is obtained.
			// Then it gets back to the main function to set up the LO to 4.8
			this.SetupSecondLOFreq(4.0e9);

			// Disable all interrupts
			this.FEInterruptEnableMask = 0;
			SRQ_EnableLatch.Set(0);

			// On lock, the unlock interrupt is armed; otherwise the relock interrupt is armed so a
			// later lock is still reported.
			if (WaitForSecondLOLock(0.8))
			{
				m_StatusReporter.Set4800MHzSecondLOLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.LockLatched);
				// Pending lock bits are cleared before enabling so a stale state change does not
				// fire at once.
				FEInterruptClear = 0;
				FEInterruptEnableMask = (ushort)(setting | (ushort)FEInterrupts.SecondLOUnlocked);
			}
			else
			{
				m_StatusReporter.Set4800MHzSecondLOLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Unlocked);

				// Should not happen, but just in case, wait for the re-lock interrupt
				FEInterruptClear = 0;
				FEInterruptEnableMask = (ushort) (setting | (ushort) FEInterrupts.SecondLORelocked);
            }
		}

		// If this routine is the target of an event handler, it will service the interrupt
		public virtual void StatusInterrupt(object obj, EventArgs ev)
		{
			// A zero stored mask means interrupts were disabled, so the event is ignored.
			if (0 != m_FE_SRQnMask)
			{
				// Must inhibit SRQ from pulsing before
				// latching interrupt data. 
				if (0 != SRQStatus)
				{
					this.SRQ_EnableLatch.Set((ushort)0);

					// Get 'masked' interrupt status
					ushort masked = this.FEInterruptRegister;
					// Status bits for interrupts not enabled are ignored.
					masked &= this.FEInterruptEnableMask;

					// If second LO Lost lock (change of state)
					if (0 != (masked & (ushort)FEInterrupts.SecondLOUnlocked))
					{
						m_StatusReporter.Set4800MHzSecondLOLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Unlocked);

						// Clear UNLOCK bit.
						FEInterruptClear = (ushort)(this.FEInterruptRegister & (ushort)FEInterrupts.SecondLOUnlocked);
						// After an unlock, only the relock interrupt is armed, so the status
						// service sees alternating lock and unlock reports.
						FEInterruptEnableMask = (ushort)((FEInterruptEnableMask & ~(ushort)FEInterrupts.SecondLOUnlocked) | (ushort)FEInterrupts.SecondLORelocked);
					}
						// Else if second LO gained lock (change of state)
					else if (0 != (masked & (ushort)FEInterrupts.SecondLORelocked))
					{
						m_StatusReporter.Set4800MHzSecondLOLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.LockLatched);

						// Clear RELOCK bit.
						FEInterruptClear = (ushort)(this.FEInterruptRegister & (ushort)FEInterrupts.SecondLORelocked);
						// After a relock, only the unlock interrupt is armed again.
						FEInterruptEnableMask = (ushort)((FEInterruptEnableMask & ~(ushort)FEInterrupts.SecondLORelocked) | (ushort)FEInterrupts.SecondLOUnlocked);
					}
					else
					{
						// Clear what ever interrupt remains.
						FEInterruptClear = (ushort)(masked & ~(ushort)FEInterrupts.MaskUnusedIntBits);

						// Keep only the lock interrupt bits.
						FEInterruptEnableMask &= (ushort)FEInterrupts.MaskUnusedIntBits;
					}
				}
			}
		}

		//====================
		//   Private
		//====================
		//  Polls the lock status until locked or the timeout expires
		private bool		WaitForSecondLOLock(double timeoutSeconds)
		{
			ushort readValue=0;
			bool ret = false;

			// Number of polls done so far
			int count = 0;

			// Number of trials to acquire frequency and Phase lock
			int numTrials = (int)(Math.Ceiling(Math.Abs(timeoutSeconds)/LockWaitPeriod));

			PelraRel.Physics.Timing.SystemTimer.Tarry(1.0);

			// Example: a 0.8 s timeout with a 0.2 s period gives 4 polls, after the fixed 1 s
			// settle delay. The reload happens on the third poll, when count - 1 equals 4 / 2.
			while (count++ < numTrials)
			{
				SecondLOStatusLatch.Get(ref readValue);
				// A nonzero status read means not yet locked; zero means locked.
				if (readValue != 0)
				{
					// Toggle the PLL at the half way point of the lock finding cycle
					//===============================================================
					if (count - 1 == (numTrials / 2))
					{
						// Midway through polling, the stored frequency's command list is requested
						// again. The stored value is cleared first so the call does not return
						// early and the list is written again.
						double reloadFreq = this.SecondLOFreqInHz;
						this.SecondLOFreqInHz = 0.0;
						this.SetupSecondLOFreq(reloadFreq);
					}

					// Wait a bit to allow lock to happen
					//===============================================================
					PelraRel.Physics.Timing.SystemTimer.Tarry(LockWaitPeriod);
				}
				else
				{
					// If the PLL is now locked,
					ret = true;
					break;
				}
			}
			return ret;

		}
	}


	public class SecondLOPLLControllerP3 : SecondLOPLLControllerP2
	{
		public SecondLOPLLControllerP3()
		{
		}

		private double ReadDiagADC(int diagMuxSelection, double scalingValue)
		{
			double value = 0.0;
			uint readValue = 0;

			// The mux is set before the read so the ADC returns the selected signal.
			DiagMuxLatch.Set(diagMuxSelection);

			// Mux selection 7 is read from ADC channel 3; every other selection from channel 1.
			switch (diagMuxSelection)
			{
				case 7:
					DiagADCChan3Latch.Get( ref readValue );
					break;

				default:
					DiagADCChan1Latch.Get( ref readValue );
					break;
			}

			// Counts are turned into volts, then multiplied by the caller's scaling.
			value = readValue * DiagADCCountToVoltScaling;
			value *= scalingValue;

			return value;
		}
	}
}
