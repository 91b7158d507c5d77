using System;
using System.Linq;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.Timing;

namespace HADS
{
    public class ShastaMechanicalAttenuator : Gain
    {
        private HardwareStatistics m_HardwareStatistics;

        #region public methods

        public ShastaMechanicalAttenuator() { }

        /// <summary>
        /// Initializes the gain service after all Services have been created.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);
            m_HardwareStatistics = hardwareManager.GetHardware("HardwareStatistics") as HardwareStatistics;
            // The dB range comes from the keys in the value map, and the reference level is the
            // most attenuated state.
            HwMaxValueInDB = MaxValueInDB = m_ValueMap.Keys.Max();
            HwMinValueInDB = MinValueInDB = m_ValueMap.Keys.Min();
            RefValueInDB = MaxValueInDB;

            BasicCalFile calFile = m_AlignDataFactory.GetCalFile("MechanicalAttenuatorSettlingTime") as BasicCalFile;
            if (calFile != null)
                calFile.ItemChanged += MechanicalAttenuatorSettlingTimeRowChanged;
        }

        /// <summary>
        /// Initializes the gain service after all the services have been created and configured (one by one)
        /// </summary>
        public override void Init()
        {
            base.Init();

            Sync = true;
            // Starts at 20 dB, which must be a key in the value map.
            base.CurrentValueInDB = 20;
            Sync = false;
        }

        /// <remarks>
        /// Override of base to account for opencircuit/normal electromechanical relay push-pull characteristic that
        /// requires a fully attenuated intermediate state for large state changes (i.e. 6dB <=> 14dB or vice-versa).
        /// </remarks>
        public override void SetCurrentValueInDB(double valueInDB, bool settleNow)
        {
            if (!m_ValueMap.ContainsKey(valueInDB))
                valueInDB = MaxValueInDB;        //default to uber attenuated state for unknown values

            bool bankASwitched = false;
            bool bankBSwitched = false;

            double currValue = CurrentValueInDB;
            // check for push/pull extremes.  NOTE: equality or non-equality testing is required here to prevent 
            // having to maintain tolerances for setting/resetting atteunator.
            if ((currValue == 6 && valueInDB == 14) || (currValue == 14 && valueInDB == 6))
            {
                base.SetCurrentValueInDB(this.MaxValueInDB, settleNow);
                SystemTimer.Tarry(.003);         // 3ms tarry for electromechnical settling time
                bankASwitched = true;
                bankBSwitched = true;
            }

            int prevAttenLatchVal = GetLatchValue();
            base.SetCurrentValueInDB(valueInDB, settleNow);
            int newAttenLatchVal = GetLatchValue();

            if (newAttenLatchVal != prevAttenLatchVal)
            {
                // Latch bit 0 is bank A and bit 1 is bank B. Any other XOR value switches no bank
                // flag, unless one was set by the intermediate step.
                switch (prevAttenLatchVal ^ newAttenLatchVal)
                {
                    case 0x0001:
                        bankASwitched = true;
                        break;
                    case 0x0002:
                        bankBSwitched = true;
                        break;
                    case 0x0003:
                        bankASwitched = true;
                        bankBSwitched = true;
                        break;
                }

                // The arguments are in bank B, bank A order.
                m_HardwareStatistics.IncrementVWAttenuator(bankBSwitched, bankASwitched);
            }
        }

        void MechanicalAttenuatorSettlingTimeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int row = e.Index;

            // Only row 3 of the cal file holds this attenuator's settling time.
            if (row != 3)
                return;

            double milliseconds = e.Value;

            SettlingInMilliSecs = milliseconds * 1000;
        }
        #endregion
    }
}
