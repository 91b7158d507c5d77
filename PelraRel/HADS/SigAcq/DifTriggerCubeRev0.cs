/*
 * Replaces the two per-port level latches of the parent with one packed level latch, and adds
 * enable and termination latches for two external trigger ports. Bind and Init extend the parent
 * versions, so all parent latches must still be assigned. SetExtTrigLevel converts volts at 4096
 * counts per 5 V and writes the count together with a fixed port field, while SetExtTrigger routes
 * enable and termination by port index.
 */
namespace HADS.SigAcq
{
	public class DifTriggerCubeRev0 : DifTrigger
	{
		//***************************************************************************
		// Bindings
		//***************************************************************************
		public Latch ml_ExtTrigLevel;
		public Latch ml_ExtTrigOut1En;
		public Latch ml_ExtTrigIn1Term;
		public Latch ml_ExtTrigOut2En;
		public Latch ml_ExtTrigIn2Term;

		//***************************************************************************
		public override void Bind
		//***************************************************************************
        (
		    HardwareManager hwMgr          // I [esp_hw_mgr.m] - hardware manager		
		)
		{	
            // The parent binds first, so its level latches are bound too when they are assigned.
            base.Bind(hwMgr);

			ml_ExtTrigLevel.Bind(hwMgr);
			
			ml_ExtTrigOut1En.Bind(hwMgr);
			ml_ExtTrigIn1Term.Bind(hwMgr);
			
			ml_ExtTrigOut2En.Bind(hwMgr);
			ml_ExtTrigIn2Term.Bind(hwMgr);
		}
	
		//***************************************************************************
		public override void Init()
		//***************************************************************************
		{
			// The parent Init zeroes its latches before the packed level latch receives its start
			// value.
			base.Init();
			// Initialize External Trigger Level
			ml_ExtTrigLevel.Set(0x408000, false);
		}

		//***************************************************************************
		public override void SetExtTrigLevel
		//***************************************************************************
		(
			ExtTrigPort port,
			double Volts
		)
		{
			int dacVal = VoltsToExtTrigDacVal(Volts);  // convert Volts to Dac value
			int triggerPort = 3;  // for external trigger in the system
			int triggerLevel = dacVal;

        	// Packs the port field 3 at bit 20 and the count at bit 8; for 1.0 V the count is 819
        	// (0x333), giving 0x300000 | 0x33300 = 0x333300.
        	ml_ExtTrigLevel.Set((triggerPort << 20) | (triggerLevel << 8 )  , false);
		}

		//***************************************************************************
		protected override int VoltsToExtTrigDacVal
		//***************************************************************************
		(
			double level
		)
		{
			// The int cast truncates, so 1.0 V gives 819.2, which becomes 819, and 5.0 V gives
			// 4096.
			return (int)(((4096.0 * level) / 5.0));
		}
		//************************************************************************
		public override void SetExtTrigger(int index, int en, int term)
		//************************************************************************
		{
			// Indexes other than 1 and 2 are ignored.
			switch(index)
			{
				case 1:
					ml_ExtTrigOut1En.Set(en, false);
					ml_ExtTrigIn1Term.Set(term, false);
				break;

				case 2:
					ml_ExtTrigOut2En.Set(en, false);
					ml_ExtTrigIn2Term.Set(term, false);
				break;
			}
		}
	}
}
