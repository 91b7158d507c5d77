/*
 * Adds PreAmpMode, EAttenBypass, MixingBand, AutoFEGain and AutoFEGainMode to the sweep info base;
 * the constructor starts them at Off, false, 0, 0.0 and false.
 */
namespace PelraRel.Physics
{
	public class HWAccListSweepInfoForLS : HWAccListSweepInfo 
	{
		public PreAmpMode PreAmpMode;
		public bool EAttenBypass;
		public int MixingBand;		
        public double AutoFEGain;
        public bool AutoFEGainMode;


        public HWAccListSweepInfoForLS()
        {
            this.PreAmpMode = PreAmpMode.Off;
            this.EAttenBypass = false;
            this.MixingBand = 0;
            this.AutoFEGain = 0.0;
            this.AutoFEGainMode = false;
        }
	}
}
