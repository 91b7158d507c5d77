/*
 * Gain compensator whose preamp gain is the preamp route gain reported by the mmWave input switch,
 * which Bind fetches after the base binding.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{
    public class mmWaveSAGainCompensator : SAGainCompensator
    {
        private mmWaveInputSwitch m_mmWaveInputSwitch = null;

        public override void Bind(HardwareManager hwMgr)
        {
            //Enter Initialization and datamodel binding here
            base.Bind(hwMgr);

            m_mmWaveInputSwitch = hwMgr.GetHardware("mmWaveInputSwitch") as mmWaveInputSwitch;

        }

        /// <summary>
        /// Get the preamp gain
        /// </summary>
        /// <returns>preamp gain</returns>
        protected override double GetPreampGain()
        {
            double preampGain = 0;

            // Throws NullReferenceException if Bind found no mmWaveInputSwitch.
            preampGain += m_mmWaveInputSwitch.PreampRouteGain;

            return (preampGain);
        }
    }
}
