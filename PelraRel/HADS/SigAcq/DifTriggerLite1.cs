/*
 * Adds two latches that follow the config's CalSourceTGState flag: on each SetupTrigger both are
 * set to 1 when the flag is true and to 0 otherwise, before the parent's PXI-aware routing runs.
 * Bind and Init handle these two latches before calling the parent versions.
 */
namespace HADS.SigAcq
{
	public class DifTriggerLite1 : DifTriggerLite
	{
		//***************************************************************************
		// Bindings
		//***************************************************************************
		public Latch ml_TgExternalSwitch;
		public Latch ml_TgIntsweepLatch;
		//***************************************************************************
		public override void Bind
		//***************************************************************************
        (
		    HardwareManager hwMgr          // I [esp_hw_mgr.m] - hardware manager		
		)
		{	
			ml_TgExternalSwitch.Bind(hwMgr);
			ml_TgIntsweepLatch.Bind(hwMgr);
            base.Bind(hwMgr);
		}
	
		//***************************************************************************
		public override void Init()
		//***************************************************************************
		{
			// Zeroed before the parent Init runs; the parent Init chain does not write these two
			// latches.
			ml_TgExternalSwitch.Set(0,false);
			ml_TgIntsweepLatch.Set(0,false);
			
			base.Init();
		}
        //***************************************************************************
		public override bool SetupTrigger
		//***************************************************************************
        (
			SacqTriggerConfig trigger 
		)
		{
            if(trigger.CalSourceTGState == true)
			{                
				{
					ml_TgExternalSwitch.Set(1,false);
					ml_TgIntsweepLatch.Set(1, false);
			    }
			}
			else
			{
                ml_TgExternalSwitch.Set(0, false);
                ml_TgIntsweepLatch.Set(0, false);
			}			
            // Always delegates, so the result is the parent's routing result.
            return base.SetupTrigger(trigger);
		}
        
    }
}
