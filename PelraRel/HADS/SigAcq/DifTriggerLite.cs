/*
 * Adds PXI trigger line routing, selected by per-line TriggerType or FrameSyncMode values. Bind
 * fetches a hardware capabilities object and binds whichever PXI latches are assigned. Init reads
 * from that object whether PXI triggering is supported and clears the PXI selection latches only
 * then, so Bind must come before Init. SetupTrigger handles analog IF, CardTrig1 and the eight PXI
 * line sources itself, writing the same seven sweep latches as the parent, and passes every other
 * source to the parent. A PXI input is chosen by writing its line number to the input mux and
 * clearing its bit in the in/out selection mask.
 */
namespace HADS.SigAcq
{
	using System;
	using PelraRel.Physics;
	
	public class DifTriggerLite : DifTrigger
	{
    	enum PeriodDemodAlignTrigSource
		{
			CardTrig1 = 3,
			CardTrig2 = 4,
			AnalogIfTrig = 6,
		}

		//***************************************************************************
		// Bindings
		//***************************************************************************
		public Latch ml_PxiTrigInOutSel;
		public Latch ml_PxiTrigInputMux;
		public Latch ml_PxiTrigInOutStatus;
		private HWCapabilitiesContainer m_HwCapabilities;
		private bool m_pxiTrigSupported;

		//***************************************************************************
		public DifTriggerLite()
		//***************************************************************************
		{
		}

		//***************************************************************************
		public override void Bind
		//***************************************************************************
        (
		    HardwareManager hwMgr          // I [esp_hw_mgr.m] - hardware manager			
			)
		{	
            base.Bind(hwMgr);
			// Init reads PxiTriggerSuppported from this object, so it must be present once Bind
			// has run.
			m_HwCapabilities = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            if(ml_PxiTrigInOutSel!= null)
			{
				ml_PxiTrigInOutSel.Bind(hwMgr);
			}

            if(ml_PxiTrigInputMux!= null)
			{
				ml_PxiTrigInputMux.Bind(hwMgr);
			}

			if(ml_PxiTrigInOutStatus!= null)
			{
				ml_PxiTrigInOutStatus.Bind(hwMgr);
			}

		}
	
		//***************************************************************************
		public override void Init()
		//***************************************************************************
		{
			base.Init();
			// The PXI selection latches are cleared here only when the capability reports support.
			m_pxiTrigSupported = m_HwCapabilities.PxiTriggerSuppported;

			if(m_pxiTrigSupported)
			{
				ml_PxiTrigInOutSel.Set((byte)0, false);
				ml_PxiTrigInputMux.Set((byte)0, false);
			}
		}

		//***************************************************************************
		public override bool SetupTrigger
		//***************************************************************************
		(
			SacqTriggerConfig trigger 
		)
		{
			// Unlike the parent, this override always sends a settled request to the arm mux for
			// the cases it handles, whatever the TriggerControlRoute is.
			bool rv = true;		// Return value
			DifTrigMux trigArmMux;
			DifTrigMux triggerArmMux = DifTrigMux.Off;

			if(trigger.UseSettled == true)
			{
				triggerArmMux = DifTrigMux.Settled;					
			}

			// Covers analog IF as the direct source, and analog IF sync under FrameSync or
			// DemodAlign. The trigger mux gets CardTrig1 (3), except for the tested ProductFamily
			// value, which gets AnalogIfTrig (6). The burst carrier DAC is not reset first, just
			// as the parent leaves it for analog IF.
			if((TriggerSource.AnalogIfTrigger == trigger.TriggerType) || (
				(PeriodTrigSyncSource.AnalogIfTrigger == trigger.FrameSyncMode) 
				&& ((TriggerSource.FrameSync == trigger.TriggerType) 
				|| (TriggerSource.DemodAlign == trigger.TriggerType))))
			{
				PathModelOptions m_PathModelOptions = PathModelOptions.Instance;
				trigArmMux = DifTrigMux.CardTrig1;
				if(m_PathModelOptions.ProductFamily.Equals("CXA_m"))
				{
					trigArmMux = DifTrigMux.AnalogIfTrig;
				}
					
				SetSweepTriggerPolarity(!trigger.TriggerSlopeInvert);
				SetRFBurstTrigLevel(trigger.TriggerLevel);

				SetSweepTrigMux((ushort)trigArmMux);
				SetSweepTrigQualMux(0); 
				SetSweepTrigQualInv(0);
				SetSweepArmMux((ushort)triggerArmMux);
				SetSweepArmInv(0);                 
				SetSweepArmQualMux(0);
				SetSweepArmQualInv(0);
			}
			else if(TriggerSource.CardTrig1 == trigger.TriggerType)
			{
				// A CardTrig1 request writes the AnalogIfTrig selection (6) to the sweep trigger
				// mux.
				trigArmMux = DifTrigMux.AnalogIfTrig;

				SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
			
				SetSweepTrigMux((ushort)trigArmMux);
				SetSweepTrigQualMux(0); 
				SetSweepTrigQualInv(0);
				SetSweepArmMux((ushort)triggerArmMux);
				SetSweepArmInv(0);                 
				SetSweepArmQualMux(0);
				SetSweepArmQualInv(0);
			}
			else if (((int)TriggerSource.CardTrig2_Line0 <= (int)trigger.TriggerType) &&
					((int)trigger.TriggerType <= (int)TriggerSource.CardTrig2_Line7))
			{
				// Relies on CardTrig2_Line0 through CardTrig2_Line7 being consecutive values. For
				// example, Line3 gives index 3, which is written to the PXI input mux and used as
				// the bit cleared in the selection mask.
				int PxiTrigInputIndex = (int)trigger.TriggerType - (int)TriggerSource.CardTrig2_Line0;

				SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
				trigArmMux = DifTrigMux.CardTrig2;
				SetSweepTrigMux((ushort)trigArmMux);
				SetSweepTrigQualMux(0); 
				SetSweepTrigQualInv(0);
				SetSweepArmMux((ushort)triggerArmMux);
				SetSweepArmInv(0);                 
				SetSweepArmQualMux(0);
				SetSweepArmQualInv(0);
					
				ml_PxiTrigInputMux.Set((byte)PxiTrigInputIndex, false);
				SetPxiTrigInSel(PxiTrigInputIndex);
			}
			else if(((trigger.TriggerType == TriggerSource.DemodAlign) || (trigger.TriggerType == TriggerSource.FrameSync)) &&
                    (((int) PeriodTrigSyncSource.CardTrig2_Line0 <= (int) trigger.FrameSyncMode) && ((int) trigger.FrameSyncMode <= (int)PeriodTrigSyncSource.CardTrig2_Line7)))
			{
				// Same routing as the branch above, with the line taken from FrameSyncMode instead
				// of TriggerType.
				int PxiTrigInputIndex = (int)trigger.FrameSyncMode - (int)PeriodTrigSyncSource.CardTrig2_Line0;
				
				trigArmMux = DifTrigMux.CardTrig2;
				SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
				SetSweepTrigMux((ushort)trigArmMux);
				SetSweepTrigQualMux(0);
				SetSweepTrigQualInv(0);
				SetSweepArmMux((ushort)triggerArmMux);
				SetSweepArmInv(0);
				SetSweepArmQualMux(0);
				SetSweepArmQualInv(0);
					
				ml_PxiTrigInputMux.Set((byte)PxiTrigInputIndex, false);
				SetPxiTrigInSel(PxiTrigInputIndex);
			}
			else
			{
				// Every other source is handled by the parent, including its settled routing
				// rules.
				rv = base.SetupTrigger(trigger);
			}
			return rv;
		}

		//***************************************************************************
		public void SetGateTrigMux
		//***************************************************************************
		(
			byte pxiTrigInIndex
		)
		{
			// This overload takes a byte, so calls whose argument converts to byte resolve here
			// rather than to the parent's ushort gate mux setter; it writes the PXI input mux, not
			// the gate trigger mux.
			ml_PxiTrigInputMux.Set(pxiTrigInIndex, false);
			SetPxiTrigInSel(pxiTrigInIndex);
		}
		//***************************************************************************
		public void SetPxiTrigInSel
		//***************************************************************************
		(
			int m_pxiTrigInIndex
		)
		{
			
			int m = 0;
			ml_PxiTrigInOutStatus.Get(ref m);
			// Reads the in/out status, clears the chosen line's bit and writes the result to the
			// selection latch; for example, status 0x0F with index 2 gives 0x0B. The byte cast
			// keeps bits 0 to 7.
			m &= ~(1 << m_pxiTrigInIndex);
			ml_PxiTrigInOutSel.Set((byte)m, false);
		}
		//***************************************************************************
		public override void SetPxiTrigOutSel
		//***************************************************************************
		(
			int m_pxiTrigOutIndex,
			bool turnOn
		)
		{
			int m = 0;
			ml_PxiTrigInOutStatus.Get(ref m);
			if(turnOn)
			{
			// Turning a line on writes a mask with only that bit set, so index 2 gives 0x04;
			// turning it off clears that bit in the status value that was read back.
			m = ( 0 | (1 << m_pxiTrigOutIndex));
			}
			else
			{
				m &= ~(1 << m_pxiTrigOutIndex);
			}
			ml_PxiTrigInOutSel.Set((byte)m, false);
		}

	}
}
